using UnityEngine;
using UnityEngine.Events;

public class AnimationTest : MonoBehaviour {


    public UnityEvent OnStart = new UnityEvent();
    public UnityEvent OnOver = new UnityEvent();



    // Use this for initialization
    void Start () {

        // Static delegates are assigned, not added, so only the last AnimationTest started gets
        // the callbacks.
        StateChange.m_delStart = delegate () {
            OnStart.Invoke();
        };


        StateChange.m_delOver = delegate () {

            OnOver.Invoke();

        };


    }


}
