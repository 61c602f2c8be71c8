using UnityEngine;
using UnityEngine.UI;

public class BridgeRand : MonoBehaviour 
{
	public GameObject[] bridge;
	int rand1;
	void OnEnable()
	{
		// Upper bound is exclusive, so one of children 0 to 3 is enabled; the object needs at
		// least four children. The bridge picked last time is hidden first, so one shows at a time.
		gameObject.transform.GetChild (rand1).gameObject.SetActive (false);
		rand1 = Random.Range (0, 4);

		gameObject.transform.GetChild (rand1).gameObject.SetActive (true);

	}

}
