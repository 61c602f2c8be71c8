/*
 * Runs the player's death and revive flow in a runner game. OnTriggerEnter checks the collider's
 * name against a list of obstacles, and when ObstacleDetection.isGameOver is already set it offers
 * a rewarded ad or a gem-priced revive and schedules ShowGameOverScreen. If the player revives
 * first, SaveMeAction clears isCancelGO, which makes that delayed call hide the game-over screen
 * instead of showing it. RewardCompleted goes back into SaveMeAction after a watched ad.
 * FixedUpdate runs the popup countdown and, while the game-over screen has scale 1, counts up the
 * run's coins, gems and score. Many static flags are shared with other gameplay scripts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class SaveMeScript : MonoBehaviour {  //SaveMeScript

	/// <summary>
	/// These scene objects are looked up by name in Start, so the trigger and update code needs
	/// Start to have run first.
	/// </summary>
	GameObject GameOverScreen, RajiniAnimator, SaveMePopup;

	public static bool isSavemeMode = false;

	int newGems = 0;				//temp Gems Value
	/// <summary>
	/// This counts every obstacle hit that ended the game in this object's lifetime. Value 1 prices
	/// the revive at 5 gems, 2 prices it at 10, and 3 or more offers no revive.
	/// </summary>
	int savemeCount = 0;			//No.of Times Save me used
	int savemeGems = 0;				//gems to be cut on Save me purchase

	GameObject otherGameObject;		//to Assign the Objects

	public GameObject TrainSwitch;

	public static bool isRajiniFall = false;

	public GameObject GOScreen;
	public GameObject MainUI;
	public AudioSource deathSound;
	/// <summary>
	/// Elapsed time for the count-up on the game-over screen. It is divided by waitTime to get the
	/// Lerp fraction.
	/// </summary>
	float currentTime = 0.0F;

	public GameObject PauseBtn;
	public static bool isPausedMode = false;
	public static bool onTrain = false;
	int i = 0;
	public bool IsrewardedCalled;
	/// <summary>
	/// This is 1 while a rewarded-ad revive is on offer or in progress and 0 otherwise.
	/// SaveMeAction and RewardCompleted branch on it.
	/// </summary>
	int rewardCount = 0;
	public GameObject Panel_ModiTeaBreak;

	public Sprite VedioAdSprite;
	


    



	private void Awake()
	{
		// Static fields keep their values across scene loads, so every shared flag is reset here
		// before other scripts read it.
		isSavemeMode = false;
		isRajiniFall = false;
		TrainSwitch.SetActive(false);
		isPausedMode = false;
		onTrain = false;
	}

	// Use this for initialization
	void Start () {
		GameOverScreen = GameObject.Find("GameOverScreen");
		RajiniAnimator = GameObject.Find("Modi");
		SaveMePopup = GameObject.Find("SaveMePopup");


		// Sets the key list that CryptograpicEncryption uses. The gem reads and writes later in
		// this class rely on this having run.
		CryptograpicEncryption.keys = new string []{"KEY_PLACEHOLDER_1", "KEY_PLACEHOLDER_2", "KEY_PLACEHOLDER_3", "KEY_PLACEHOLDER_4", "KEY_PLACEHOLDER_5"};
	}

	/// <summary>
	/// When false at the time ShowGameOverScreen fires, the screen stays hidden because a revive
	/// has started. Every game-over branch sets it back to true, so an earlier revive cannot hide a
	/// later game over.
	/// </summary>
	bool isCancelGO = true;
	float waitTime = 5f;
	/// <summary>
	/// Seconds before ShowGameOverScreen runs. It is 3 while a revive is offered and 1 when none
	/// is.
	/// </summary>
	int gameOverTimer = 3;


	void OnTriggerEnter(Collider other) {	// 1Method for all Obstacle Detection

		if (other.name == "Obstacles_Barrier_Avoid" || other.name == "Obstacles_Barrier_Slide" ||
			other.name == "Obstacles_Barrier_SlideJump" || other.name == "Obstacles_Bridge_Leftway" ||
			other.name == "Obstacles_Bridge_RightWay" || other.name == "Obstacles_Bridge_MiddleWay" ||
			other.name == "Obstacles_Bridge_TwoWay" || other.name == "Obstacle_FruitSeller" ||
			other.name == "Obstacles_TruckSandCol" || other.name == "Village_Obstacle_Hay" ||
			other.name == "Water" || other.name == "Village_Obstacle_Slide Tree" ||
			other.name == "Village_Obstacle_Jump Tree" || other.name == "Village_Obstacle_Tractor" || 
			other.name == "Obstacles_Fruitstall" || other.name == "Enemies" ||	other.name == "Village_Obstacle_Bull" ||
			other.name == "Obstacles_Village_Ganesha" || other.name == "EndTrainCollider" || other.name == "TreeCollider" ||
			other.name == "Obstacles_TreeJump" || other.name == "SlideTreeSlide" ||
			other.name == "SciFi_GreenScreenJump" || other.name == "DigitalScreen_GreenRed" ||
			other.name == "DigitalScreen_RedAvoid" || other.name == "SciFi_ElectrifyJump" ||
			other.name == "SciFi_Obstacle_FlyWalker" || other.name == "SciFi_Obstacle_WeightDropper" ||
			other.name == "SciFi_Obstacle_BaseShooter" || other.name == "Obstacle_Octopus" ||
			other.name == "SciFi_ElectrifySlide" || other.name == "SciFi_ElectrifyUpandDown" || other.name == "Obstacles_Barrier_JumpOnly")
		{
			// This reacts only once another script has already set isGameOver, so the name check
			// on its own does not end the run.
			if (ObstacleDetection.isGameOver == true) {

				isPausedMode = true;
				savemeCount++;
				PauseBtn.SetActive(false);
				if (SceneManager.GetActiveScene().buildIndex == 2)
				{
					GameObject.Find("ShootSound").GetComponent<AudioSource>().Stop();

				}

				gameOverTimer = 3;

				bool rewardOffered = false;

				// An ad revive needs a ready ad, a carrier or LAN connection and no more than two
				// deaths. Only if it is not offered does the code fall through to the gem price.
				if (savemeCount <= 2 && UnityAdvertisement.Instance.IsReadyRewarded())
				{
                    


					if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork || Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
					{
						if (UnityAdvertisement.Instance.IsReadyRewarded()) {
							// A rewardCount of 1 sends the popup button's press down the ad path
							// in SaveMeAction.
							rewardCount = 1;
							IsrewardedCalled = true;

							GameObject.Find("SaveMeButtonText").GetComponent<Text>().text = "Watch Vedio";
							savemeGems = 0;
							SaveMePopup.GetComponent<RectTransform>().transform.localScale = new Vector3(1f, 1f, 1f);
							isCancelGO = true;
							gameOverTimer = 3;


							GameObject.Find("GemImage").GetComponent<Image>().sprite = VedioAdSprite;
							rewardOffered = true;
						}
					}

				}

				if (!rewardOffered)
				{
					// Gem revive only applies while rewardCount is 0. Example: on the second death
					// with 7 gems, 7 < 10, so the popup is shrunk to zero, the tea-break panel is
					// shown and the game-over screen comes after 1 second.
					if (savemeCount <= 2 && rewardCount == 0)
					{
						GameObject.Find("AvailableGems").GetComponent<Text>().text = CryptograpicEncryption.GetInt("totalGemsScore").ToString() + " Gems Available";

						if (savemeCount == 1)
						{
							if (CryptograpicEncryption.GetInt("totalGemsScore") >= 5)
							{
								GameObject.Find("SaveMeButtonText").GetComponent<Text>().text = "Modi Again 5x";
								savemeGems = 5;
								SaveMePopup.GetComponent<RectTransform>().transform.localScale = new Vector3(1f, 1f, 1f);
								isCancelGO = true;
								gameOverTimer = 3;
							}
							else
							{
								Panel_ModiTeaBreak.SetActive(true);
								GameObject.Find("SaveMeButtonText").GetComponent<Text>().text = "No Gems";
								SaveMePopup.GetComponent<RectTransform>().transform.localScale = new Vector3(0f, 0f, 0f);
								isCancelGO = true;
								gameOverTimer = 1;
							}
						}
						else if (savemeCount == 2)
						{
							if (CryptograpicEncryption.GetInt("totalGemsScore") >= 10)
							{
								GameObject.Find("SaveMeButtonText").GetComponent<Text>().text = "Modi Again 10x";
								savemeGems = 10;
								SaveMePopup.GetComponent<RectTransform>().transform.localScale = new Vector3(1f, 1f, 1f);
								isCancelGO = true;
								gameOverTimer = 3;
							}
							else
							{
								Panel_ModiTeaBreak.SetActive(true);
								GameObject.Find("SaveMeButtonText").GetComponent<Text>().text = "No Gems";
								SaveMePopup.GetComponent<RectTransform>().transform.localScale = new Vector3(0f, 0f, 0f);
								isCancelGO = true;
								gameOverTimer = 1;
							}
						}

					}
					else
					{
						isCancelGO = true;
						Panel_ModiTeaBreak.SetActive(true);
						SaveMePopup.GetComponent<RectTransform>().transform.localScale = new Vector3(0f, 0f, 0f);
						gameOverTimer = 1;
					}
				}

				// Runs after gameOverTimer seconds. A revive started in the meantime clears
				// isCancelGO and changes what this call does.
				Invoke ("ShowGameOverScreen", gameOverTimer);	//wait, then load Gameover screen


				deathSound.Play();


				if (SceneManager.GetActiveScene().buildIndex == 2)
				{
					GameObject.Find("Canvas").transform.GetChild(0).gameObject.SetActive(false); // jump Off
				}
			}
		}
			
		// A pit or water kills the player unless the isRajiniMode or isVehicleMode flag is set.
		// This includes the invincible window right after a revive.
		if (other.gameObject.name == "PathCutCollider" || other.gameObject.name == "Water") {

			if (CollectableItems.isRajiniMode == false && CollectableItems.isVehicleMode == false) {
				isRajiniFall = true;
				RajiniAnimator.GetComponent<Animator> ().Play ("RajiniFall");
				Debug.Log ("Fall");
				deathSound.Play ();
			}
		

		}



		if (other.name == "Obstacles_TruckSandCol") {
			// Keeps the truck so that a later revive can deactivate its parent and the player does
			// not collide with it again.
			otherGameObject = other.gameObject;
		}

		if (other.name == "Water") {
			other.gameObject.transform.GetChild (0).GetComponent<ParticleSystem> ().Play (true);
		}

		//BaseShooter
		if (other.gameObject.tag == "BaseShooter") {

			other.gameObject.transform.GetChild (0).GetComponent<ParticleSystem> ().Stop ();
			other.gameObject.transform.GetChild (1).GetComponent<ParticleSystem> ().Stop ();

			//reset the Animation
			other.gameObject.GetComponent<Animator> ().enabled = false;
		}


		//Octopus
		if (other.gameObject.tag == "Octopus") {

			other.gameObject.transform.GetChild (0).GetComponent<ParticleSystem> ().Stop ();
			other.gameObject.transform.parent.gameObject.GetComponent<Animator> ().enabled = false;
		}
	}


	void OnTriggerExit(Collider other) {	// 1Method for all Obstacle Detection

		if (other.name == "onTrainCol") {
			
			TrainSwitch.SetActive (true);
			onTrain = true;
		}

		if (other.name == "offTrainCol") {
			

			TrainSwitch.SetActive (false);
			onTrain = false;
		}

	}


	void FixedUpdate() {


		// Image clamps fillAmount to the 0 to 1 range, so the != 0 test ends the countdown at
		// zero. Draining 1/3 per second empties a full bar in 3 seconds.
		if (ObstacleDetection.isGameOver == true && SaveMePopup.transform.GetChild (0).GetComponent<Image> ().fillAmount != 0) { 
			SaveMePopup.transform.GetChild (0).GetComponent<Image> ().fillAmount -= (1f / 3f) * Time.deltaTime;
			// The digit is the ceiling of fill × 3. Example: fill 0.5 gives ceil(1.5) = 2, and
			// fill 0.1 gives 1.
			SaveMePopup.transform.GetChild (1).GetComponent<Text> ().text = Mathf.CeilToInt((SaveMePopup.transform.GetChild (0).GetComponent<Image> ().fillAmount) * 60 / 20).ToString();
		}


		//UI Related

		if (GameOverScreen.GetComponent<RectTransform> ().transform.localScale.x == 1f) {

			MainUI.SetActive (false);
			GameObject.Find ("BGM").GetComponent<AudioSource>().Stop ();

			if (SceneManager.GetActiveScene ().buildIndex == 3) {
				GameObject.Find ("RainSound").GetComponent<AudioSource>().Stop ();
			}

			// The Lerp fraction is clamped at 1, so each count stops at its final value. When all
			// three counts are above 1, currentTime grows three times per frame. Example: with
			// waitTime 5, the counts finish after about 1.67 seconds.
			if (CoinDetection.currentCoinsScore > 1) {
				currentTime += Time.deltaTime;
				GameObject.Find("CoinCountGO").GetComponent<Text>().text = Mathf.FloorToInt(Mathf.Lerp(0f,CoinDetection.currentCoinsScore,currentTime/waitTime)).ToString();
			} else {
				GameObject.Find("CoinCountGO").GetComponent<Text>().text = CoinDetection.currentCoinsScore.ToString();
			}

			if (CoinDetection.currentGemScore > 1) {
				currentTime += Time.deltaTime;
				GameObject.Find("GemsCountGO").GetComponent<Text>().text = Mathf.FloorToInt(Mathf.Lerp(0f,CoinDetection.currentGemScore,currentTime/waitTime)).ToString();
			} else {
				GameObject.Find("GemsCountGO").GetComponent<Text>().text = CoinDetection.currentGemScore.ToString();
			}

			if (Mathf.CeilToInt(CoinDetection.currentScore) > 1) {
				currentTime += Time.deltaTime;
				
				GameObject.Find("HighRunCount").GetComponent<Text>().text = Mathf.FloorToInt(Mathf.Lerp(0f,Mathf.CeilToInt(CoinDetection.currentScore),currentTime/waitTime)).ToString();
			} else {
				GameObject.Find ("HighRunCount").GetComponent<Text>().text = Mathf.CeilToInt((CoinDetection.currentScore)).ToString();
			}

		}
		else {
			MainUI.SetActive (true);
		}


	}


	public void ShowGameOverScreen() {
		if (isCancelGO == true) {
			Panel_ModiTeaBreak.SetActive(false);
			// Shows the game-over screen and hides the revive popup. The interstitial comes 0.1
			// seconds later.
			GameOverScreen.GetComponent<RectTransform>().transform.localScale = new Vector3(1f, 1f, 1f);
			SaveMePopup.GetComponent<RectTransform>().transform.localScale = new Vector3(0f, 0f, 0f);
			Invoke("ShowAds",0.1f);
			StopSound();

		}
		else {
			GameOverScreen.GetComponent<RectTransform>().transform.localScale = new Vector3(0f, 0f, 0f);
			
		}
	}

	void ShowAds() 
	{
		

		if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork || Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
		{
			if (UnityAdvertisement.Instance.IsReadyRewarded()) {
				// Setting rewardCount to 0 here means a late RewardCompleted does not revive once
				// the game-over screen is up.
				rewardCount = 0;
				UnityAdvertisement.Instance.ShowInterstitial ();
			}
		}

	}


	public void RewardCompleted(string Value)
	{

		// Only acts when an ad revive was offered. Both counters are cleared before SaveMeAction
		// is called, so that call takes the gem branch with a price of 0 and does the revive
		// without showing another ad.
		if (rewardCount == 1)
		{
			SaveMePopup.GetComponent<RectTransform>().transform.localScale = new Vector3(0f, 0f, 0f);
			rewardCount = 0;
			savemeGems = 0;
			SaveMeAction();
		}

	}

	public void RewardSkippedOrFailed()
	{
		// A skipped or failed ad clears the offer and shows the game-over screen straight away,
		// without waiting for any timer.
		IsrewardedCalled = false;
		savemeGems = 0;
		GameOverScreen.GetComponent<RectTransform>().transform.localScale = new Vector3(1f, 1f, 1f);
		SaveMePopup.GetComponent<RectTransform>().transform.localScale = new Vector3(0f, 0f, 0f);
		StopSound();
	}


	public void SaveMeAction() {


		// The first press of the ad offer only starts the ad. The revive itself comes later
		// through RewardCompleted.
		if (rewardCount == 1)
		{
			UnityAdvertisement.Instance.ShowRewarded();
			SaveMePopup.GetComponent<RectTransform>().transform.localScale = new Vector3(0f, 0f, 0f);
			// Clearing this makes the pending ShowGameOverScreen hide the screen while the ad
			// plays.
			isCancelGO = false;
		}
		else
		{
			// Example: 12 gems at price 5 leaves 7 gems, which are stored before the run restarts.
			// If the player has fewer gems than the price, nothing happens.
			if (CryptograpicEncryption.GetInt("totalGemsScore") >= savemeGems)
			{
				newGems = CryptograpicEncryption.GetInt("totalGemsScore") - savemeGems;
				CryptograpicEncryption.SetInt("totalGemsScore", newGems);
				SaveMePopup.GetComponent<RectTransform>().transform.localScale = new Vector3(0f, 0f, 0f);

				isCancelGO = false;

				ObstacleDetection.isGameOver = false;
				GameplayUIManager.isStart = true;

				RajiniAnimator.GetComponent<Animator>().Play("RajiniIdle");
				RajiniAnimator.GetComponent<Animator>().SetTrigger("StartRun");

				// Refills the countdown bar so the next death starts from 3 again.
				SaveMePopup.transform.GetChild(0).GetComponent<Image>().fillAmount = 1;
				CollectableItems.isRajiniMode = true;
				isSavemeMode = true;
				// The revived player is invincible for 3 seconds, then SaveMeRM clears both flags.
				Invoke("SaveMeRM", 3f);

				gameObject.GetComponent<CharacterSelected>().StartBlink();


				if (otherGameObject != null)
				{
					otherGameObject.transform.parent.gameObject.SetActive(false);
				}

				isRajiniFall = false;
				PauseBtn.SetActive(true);
				isPausedMode = false;
				if (CryptograpicEncryption.HasKey("S1M3") == false)
				{
					CryptograpicEncryption.SetInt("S1M3", 1);
				}

				// i counts revives within this object's lifetime while the condition holds. S3M1
				// is set on the second such revive.
				if (CryptograpicEncryption.HasKey("MSet2Completed") == true && CryptograpicEncryption.HasKey("S3M1") == false)
				{
					i++;

					if (i == 2)
					{
						CryptograpicEncryption.SetInt("S3M1", 1);
					}
				}


				// Writes the pending PlayerPrefs changes right after the revive.
				PlayerPrefs.Save();

			}
		}


	}


	void SaveMeRM() {	//To remove invicibility
		CollectableItems.isRajiniMode = false;
		isSavemeMode = false;
	}


	void StopSound() {
		GameObject.Find ("RunSound").GetComponent<AudioSource>().Stop ();
		// Scene index 3 and scene index 2 each have their own looping sounds, and only those are
		// stopped.
		if (SceneManager.GetActiveScene ().buildIndex == 3) {
			GameObject.Find ("RainSound").GetComponent<AudioSource>().Stop ();
			GameObject.Find("CarSound").GetComponent<AudioSource>().Stop ();
			GameObject.Find ("ChopperSound").GetComponent<AudioSource>().Stop ();
		}
		else if (SceneManager.GetActiveScene ().buildIndex == 2) {
			GameObject.Find ("RoboVehicleSound").GetComponent<AudioSource>().Stop ();
			GameObject.Find ("SkateSound").GetComponent<AudioSource>().Stop ();
		}
	}

}
