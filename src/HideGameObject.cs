/*
 * Deactivates its own object at start when the active scene has build index 3.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class HideGameObject : MonoBehaviour
{
	private void Start()
	{
		if (SceneManager.GetActiveScene().buildIndex == 3)
		{
			gameObject.SetActive(false);
		}
	}
}
