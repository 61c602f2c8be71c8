/*
 * On each enable, moves the object to a random local position from positionArray.
 */
using System;
using UnityEngine;

public class RandomReset: MonoBehaviour 
{
	public  Vector3[] positionArray;
	int rand;

	void OnEnable()
	{
		rand = UnityEngine.Random.Range (0, positionArray.Length);
		gameObject.transform.localPosition = positionArray [rand];
	}
}
