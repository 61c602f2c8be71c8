/*
 * On each enable, applies one of two scale and position presets to the object.
 */
using UnityEngine;

public class RandomFruitStall : MonoBehaviour {

	public Vector3[] scale;
	public Vector3[] position;

	int rand;

	void OnEnable()
	{
		rand = (Rand.GetRandomInt (0, scale.Length));

		// Zero picks preset 0; any other result picks preset 1.
		if (rand == 0) {
			gameObject.transform.localScale = scale [0];
			gameObject.transform.localPosition = position [0];
		} else {
			gameObject.transform.localScale = scale [1];
			gameObject.transform.localPosition = position [1];
		}
	}
}
