/*
 * On each enable, uses a random value to show one of the first two children and hide the other.
 */
using UnityEngine;

public class RandomLaser: MonoBehaviour 
{
	int rand;
	void OnEnable()
	{
		rand = (Rand.GetRandomInt (0, 2));

		if (rand == 0) {
			gameObject.transform.GetChild (0).gameObject.SetActive (true);
			gameObject.transform.GetChild (1).gameObject.SetActive (false);
		}
		if (rand == 1) {
			gameObject.transform.GetChild (0).gameObject.SetActive (false);
			gameObject.transform.GetChild (1).gameObject.SetActive (true); 
		}
	}
}
