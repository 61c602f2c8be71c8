/*
 * Applies the music setting to every listed AudioSource in Start. MainMenu.isMusic picks the
 * volume, the scene's build index picks the level, and the static isPauseMusic picks the mute
 * state.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AudioManagerMusic : MonoBehaviour
{
	public static bool isPauseMusic = false;
	public AudioSource[] soundSources;
	void Awake()
	{
		isPauseMusic = false;
	}
	public void Start()
	{
		if (!MainMenu.isMusic)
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
				// The scene at build index 4 plays music at 0.1; every other scene plays it at
				// 0.3.
				if (SceneManager.GetActiveScene().buildIndex == 4)
				{
					soundSources[i].volume = 0.1f;
				}
				else
				{
					soundSources[i].volume = 0.3f;
				}
			}
		}
		if (isPauseMusic)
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
