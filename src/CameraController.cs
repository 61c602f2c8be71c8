/*
 * Follows a target from a local-space offset that depends on vehicle mode and the saved character.
 * While SlomoTrigger.clerp is set, LateUpdate stops following and Update eases the camera toward
 * slideCamPos. When clerpFinish is raised, one frame resets the rotation, steps toward
 * orignalCamPos and clears both flags, so following resumes on the next LateUpdate.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraController : MonoBehaviour
{
    public Transform target;
    public Transform slideCamPos;
    public Transform orignalCamPos;

	float vmCamPosY;
	float vmCamPosZ;

	public float smoothTime = 0.3f;
	Vector3 velocity = Vector3.zero;

	Vector3 positionCam;
	Vector3 oPositionCam;
	
	// Use this for initialization

	void Start()
	{
        UpdateCameraPosition();
    }	
	
	// Update is called once per frame
	void Update()
	{
        CameraLerp();
    }

	/// <summary>
	/// Start calls this only once, so the offset changes only if it is called again after vehicle
	/// mode or the character changes; characters 3 and 4 share the closer vehicle offset.
	/// </summary>
	public void UpdateCameraPosition()
	{
		if(!CollectableItems.isVehicleMode)
		{
			//Normal
			vmCamPosZ = -3f;
			vmCamPosY = 3f;
		}
		else
		{
			if(CryptograpicEncryption.GetInt("selectedCharacter") == 3 || CryptograpicEncryption.GetInt("selectedCharacter") == 4)
			{
				//Basha Kabali
				vmCamPosZ = -5f;
				vmCamPosY = 3f;
			}
			else
			{
				//rest
				vmCamPosZ = -10.7f;
				vmCamPosY = 9.6f;
			}
		}
	}
	
	void LateUpdate()
	{
		if (!SlomoTrigger.clerp) 
		{
			// TransformPoint applies the target's rotation, so an offset such as (0, 3, -5) stays
			// behind and above it in the target's own frame.
			Vector3 desiredPosition = target.TransformPoint(new Vector3(0,vmCamPosY,vmCamPosZ));
			transform.position = Vector3.SmoothDamp(transform.position, desiredPosition, ref velocity, smoothTime);
		}
	}


    void CameraLerp()
    {
        if (SlomoTrigger.clerp == true)
        {
            positionCam = new Vector3(slideCamPos.position.x, slideCamPos.position.y, slideCamPos.position.z);
            // At 60 fps the factor is about 0.083, so each frame closes roughly 8% of the
            // remaining gap to slideCamPos.
            transform.position = Vector3.Lerp(transform.position, positionCam, Time.deltaTime * 5.0f);
            transform.rotation = Quaternion.Slerp(transform.rotation, slideCamPos.rotation, Time.deltaTime * 5.0f);
        }
        //After sliding camera come to orignal position 
        if (SlomoTrigger.clerpFinish == true)
        {
            oPositionCam = new Vector3(orignalCamPos.position.x, orignalCamPos.position.y, orignalCamPos.position.z);
            transform.rotation = Quaternion.Euler(16.637f, 1.264f, -0.125f);
            transform.position = Vector3.Lerp(transform.position, oPositionCam, Time.deltaTime * 2.0f);
            transform.rotation = Quaternion.Slerp(transform.rotation, orignalCamPos.rotation, Time.deltaTime * 2.0f);
            SlomoTrigger.clerp = false;
            SlomoTrigger.clerpFinish = false;
        }
    }
}
