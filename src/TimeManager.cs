using UnityEngine;

/// <summary>
/// Slow motion for the slide: DoSlowmotion drops timeScale, and Update eases it back to 1 over
/// slowdownLength unscaled seconds.
/// </summary>
public class TimeManager : MonoBehaviour
{
	public float slowdownFactor = 0.05f;
	public float slowdownLength = 2f;

	bool isSlowmotion;

	public void DoSlowmotion()
	{
		Time.timeScale = slowdownFactor;
		Time.fixedDeltaTime = Time.timeScale * 0.02f;
		isSlowmotion = true;
	}

	void Update()
	{
		// Only a slow motion is eased back, so a pause's timeScale of 0 is left alone.
		if (isSlowmotion)
		{
			Time.timeScale = Mathf.Clamp01(Time.timeScale + (1f / slowdownLength) * Time.unscaledDeltaTime);
			isSlowmotion = Time.timeScale < 1f;
		}
	}
}
