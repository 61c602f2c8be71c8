using UnityEngine;

public class EnemyRand2 : MonoBehaviour
{
	public GameObject[] enemyArray2;

	private int eRand2;

	private void OnEnable()
	{
		// Gives 0 to 4, so enemyArray2 needs at least five entries.
		// The enemy picked last time is hidden first, so picks do not pile up.
		enemyArray2[eRand2].SetActive(false);
		eRand2 = Random.Range(0, 5);
		enemyArray2[eRand2].SetActive(true);
	}
}
