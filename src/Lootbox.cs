/*
 * Rolls a random loot reward, adds it to a stored coin or gem total, and shows the matching result
 * panel. It also enables or disables a set of reward-claim buttons according to stored keys. All
 * stored values go through CryptograpicEncryption, so Start installs its key array first.
 * LootBoxGenerator rolls once, picks the coin or gem branch, writes the new total, saves
 * PlayerPrefs and opens the pop-up. Rewards stores the pressed button's name as a key and then
 * reruns AlreadyRewarded, which recomputes each of the 21 claim buttons from the keys.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class Lootbox : MonoBehaviour {

    public GameObject lootPopUp;
    public GameObject GemsLoot;
    public GameObject CoinsLoot;
    public Animator lootbox3D;
    /// <summary>
    /// Holds the last roll, in 1..99, which selects both the reward kind and its tier.
    /// </summary>
    int lootRange;
    /// <summary>
    /// Holds the new coin total just written (stored total plus the tier amount), not the amount
    /// won; lootGems below plays the same role for gems.
    /// </summary>
    int lootCoins;
    int lootGems;
    public GameObject lootParticle;
    void Start () {
        // The key array is replaced here, before the AlreadyRewarded call below or any other
        // CryptograpicEncryption call in this class, with five entries set in index order.
        CryptograpicEncryption.keys = new string[5];
        CryptograpicEncryption.keys[0] = "KEY_PLACEHOLDER_1";
        CryptograpicEncryption.keys[1] = "KEY_PLACEHOLDER_2";
        CryptograpicEncryption.keys[2] = "KEY_PLACEHOLDER_3";
        CryptograpicEncryption.keys[3] = "KEY_PLACEHOLDER_4";
        CryptograpicEncryption.keys[4] = "KEY_PLACEHOLDER_5";
        // Claim buttons are refreshed at start only when the active scene has build index 1; in
        // other scenes they keep their scene state until Rewards runs.
        if (SceneManager.GetActiveScene().buildIndex == 1)
        {
            AlreadyRewarded();
        }
    }

    /// <summary>
    /// Every call rolls again and adds another reward, so calling it twice for one box grants two
    /// rewards.
    /// </summary>
    public void LootBoxGenerator()
    {
        // Integer Random.Range excludes its maximum, so the roll is 1..99 with each value at 1/99.
        // Values 1..88 give coins (88/99) and 89..99 give gems (11/99), so exactly one of the two
        // blocks below runs.
        lootRange = Random.Range(1, 100);
        if (lootRange >= 1 && lootRange <= 88) {
            // Activating one panel and hiding the other leaves only the won currency visible.
            CoinsLoot.SetActive(true);
            GemsLoot.SetActive(false);
            // Four three-value bands give the larger coin tiers, each with 3/99 odds: 51-53,
            // 61-63, 71-73 and 81-83. The other 76 coin values fall to the lootCoin50 branch, so a
            // roll of 50 or 84 pays lootCoin50 and a roll of 62 pays lootCoin200.
            if (lootRange >= 51 && lootRange <= 53) {
                // The panel's first child holds the Text, and the label shows the amount won with
                // an x suffix, not the new total.
                CoinsLoot.transform.GetChild(0).GetComponent<Text>().text = ItemsDataConstants.lootCoin250.ToString() + "x";
                // The current totalCoinScore is read, the tier constant is added, and the sum is
                // stored back under the same key.
                lootCoins = CryptograpicEncryption.GetInt("totalCoinScore") + ItemsDataConstants.lootCoin250;
                CryptograpicEncryption.SetInt("totalCoinScore", lootCoins);
            }
            else if (lootRange >= 61 && lootRange <= 63)
            {
                CoinsLoot.transform.GetChild(0).GetComponent<Text>().text = ItemsDataConstants.lootCoin200.ToString() + "x";
                lootCoins = CryptograpicEncryption.GetInt("totalCoinScore") + ItemsDataConstants.lootCoin200;
                CryptograpicEncryption.SetInt("totalCoinScore", lootCoins);
            }
            else if (lootRange >= 71 && lootRange <= 73)
            {
                CoinsLoot.transform.GetChild(0).GetComponent<Text>().text = ItemsDataConstants.lootCoin150.ToString() + "x";
                lootCoins = CryptograpicEncryption.GetInt("totalCoinScore") + ItemsDataConstants.lootCoin150;
                CryptograpicEncryption.SetInt("totalCoinScore", lootCoins);
            }
            else if (lootRange >= 81 && lootRange <= 83)
            {
                CoinsLoot.transform.GetChild(0).GetComponent<Text>().text = ItemsDataConstants.lootCoin100.ToString() + "x";
                lootCoins = CryptograpicEncryption.GetInt("totalCoinScore") + ItemsDataConstants.lootCoin100;
                CryptograpicEncryption.SetInt("totalCoinScore", lootCoins);
            }
            else
            {
                CoinsLoot.transform.GetChild(0).GetComponent<Text>().text = ItemsDataConstants.lootCoin50.ToString() + "x";
                lootCoins = CryptograpicEncryption.GetInt("totalCoinScore") + ItemsDataConstants.lootCoin50;
                CryptograpicEncryption.SetInt("totalCoinScore", lootCoins);
            }
        }

        // Gem tiers are single values: 99 gives lootGems7, 98 gives lootGems5, 97 gives lootGems3
        // and 96 gives lootGems2. The seven values 89..95 give lootGems1, so a roll of 92 pays
        // lootGems1.
        if (lootRange >= 89 && lootRange <= 99)
        {
            GemsLoot.SetActive(true);
            CoinsLoot.SetActive(false);
            if (lootRange == 99)
            {
                GemsLoot.transform.GetChild(0).GetComponent<Text>().text = ItemsDataConstants.lootGems7.ToString() + "x";
                lootGems = CryptograpicEncryption.GetInt("totalGemsScore") + ItemsDataConstants.lootGems7;
                CryptograpicEncryption.SetInt("totalGemsScore", lootGems);
            }
            else if (lootRange == 98)
            {
                GemsLoot.transform.GetChild(0).GetComponent<Text>().text = ItemsDataConstants.lootGems5.ToString() + "x";
                lootGems = CryptograpicEncryption.GetInt("totalGemsScore") + ItemsDataConstants.lootGems5;
                CryptograpicEncryption.SetInt("totalGemsScore", lootGems);
            }
            else if(lootRange == 97)
            {
                GemsLoot.transform.GetChild(0).GetComponent<Text>().text = ItemsDataConstants.lootGems3.ToString() + "x";
                lootGems = CryptograpicEncryption.GetInt("totalGemsScore") + ItemsDataConstants.lootGems3;
                CryptograpicEncryption.SetInt("totalGemsScore", lootGems);
            }
            else if (lootRange == 96)
            {
                GemsLoot.transform.GetChild(0).GetComponent<Text>().text = ItemsDataConstants.lootGems2.ToString() + "x";
                lootGems = CryptograpicEncryption.GetInt("totalGemsScore") + ItemsDataConstants.lootGems2;
                CryptograpicEncryption.SetInt("totalGemsScore", lootGems);
            }
            else
            {
                GemsLoot.transform.GetChild(0).GetComponent<Text>().text = ItemsDataConstants.lootGems1.ToString() + "x";
                lootGems = CryptograpicEncryption.GetInt("totalGemsScore") + ItemsDataConstants.lootGems1;
                CryptograpicEncryption.SetInt("totalGemsScore", lootGems);
            }
        }
        // Writes pending PlayerPrefs changes to disk before the pop-up appears.
        PlayerPrefs.Save();
        lootPopUp.SetActive(true);
    }

    public void LootBoxClose()
    {
        // GameObject.Find looks up only active objects by name, so an object named LootboxText
        // must be active when this runs.
        GameObject.Find("LootboxText").GetComponent<Text>().text = "Lootbox Not Available";
    }

    public void LootboxPlay()
    {
        // Starts the BoxOpen state on lootbox3D, and that name must match a state in its animator
        // controller.
        lootbox3D.Play("BoxOpen");
    }

    public void LootboxParticle()
    {
        // Only turns the particle object on; nothing in this class turns it off again.
        lootParticle.SetActive(true);
    }

    /// <summary>
    /// The button argument is used both as the scene object's name and as the stored key. Storing
    /// that key makes the claim's HasKey check true, so AlreadyRewarded keeps the button disabled
    /// from then on; for example, Rewards("M5Claim") disables M5Claim at once and on every later
    /// refresh.
    /// </summary>
    public void Rewards(string button)
    {
        GameObject.Find(button).GetComponent<Button>().interactable = false;
        CryptograpicEncryption.SetInt(button, 1);
        AlreadyRewarded();
    }

    /// <summary>
    /// Each claim button is interactable only when its own claim key is absent and its condition
    /// key is present; every other combination disables it. Most conditions are
    /// isS&lt;n&gt;M&lt;n&gt; keys, but M9 depends on totalSpentCoins and M10 on Robo1. All 21
    /// named buttons must be active, since GameObject.Find returns null otherwise.
    /// </summary>
    public void AlreadyRewarded()
    {
        // For example, with isS1M1 stored and no M1Claim key the button turns on, and once Rewards
        // stores M1Claim it turns off.
        if (!CryptograpicEncryption.HasKey("M1Claim") && CryptograpicEncryption.HasKey("isS1M1"))
        {
            GameObject.Find("M1Claim").GetComponent<Button>().interactable = true;
        }
        else
        {
            GameObject.Find("M1Claim").GetComponent<Button>().interactable = false;
        }

        if (!CryptograpicEncryption.HasKey("M2Claim") && CryptograpicEncryption.HasKey("isS1M2"))
        {
            GameObject.Find("M2Claim").GetComponent<Button>().interactable = true;
        }
        else
        {
            GameObject.Find("M2Claim").GetComponent<Button>().interactable = false;
        }

        if (!CryptograpicEncryption.HasKey("M3Claim") && CryptograpicEncryption.HasKey("isS1M3"))
        {
            GameObject.Find("M3Claim").GetComponent<Button>().interactable = true;
        }
        else
        {
            GameObject.Find("M3Claim").GetComponent<Button>().interactable = false;
        }

        if (!CryptograpicEncryption.HasKey("M4Claim") && CryptograpicEncryption.HasKey("isS2M1"))
        {
            GameObject.Find("M4Claim").GetComponent<Button>().interactable = true;
        }
        else
        {
            GameObject.Find("M4Claim").GetComponent<Button>().interactable = false;
        }

        if (!CryptograpicEncryption.HasKey("M5Claim") && CryptograpicEncryption.HasKey("isS2M2"))
        {
            GameObject.Find("M5Claim").GetComponent<Button>().interactable = true;
        }
        else
        {
            GameObject.Find("M5Claim").GetComponent<Button>().interactable = false;
        }

        if (!CryptograpicEncryption.HasKey("M6Claim") && CryptograpicEncryption.HasKey("isS2M3"))
        {
            GameObject.Find("M6Claim").GetComponent<Button>().interactable = true;
        }
        else
        {
            GameObject.Find("M6Claim").GetComponent<Button>().interactable = false;
        }

        if (!CryptograpicEncryption.HasKey("M7Claim") && CryptograpicEncryption.HasKey("isS3M1"))
        {
            GameObject.Find("M7Claim").GetComponent<Button>().interactable = true;
        }
        else
        {
            GameObject.Find("M7Claim").GetComponent<Button>().interactable = false;
        }

        if (!CryptograpicEncryption.HasKey("M8Claim") && CryptograpicEncryption.HasKey("isS3M2"))
        {
            GameObject.Find("M8Claim").GetComponent<Button>().interactable = true;
        }
        else
        {
            GameObject.Find("M8Claim").GetComponent<Button>().interactable = false;
        }

        // Only the presence of totalSpentCoins is tested, so the button enables as soon as that
        // key exists, whatever value it holds.
        if (!CryptograpicEncryption.HasKey("M9Claim") && CryptograpicEncryption.HasKey("totalSpentCoins"))
        {
            GameObject.Find("M9Claim").GetComponent<Button>().interactable = true;
        }
        else
        {
            GameObject.Find("M9Claim").GetComponent<Button>().interactable = false;
        }

        if (!CryptograpicEncryption.HasKey("M10Claim") && CryptograpicEncryption.HasKey("Robo1"))
        {
            GameObject.Find("M10Claim").GetComponent<Button>().interactable = true;
        }
        else
        {
            GameObject.Find("M10Claim").GetComponent<Button>().interactable = false;
        }

        if (!CryptograpicEncryption.HasKey("M11Claim") && CryptograpicEncryption.HasKey("isS4M2"))
        {
            GameObject.Find("M11Claim").GetComponent<Button>().interactable = true;
        }
        else
        {
            GameObject.Find("M11Claim").GetComponent<Button>().interactable = false;
        }

        if (!CryptograpicEncryption.HasKey("M12Claim") && CryptograpicEncryption.HasKey("isS4M3"))
        {
            GameObject.Find("M12Claim").GetComponent<Button>().interactable = true;
        }
        else
        {
            GameObject.Find("M12Claim").GetComponent<Button>().interactable = false;
        }

        if (!CryptograpicEncryption.HasKey("M13Claim") && CryptograpicEncryption.HasKey("isS5M1"))
        {
            GameObject.Find("M13Claim").GetComponent<Button>().interactable = true;
        }
        else
        {
            GameObject.Find("M13Claim").GetComponent<Button>().interactable = false;
        }

        if (!CryptograpicEncryption.HasKey("M14Claim") && CryptograpicEncryption.HasKey("isS5M2"))
        {
            GameObject.Find("M14Claim").GetComponent<Button>().interactable = true;
        }
        else
        {
            GameObject.Find("M14Claim").GetComponent<Button>().interactable = false;
        }

        if (!CryptograpicEncryption.HasKey("M15Claim") && CryptograpicEncryption.HasKey("isS5M3"))
        {
            GameObject.Find("M15Claim").GetComponent<Button>().interactable = true;
        }
        else
        {
            GameObject.Find("M15Claim").GetComponent<Button>().interactable = false;
        }

        if (!CryptograpicEncryption.HasKey("M16Claim") && CryptograpicEncryption.HasKey("isS6M1"))
        {
            GameObject.Find("M16Claim").GetComponent<Button>().interactable = true;
        }
        else
        {
            GameObject.Find("M16Claim").GetComponent<Button>().interactable = false;
        }

        if (!CryptograpicEncryption.HasKey("M17Claim") && CryptograpicEncryption.HasKey("isS6M2"))
        {
            GameObject.Find("M17Claim").GetComponent<Button>().interactable = true;
        }
        else
        {
            GameObject.Find("M17Claim").GetComponent<Button>().interactable = false;
        }

        if (!CryptograpicEncryption.HasKey("M18Claim") && CryptograpicEncryption.HasKey("isS6M3"))
        {
            GameObject.Find("M18Claim").GetComponent<Button>().interactable = true;
        }
        else
        {
            GameObject.Find("M18Claim").GetComponent<Button>().interactable = false;
        }

        if (!CryptograpicEncryption.HasKey("M19Claim") && CryptograpicEncryption.HasKey("isS7M1"))
        {
            GameObject.Find("M19Claim").GetComponent<Button>().interactable = true;
        }
        else
        {
            GameObject.Find("M19Claim").GetComponent<Button>().interactable = false;
        }

        if (!CryptograpicEncryption.HasKey("M20Claim") && CryptograpicEncryption.HasKey("isS7M2"))
        {
            GameObject.Find("M20Claim").GetComponent<Button>().interactable = true;
        }
        else
        {
            GameObject.Find("M20Claim").GetComponent<Button>().interactable = false;
        }

        if (!CryptograpicEncryption.HasKey("M21Claim") && CryptograpicEncryption.HasKey("isS7M3"))
        {
            GameObject.Find("M21Claim").GetComponent<Button>().interactable = true;
        }
        else
        {
            GameObject.Find("M21Claim").GetComponent<Button>().interactable = false;
        }
    }
}
