/*
 * Paints each mission slot, M1 to M21, with one of three sprites, depending on which flags
 * CryptograpicEncryption.HasKey reports. Start installs a key list on that class, then runs
 * AssignedMission once, so the slots show the stored flags as they were when the scene started.
 * Missions come in groups of three. A group after the first only gets open or done sprites when
 * the completion flag of the group before it exists. ShowMissionScreen reveals the loadout panel
 * by resetting its scale.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionLoadout : MonoBehaviour
{
	/// <summary>
	/// Indexed by state: 0 for a mission whose flag is absent, 1 for one whose flag is present, and
	/// 2 for a slot in a locked group. It needs at least three entries, or AssignedMission throws
	/// IndexOutOfRangeException.
	/// </summary>
	public Sprite[] missionTextBar;

	// Use this for initialization
	void Start ()
	{
		// Assigned before AssignedMission on the next line, so every HasKey call there runs with
		// this key list already in place.
		CryptograpicEncryption.keys = new string[]{"KEY_PLACEHOLDER_1","KEY_PLACEHOLDER_2","KEY_PLACEHOLDER_3","KEY_PLACEHOLDER_4", "KEY_PLACEHOLDER_5"};
		AssignedMission();
	}

	// Display all missions
	public void ShowMissionScreen(){
		// Shows the panel by scaling it back to full size, not by activating it. GameObject.Find
		// only sees active objects, so MissionsLoadout must already be active in the hierarchy, or
		// Find returns null and this line throws.
		GameObject.Find ("MissionsLoadout").GetComponent<RectTransform>().transform.localScale = new Vector3 (1, 1, 1);
	}

	public void HideMissionScreen(){
	}

	// Show each mission as open, done or locked
	public void AssignedMission(){
		// Update current mission in the current mission part
		if (!CryptograpicEncryption.HasKey ("isS1M1")) {
			(GameObject.Find("M1")).GetComponent<Image>().sprite = missionTextBar[0];
		} else {
			(GameObject.Find("M1")).GetComponent<Image>().sprite = missionTextBar[1];
		}

		if (!CryptograpicEncryption.HasKey ("isS1M2")){
			(GameObject.Find("M2")).GetComponent<Image>().sprite = missionTextBar[0];
		} else {
			(GameObject.Find("M2")).GetComponent<Image>().sprite = missionTextBar[1];
		}

		if (!CryptograpicEncryption.HasKey ("isS1M3")) {
			(GameObject.Find("M3")).GetComponent<Image>().sprite = missionTextBar[0];
		} else {
			(GameObject.Find("M3")).GetComponent<Image>().sprite = missionTextBar[1];
		}
		
		// The first group, M1 to M3, is always painted open or done. While MSet1Completed is
		// missing, M4 to M6 get the locked sprite, and M7 to M9 are not touched at all.
		if (!CryptograpicEncryption.HasKey ("MSet1Completed")) {
			(GameObject.Find("M4")).GetComponent<Image>().sprite = missionTextBar[2];
			(GameObject.Find("M5")).GetComponent<Image>().sprite = missionTextBar[2];
			(GameObject.Find("M6")).GetComponent<Image>().sprite = missionTextBar[2];
		}

		// Each group block tests its own completion flag, with no else chaining to the block
		// before. Example: MSet1Completed is present, MSet2Completed is absent, and only isS2M1 is
		// stored. Then M4 gets sprite 1, M5 and M6 get sprite 0, M7 to M9 get sprite 2, and M10 to
		// M21 keep whatever sprite the scene gave them.
		if (CryptograpicEncryption.HasKey ("MSet1Completed")) {
			if (!CryptograpicEncryption.HasKey ("isS2M1")) {
				(GameObject.Find("M4")).GetComponent<Image>().sprite = missionTextBar[0];
			} else {
				(GameObject.Find("M4")).GetComponent<Image>().sprite = missionTextBar[1];
			}
			
			if (!CryptograpicEncryption.HasKey ("isS2M2")) {
				(GameObject.Find("M5")).GetComponent<Image>().sprite = missionTextBar[0];
			} else {
				(GameObject.Find("M5")).GetComponent<Image>().sprite = missionTextBar[1];
			}
			
			if (!CryptograpicEncryption.HasKey ("isS2M3")) {
				(GameObject.Find("M6")).GetComponent<Image>().sprite = missionTextBar[0];
			} else {
				(GameObject.Find("M6")).GetComponent<Image>().sprite = missionTextBar[1];
			}

			// This is the only place M7 to M9 receive the locked sprite. If MSet1Completed is
			// missing, they keep their sprites from the scene.
			if (!CryptograpicEncryption.HasKey ("MSet2Completed")) {
				(GameObject.Find("M7")).GetComponent<Image>().sprite = missionTextBar[2];
				(GameObject.Find("M8")).GetComponent<Image>().sprite = missionTextBar[2];
				(GameObject.Find("M9")).GetComponent<Image>().sprite = missionTextBar[2];
			}
		}

		// This check does not depend on the MSet1Completed check above. If MSet2Completed exists
		// without MSet1Completed, M4 to M6 are locked while M7 to M9 still show open or done.
		if (CryptograpicEncryption.HasKey ("MSet2Completed")) {
			if (!CryptograpicEncryption.HasKey ("isS3M1")) {
				(GameObject.Find("M7")).GetComponent<Image>().sprite = missionTextBar[0];
			} else {
				(GameObject.Find("M7")).GetComponent<Image>().sprite = missionTextBar[1];
			}
			
			if (!CryptograpicEncryption.HasKey ("isS3M2")) {
				(GameObject.Find("M8")).GetComponent<Image>().sprite = missionTextBar[0];
			} else {
				(GameObject.Find("M8")).GetComponent<Image>().sprite = missionTextBar[1];
			}
			
			// Unlike its neighbours, M9 is driven by the totalSpentCoins key instead of an isS3M3
			// key.
			if (!CryptograpicEncryption.HasKey ("totalSpentCoins")) {
				(GameObject.Find("M9")).GetComponent<Image>().sprite = missionTextBar[0];
			} else {
				(GameObject.Find("M9")).GetComponent<Image>().sprite = missionTextBar[1];
			}

			if (!CryptograpicEncryption.HasKey ("MSet3Completed")) {
				(GameObject.Find("M10")).GetComponent<Image>().sprite = missionTextBar[2];
				(GameObject.Find("M11")).GetComponent<Image>().sprite = missionTextBar[2];
				(GameObject.Find("M12")).GetComponent<Image>().sprite = missionTextBar[2];
			}
		}

		if (CryptograpicEncryption.HasKey ("MSet3Completed")) {
			// M10 is likewise driven by the Robo1 key instead of an isS4M1 key.
			if (!CryptograpicEncryption.HasKey ("Robo1")) {
				(GameObject.Find("M10")).GetComponent<Image>().sprite = missionTextBar[0];
			} else {
				(GameObject.Find("M10")).GetComponent<Image>().sprite = missionTextBar[1];
			}
			
			if (!CryptograpicEncryption.HasKey ("isS4M2")) {
				(GameObject.Find("M11")).GetComponent<Image>().sprite = missionTextBar[0];
			} else {
				(GameObject.Find("M11")).GetComponent<Image>().sprite = missionTextBar[1];
			}
			
			if (!CryptograpicEncryption.HasKey ("isS4M3")) {
				(GameObject.Find("M12")).GetComponent<Image>().sprite = missionTextBar[0];
			} else {
				(GameObject.Find("M12")).GetComponent<Image>().sprite = missionTextBar[1];
			}
		
			// Same locking pattern one group on: M13 to M15 show the locked sprite until
			// MSet4Completed exists.
			if (!CryptograpicEncryption.HasKey ("MSet4Completed")) {
				(GameObject.Find("M13")).GetComponent<Image>().sprite = missionTextBar[2];
				(GameObject.Find("M14")).GetComponent<Image>().sprite = missionTextBar[2];
				(GameObject.Find("M15")).GetComponent<Image>().sprite = missionTextBar[2];
			}
		}

		if (CryptograpicEncryption.HasKey ("MSet4Completed")) {
			if (!CryptograpicEncryption.HasKey ("isS5M1")) {
				(GameObject.Find("M13")).GetComponent<Image>().sprite = missionTextBar[0];
			} else {
				(GameObject.Find("M13")).GetComponent<Image>().sprite = missionTextBar[1];
			}
			
			if (!CryptograpicEncryption.HasKey ("isS5M2")) {
				(GameObject.Find("M14")).GetComponent<Image>().sprite = missionTextBar[0];
			} else {
				(GameObject.Find("M14")).GetComponent<Image>().sprite = missionTextBar[1];
			}
			
			if (!CryptograpicEncryption.HasKey ("isS5M3")) {
				(GameObject.Find("M15")).GetComponent<Image>().sprite = missionTextBar[0];
			} else {
				(GameObject.Find("M15")).GetComponent<Image>().sprite = missionTextBar[1];
			}
			
			if (!CryptograpicEncryption.HasKey ("MSet5Completed")) {
				(GameObject.Find("M16")).GetComponent<Image>().sprite = missionTextBar[2];
				(GameObject.Find("M17")).GetComponent<Image>().sprite = missionTextBar[2];
				(GameObject.Find("M18")).GetComponent<Image>().sprite = missionTextBar[2];
			}
		}

		if (CryptograpicEncryption.HasKey ("MSet5Completed")) {
			if (!CryptograpicEncryption.HasKey ("isS6M1")) {
				(GameObject.Find("M16")).GetComponent<Image>().sprite = missionTextBar[0];
			} else {
				(GameObject.Find("M16")).GetComponent<Image>().sprite = missionTextBar[1];
			}
			
			if (!CryptograpicEncryption.HasKey ("isS6M2")) {
				(GameObject.Find("M17")).GetComponent<Image>().sprite = missionTextBar[0];
			} else {
				(GameObject.Find("M17")).GetComponent<Image>().sprite = missionTextBar[1];
			}
			
			if (!CryptograpicEncryption.HasKey ("isS6M3")) {
				(GameObject.Find("M18")).GetComponent<Image>().sprite = missionTextBar[0];
			} else {
				(GameObject.Find("M18")).GetComponent<Image>().sprite = missionTextBar[1];
			}
			
			if (!CryptograpicEncryption.HasKey ("MSet6Completed")) {
				(GameObject.Find("M19")).GetComponent<Image>().sprite = missionTextBar[2];
				(GameObject.Find("M20")).GetComponent<Image>().sprite = missionTextBar[2];
				(GameObject.Find("M21")).GetComponent<Image>().sprite = missionTextBar[2];
			}
		}

		// This is the last group, M19 to M21. No MSet7Completed flag is checked, so no further
		// group gets locked.
		if (CryptograpicEncryption.HasKey ("MSet6Completed")) {
			if (!CryptograpicEncryption.HasKey ("isS7M1")) {
				(GameObject.Find("M19")).GetComponent<Image>().sprite = missionTextBar[0];
			} else {
				(GameObject.Find("M19")).GetComponent<Image>().sprite = missionTextBar[1];
			}
			
			if (!CryptograpicEncryption.HasKey ("isS7M2")) {
				(GameObject.Find("M20")).GetComponent<Image>().sprite = missionTextBar[0];
			} else {
				(GameObject.Find("M20")).GetComponent<Image>().sprite = missionTextBar[1];
			}
			
			if (!CryptograpicEncryption.HasKey ("isS7M3")) {
				(GameObject.Find("M21")).GetComponent<Image>().sprite = missionTextBar[0];
			} else {
				(GameObject.Find("M21")).GetComponent<Image>().sprite = missionTextBar[1];
			}
		}
	}
}
