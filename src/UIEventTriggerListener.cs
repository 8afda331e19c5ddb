using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

/// <summary>
/// Turns the pointer events on its object into plain callbacks (click, press, release, drag).
/// The event being handled is kept in currentEventData while its callback runs.
/// </summary>
public class UIEventTriggerListener : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler,
    IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public static PointerEventData currentEventData;

    public UnityAction onClick;
    public UnityAction onPointerDown;
    public UnityAction onPointerUp;
    public UnityAction onBeginDrag;
    public UnityAction onDrag;
    public UnityAction onEndDrag;

    /// <summary>
    /// The listener on the object, added when it has none.
    /// </summary>
    public static UIEventTriggerListener Get(GameObject go)
    {
        UIEventTriggerListener listener = go.GetComponent<UIEventTriggerListener>();
        if (listener == null)
        {
            listener = go.AddComponent<UIEventTriggerListener>();
        }
        return listener;
    }

    private static void Call(UnityAction callback, PointerEventData eventData)
    {
        if (callback == null)
        {
            return;
        }
        currentEventData = eventData;
        callback();
    }

    public void OnPointerClick(PointerEventData eventData) { Call(onClick, eventData); }
    public void OnPointerDown(PointerEventData eventData) { Call(onPointerDown, eventData); }
    public void OnPointerUp(PointerEventData eventData) { Call(onPointerUp, eventData); }
    public void OnBeginDrag(PointerEventData eventData) { Call(onBeginDrag, eventData); }
    public void OnDrag(PointerEventData eventData) { Call(onDrag, eventData); }
    public void OnEndDrag(PointerEventData eventData) { Call(onEndDrag, eventData); }
}
