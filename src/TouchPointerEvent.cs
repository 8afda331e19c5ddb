/*
 * Forwards drag, potential-drag and scroll events from a UI element to another object, and turns a
 * hard press into an action on a page. Initialize sets the forwarding target to the element's
 * grandparent unless one was already assigned. A pointer down arms a flag and a pointer up clears
 * it. While the flag is armed, Update checks the first touch's pressure every frame. When the
 * pressure passes the threshold, it calls the page's touch function with the stored parameter and
 * index, then disarms the flag, so each press fires at most once.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class TouchPointerEvent : MonoBehaviour,
                            IPointerDownHandler,
                            IPointerUpHandler,
                            IPointerClickHandler,
                            IDragHandler,
                            IBeginDragHandler,
                            IEndDragHandler,
                            IInitializePotentialDragHandler,
                            IScrollHandler
{
    /// <summary>
    /// The page, parameter and index are handed unchanged to DoTouchFunction when a hard press
    /// fires.
    /// </summary>
    public UIBasePage mUIPage;
    public GameObject IssueEventTarget;
    public object mParam;
    public int mIndex;
    /// <summary>
    /// Only a pointer down arms this flag; both a pointer up and a fired action clear it.
    /// </summary>
    bool mClickDown = false;

    public void OnPointerDown(PointerEventData eventData)
    {
        mClickDown = true;
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        mClickDown = false;
    }

    /// <summary>
    /// Implementing the click handler with an empty body means a click on this element does nothing
    /// here.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
    }

    public void OnInitializePotentialDrag(PointerEventData eventData)
    {
        // Each drag stage is re-sent to IssueEventTarget with the same event data, so the target
        // sees the full sequence from potential drag to end drag.
        ExecuteEvents.Execute<IInitializePotentialDragHandler>(IssueEventTarget, eventData, ExecuteEvents.initializePotentialDrag);
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        ExecuteEvents.Execute<IBeginDragHandler>(IssueEventTarget, eventData, ExecuteEvents.beginDragHandler);
    }

    public void OnDrag(PointerEventData eventData)
    {
        ExecuteEvents.Execute<IDragHandler>(IssueEventTarget, eventData, ExecuteEvents.dragHandler);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        ExecuteEvents.Execute<IEndDragHandler>(IssueEventTarget, eventData, ExecuteEvents.endDragHandler);
    }

    public void OnScroll(PointerEventData eventData)
    {
        ExecuteEvents.Execute<IScrollHandler>(IssueEventTarget, eventData, ExecuteEvents.scrollHandler);
    }

    public void Initialize()
    {
        if (IssueEventTarget == null)
        {
            // This runs only when no target was assigned. The transform needs a parent and a
            // grandparent, because reading .parent on a null parent throws.
            IssueEventTarget = this.transform.parent.parent.gameObject;
        }
    }

    void Update()
    {
        // Releasing the pointer before the pressure passes the threshold disarms the flag, so a
        // light tap never triggers the action.
        if (mClickDown && ForcePressure()) 
        {
            mUIPage.DoTouchFunction(mParam, mIndex);
            mClickDown = false; 
        }
    }

    private bool ForcePressure()
    {
        // On devices without pressure support this always returns false, so the action never
        // fires.
        if (Input.touchPressureSupported && Input.touchCount > 0)
        {
            // Only the first touch is read, and only while a touch is active, since GetTouch(0)
            // throws when none is.
            if (Input.GetTouch(0).pressure > 3.0f)
                return true;
        }
        return false;
    }
}
