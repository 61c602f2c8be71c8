/*
 * Pulls coins toward the bag-tagged object for a limited time while the static magnet flag is set,
 * draining a UI meter as the time runs out. The flag is static state that other code can read or
 * set, and Awake clears it so it does not carry over from an earlier scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class MagnetizedCoin : MonoBehaviour
{
    public static bool isMagnetizedCoin = false;
    public float MagnetizedTimer;
    float MaxMagnetizedTime = ItemsDataConstants.Level1TimeAllPower;
    GameObject RajiniPlayer;
    GameObject[] currentCoins;
    public GameObject meter;

    void Awake()
    {
        isMagnetizedCoin = false;
    }
    private void Start()
    {
        RajiniPlayer = GameObject.FindGameObjectWithTag("bag");
    }

    void FixedUpdate()
    {
        if (ObstacleDetection.isGameOver == false)
        {
            // Coins are collected again on each physics step, so newly spawned coins are included.
            currentCoins = GameObject.FindGameObjectsWithTag("coin");
            if (isMagnetizedCoin == true)
            {
                // Timer runs to MaxMagnetizedTime while the meter drains 1/MaxMagnetizedTime per second,
                // so both end together; at the end, the meter is refilled to 1 for the next
                // pickup.
                MagnetizedTimer += 1f * Time.deltaTime;
                meter.GetComponent<Image>().fillAmount -= 1/MaxMagnetizedTime * Time.deltaTime;
                if (MagnetizedTimer >= MaxMagnetizedTime)
                {
                    isMagnetizedCoin = false;
                    MagnetizedTimer = 0f;
                    GameObject.Find("MagnetMeter").SetActive(false);
                    meter.GetComponent<Image>().fillAmount = 1;
                }
            }
            foreach (GameObject coin in currentCoins)
            {
                // Only coins closer than 15 units move, at 20 units per second straight toward the
                // bag; with a 0.02 s step, a coin moves 0.4 units.
                if (isMagnetizedCoin == true && Vector3.Distance(coin.transform.position, RajiniPlayer.transform.position) < 15)
                {
                    coin.transform.Translate((RajiniPlayer.transform.position - coin.transform.position).normalized * 20 * Time.deltaTime, Space.World);
                }
            }
        }
    }

    private void OnTriggerStay(Collider other)
    {
        if (other.GetComponent<Collider>().gameObject.tag == "FFSeller")
        {
            
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<Collider>().gameObject.tag == "coin")
        {
         
        }
    }
}
