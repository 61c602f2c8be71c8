using UnityEngine;

public class EnemyRand1 : MonoBehaviour
{
	public GameObject[] enemyArray;

	private int eRand;

	private void OnEnable()
	{
		// Integer Range gives 0 to 3, so enemyArray needs at least four entries.
		// The enemy picked last time is hidden first, so picks do not pile up.
		enemyArray[eRand].SetActive(false);
		eRand = Random.Range(0, 4);
		enemyArray[eRand].SetActive(true);
	}
}
