/*
 * Turns the begin-drag, drag and end-drag calls the event system makes on this object into calls
 * of three delegates set from code, passing this GameObject and the event data; a delegate left
 * unset drops its event.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Hands the drag events the event system sends to this object on to delegates set from code.
/// </summary>
public class EventTriggerListener : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public delegate void VoidDelegate(GameObject go, PointerEventData eventData);
    public VoidDelegate onBeginDrag;
    public VoidDelegate onDrag;
    public VoidDelegate onEndDrag;

    static public EventTriggerListener Get(GameObject go)
    {
        EventTriggerListener listener = go.GetComponent<EventTriggerListener>();
        // All callers share one listener per object, so assigning a delegate with = replaces one
        // set earlier unless += is used.
        if (listener == null) listener = go.AddComponent<EventTriggerListener>();
        return listener;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (onBeginDrag != null) onBeginDrag(gameObject, eventData);
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (onDrag != null) onDrag(gameObject, eventData);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (onEndDrag != null) onEndDrag(gameObject, eventData);
    }
}
