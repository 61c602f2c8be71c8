/*
 * Restarts the given source from time 0 with the new clip, playing it once without looping.
 */
using UnityEngine;
public class RajiniUtils {

    public static void playSound(AudioClip clip, AudioSource audioPlayer)
    {
        audioPlayer.Stop();
        audioPlayer.clip = clip;
        audioPlayer.loop = false;
        audioPlayer.time = 0;
        audioPlayer.Play();
    }
}
