/*
 * Sets up the player character from the saved "selectedCharacter" value. Start fills
 * CryptograpicEncryption.keys before the first read here and picks the body texture. Update checks
 * the value every frame and, in vehicle mode, shows one of two vehicles. StartBlink flashes the
 * body, specs and icon renderers for a short time.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CharacterSelected : MonoBehaviour 
{
	public GameObject ModiBody;
	public GameObject ModiSpecs;
	public GameObject ModiIcon;
	public GameObject[] vehicle;
	
	//character
	public Texture[] vmTexture;
	public Material vmMaterial;

	// Use this for initialization
	void Start () 
	{
		//encrptkey
		CryptograpicEncryption.keys = new string[5];
		CryptograpicEncryption.keys[0] = "KEY_PLACEHOLDER_1";
		CryptograpicEncryption.keys[1] = "KEY_PLACEHOLDER_2";
		CryptograpicEncryption.keys[2] = "KEY_PLACEHOLDER_3";
		CryptograpicEncryption.keys[3] = "KEY_PLACEHOLDER_4";
		CryptograpicEncryption.keys[4] = "KEY_PLACEHOLDER_5";

		SelectedCharacter();
	}

	void Update()
	{
		SelectedCharacterVehicle ();
	}

	/// <summary>
	/// Each pass subtracts 12 × the current frame's deltaTime, not the 0.2 s it waited. At 60 fps
	/// that is about 0.2 per pass, so a duration of 2 gives about ten toggles over some two
	/// seconds. All three renderers are forced on at the end, whatever the toggle count.
	/// </summary>
	IEnumerator DoBlinks (float duration, float blinkTime)
	{
		while (duration > 0f) 
		{
			duration -= 12f * Time.deltaTime;

			//toggle renderer
			ModiBody.GetComponent<SkinnedMeshRenderer> ().enabled = !ModiBody.GetComponent<SkinnedMeshRenderer> ().enabled;
			ModiSpecs.GetComponent<MeshRenderer> ().enabled = !ModiSpecs.GetComponent<MeshRenderer> ().enabled;
			ModiIcon.GetComponent<MeshRenderer> ().enabled = !ModiIcon.GetComponent<MeshRenderer> ().enabled;
			//wait for a bit
			yield return new WaitForSeconds(blinkTime);
		}
		
		//make sure renderer is enabled when we exit
		ModiBody.GetComponent<SkinnedMeshRenderer> ().enabled = true;
		ModiSpecs.GetComponent<MeshRenderer> ().enabled = true;
		ModiIcon.GetComponent<MeshRenderer> ().enabled = true;
	}

	void SelectedCharacter()
	{
		int character = CryptograpicEncryption.GetInt ("selectedCharacter");
		
		// Values outside 0 to 4 match neither branch and leave the texture as it was.
		if (character == 0 || character == 1 || character == 2){
			vmMaterial.mainTexture = vmTexture [0];
		}
		if (character == 3 || character == 4){
			vmMaterial.mainTexture = vmTexture [1];
		}
	}


	public void StartBlink()
	{
		StartCoroutine (DoBlinks (2,0.2f));
	}
	
	void SelectedCharacterVehicle()
	{
		int character = CryptograpicEncryption.GetInt ("selectedCharacter");
		
		if (CollectableItems.isVehicleMode) {
			if (character == 0 || character == 1 || character == 2) {
				vehicle [0].SetActive (true);
				vehicle [1].SetActive (false);
			}
			
			if (character == 3 || character == 4) {
				vehicle [0].SetActive (false);
				vehicle [1].SetActive (true);
			}
		}

	}



}
