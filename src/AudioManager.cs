/*
 * Sets the volume and mute state of every listed AudioSource once, in Start. MainMenu.isSound
 * picks the volume and the static isPauseSound picks the mute state.
 */
using UnityEngine;


public class AudioManager : MonoBehaviour
{
	public static bool isPauseSound=false;
	public AudioSource[] soundSources;
	void Awake()
	{
		isPauseSound= false;
	}
	public void Start()
	{
		// Sound off gives a volume of 0; sound on gives 0.3.
		if (!MainMenu.isSound)
			{
				for (int i = 0; i < soundSources.Length; i++) 
				{
					soundSources [i].volume = 0f;
				}
			} 
			else {
				for (int i = 0; i < soundSources.Length; i++) 
				{
					soundSources [i].volume = 0.3f;
				}
			}
			// Mute is set separately from volume, so a muted source keeps its volume for when it
			// is unmuted.
			if(isPauseSound)
			{
				for (int i = 0; i < soundSources.Length; i++) 
				{
					soundSources [i].mute= true;
				}
			}
			else {
				for (int i = 0; i < soundSources.Length; i++) 
				{
					soundSources [i].mute= false;
				}
			}
		}
	}
