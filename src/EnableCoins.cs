/*
 * Each time this object is enabled, every direct child is turned back on.
 */
using UnityEngine;

public class EnableCoins : MonoBehaviour
{
	private void OnEnable()
	{
		int childCount = transform.childCount;
		for (int i = 0; i < childCount; i++)
		{
			transform.GetChild(i).gameObject.SetActive(true);
		}
	}
}
