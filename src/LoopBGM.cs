/*
 * Plays an intro clip, then a looping track, on the required AudioSource. Every 20 seconds it
 * overlays ModiClip on a second added source, unless ObstacleDetection reports game over or
 * MainMenu.isMusic is false.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
[RequireComponent(typeof(AudioSource))]
public class LoopBGM : MonoBehaviour
{
    public  AudioClip StartClip;
    public  AudioClip LoopClip;
    public AudioClip ModiClip;
    private AudioSource AS;

    private AudioSource audioSource;


    void Start()
    {

        AS = GetComponent<AudioSource>();

        // The coroutine creates audioSource before its first wait, so it exists when ModiRepeat
        // first fires at 20 seconds.
        StartCoroutine(playBGM());

        InvokeRepeating("ModiRepeat", 20.0f, 20f);
     


    }


    IEnumerator playBGM()
    {
        audioSource = gameObject.AddComponent<AudioSource>();
        audioSource.clip = ModiClip;
        audioSource.volume = .7f;
        AS.clip = StartClip;
        AS.Play();
        yield return new WaitForSeconds(StartClip.length);
        AS.clip = LoopClip;
        AS.Play();
        AS.loop = true;

       
    }

    void ModiRepeat()
    {
        if (ObstacleDetection.isGameOver != true
            && MainMenu.isMusic == true)
        {
            audioSource.Play();
        }
       
    }

}
