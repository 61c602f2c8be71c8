/*
 * Deactivates its own object at start when the active scene has build index 2.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class HideGameObject1 : MonoBehaviour
{
	private void Start()
	{
		if (SceneManager.GetActiveScene().buildIndex == 2)
		{
			gameObject.SetActive(false);
		}
	}
}
