/*
 * Relays pointer, drag, drop and scroll events that reach this GameObject to a separate Target
 * object, with one switch per event kind. Each handler checks that Target is set and its own flag
 * is on, then passes the same event data to Target through ExecuteEvents.Execute with a cached
 * static delegate. This component implements every one of these interfaces, so the event system
 * treats this object as the handler for all of them even when a flag is off. Those events then end
 * here and go no further up the hierarchy.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class IssueEvent : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler, IBeginDragHandler, IDragHandler, IDropHandler, IEndDragHandler, IInitializePotentialDragHandler, IScrollHandler
{
    /// <summary>
    /// While this is null, every handler does nothing.
    /// </summary>
    public GameObject Target;

    public string ID;

    /// <summary>
    /// All flags start false, so nothing is forwarded until each event kind is enabled, for example
    /// in the Inspector.
    /// </summary>
    public bool IssueOnPointerDown = false;
    public bool IssueOnPointerUp = false;
    public bool IssueOnPointerClick = false;
    public bool IssueOnBeginDrag = false;
    public bool IssueOnDrag = false;
    public bool IssueOnDrop = false;
    public bool IssueOnEndDrag = false;
    public bool IssueOnInitializePotentialDrag = false;
    public bool IssueOnScroll = false;


    /// <summary>
    /// Each static delegate is built once and reused for every forwarded event, so no lambda is
    /// allocated per call. Each one casts the data with as, so data that is not pointer data would
    /// reach the handler as null.
    /// </summary>
    private static ExecuteEvents.EventFunction<IPointerDownHandler> _PointerDownDelegate = (IPointerDownHandler handler, BaseEventData baseEventData) => handler.OnPointerDown(baseEventData as PointerEventData);
    private static ExecuteEvents.EventFunction<IPointerUpHandler> _PointerUpDelegate = (IPointerUpHandler handler, BaseEventData baseEventData) => handler.OnPointerUp(baseEventData as PointerEventData);
    private static ExecuteEvents.EventFunction<IPointerClickHandler> _PointerClickDelegate = (IPointerClickHandler handler, BaseEventData baseEventData) => handler.OnPointerClick(baseEventData as PointerEventData);
    private static ExecuteEvents.EventFunction<IBeginDragHandler> _BeginDragHandler = (IBeginDragHandler handler, BaseEventData baseEventData) => handler.OnBeginDrag(baseEventData as PointerEventData);
    private static ExecuteEvents.EventFunction<IDragHandler> _DragHandler = (IDragHandler handler, BaseEventData baseEventData) => handler.OnDrag(baseEventData as PointerEventData);
    private static ExecuteEvents.EventFunction<IDropHandler> _DropHandler = (IDropHandler handler, BaseEventData baseEventData) => handler.OnDrop(baseEventData as PointerEventData);
    private static ExecuteEvents.EventFunction<IEndDragHandler> _EndDragHandler = (IEndDragHandler handler, BaseEventData baseEventData) => handler.OnEndDrag(baseEventData as PointerEventData);
    private static ExecuteEvents.EventFunction<IInitializePotentialDragHandler> _InitializePotentialDragHandler = (IInitializePotentialDragHandler handler, BaseEventData baseEventData) => handler.OnInitializePotentialDrag(baseEventData as PointerEventData);
    private static ExecuteEvents.EventFunction<IScrollHandler> _ScrollHandler = (IScrollHandler handler, BaseEventData baseEventData) => handler.OnScroll(baseEventData as PointerEventData);

    void Awake()
    {
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (this.Target != null && IssueOnPointerDown)
        {
            // Execute calls handlers on Target itself only, without bubbling to its parents. Its
            // bool result is ignored, so nothing here shows whether Target handled the event.
            ExecuteEvents.Execute(this.Target, eventData, _PointerDownDelegate);
        }
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        if (this.Target != null && IssueOnPointerUp)
        {
            ExecuteEvents.Execute(this.Target, eventData, _PointerUpDelegate);
        }
    }
    public void OnPointerClick(PointerEventData eventData)
    {
        if (this.Target != null && IssueOnPointerClick)
        {
            ExecuteEvents.Execute(this.Target, eventData, _PointerClickDelegate);
        }
    }
    public void OnBeginDrag(PointerEventData eventData)
    {
        if (this.Target != null && IssueOnBeginDrag)
        {
            ExecuteEvents.Execute(this.Target, eventData, _BeginDragHandler);
        }
    }
    /// <summary>
    /// Drag fires on every frame the pointer moves, so enabling IssueOnDrag forwards each of those
    /// frames to Target.
    /// </summary>
    public void OnDrag(PointerEventData eventData)
    {
        if (this.Target != null && IssueOnDrag)
        {
            ExecuteEvents.Execute(this.Target, eventData, _DragHandler);
        }
    }
    public void OnDrop(PointerEventData eventData)
    {
        if (this.Target != null && IssueOnDrop)
        {
            ExecuteEvents.Execute(this.Target, eventData, _DropHandler);
        }
    }
    public void OnEndDrag(PointerEventData eventData)
    {
        if (this.Target != null && IssueOnEndDrag)
        {
            ExecuteEvents.Execute(this.Target, eventData, _EndDragHandler);
        }
    }
    public void OnInitializePotentialDrag(PointerEventData eventData)
    {
        if (this.Target != null && IssueOnInitializePotentialDrag)
        {
            ExecuteEvents.Execute(this.Target, eventData, _InitializePotentialDragHandler);
        }
    }
    /// <summary>
    /// Scroll data is passed on unchanged, so Target sees the same scroll delta and pointer
    /// position as this object.
    /// </summary>
    public void OnScroll(PointerEventData eventData)
    {
        if (this.Target != null && IssueOnScroll)
        {
            ExecuteEvents.Execute(this.Target, eventData, _ScrollHandler);
        }
    }

}
