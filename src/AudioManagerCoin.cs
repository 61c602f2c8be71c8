/*
 * Works like AudioManager but with a quieter 0.1 volume for its sources, and it reads
 * AudioManager's shared pause flag.
 */
using UnityEngine;

public class AudioManagerCoin : MonoBehaviour
{

	public AudioSource[] soundSources;
	void Awake()
	{
		// This clears the same shared flag that AudioManager's Awake clears, so both end with it
		// false whichever Awake runs first.
		AudioManager.isPauseSound = false;
	}
	public void Start()
	{
		if (!MainMenu.isSound)
		{
			for (int i = 0; i < soundSources.Length; i++)
			{
				soundSources[i].volume = 0f;
			}
		}
		else
		{
			for (int i = 0; i < soundSources.Length; i++)
			{
				soundSources[i].volume = 0.1f;
			}
		}
		if (AudioManager.isPauseSound)
		{
			for (int i = 0; i < soundSources.Length; i++)
			{
				soundSources[i].mute = true;
			}
		}
		else
		{
			for (int i = 0; i < soundSources.Length; i++)
			{
				soundSources[i].mute = false;
			}
		}
	}
}
