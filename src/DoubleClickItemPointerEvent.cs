/*
 * Turns pointer input on an inventory item into page actions. Two clicks within half a second call
 * the page's OnClickUse with no item, and a hard touch press while held selects the button and
 * calls OnClickUse with the item. Drag, potential-drag and scroll events go on to
 * IssueEventTarget, which Initialize sets to the grandparent object when none is assigned.
 * OnPointerClick only raises flags; Update reads them each frame, times the window and clears
 * them.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Serialization;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DoubleClickItemPointerEvent : MonoBehaviour
                            , IPointerDownHandler
                            , IPointerUpHandler
                            , IPointerClickHandler
                            , IDragHandler
                            , IBeginDragHandler
                            , IEndDragHandler
                            , IInitializePotentialDragHandler
                            , IScrollHandler
{
    public GameObject IssueEventTarget;    

    public UIInventoryPage mUIPage;

    public InventoryItem mItem;

    public Button mButton;

    bool mFirstClick = false;

    bool mDoubleClick = false;

    /// <summary>
    /// Double-click window in seconds, compared inclusively: at 0.5 s a pending second click still
    /// counts, past it the state resets.
    /// </summary>
    float mIntervalTime = 0.5f;

    float mFirstClickTime = 0f;

    bool mClickDown;

    public void OnPointerDown(PointerEventData eventData)
    {
        mClickDown = true;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        mClickDown = false;
    }

    public void OnPointerClick(PointerEventData eventData)
    {        
        // A click while the window is open only sets mDoubleClick, so further clicks before Update
        // handles it change nothing.
        if (!mFirstClick)
        {
            mFirstClick = true;
        }
        else
        {
            mDoubleClick = true;
        }
    }

    public void OnInitializePotentialDrag(PointerEventData eventData)
    {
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
        if( IssueEventTarget == null )
        {
            // Requires the object to have both a parent and a grandparent in the hierarchy; a
            // target assigned in the inspector is kept.
            IssueEventTarget = transform.parent.parent.gameObject;
        }    
    }

    void Update()
    {
        if (mFirstClick)
        {
            // The window is summed from frame times, starting at the first Update that sees
            // mFirstClick, not at the click event itself.
            mFirstClickTime += Time.deltaTime;

            if (mFirstClickTime <= mIntervalTime)
            {
                if (mDoubleClick)
                {
                    // Passes a null item, unlike the pressure path below, which passes mItem.
                    mUIPage.OnClickUse(mButton, null);
                    mFirstClick = false;
                    mDoubleClick = false;
                    mFirstClickTime = 0;
                }

            }
            else if (mFirstClickTime > mIntervalTime)
            {
                mFirstClick = false;
                mDoubleClick = false;
                mFirstClickTime = 0;
            }
        }

        if (mClickDown && ForcePressure())
        {
            mUIPage.OnBtnItem(mButton);
            mUIPage.OnClickUse(mButton, mItem);
            // Clearing the flag makes a hard press fire once per press rather than every frame
            // while it is held.
            mClickDown = false;
        }
    }

    bool ForcePressure()
    {
        if (Input.touchPressureSupported && Input.touchCount > 0)
        {
            // Reads only the first touch, and only while a touch is active, since GetTouch(0)
            // throws when none is, as after a mouse-driven pointer down.
            if (Input.GetTouch(0).pressure > 3)
            {
                return true;
            }
        }
        return false;
    }
}
