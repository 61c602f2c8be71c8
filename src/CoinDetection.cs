using UnityEngine;

/// <summary>
/// On the player: counts the run's distance, coins and gems, and follows the water and
/// train-switch triggers. The statics outlive scene loads, so Awake clears them for each run.
/// </summary>
public class CoinDetection : MonoBehaviour
{
	public static float currentScore;
	public static int currentCoinsScore;
	public static int currentGemScore;
	public static int powerUpsCounter;
	public static bool isCoinCollected;
	public static bool isWaterJump;
	public static bool isTrainSwitch;

	public bool isPaused;

	void Awake()
	{
		currentScore = 0;
		currentCoinsScore = 0;
		currentGemScore = 0;
		powerUpsCounter = 0;
		isCoinCollected = false;
		isWaterJump = false;
		isTrainSwitch = false;
	}

	void Update()
	{
		// The distance grows by what BlockScript moves the track this frame.
		if (GameplayUIManager.isStart && !ObstacleDetection.isGameOver && !isPaused)
		{
			if (CollectableItems.isVehicleMode)
			{
				currentScore += 0.8f * Time.timeScale;
			}
			else
			{
				currentScore += 0.2f * Time.timeScale;
			}
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "coin")
		{
			other.gameObject.SetActive(false);
			// A coin counts twice in 2x mode.
			int coins = CollectableItems.is2xMode ? 2 : 1;
			currentCoinsScore += coins;
			isCoinCollected = true;
			ObstacleDetection.totalCoinScore += coins;
			CryptograpicEncryption.SetInt("totalCoinScore", CryptograpicEncryption.GetInt("totalCoinScore") + coins);
			CryptograpicEncryption.SetInt("Coins5000", CryptograpicEncryption.GetInt("Coins5000") + coins);
		}
		if (other.tag == "gem")
		{
			other.gameObject.SetActive(false);
			currentGemScore++;
			ObstacleDetection.totalGemsScore++;
			CryptograpicEncryption.SetInt("totalGemsScore", CryptograpicEncryption.GetInt("totalGemsScore") + 1);
		}
		if (other.tag == "Water")
		{
			isWaterJump = true;
		}
		if (other.tag == "TrainSwitchX")
		{
			// Gameplay clears it once the player has moved off the train.
			isTrainSwitch = true;
		}
	}

	void OnTriggerExit(Collider other)
	{
		if (other.tag == "Water")
		{
			isWaterJump = false;
		}
	}
}
