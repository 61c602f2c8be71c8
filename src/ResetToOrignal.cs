/*
 * On each enable, sets the local z position to positionZ and keeps x and y.
 */
using UnityEngine;

public class ResetToOrignal : MonoBehaviour 
{
	public float positionZ;
	void OnEnable()
	{
		gameObject.transform.localPosition = new Vector3 (gameObject.transform.localPosition.x, gameObject.transform.localPosition.y,positionZ);
	}
}
