/*
 * On each enable, picks one entry of enemy at random and shows only that one.
 */
using UnityEngine;

public class RandomEnemy : MonoBehaviour 
{
    public GameObject[] enemy;
    private int rand;
    private void OnEnable()
    {
        // The upper bound is exclusive, so rand runs from 0 to Length - 1. Each branch touches
        // exactly four entries, so the array needs at least four, and results above 3 leave all
        // states unchanged.
        rand = Rand.GetRandomInt(0, enemy.Length);
        if (rand == 0)
        {
            enemy[0].SetActive(true);
            enemy[1].SetActive(false);
            enemy[2].SetActive(false);
            enemy[3].SetActive(false);
        }
        if (rand == 1)
        {
            enemy[0].SetActive(false);
            enemy[1].SetActive(true);
            enemy[2].SetActive(false);
            enemy[3].SetActive(false);
        }
        if (rand == 2)
        {
            enemy[0].SetActive(false);
            enemy[1].SetActive(false);
            enemy[2].SetActive(true);
            enemy[3].SetActive(false);
        }
        if (rand == 3)
        {
            enemy[0].SetActive(false);
            enemy[1].SetActive(false);
            enemy[2].SetActive(false);
            enemy[3].SetActive(true);
        }
    }
}
