using UnityEngine;

/// <summary>
/// On the player: picking up a power-up hides it and turns its mode on. The magnet ends by
/// MagnetizedCoin's own timer; the other modes end after Level1TimeAllPower seconds, and the end
/// of vehicle mode hides the player's vehicles.
/// </summary>
public class CollectableItems : MonoBehaviour
{
	public static bool is2xMode;
	public static bool isRajiniMode;
	public static bool isVehicleMode;

	public GameObject magnetMeter;

	void Awake()
	{
		is2xMode = false;
		isRajiniMode = false;
		isVehicleMode = false;
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.tag != "Magnet" && other.tag != "2x" && other.tag != "RajiniMode" && other.tag != "Vehicle")
		{
			return;
		}
		other.gameObject.SetActive(false);
		CoinDetection.powerUpsCounter++;
		CryptograpicEncryption.SetInt("PowerCount", CryptograpicEncryption.GetInt("PowerCount") + 1);
		if (other.tag == "Magnet")
		{
			MagnetizedCoin.isMagnetizedCoin = true;
			magnetMeter.SetActive(true);
		}
		if (other.tag == "2x")
		{
			is2xMode = true;
			Invoke("End2x", ItemsDataConstants.Level1TimeAllPower);
		}
		if (other.tag == "RajiniMode")
		{
			isRajiniMode = true;
			Invoke("EndRajiniMode", ItemsDataConstants.Level1TimeAllPower);
		}
		if (other.tag == "Vehicle")
		{
			isVehicleMode = true;
			Object.FindObjectOfType<CameraController>().UpdateCameraPosition();
			Invoke("EndVehicleMode", ItemsDataConstants.Level1TimeAllPower);
		}
	}

	void End2x()
	{
		is2xMode = false;
	}

	void EndRajiniMode()
	{
		isRajiniMode = false;
	}

	void EndVehicleMode()
	{
		isVehicleMode = false;
		foreach (GameObject vehicle in GetComponent<CharacterSelected>().vehicle)
		{
			vehicle.SetActive(false);
		}
		Object.FindObjectOfType<CameraController>().UpdateCameraPosition();
	}
}
