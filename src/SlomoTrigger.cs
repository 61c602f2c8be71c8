using UnityEngine;

/// <summary>
/// Sits before a slide obstacle: the player entering makes Gameplay's next slide the slow-motion
/// one. clerp and clerpFinish drive the camera's slide view and its return.
/// </summary>
public class SlomoTrigger : MonoBehaviour
{
	public static bool clerp;
	public static bool clerpFinish;

	void Awake()
	{
		clerp = false;
		clerpFinish = false;
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player")
		{
			GameObject.Find("GameplayManager").GetComponent<Gameplay>().isSliding2 = true;
		}
	}
}
