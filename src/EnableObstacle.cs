using UnityEngine;

public class EnableObstacle : MonoBehaviour
{
	private void OnEnable()
	{
		// Picks one child uniformly, since the max is exclusive. No children throws.
		int index = Random.Range(0, base.transform.childCount);
		base.transform.GetChild(index).gameObject.SetActive(value: true);
	}
}
