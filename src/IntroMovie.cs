/*
 * Plays a timed intro using scaled-time Invoke calls and keeps the screen from sleeping. The first
 * paper cut pair shows from 1.2 s to 3.7 s, the light turns off at 1.7 s, the second pair shows
 * from 3.5 s to 6.0 s, and the sleep object shows from 15.5 s to 19.0 s.
 */
using UnityEngine;

public class IntroMovie : MonoBehaviour
{
	public GameObject sleep;

	public GameObject paperCutL;

	public GameObject paperCutR;

	public GameObject dust;

	public GameObject lightP;

	public GameObject paperCutL1;

	public GameObject paperCutR1;

	private void Start()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		dust.SetActive(true);
		Invoke("SleepStart", 15.5f);
		Invoke("PaperCut", 1.2f);
		Invoke("LightEnd", 1.7f);
		Invoke("PaperCut1", 3.5f);
	}

	private void SleepStart()
	{
		sleep.SetActive(true);
		Invoke("SleepEnd", 3.5f);
	}

	private void SleepEnd()
	{
		sleep.SetActive(false);
	}

	private void LightEnd()
	{
		lightP.SetActive(false);
	}

	private void PaperCut()
	{
		paperCutR.SetActive(true);
		paperCutL.SetActive(true);
		Invoke("PaperCutEnd", 2.5f);
	}

	private void PaperCutEnd()
	{
		paperCutR.SetActive(false);
		paperCutL.SetActive(false);
	}

	private void PaperCut1()
	{
		paperCutR1.SetActive(true);
		paperCutL1.SetActive(true);
		Invoke("PaperCutEnd1", 2.5f);
	}

	private void PaperCutEnd1()
	{
		paperCutR1.SetActive(false);
		paperCutL1.SetActive(false);
	}
}
