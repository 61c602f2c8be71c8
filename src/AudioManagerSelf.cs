/*
 * Sets the volume and mute state of the AudioSource on this object from the shared settings.
 */
using UnityEngine;

public class AudioManagerSelf : MonoBehaviour
{
	
	/// <summary>
	/// OnEnable runs on every activation, so the current settings are applied again each time.
	/// </summary>
	public void OnEnable()
	{
		if (!MainMenu.isSound)
		{
			this.gameObject.GetComponent<AudioSource>().volume = 0f;
		}
		else
		{
			this.gameObject.GetComponent<AudioSource>().volume = 0.3f;
		}
		if (AudioManager.isPauseSound)
		{
			this.gameObject.GetComponent<AudioSource>().mute = true;
		}
		else
		{
			this.gameObject.GetComponent<AudioSource>().mute = false;
		}
	}
}
