/*
 * On each enable, picks one entry of bridges at random and shows only that one.
 */
using UnityEngine;

public class RandomBridge : MonoBehaviour
{
    public GameObject[] bridges;
    private int rand;
    private void OnEnable()
    {
        // The upper bound is exclusive, so rand runs from 0 to Length - 1. The branches below
        // cover only 0 to 3 and each touches exactly four entries, so the array needs at least
        // four.
        rand = Rand.GetRandomInt(0, bridges.Length);
        if (rand == 0)
        {
            bridges[0].SetActive(true);
            bridges[1].SetActive(false);
            bridges[2].SetActive(false);
            bridges[3].SetActive(false);
        }
        if (rand == 1)
        {
            bridges[0].SetActive(false);
            bridges[1].SetActive(true);
            bridges[2].SetActive(false);
            bridges[3].SetActive(false);
        }
        if (rand == 2)
        {
            bridges[0].SetActive(false);
            bridges[1].SetActive(false);
            bridges[2].SetActive(true);
            bridges[3].SetActive(false);
        }
        if (rand == 3)
        {
            bridges[0].SetActive(false);
            bridges[1].SetActive(false);
            bridges[2].SetActive(false);
            bridges[3].SetActive(true);
        }
    }
}
