/*
 * On Start, this object's Image gets a random sprite from ModiAds; SuffleAddBoards can be called
 * again to pick a new one.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Modi_Ads_UI : MonoBehaviour
{
    public Sprite[] ModiAds;
    // Use this for initialization
    void Start()
    {
        SuffleAddBoards();
    }
  

    public void SuffleAddBoards()
    {
        // The upper bound is exclusive, so every index in the array can be picked.
        GetComponent<Image>().sprite = ModiAds[UnityEngine.Random.Range(0, ModiAds.Length)];
    }
}
