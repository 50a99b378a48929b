/*
 * Calls playerAnimation.Share.stopGetUp once the get-up animator state has played to its end.
 */
using UnityEngine;

public class GetUpSMB : StateMachineBehaviour
{

    override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (stateInfo.normalizedTime > 0.9999f)
        {
            playerAnimation.Share.stopGetUp();
        }
    }
}
