/*
 * Drives shooter props as they enter or leave this object's trigger. On entry, a "BaseShooter"
 * plays its shoot animation and two child particle systems, and an "Octopus" animates its parent
 * and plays one child particle system; in both cases the shared Shoot clip starts after a short
 * delay. On exit, each goes back to idle and stops its particles and the sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class BaseShooterManager : MonoBehaviour 
{
	public AudioSource Shoot;
	//Actions on Collider Trigger
	void OnTriggerEnter (Collider other) 
	{
		if (other.GetComponent<Collider> ().gameObject.tag == "BaseShooter") {
			other.GetComponent<Animator> ().Play ("BaseShooterShoot1");
			other.transform.GetChild (0).gameObject.SetActive (true);
			other.transform.GetChild (1).gameObject.SetActive (true);
			other.transform.GetChild (0).gameObject.GetComponent<ParticleSystem> ().Play ();
			other.transform.GetChild (1).gameObject.GetComponent<ParticleSystem> ().Play ();
			Shoot.PlayDelayed (0.6f);
		}
		if (other.GetComponent<Collider>().gameObject.tag == "Octopus") {
			other.transform.parent.GetComponent<Animator>().Play("OctopusShooting");
			other.transform.GetChild(0).gameObject.SetActive(true);
			other.transform.GetChild(0).gameObject.GetComponent<ParticleSystem>().Play();
			Shoot.PlayDelayed(0.1f);
		}
	}

	void OnTriggerExit (Collider other) 
	{
		if (other.GetComponent<Collider> ().gameObject.tag == "BaseShooter") {
			other.GetComponent<Animator> ().Play ("BaseShooterIdle");
			other.transform.GetChild (0).gameObject.GetComponent<ParticleSystem> ().Stop ();
			other.transform.GetChild (1).gameObject.GetComponent<ParticleSystem> ().Stop ();
			// Shoot is shared, so when either tag leaves, the sound stops even if the other is
			// still inside.
			Shoot.Stop ();
		}
		if (other.GetComponent<Collider>().gameObject.tag == "Octopus") {
			other.transform.parent.GetComponent<Animator>().Play("OctopusIdle");
			other.transform.GetChild(0).gameObject.GetComponent<ParticleSystem>().Stop();
			Shoot.Stop();
		}
	}
}
