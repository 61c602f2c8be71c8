/*
 * Animator state hook that reports each entered state to the Gameplay component and manages the
 * run sound and sliding flags. On enter, it finds Gameplay and Animationevent once per behaviour
 * instance. It records the state, starts RunSound for RUN, sets Animationevent.isSliding for the
 * three slide states and stores the current clip length times ten in RLValue. On exit, it clears
 * the slide flags, stops the run sound, flags SLIDE2's end for SlomoTrigger, calls restTrigger and
 * resets Time.fixedDeltaTime.
 */
using UnityEngine;

public class RajiniStateBehavior : StateMachineBehaviour {


    // Unitys behaviours
    public RajiniStates behaviorState;
    public float horizontalForce;
    public float verticalForce;
    public AudioClip soundEffect;
    

    public static float RLValue = 0;

    protected Gameplay gameplay;    //  Behaviors are used with animators and the gameplay script.
    protected Animationevent aevent;

    private GameObject runSound;

    public override void OnStateEnter(Animator animator,AnimatorStateInfo stateInfo,int layerIndex)
    {
        /// Get the referrences
        if (gameplay == null)
        {
            gameplay = GameObject.Find("GameplayManager").GetComponent<Gameplay>();
        }

        if (aevent == null)
        {
            aevent = GameObject.Find("Modi").GetComponent<Animationevent>();            
        }
        gameplay.currentState = behaviorState;

        if(behaviorState == RajiniStates.RUN)
        {
            GameObject.Find("RunSound").GetComponent<AudioSource>().Play();
        }

        if(behaviorState == RajiniStates.SLIDE1 || behaviorState == RajiniStates.SLIDE2 || behaviorState == RajiniStates.SLIDE3)
        {          
            Animationevent.isSliding = true;
        }
        else
        {
            Animationevent.isSliding = false;       //  Using this flag for detecting right and left animations. to prevent left animation on slide and run.
        }

        // Reads layer 0 of the Modi animator rather than the animator passed in; a 0.8 s state
        // gives 8.
        RLValue = GameObject.Find("Modi").GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length * 10f;
    }

    public override void OnStateExit(Animator animator,AnimatorStateInfo stateInfo,int layerIndex)
    {
       
        if(behaviorState == RajiniStates.SLIDE1 || behaviorState == RajiniStates.SLIDE2 || behaviorState == RajiniStates.SLIDE3)
        {
            Animationevent.isSliding = false;
        }
        if(behaviorState == RajiniStates.RUN)
        {
            gameplay.isSliding2 = false;
            GameObject.Find("RunSound").GetComponent<AudioSource>().Stop();
        }
        if(behaviorState == RajiniStates.SLIDE2)
        {
            SlomoTrigger.clerpFinish = true;
        }
        aevent.restTrigger();
        gameplay.isSliding2 = false;
        // The fixed timestep returns to 0.02 s on every state exit, whatever the state.
        Time.fixedDeltaTime = 0.02f;

    }
}
