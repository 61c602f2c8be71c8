/*
 * Owns the static isStart flag that other scripts check before running gameplay. Awake clears it
 * on each scene load. StartGame hides the start screen, fires StartRun, sets the flag and resets
 * the lane index.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SocialPlatforms;

public class GameplayUIManager : MonoBehaviour
{
	private GameObject startScreen;

	private Animator RajiniAnimator;

	public static bool isStart = false;

	private void Awake()
	{
		isStart = false;
	}

	private void Start()
	{
		RajiniAnimator = GameObject.Find("Modi").GetComponent<Animator>();
	}

	public void StartGame()
	{
		startScreen = GameObject.Find("StartScreen");
		startScreen.SetActive(false);
		RajiniAnimator.SetTrigger("StartRun");
		isStart = true;
		PlayerControllerScript.laneIndex = 0;
	}
}
