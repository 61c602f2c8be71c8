/*
 * Displays the stored gem total and, on every Start, records the Village level as owned and resets
 * the stored character to 0 and level to 1. Levelshop raises this shop's static flag and lowers
 * those of the item and character shops.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelShop : MonoBehaviour
{
    public GameObject IAPPopup;
    public static bool isLevelShop = false;
    private int totalGems;
    private int totalCoins;
    public GameObject GemsCounter;

    void Awake()
    {
        isLevelShop = false;
    }


    void Start()
    {
        // The key set must be assigned before any CryptograpicEncryption read or write below.
        CryptograpicEncryption.keys = new string[] { "KEY_PLACEHOLDER_1", "KEY_PLACEHOLDER_2", "KEY_PLACEHOLDER_3", "KEY_PLACEHOLDER_4", "KEY_PLACEHOLDER_5" };
        InitializePowerCoinGems();
        BuyVillage();
    }


    void InitializePowerCoinGems()
    {

        // Falls back to the in-memory ObstacleDetection total when no gem score has been stored
        // yet.
        if (CryptograpicEncryption.HasKey("totalGemsScore"))
        {
            GemsCounter.GetComponent<Text>().text = CryptograpicEncryption.GetInt("totalGemsScore").ToString();
        }
        else
        {
            GemsCounter.GetComponent<Text>().text = ObstacleDetection.totalGemsScore.ToString();
        }
    }


    public void LevelInfo()
    {
        if (CryptograpicEncryption.HasKey("Village") == true)
        { 
          
        }
        else
        {
           

        }
    }


    public void BuyVillage()
    {
        CryptograpicEncryption.SetInt("Village", 1);


        CryptograpicEncryption.SetInt("selectedCharacter", 0);
        CryptograpicEncryption.SetInt("selectedLevel", 1);
        // Writes pending PlayerPrefs to disk.
        PlayerPrefs.Save();
        LevelInfo();
        InitializePowerCoinGems();
       
    }


    public void Levelshop()
    {
        Shop.isItemShop = false;
        CharacterShop.isCharacterShop = false;
        isLevelShop = true;


    }



}
