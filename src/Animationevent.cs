/*
 * Holds static movement-state flags that other scripts can read without a reference, and public
 * parameterless methods that set or clear them. Awake and ControllerON clear the jump, slide,
 * jump-slide and slide-death flags. Start looks up a scene object by name, and resetRunRajini uses
 * its Animator to clear jump and side triggers.
 */
using UnityEngine;

public class Animationevent : MonoBehaviour {
	public static bool isJumping;
	public static bool isSide;
	public static bool isSliding = false;
	public static bool isJumpSlide;
	public static bool isSlideDeath;
	GameObject rajini;
    // Use this for initialization
    void Awake () {
		// Static fields keep their values across scene loads, so they are cleared here at the
		// start of each scene.
		isSliding = false;
		isJumping = false;
		isJumpSlide = false;
		isSlideDeath = false;
	
	}
	void Start()
	{
		// If no object has this name, rajini stays null and restTrigger throws a
		// NullReferenceException.
		rajini = GameObject.Find("Modi");
	}


    public void ControllerON()
    {
        isSliding = false;
        isJumping = false;
		isJumpSlide = false;
		isSlideDeath = false;
    }

    public void ControllerOFF()
    {
    
    }
    public void ControllerOFFSlide()
    {
        isSlideDeath = true;
    }
    public void JumpCheck()
    {
        isJumping = true;
    }
    public void SideCheckOn()
    {
        isSide = true;
    }
    public void SideCheckOff()
    {
        isSide = false;
    }

    public void resetRunRajini()
    {
        isJumping = false;
        restTrigger();

    }

    public void restTrigger()
	{
		// ResetTrigger clears a trigger that was set but not yet consumed, so it cannot fire a
		// transition later.
		rajini.GetComponent<Animator>().ResetTrigger("JumpLeft");
		rajini.GetComponent<Animator>().ResetTrigger("JumpSlide");
		rajini.GetComponent<Animator>().ResetTrigger("SlideJump");
		rajini.GetComponent<Animator>().ResetTrigger("Jump1");
		rajini.GetComponent<Animator>().ResetTrigger("Jump2");
		rajini.GetComponent<Animator>().ResetTrigger("Jump3");
		rajini.GetComponent<Animator>().ResetTrigger("Jump4");
		rajini.GetComponent<Animator>().ResetTrigger("Jump5");
		rajini.GetComponent<Animator>().ResetTrigger("RajiniLeft");
		rajini.GetComponent<Animator>().ResetTrigger("RajiniRight");
	}
}
