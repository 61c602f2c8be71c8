using UnityEngine;

public class EnableCart : MonoBehaviour
{
	private void OnEnable()
	{
		// Throws if this object has no children. Only child 0 is shown.
		base.transform.GetChild(0).gameObject.SetActive(value: true);
	}
}
