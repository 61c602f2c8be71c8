/*
 * Lets the player slide under an obstacle. While the player stays in this trigger and is sliding,
 * the parent's collider is disabled once. Leaving the trigger runs DeathSlide, which re-enables it
 * and clears the sliding flags.
 */
using UnityEngine;

public class GaneshSlideDetection : MonoBehaviour
{
	private bool slidingStarted;

	public bool isGaneshSliding;

	private Gameplay gp;

	public bool slidingGTrigger;

	private void Awake()
	{
		// The physics step is reset to 0.02 s both here and in DeathSlide.
		Time.fixedDeltaTime = 0.02f;
	}

	private void Start()
	{
		slidingStarted = false;
		gp = GameObject.Find("GameplayManager").GetComponent<Gameplay>();
	}

	private void OnTriggerStay(Collider other)
	{
		if (other.tag == "Player" && Animationevent.isSliding && !slidingStarted)
		{
			gameObject.transform.parent.gameObject.GetComponent<Collider>().enabled = false;
			slidingStarted = true;
		}
	}

	private void OnTriggerExit(Collider other)
	{
		if (other.tag == "Player")
		{
			DeathSlide();
		}
	}

	public void DeathSlide()
	{
		gameObject.transform.parent.gameObject.GetComponent<Collider>().enabled = true;
		Animationevent.isSliding = false;
		slidingStarted = false;
		Time.fixedDeltaTime = 0.02f;
	}
}
