using UnityEngine;

public class RandomFruitStall : MonoBehaviour {

	public Vector3[] scale;
	public Vector3[] position;

	int rand1;

	void OnEnable()
	{
		rand1 = (Rand.GetRandomInt (0, scale.Length));

		// Any result other than 0 picks entry 1, so both arrays need at least two entries.
		if (rand1 == 0) {
			gameObject.transform.localScale = scale [0];
			gameObject.transform.localPosition = position [0];
		} else {
			gameObject.transform.localScale = scale [1];
			gameObject.transform.localPosition = position [1];
		}
	}
}
