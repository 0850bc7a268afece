/*
 * Animator state behaviour that, once its Awoke flag is set, sets the isAwoken bool on the
 * animator running this state on every state update.
 */
using UnityEngine;

public class AwokeScript : StateMachineBehaviour
{
    public bool Awoke;
    public Animator animator;

    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (Awoke) 
        {
            animator.SetBool("isAwoken", true);            
        }
    }

    private void OnTriggerEnter2D(Collider2D other) 
    {
        Awoke = true;
    }
}
