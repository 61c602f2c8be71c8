/*
 * Each time this object is enabled, it turns its first child back on; the object needs at least
 * one child.
 */
using UnityEngine;

public class EnableCart : MonoBehaviour
{
	private void OnEnable()
	{
		transform.GetChild(0).gameObject.SetActive(true);
	}
}
