/*
 * Lets other code fire the "kill" trigger on this prop's Animator.
 */
using UnityEngine;

public class PropScript : MonoBehaviour
{
    public Animator thisAnimator;
    public bool isInteractableProp;

    public void SetAnimatorTriggerKill()
    {
        thisAnimator.SetTrigger("kill");
    }
}
