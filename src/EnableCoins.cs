using UnityEngine;

public class EnableCoins : MonoBehaviour
{
	/// <summary>
	/// Each enable shows every child again, so a reused piece refills.
	/// </summary>
	private void OnEnable()
	{
		int childCount = base.transform.childCount;
		for (int i = 0; i < childCount; i++)
		{
			base.transform.GetChild(i).gameObject.SetActive(value: true);
		}
	}
}
