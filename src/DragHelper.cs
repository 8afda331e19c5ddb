/*
 * Turns pointer input on this collider into shared input state. A press pushes a touch point with
 * the pointer id in z, a drag refreshes that point and broadcasts a map drag event, and a release
 * pops it by id. A drag end broadcasts a map end-drag event.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The collider lets the event system's physics raycasts hit this object so that it receives
/// pointer events.
/// </summary>
[RequireComponent(typeof(UnityEngine.BoxCollider))]
public class DragHelper : MonoBehaviour,IDragHandler,IEndDragHandler,IPointerDownHandler,IPointerUpHandler
{

    #region IDragHandler implementation

    public void OnDrag (PointerEventData eventData)
    {
		Vector3 touch_point;
		touch_point.z = eventData.pointerId;
		touch_point.x = eventData.position.x;
		touch_point.y = eventData.position.y;
		
		InputAgent.Instance.RefreshPoint(touch_point);
		
        EventMgr.Instance.DispatchEvent(new MapDragEvent(eventData));
    }
  
    #endregion

    #region IEndDragHandler implementation

    public void OnEndDrag (PointerEventData eventData)
    {
		// The end-drag event is held back while a UI page is opening or the main-city animation
		// plays, but drag events still go out.
		if (UIManager.Instance.OpeningPage || GameMgr.Instance.PlayingMainCityOnAnim)
			return;

        EventMgr.Instance.DispatchEvent(new MapEndDragEvent(eventData));
    }

    #endregion

    #region IPointerDownHandler implementation

    public void OnPointerDown (PointerEventData eventData)
    {
        Vector3 touch_point;
		touch_point.z = eventData.pointerId;
		touch_point.x = eventData.position.x;
		touch_point.y = eventData.position.y;
		
		InputAgent.Instance.PushPoint(touch_point);
    }

    #endregion

    #region IPointerUpHandler implementation

    public void OnPointerUp (PointerEventData eventData)
    {
    	InputAgent.Instance.PopPoint(new Vector3(0, 0, eventData.pointerId));
    }

    #endregion
}
