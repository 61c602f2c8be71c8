/*
 * A coroutine started in Start counts frames over each wait of frequency seconds of scaled time
 * and writes the rounded rate to a text label.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class FPS : MonoBehaviour
{
	public Text fpscounter;

	public float frequency = 0.5f;

	public int FramesPerSec { get; protected set; }

	private void Start()
	{
		StartCoroutine(FPS1());
	}

	private IEnumerator FPS1()
	{
		while (true)
		{
			int lastFrameCount = Time.frameCount;
			float lastTime = Time.realtimeSinceStartup;
			yield return new WaitForSeconds(frequency);
			float timeSpan = Time.realtimeSinceStartup - lastTime;
			int frameCount = Time.frameCount - lastFrameCount;
			// The rate is divided by real elapsed time. For example, 30 frames over 0.5 s gives 60
			// fps.
			FramesPerSec = Mathf.RoundToInt(frameCount / timeSpan);
			fpscounter.text = FramesPerSec + " fps";
		}
	}
}
