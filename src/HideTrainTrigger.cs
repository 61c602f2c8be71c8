using UnityEngine;
using UnityEngine.SceneManagement;

public class HideTrainTrigger : MonoBehaviour
{
	private void Update()
	{
		// In scene 2 only, this follows ObstacleDetection.isGameOver each frame.
		if (SceneManager.GetActiveScene().buildIndex == 2)
		{
			if (ObstacleDetection.isGameOver)
			{
				base.gameObject.SetActive(value: false);
			}
			if (!ObstacleDetection.isGameOver)
			{
				base.gameObject.SetActive(value: true);
			}
		}
	}
}
