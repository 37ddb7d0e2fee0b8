/*
 * Forwards pointer press and release on this UI object to two inspector-assigned UnityEvents.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class SkillDesButton : MonoBehaviour, IPointerUpHandler, IPointerDownHandler {

    public UnityEvent OnPointerDownEvent;
    public UnityEvent OnPointerUpEvent;
        void Start () {
	
	}

    public void OnPointerDown(PointerEventData eventData)
    {
        OnPointerDownEvent.Invoke();
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        OnPointerUpEvent.Invoke();
    }
}
