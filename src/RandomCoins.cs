/*
 * On enable, unless the coin magnet is on, moves to a random entry of positionArray and
 * reactivates every child of all objects tagged coins.
 */
using UnityEngine;

public class RandomCoins : MonoBehaviour
{
    public Vector3[] positionArray;
    private int rand;
    private void OnEnable()
    {
        if (MagnetizedCoin.isMagnetizedCoin == false)
        {
            rand = Random.Range(0, positionArray.Length);
            gameObject.transform.localPosition = positionArray[rand];
            //child object is getting enabled here 
            GameObject[] coins = GameObject.FindGameObjectsWithTag("coins");
            for (int i = 0; i < coins.Length; i++)
            {
                for (int j = 0; j < coins[i].transform.childCount; j++)
                {
                    coins[i].transform.GetChild(j).gameObject.SetActive(true);
                }
            }
        }
    }
}
