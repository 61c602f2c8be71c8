/*
 * Re-enables the object's Collider every time the object is enabled.
 */
using UnityEngine;

public class ResetCollider : MonoBehaviour 
{
	void OnEnable()
	{
		gameObject.GetComponent<Collider> ().enabled = true;
	}
}
