using UnityEngine;
using UnityEngine.UI;

public class BridgeRand : MonoBehaviour 
{
	public GameObject[] bridge;
	int rand;
	void OnEnable()
	{
		// Upper bound is exclusive, so one of children 0 to 3 is enabled; the object needs at
		// least four children. The bridge picked last time is hidden first, so one shows at a time.
		gameObject.transform.GetChild (rand).gameObject.SetActive (false);
		rand = Random.Range (0, 4);

		gameObject.transform.GetChild (rand).gameObject.SetActive (true);

	}

}
