using UnityEngine;
using UnityEngine.SceneManagement;

public class HideTrainTrigger : MonoBehaviour
{
	private void Update()
	{
		// In scene 2 only, the trigger's collider follows ObstacleDetection.isGameOver each frame; the
		// object stays active so this keeps running and turns it back on after a revive.
		if (SceneManager.GetActiveScene().buildIndex == 2)
		{
			if (ObstacleDetection.isGameOver)
			{
				GetComponent<Collider>().enabled = false;
			}
			if (!ObstacleDetection.isGameOver)
			{
				GetComponent<Collider>().enabled = true;
			}
		}
	}
}
