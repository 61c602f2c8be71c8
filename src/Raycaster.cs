/*
 * Each frame, casts a ray 10 units along the object's local down axis and stores the root of the
 * hit object if its tag differs from statobj's.
 */
using UnityEngine;

public class Raycaster : MonoBehaviour 
{
	public GameObject currentobj;
	public GameObject statobj;

	void Update () 
	{
		Vector3 direction = transform.TransformDirection (Vector3.down);
		RaycastHit hit;
		if (Physics.Raycast (transform.position, direction, out hit, 10)) 
		{
			if (hit.collider.gameObject.transform.tag != statobj.gameObject.tag) 
			{
				currentobj = hit.collider.transform.root.gameObject;
			}
		}
	}
}
