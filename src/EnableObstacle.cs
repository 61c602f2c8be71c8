/*
 * On each enable, one direct child picked at random is turned on, and the others are left as they
 * are.
 */
using UnityEngine;

public class EnableObstacle : MonoBehaviour
{
	private void OnEnable()
	{
		int index = Random.Range(0, transform.childCount);
		transform.GetChild(index).gameObject.SetActive(true);
	}
}
