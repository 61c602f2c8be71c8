/*
 * On first enable only, activates a random PowerUps entry and moves to a random preset position;
 * each frame it disables itself while any of four mode flags is set.
 */
using System;
using UnityEngine;

public class RandomPowerUps : MonoBehaviour 
{

	public Vector3[] positionArray;
	public GameObject[] PowerUps;
	int rand,rand2;

	/// <summary>
	/// Cleared after setup, so later enables keep the earlier choice.
	/// </summary>
	bool StartOnce = true; 

	void OnEnable()
	{
		
		if(StartOnce)
		{
			
			rand = (Rand.GetRandomInt(0,PowerUps.Length));
			PowerUps [rand].SetActive (true);
			rand2 = UnityEngine.Random.Range (0, positionArray.Length);
			gameObject.transform.localPosition = positionArray [rand2];
			StartOnce = false;
		}

	}

	void Update()
	{
		if (MagnetizedCoin.isMagnetizedCoin || CollectableItems.is2xMode || CollectableItems.isRajiniMode || CollectableItems.isVehicleMode)
			gameObject.SetActive (false);
	}
}
