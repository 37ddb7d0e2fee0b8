using UnityEngine;

/// <summary>
/// Put on an animator state: entering it calls m_delStart, leaving it calls m_delOver.
/// </summary>
public class StateChange : StateMachineBehaviour
{
    public delegate void StateHandler();
    public static StateHandler m_delStart;
    public static StateHandler m_delOver;

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (m_delStart != null)
        {
            m_delStart();
        }
    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (m_delOver != null)
        {
            m_delOver();
        }
    }
}
