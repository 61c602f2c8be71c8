/*
 * Hides what passes through this trigger volume. Coins are hidden while they stay inside it, and
 * so is every child of an AllBarrier object. Enemies with the listed tags are hidden once they
 * leave it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DeactivateCoins : MonoBehaviour
{
	private void OnTriggerStay(Collider other)
	{
		if (other.tag == "coin")
		{
			other.gameObject.SetActive(false);
		}
		if (other.gameObject.tag == "AllBarrier")
		{
			for (int i = 0; i < other.transform.childCount; i++)
			{
				other.transform.GetChild(i).gameObject.SetActive(false);
			}
		}
	}

	private void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "WeightDropper")
		{
			other.gameObject.SetActive(false);
		}
		if (other.gameObject.tag == "FlyWalker")
		{
			other.gameObject.SetActive(false);
		}
		if (other.gameObject.tag == "FlyWalker1")
		{
			other.gameObject.SetActive(false);
		}
		if (other.gameObject.tag == "BaseShooter")
		{
			other.gameObject.SetActive(false);
		}
		if (other.gameObject.tag == "Octopus")
		{
			// An Octopus collider sits on a child object, so its parent is hidden to remove the
			// whole creature; that collider must have a parent.
			other.transform.parent.gameObject.SetActive(false);
		}
		if (other.gameObject.tag == "Electrify")
		{
			other.gameObject.SetActive(false);
		}
	}
}
