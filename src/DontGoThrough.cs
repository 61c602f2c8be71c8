/*
 * Receives trigger-enter events and takes no action on them.
 */
using UnityEngine;

public class DontGoThrough : MonoBehaviour
{
	private void OnTriggerEnter(Collider other)
	{
	}
}
