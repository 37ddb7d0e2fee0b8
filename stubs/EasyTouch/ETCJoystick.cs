// Stand-in for EasyTouch's ETCJoystick (the on-screen virtual stick): the state and events the game
// reads and listens to. There is no touch input: the host (a test) sets isOnDrag and raises the events.
using UnityEngine;
using UnityEngine.Events;

public class ETCJoystick : MonoBehaviour
{
    /// <summary>While false the stick takes no input.</summary>
    public bool activated = true;
    /// <summary>Radius of the stick's base area.</summary>
    public float radiusBaseValue = 20f;
    /// <summary>True while a finger drags the thumb.</summary>
    public bool isOnDrag;

    public UnityEvent onMoveStart = new UnityEvent();
    public UnityEvent onMoveEnd = new UnityEvent();
    public UnityEvent onTouchStart = new UnityEvent();
    public UnityEvent onTouchUp = new UnityEvent();
}
