/*
 * Turns pointer input on a map element's 2D collider into a click event that carries the element's
 * ID. Press, release and exit update the mbClick and mbDraging flags and the optional Animator's
 * Pressed and Normal triggers. A click is dispatched only when the press started here, was not
 * cancelled by leaving, and no drag was flagged. mbDraging is protected so that a drag-aware
 * subclass can set it.
 */
using UnityEngine;
using UnityEngine.EventSystems;

[RequireComponent(typeof(MapElement))]
[RequireComponent(typeof(BoxCollider2D))]

public class MapClickHelper : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler
{
    protected bool mbClick = false;
    protected bool mbDraging = false;
    private MapElement mMapElement = null;   
    private Animator mClickAnimation;
    void Start()
    {
        mMapElement = GetComponent<MapElement>();        
        mClickAnimation = GetComponent<Animator>();
    }

    void OnDestroy()
    {
        mMapElement = null;
        mClickAnimation = null;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        mbClick = true;
        mbDraging = false;
        if (mClickAnimation != null)
            mClickAnimation.SetTrigger("Pressed");
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (mClickAnimation != null)
            mClickAnimation.SetTrigger("Normal");
        if (mbClick == true && mbDraging == false)
        {
            // Uses mMapElement cached in Start, so the element ID is read at release time.
            EventMgr.Instance.DispatchEvent(new MapElementEvent(mMapElement.ElementID));
        }
        mbClick = false;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        // The release is reported to the pressed object even after the pointer has left it.
        // Clearing mbClick here turns a press that slides off the element into a non-click.
        if (mbClick == true)
        {
            
            if (mClickAnimation != null)
                mClickAnimation.SetTrigger("Normal");
            mbClick = false;
        }
    }




}
