/*
 * Turns swipes and arrow keys into player animations each frame while a run is active. Down swipes
 * start slides, up swipes start jumps, and side swipes change lanes or switch onto a train. Lane
 * changes talk to PlayerControllerScript through static lane flags, which short Invoke callbacks
 * clear 0.1 s later. Some moves also add to mission counters stored through
 * CryptograpicEncryption. ReloadWithLoadout loads the selected level scene asynchronously and
 * drives a progress bar.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;

public class Gameplay : MonoBehaviour
{
	private GameObject startScreen;

	private Text swipeText;

	private Animator RajiniAnimator;

	public RajiniStates currentState;

	public bool isSliding2;

	private TimeManager timeManager;

	public static bool isL = false;

	public AsyncOperation ao;

	public Image progBar;

	public GameObject loadingText;

	public GameObject startText;

	private bool isJump;

	private bool falseStartAnim;

	public static bool isR;

	public static bool isRunningOnTrain;

	public AudioSource SlideSound;

	public AudioSource LRSound;

	public static int jumpCount;

	private static int dodgeCount;

	private int AllJump;

	private int AllDodge;

	/// <summary>
	/// Static fields outlive a scene load, so lane, train and jump state are reset here for each
	/// new scene.
	/// </summary>
	private void Awake()
	{
		PlayerControllerScript.laneIndex = 0;
		isL = false;
		isR = false;
		isRunningOnTrain = false;
		jumpCount = 0;
	}

	private void Start()
	{
		RajiniAnimator = GameObject.Find("Modi").GetComponent<Animator>();
		startScreen = GameObject.Find("StartScreen");
		startScreen.SetActive(true);
		currentState = RajiniStates.IDLE;
		timeManager = GameObject.Find("TimeManager").GetComponent<TimeManager>();
		isJump = false;
	}

	private void Update()
	{
		// No input is read before the run starts, after game over, or while in vehicle mode.
		if (!GameplayUIManager.isStart || ObstacleDetection.isGameOver || CollectableItems.isVehicleMode)
		{
			return;
		}
		// isJump blocks lane changes below, and returning to RUN is the only thing that clears it.
		if (currentState == RajiniStates.RUN)
		{
			isJump = false;
		}
		if (SwipeManager.IsSwipingDown() && (currentState == RajiniStates.JUMP1 || currentState == RajiniStates.JUMP2 || currentState == RajiniStates.JUMP3 || currentState == RajiniStates.JUMP4 || currentState == RajiniStates.JUMP5))
		{
			RajiniAnimator.SetTrigger("JumpSlide");
		}
		if (Animationevent.isJumping && SwipeManager.IsSwipingLeft())
		{
		}
		if ((SwipeManager.IsSwipingDown() || Input.GetKeyDown(KeyCode.DownArrow)) && !SaveMeScript.onTrain)
		{
			// Range(1,3) gives 1 or 2, and 2 is turned into 3, so ShivajiSlide1 and ShivajiSlide3
			// are equally likely.
			int slide = Random.Range(1, 3);
			if (slide == 2)
			{
				slide = 3;
			}
			if (!isSliding2)
			{
				if (Animationevent.isJumping)
				{
					RajiniAnimator.Play("ShivajiSlide2", 0, 0f);
					SlideSound.Play();
				}
				else
				{
					if (slide == 1)
					{
						RajiniAnimator.Play("ShivajiSlide1", 0, 0f);
						SlideSound.Play();
					}
					if (slide == 3)
					{
						RajiniAnimator.Play("ShivajiSlide3", 0, 0f);
						SlideSound.Play();
					}
				}
			}
			else
			{
				// When isSliding2 is set, a down swipe triggers Slide2 and slow motion instead of
				// a normal slide.
				SlomoTrigger.clerp = true;
				RajiniAnimator.SetTrigger("Slide2");
				timeManager.DoSlowmotion();
			}
		}
		if (SwipeManager.IsSwipingUp() || Input.GetKeyDown(KeyCode.UpArrow))
		{
			// The counter grows while it is at most 100 and the completion key is absent, so it
			// stops at 101. For example, at 100 one more jump stores 101, and later jumps fail the
			// check.
			if (CryptograpicEncryption.GetInt("isMSet1") == 2 && CryptograpicEncryption.GetInt("Jump20") <= 100 && !CryptograpicEncryption.HasKey("isS2M2"))
			{
				jumpCount = 1;
				AllJump = CryptograpicEncryption.GetInt("Jump20") + jumpCount;
				CryptograpicEncryption.SetInt("Jump20", AllJump);
			}
			if (CryptograpicEncryption.GetInt("isMSet1") == 7 && CryptograpicEncryption.GetInt("Jump50") <= 300 && !CryptograpicEncryption.HasKey("isS7M1"))
			{
				jumpCount = 1;
				AllJump = CryptograpicEncryption.GetInt("Jump50") + jumpCount;
				CryptograpicEncryption.SetInt("Jump50", AllJump);
			}
			if (Animationevent.isSliding)
			{
				RajiniAnimator.SetTrigger("SlideJump");
			}
			else if (!CoinDetection.isWaterJump)
			{
				// Integer Range gives 1 to 5, so one of the five jump triggers is picked and the
				// default case is never reached.
				switch (Random.Range(1, 6))
				{
				case 1:
					RajiniAnimator.SetTrigger("Jump1");
					LRSound.Play();
					isJump = true;
					break;
				case 2:
					RajiniAnimator.SetTrigger("Jump2");
					LRSound.Play();
					isJump = true;
					break;
				case 3:
					RajiniAnimator.SetTrigger("Jump3");
					LRSound.Play();
					isJump = true;
					break;
				case 4:
					RajiniAnimator.SetTrigger("Jump4");
					LRSound.Play();
					isJump = true;
					break;
				case 5:
					RajiniAnimator.SetTrigger("Jump5");
					LRSound.Play();
					isJump = true;
					break;
				default:
					RajiniAnimator.SetTrigger("Jump1");
					LRSound.Play();
					isJump = true;
					break;
				}
			}
			else
			{
				// During a water jump, ShivajiJump6 is played directly; no sound plays and no
				// random pick is made.
				RajiniAnimator.Play("ShivajiJump6");
				isJump = true;
			}
		}
		// Left moves are ignored mid-jump. On the left lane, isR is held for 0.1 s until llf
		// clears it. Otherwise, a pending train switch plays one of two train animations and marks
		// the player as on the train.
		if ((SwipeManager.IsSwipingLeft() || SwipeManager.IsSwipingDownLeft() || SwipeManager.IsSwipingUpLeft() || Input.GetKeyDown(KeyCode.LeftArrow)) && !isJump)
		{
			if (CryptograpicEncryption.GetInt("isMSet1") == 5 && CryptograpicEncryption.GetInt("Dodge25") <= 200 && !CryptograpicEncryption.HasKey("isS5M3"))
			{
				dodgeCount = 1;
				AllDodge = CryptograpicEncryption.GetInt("Dodge25") + dodgeCount;
				CryptograpicEncryption.SetInt("Dodge25", AllDodge);
			}
			if (PlayerControllerScript.onLeftLane)
			{
				RajiniAnimator.Play("LeftNew2", 0, 0f);
				LRSound.Play();
				isR = true;
				Invoke("llf", 0.1f);
			}
			else if (CoinDetection.isTrainSwitch && !isRunningOnTrain)
			{
				if (Random.Range(0, 2) == 0)
				{
					RajiniAnimator.Play("TrainLeft", 0, 0f);
				}
				else
				{
					RajiniAnimator.Play("TrainLeft90", 0, 0f);
				}
				isRunningOnTrain = true;
			}
		}
		if ((SwipeManager.IsSwipingRight() || SwipeManager.IsSwipingDownRight() || SwipeManager.IsSwipingUpRight() || Input.GetKeyDown(KeyCode.RightArrow)) && !isJump)
		{
			if (CryptograpicEncryption.GetInt("isMSet1") == 5 && CryptograpicEncryption.GetInt("Dodge25") <= 200 && !CryptograpicEncryption.HasKey("isS5M3"))
			{
				dodgeCount = 1;
				AllDodge = CryptograpicEncryption.GetInt("Dodge25") + dodgeCount;
				CryptograpicEncryption.SetInt("Dodge25", AllDodge);
			}
			// A right move needs falseStartAnim, which fs1A sets 0.1 s after it is called. The
			// move also leaves the train and clears the train switch in rlf.
			if (PlayerControllerScript.onRightLane && falseStartAnim)
			{
				if (!CoinDetection.isTrainSwitch)
				{
					RajiniAnimator.Play("RightNew2", 0, 0f);
					LRSound.Play();
				}
				else
				{
					RajiniAnimator.SetTrigger("TrainRight");
				}
				isL = true;
				Invoke("rlf", 0.1f);
				isRunningOnTrain = false;
			}
		}
	}

	private void rlf()
	{
		PlayerControllerScript.onRightLane = false;
		isL = false;
		CoinDetection.isTrainSwitch = false;
	}

	private void llf()
	{
		PlayerControllerScript.onLeftLane = false;
		isR = false;
	}

	public void ReloadWithLoadout()
	{
		startText.SetActive(false);
		loadingText.SetActive(true);
		StartCoroutine(LoadLevelRealProgress());
	}

	private IEnumerator LoadLevelRealProgress()
	{
		yield return new WaitForSeconds(1f);
		// selectedLevel 0 loads scene 2, and 1 loads scene 3; the value must be one of these.
		if (CryptograpicEncryption.GetInt("selectedLevel") == 0)
		{
			ao = SceneManager.LoadSceneAsync(2, LoadSceneMode.Single);
		}
		if (CryptograpicEncryption.GetInt("selectedLevel") == 1)
		{
			ao = SceneManager.LoadSceneAsync(3, LoadSceneMode.Single);
		}
		Resources.UnloadUnusedAssets();
		ObjectPoolManager.Instance.objectsPool.Clear();
		// With activation held back, Unity stops loading progress at 0.9. The exact 0.9 check then
		// fills the bar and lets the scene activate, which ends the loop.
		ao.allowSceneActivation = false;
		while (!ao.isDone)
		{
			progBar.fillAmount = ao.progress;
			if (ao.progress <= 0.89f)
			{
				loadingText.SetActive(true);
			}
			if (ao.progress == 0.9f)
			{
				progBar.fillAmount = 1f;
				ao.allowSceneActivation = true;
			}
			yield return null;
		}
	}

	public void fs1A()
	{
		Invoke("fsA", 0.1f);
	}

	private void fsA()
	{
		falseStartAnim = true;
	}

	public void runSound()
	{
	}
}
