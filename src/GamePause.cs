/*
 * Pause and resume set the same four things in opposite directions: the player's CoinDetection
 * isPaused flag, GameplayUIManager.isStart, Time.timeScale and global audio.
 */
using UnityEngine;

public class GamePause : MonoBehaviour
{
	public GameObject pauseMenu;

	public void gamePause()
	{
		GameObject.Find("Modi").GetComponent<CoinDetection>().isPaused = true;
		GameplayUIManager.isStart = false;
		Time.timeScale = 0f;
		AudioListener.volume = 0f;
		AudioListener.pause = true;
	}

	public void gameResume()
	{
		GameObject.Find("Modi").GetComponent<CoinDetection>().isPaused = false;
		GameplayUIManager.isStart = true;
		Time.timeScale = 1f;
		AudioListener.volume = 1f;
		AudioListener.pause = false;
	}

	private void OnApplicationPause(bool pauseStatus)
	{
		// When the app is paused during a run, the game freezes and the pause menu is shown;
		// CoinDetection's isPaused flag is not set on this path.
		if (GameplayUIManager.isStart)
		{
			GameplayUIManager.isStart = false;
			Time.timeScale = 0f;
			AudioListener.volume = 0f;
			AudioListener.pause = true;
			pauseMenu.SetActive(true);
		}
	}
}
