/*
 * On entering a state, sets the named animator integer to a random value from 0 to count - 1.
 */
using UnityEngine;

public class RandomAnimation : StateMachineBehaviour 
{
    public string parameter;
    public int count;

    public override void OnStateEnter(Animator animator,AnimatorStateInfo stateInfo,int layerIndex)
    {
        animator.SetInteger(parameter, Random.Range(0, count));
    }
}
