/*
 * Forwards the static StateChange start and over callbacks into this component's OnStart and
 * OnOver UnityEvents, which can be wired in the inspector.
 */
using UnityEngine;
using UnityEngine.Events;

public class AnimationTest : MonoBehaviour {


    public UnityEvent OnStart = new UnityEvent();
    public UnityEvent OnOver = new UnityEvent();



    // Use this for initialization
    void Start () {

        // Plain assignment replaces any callback set before, so the AnimationTest whose Start ran
        // last receives both calls.
        StateChange.m_delStart = delegate () {
            OnStart.Invoke();
        };


        StateChange.m_delOver = delegate () {

            OnOver.Invoke();

        };


    }

    void OnDestroy () {
        // Drops the static callbacks if they are still this component's.
        if (StateChange.m_delStart != null && ReferenceEquals(StateChange.m_delStart.Target, this)) StateChange.m_delStart = null;
        if (StateChange.m_delOver != null && ReferenceEquals(StateChange.m_delOver.Target, this)) StateChange.m_delOver = null;
    }


}
