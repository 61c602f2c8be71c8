/*
 * Runs the character shop, where gems buy characters. Start sets CryptograpicEncryption.keys and
 * shows the gem count. CharacterInfo fills labels and buttons, found by name, from the saved
 * ownership keys and balance. Each buy method checks the balance, and all but the first also need
 * the "Village" key; a purchase then deducts the price, marks the character owned, selects it with
 * a level, saves and refreshes the display. Charactershop sets the static shop flags so that only
 * this shop's flag is true.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class CharacterShop : MonoBehaviour
{
	/// <summary>
	/// Static, so it outlives a scene load; Awake resets it to false each time this object wakes.
	/// </summary>
	public static bool isCharacterShop = false;

	/// <summary>
	/// Holds the balance after a purchase; it is computed just before it is stored.
	/// </summary>
	int totalGems;
	int totalCoins;

	public GameObject IAPPopup;
	public GameObject GemsCounter;
	public GameObject msgPopup;

	void Awake()
	{
		isCharacterShop = false;
	}


	void Start()
	{
		//encrptkey
		CryptograpicEncryption.keys = new string[5];
		CryptograpicEncryption.keys[0] = "KEY_PLACEHOLDER_1";
		CryptograpicEncryption.keys[1] = "KEY_PLACEHOLDER_2";
		CryptograpicEncryption.keys[2] = "KEY_PLACEHOLDER_3";
		CryptograpicEncryption.keys[3] = "KEY_PLACEHOLDER_4";
		CryptograpicEncryption.keys[4] = "KEY_PLACEHOLDER_5";
		
		totalGems = 0;
		InitializePowerCoinGems ();
	}
	
	void InitializePowerCoinGems()
	{
		//show coins
		if (CryptograpicEncryption.HasKey ("totalGemsScore")) {
			// A saved "totalGemsScore" takes priority; without it, the in-memory
			// ObstacleDetection.totalGemsScore is shown instead.
			GemsCounter.GetComponent<Text> ().text = CryptograpicEncryption.GetInt ("totalGemsScore").ToString ();
		} else {
			GemsCounter.GetComponent<Text> ().text = ObstacleDetection.totalGemsScore.ToString ();
		}
	}


	//character info
	public void CharacterInfo()
	{
		
		//Robo
		if(CryptograpicEncryption.HasKey("Robo1"))
		{
			// Ownership means the key is present, whatever its value. GameObject.Find returns only
			// active objects, so these UI objects must be active, or the GetComponent call on the
			// null result throws.
			GameObject.Find ("Robo1ButtonText").GetComponent<Text> ().text = "Owned";
			GameObject.Find ("Robo1Value").GetComponent<Text> ().text = "Owned";
			GameObject.Find ("Robo1BuyButton").GetComponent<Button> ().interactable = false;
		}
		else
		{
			GameObject.Find ("Robo1Value").GetComponent<Text> ().text = ItemsDataConstants.Robo1GemsValue.ToString () + " Gems";
			// Only the label changes here: the button stays clickable under "No Gems", and the buy
			// method checks the balance again.
			if (CryptograpicEncryption.GetInt ("totalGemsScore") >= ItemsDataConstants.Robo1GemsValue) {
				GameObject.Find ("Robo1ButtonText").GetComponent<Text> ().text = "Buy";
			}else{
				GameObject.Find ("Robo1ButtonText").GetComponent<Text> ().text = "No Gems";
			}
		}


		//Shivaji
		if(CryptograpicEncryption.HasKey("Shivaji"))
		{
			GameObject.Find ("ShivajiButtonText").GetComponent<Text> ().text = "Owned";
			GameObject.Find ("ShivajiValue").GetComponent<Text> ().text = "Owned";
			GameObject.Find ("ShivajiBuyButton").GetComponent<Button> ().interactable = false;
		}
		else
		{
			GameObject.Find ("ShivajiValue").GetComponent<Text> ().text = ItemsDataConstants.ShivajiGemsValue.ToString () + " Gems";
			if (CryptograpicEncryption.GetInt ("totalGemsScore") >= ItemsDataConstants.ShivajiGemsValue) {
				GameObject.Find ("ShivajiButtonText").GetComponent<Text> ().text = "Buy";
			}else{
				GameObject.Find ("ShivajiButtonText").GetComponent<Text> ().text = "No Gems";			
			}
		}

		//Basha
		if(CryptograpicEncryption.HasKey("Basha"))
		{
			GameObject.Find ("BashaButtonText").GetComponent<Text> ().text = "Owned";
			GameObject.Find ("BashaValue").GetComponent<Text> ().text = "Owned";
			GameObject.Find ("BashaBuyButton").GetComponent<Button> ().interactable = false;
		}
		else
		{
			GameObject.Find ("BashaValue").GetComponent<Text> ().text = ItemsDataConstants.BashaGemsValue.ToString () + " Gems";
			if (CryptograpicEncryption.GetInt ("totalGemsScore") >= ItemsDataConstants.BashaGemsValue) {
				GameObject.Find ("BashaButtonText").GetComponent<Text> ().text = "Buy";
			}else{
				GameObject.Find ("BashaButtonText").GetComponent<Text> ().text = "No Gems";			
			}
		}

		//Kabali
		if(CryptograpicEncryption.HasKey("Kabali"))
		{
			GameObject.Find ("KabaliButtonText").GetComponent<Text> ().text = "Owned";
			GameObject.Find ("KabaliValue").GetComponent<Text> ().text = "Owned";
			GameObject.Find ("KabaliBuyButton").GetComponent<Button> ().interactable = false;
		}
		else
		{
			GameObject.Find ("KabaliValue").GetComponent<Text> ().text = ItemsDataConstants.KabaliGemsValue.ToString () + " Gems";
			if (CryptograpicEncryption.GetInt ("totalGemsScore") >= ItemsDataConstants.KabaliGemsValue) {
				GameObject.Find ("KabaliButtonText").GetComponent<Text> ().text = "Buy";
			}else{
				GameObject.Find ("KabaliButtonText").GetComponent<Text> ().text = "No Gems";			
			}
		}
	}

	//character buy functions
	public void BuyRobo1()
	{
		// Example: a balance of 800 against a price of 500 stores 300; with 400, nothing is
		// written and only the click sound plays.
		if (CryptograpicEncryption.GetInt ("totalGemsScore") >= ItemsDataConstants.Robo1GemsValue) {
			//gems
			totalGems = CryptograpicEncryption.GetInt ("totalGemsScore") - ItemsDataConstants.Robo1GemsValue;
			//character
			CryptograpicEncryption.SetInt ("Robo1", 1);
			CryptograpicEncryption.SetInt ("totalGemsScore", totalGems);
			//Save Character and level
			CryptograpicEncryption.SetInt ("selectedCharacter", 1);
			// Buying selects the new character at once: character 1 with level 0 here, while the
			// other purchases use characters 2, 3 and 4 with level 1, which CharacterSelected and
			// CameraController read.
			CryptograpicEncryption.SetInt ("selectedLevel", 0);
			PlayerPrefs.Save ();
			//info
			CharacterInfo ();
			// CharacterInfo runs first so this card turns to "Owned" and its button is disabled;
			// the counter then shows the reduced balance.
			InitializePowerCoinGems ();
			GameObject.Find ("BuySound").GetComponent<AudioSource> ().Play ();

			//achievements
			if(CryptograpicEncryption.GetInt("isMSet1") == 4 && CryptograpicEncryption.HasKey("Robo1") && CryptograpicEncryption.HasKey("isS4M2")
				&& CryptograpicEncryption.HasKey("isS4M3"))
			{
				// Achievement step: only when isMSet1 already holds 4 and both isS4M2 and isS4M3
				// exist does this move isMSet1 to 5 and set MSet4Completed. The Robo1 check is
				// always true here, since that flag was just set.
				CryptograpicEncryption.SetInt("isMSet1", 5);
				CryptograpicEncryption.SetInt("MSet4Completed",1);
			}
		} else {
				GameObject.Find ("ClickButton").GetComponent<AudioSource> ().Play ();
		}
	}

	public void BuyShivaji()
	{
		if (CryptograpicEncryption.GetInt ("totalGemsScore") >= ItemsDataConstants.ShivajiGemsValue) {
			// Second gate: without the "Village" key, no gems are spent and the message popup
			// opens instead.
			if(CryptograpicEncryption.HasKey("Village"))
			{
				totalGems = CryptograpicEncryption.GetInt ("totalGemsScore") - ItemsDataConstants.ShivajiGemsValue;
				CryptograpicEncryption.SetInt ("Shivaji", 1);
				CryptograpicEncryption.SetInt ("totalGemsScore", totalGems);
				//Save Character and level
				CryptograpicEncryption.SetInt ("selectedCharacter", 2);
				CryptograpicEncryption.SetInt ("selectedLevel", 1);
				PlayerPrefs.Save ();
				CharacterInfo ();
				InitializePowerCoinGems ();
				GameObject.Find ("BuySound").GetComponent<AudioSource> ().Play ();
			}else{
				//msg
				msgPopup.SetActive(true);
				GameObject.Find ("ClickButton").GetComponent<AudioSource> ().Play ();
			}
		} else {
				GameObject.Find ("ClickButton").GetComponent<AudioSource> ().Play ();
		}
	}

	public void BuyBasha()
	{
		if (CryptograpicEncryption.GetInt ("totalGemsScore") >= ItemsDataConstants.BashaGemsValue) {
			// Same flow as the purchase above, with character 3; CameraController gives characters
			// 3 and 4 their own vehicle offset.
			if(CryptograpicEncryption.HasKey("Village"))
			{
				totalGems = CryptograpicEncryption.GetInt ("totalGemsScore") - ItemsDataConstants.BashaGemsValue;
				CryptograpicEncryption.SetInt ("Basha", 1);
				CryptograpicEncryption.SetInt ("totalGemsScore", totalGems);
				//Save Character and level
				CryptograpicEncryption.SetInt ("selectedCharacter", 3);
				CryptograpicEncryption.SetInt ("selectedLevel", 1);
				PlayerPrefs.Save ();
				CharacterInfo ();
				InitializePowerCoinGems ();
				GameObject.Find ("BuySound").GetComponent<AudioSource> ().Play ();
			}else{
				//msg
				msgPopup.SetActive(true);
				GameObject.Find ("ClickButton").GetComponent<AudioSource> ().Play ();
			}
		} else {
				GameObject.Find ("ClickButton").GetComponent<AudioSource> ().Play ();
		}
	}

	public void BuyKabali()
	{
		if (CryptograpicEncryption.GetInt("totalGemsScore") >= ItemsDataConstants.KabaliGemsValue) 
		{
			if(CryptograpicEncryption.HasKey("Village"))
			{
				// Same steps again for character 4; CharacterSelected gives characters 3 and 4 the
				// second texture and vehicle.
				totalGems = CryptograpicEncryption.GetInt("totalGemsScore") - ItemsDataConstants.KabaliGemsValue; 
				CryptograpicEncryption.SetInt ("Kabali",1);
				CryptograpicEncryption.SetInt ("totalGemsScore",totalGems);
				//Save Character and level
				CryptograpicEncryption.SetInt ("selectedCharacter", 4);
				CryptograpicEncryption.SetInt ("selectedLevel", 1);
				PlayerPrefs.Save ();
				CharacterInfo ();
				InitializePowerCoinGems ();
				GameObject.Find ("BuySound").GetComponent<AudioSource> ().Play ();
			}else{
				//msg
				msgPopup.SetActive(true);
				GameObject.Find ("ClickButton").GetComponent<AudioSource> ().Play ();
			}
		} else {
				GameObject.Find ("ClickButton").GetComponent<AudioSource> ().Play ();
		}
	}




    /// <summary>
    /// Clears Shop.isItemShop and LevelShop.isLevelShop and raises this shop's flag, so only this
    /// one of the three is true.
    /// </summary>
    public void Charactershop()
    {
        Shop.isItemShop = false;
        LevelShop.isLevelShop = false;
        isCharacterShop = true;
    }
}
