/*
 * Holds eight audio sources for the loadout screen. Each method plays exactly one of them and
 * stops the other seven, so after any call at most that one source is sounding. Stopping a source
 * that is not playing has no effect, so the methods can be called in any order.
 */
using UnityEngine;

public class LoadoutSound : MonoBehaviour
{
    /// <summary>
    /// Each of these eight sources is stopped in every method but its own. Adding a source
    /// therefore means adding a Stop line to every method as well as a new method for it.
    /// </summary>
    public AudioSource flipCoin;
    public AudioSource flipSpects;
    public AudioSource  headoutRobo;
    public AudioSource flipGalssBasha;
    public AudioSource walkRobo;
    public AudioSource walkRajini;
    public AudioSource gum;
    public AudioSource KabaliChair;

    void FlipCoin()
    {
        // Play restarts the clip from the beginning even if it was already playing.
        flipCoin.Play();
        flipSpects.Stop();
        headoutRobo.Stop();
        flipGalssBasha.Stop();
        walkRobo.Stop();
        walkRajini.Stop();
        gum.Stop();
        KabaliChair.Stop();
    }

    void FlipSpects()
    {
        flipCoin.Stop();
        flipSpects.Play();
        headoutRobo.Stop();
        flipGalssBasha.Stop();
        walkRobo.Stop();
        walkRajini.Stop();
        gum.Stop();
        KabaliChair.Stop();
    }

     void HeadoutRobo()
    {
        flipCoin.Stop();
        flipSpects.Stop();
        headoutRobo.Play();
        flipGalssBasha.Stop();
        walkRobo.Stop();
        walkRajini.Stop();
        gum.Stop();
        KabaliChair.Stop();
    }

    void FlipGalssBasha()
    {
        flipCoin.Stop();
        flipSpects.Stop();
        headoutRobo.Stop();
        flipGalssBasha.Play();
        walkRobo.Stop();
        walkRajini.Stop();
        gum.Stop();
        KabaliChair.Stop();
    }

    void WalkRobo()
    {
        flipCoin.Stop();
        flipSpects.Stop();
        headoutRobo.Stop();
        flipGalssBasha.Stop();
        walkRobo.Play();
        walkRajini.Stop();
        gum.Stop();
        KabaliChair.Stop();
    }

    void WalkRajini()
    {
        flipCoin.Stop();
        flipSpects.Stop();
        headoutRobo.Stop();
        flipGalssBasha.Stop();
        walkRobo.Stop();
        walkRajini.Play();
        gum.Stop();
        KabaliChair.Stop();
    }

    void Gum()
    {
        flipCoin.Stop();
        flipSpects.Stop();
        headoutRobo.Stop();
        flipGalssBasha.Stop();
        walkRobo.Stop();
        walkRajini.Stop();
        gum.Play();
        KabaliChair.Stop();
    }

    void kabaliChair()
    {
        flipCoin.Stop();
        flipSpects.Stop();
        headoutRobo.Stop();
        flipGalssBasha.Stop();
        walkRobo.Stop();
        walkRajini.Stop();
        gum.Stop();
        KabaliChair.Play();
    }
}
