/*
 * Handles the player's collision with obstacles and loads the saved coin and gem totals. On start
 * it fills the key array of CryptograpicEncryption, then reads totalCoinScore and totalGemsScore,
 * falling back to zero when a key is absent. When a Player or TrainSwitch collider enters outside
 * vehicle and Rajini modes, it updates and shows the stored highRun, sets the game-over and pause
 * flags, plays a death animation and schedules the game-over screen three seconds later. Colliders
 * tagged coin that enter are hidden.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ObstacleDetection : MonoBehaviour
{

    //Important variables
    public static bool isGameOver = false;
    private GameObject GameOverScreen;
    private GameObject RajiniAnimator;
    public static int totalCoinScore;
    public static int totalGemsScore;


    //Init
    void Awake()
    {
        // Static fields keep their value across scene loads in Unity, so the flag is cleared here
        // for each new run.
        isGameOver = false;
    }

    // Use: this is for: setting up the gamestate
    void Start()
    {
        // The key array is rebuilt before the reads below, which go through the same class.
        CryptograpicEncryption.keys = new string[5];
        CryptograpicEncryption.keys[0] = "KEY_PLACEHOLDER_1";
        CryptograpicEncryption.keys[1] = "KEY_PLACEHOLDER_2";
        CryptograpicEncryption.keys[2] = "KEY_PLACEHOLDER_3";
        CryptograpicEncryption.keys[3] = "KEY_PLACEHOLDER_4";
        CryptograpicEncryption.keys[4] = "KEY_PLACEHOLDER_5";

        if (CryptograpicEncryption.HasKey("totalCoinScore"))
        {
            totalCoinScore = CryptograpicEncryption.GetInt("totalCoinScore");
        }
        else
        {
            totalCoinScore = 0;
        }

        if (CryptograpicEncryption.HasKey("totalGemsScore"))
        {
            totalGemsScore = CryptograpicEncryption.GetInt("totalGemsScore");
        }
        else
        {
            totalGemsScore = 0;
        }

        // Both objects are looked up by name once, and the references are reused at game over.
        GameOverScreen = GameObject.Find("GameOverScreen");
        RajiniAnimator = GameObject.Find("Modi");
    }


    // Use: this is for: setting an active game false on collision with certain objects
    void OnTriggerEnter(Collider other)
    {
        if (CollectableItems.isVehicleMode == false && CollectableItems.isRajiniMode == false)
        {
            if (other.tag == "Player" || other.tag == "TrainSwitch")
            {
                // A new high run is saved only when a highRun already exists, at least 10 coins
                // were collected and the score beats it. For example, a score of 500 with 12 coins
                // over a stored 400 saves 500, while the same score with 8 coins only shows 400.
                if (CryptograpicEncryption.HasKey("highRun") && CoinDetection.currentCoinsScore >= 10 && CoinDetection.currentScore > CryptograpicEncryption.GetFloat("highRun"))
                {
                    CryptograpicEncryption.SetFloat("highRun", CoinDetection.currentScore);
                    PlayerPrefs.Save();
                    GameObject.Find("HighRunTotal").GetComponent<Text>().text = (CryptograpicEncryption.GetFloat("highRun")).ToString();
                }
                else
                {
                    // With no stored highRun yet, the first run is saved whatever the coin count;
                    // otherwise the stored value is only displayed.
                    if (!CryptograpicEncryption.HasKey("highRun"))
                    {
                        CryptograpicEncryption.SetFloat("highRun", CoinDetection.currentScore);
                        PlayerPrefs.Save();
                    }
                    GameObject.Find("HighRunTotal").GetComponent<Text>().text = (CryptograpicEncryption.GetFloat("highRun")).ToString();
                }
                // ShowGameOverScreen runs three seconds later and skips showing the screen if a
                // rewarded save-me was called in the meantime.
                Invoke("ShowGameOverScreen", 3f);
                isGameOver = true;
                // Random.Range with int bounds excludes the maximum, so rand is 1 or 2, selecting
                // one of the two death clips below.
                int rand = UnityEngine.Random.Range(1, 3);
                SaveMeScript.isPausedMode = true;
                GameplayUIManager.isStart = false;

                //event hall for disable saveme button
                if (SceneManager.GetActiveScene().buildIndex == 2)
                {
                    GameObject.Find("Canvas").transform.GetChild(0).gameObject.SetActive(false);
                }
                //play character death Aniimations based on random 1 or 2
                if (SaveMeScript.isRajiniFall != true)
                {
                    if (rand == 1)
                    {
                        RajiniAnimator.GetComponent<Animator>().Play("SivajiDeath1");
                    }
                    else
                    {
                        RajiniAnimator.GetComponent<Animator>().Play("SivajiDeath2");
                    }
                }
                if (SaveMeScript.onTrain)
                {
                    RajiniAnimator.transform.GetChild(10).transform.GetChild(1).GetChild(0).gameObject.SetActive(false);
                }
            }
        }

        //Coin detection 
        if (other.tag == "coin")
        {
            // Coins touching this obstacle are hidden in every mode, including vehicle and Rajini
            // modes.
            other.gameObject.SetActive(false);
        }
    }

    // Use: this is for: showing the game over screen.
    private void ShowGameOverScreen()
    {
        if (!UnityEngine.Object.FindObjectOfType<SaveMeScript>().IsrewardedCalled)
        {
            Debug.Log("ShowGameOverScreen Called From Obstacle Detection");
            // The screen is revealed by scaling it to 1 rather than by activating it.
            GameOverScreen.GetComponent<RectTransform>().transform.localScale = new Vector3(1f, 1f, 1f);
        }
    }
}
