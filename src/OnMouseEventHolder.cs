/*
 * Forwards Unity's mouse callbacks for this object's collider (down, up, enter and exit) to
 * inspector-assigned UnityEvents.
 */
using UnityEngine;
using UnityEngine.Events;

public class OnMouseEventHolder : MonoBehaviour
{
    [SerializeField]
    private UnityEvent 
        OnMouseDownEvent = new UnityEvent(),
        OnMouseUpEvent = new UnityEvent(),
        OnMouseEnterEvent = new UnityEvent(),
        OnMouseExitEvent = new UnityEvent();

    void OnMouseDown()
    {
        OnMouseDownEvent.Invoke();
    }

    void OnMouseUp()
    {
        OnMouseUpEvent.Invoke();
    }

    void OnMouseEnter()
    {
        OnMouseEnterEvent.Invoke();
    }

    void OnMouseExit()
    {
        OnMouseExitEvent.Invoke();
    }
}
