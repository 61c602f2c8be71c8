using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// The game's wrapper of the ads SDK. A finished rewarded video revives through the scene's
/// SaveMeScript; a skipped or failed one shows the game-over screen.
/// </summary>
public class UnityAdvertisement
{
	static UnityAdvertisement instance = null;

	const string rewardedPlacement = "rewardedVideo";
	const string interstitialPlacement = "video";

	public static UnityAdvertisement Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new UnityAdvertisement();
			}
			return instance;
		}
	}

	public bool IsReadyRewarded()
	{
		return Advertisement.IsReady(rewardedPlacement);
	}

	public void ShowInterstitial()
	{
		if (Advertisement.IsReady(interstitialPlacement))
		{
			Advertisement.Show(interstitialPlacement);
		}
	}

	public void ShowRewarded()
	{
		if (IsReadyRewarded())
		{
			Advertisement.Show(rewardedPlacement, new ShowOptions { resultCallback = HandleShowResult });
		}
	}

	void HandleShowResult(ShowResult result)
	{
		SaveMeScript saveMe = Object.FindObjectOfType<SaveMeScript>();
		if (result == ShowResult.Finished)
		{
			saveMe.RewardCompleted(result.ToString());
		}
		else
		{
			saveMe.RewardSkippedOrFailed();
		}
	}
}
