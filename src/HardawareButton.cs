/*
 * Handles the hardware back key, read as Escape, on the menu. Each *Pop method records which panel
 * is open; only one flag is set at a time. Escape closes the recorded panel, re-enables the menu
 * animator and restarts background music. From the shop it reloads scene 1 instead. With nothing
 * open, two presses quit the app.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class HardawareButton : MonoBehaviour
{
	private int doublePressInt;

	private bool HelpBool = false;

	private bool AboutBool = false;

	private bool MissionBool = false;

	private bool ShopBool = false;

	public GameObject help;

	public GameObject about;

	public GameObject mission;

	public void HelpPop()
	{
		HelpBool = true;
		AboutBool = false;
		MissionBool = false;
		ShopBool = false;
	}

	public void AboutPop()
	{
		HelpBool = false;
		AboutBool = true;
		MissionBool = false;
		ShopBool = false;
	}

	public void MissionPop()
	{
		HelpBool = false;
		AboutBool = false;
		MissionBool = true;
		ShopBool = false;
	}

	public void ShopPop()
	{
		HelpBool = false;
		AboutBool = false;
		MissionBool = false;
		ShopBool = true;
	}

	private void Update()
	{
		if (!Input.GetKeyDown(KeyCode.Escape))
		{
			return;
		}
		if (HelpBool)
		{
			help.SetActive(false);
			HelpBool = false;
			AboutBool = false;
			MissionBool = false;
			doublePressInt = 0;
			GameObject.Find("ModiLoadOut").GetComponent<Animator>().enabled = true;
			GameObject.Find("BGM").GetComponent<AudioSource>().Play();
		}
		else if (AboutBool)
		{
			about.SetActive(false);
			AboutBool = false;
			HelpBool = false;
			MissionBool = false;
			doublePressInt = 0;
			GameObject.Find("ModiLoadOut").GetComponent<Animator>().enabled = true;
			GameObject.Find("BGM").GetComponent<AudioSource>().Play();
		}
		else
		{
			if (MissionBool)
			{
				// The mission panel is hidden by scaling it to zero rather than deactivating it.
				// The early return skips the press counter check.
				mission.GetComponent<RectTransform>().transform.localScale = new Vector3(0f, 0f, 0f);
				AboutBool = false;
				HelpBool = false;
				MissionBool = false;
				doublePressInt = 0;
				GameObject.Find("ModiLoadOut").GetComponent<Animator>().enabled = true;
				GameObject.Find("BGM").GetComponent<AudioSource>().Play();
				return;
			}
			if (ShopBool)
			{
				Resources.UnloadUnusedAssets();
				ObjectPoolManager.Instance.objectsPool.Clear();
				// The shop path reloads scene 1 and does not clear the ShopBool flag.
				SceneManager.LoadScene(1, LoadSceneMode.Single);
				doublePressInt = 0;
			}
			else
			{
				// With no panel open, the first press shows a toast and the second quits. For
				// example, counts 1 then 2. Closing a panel resets the count to 0.
				doublePressInt++;
			}
		}
		if (doublePressInt == 1)
		{
			GetComponent<ShowToast>().showToastOnUiThread("Press Back Again to Exit");
		}
		else if (doublePressInt == 2)
		{
			Resources.UnloadUnusedAssets();
			ObjectPoolManager.Instance.objectsPool.Clear();
			Application.Quit();
		}
	}
}
