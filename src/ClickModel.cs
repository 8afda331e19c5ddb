/*
 * Forwards pointer input on a clickable model: press, drag and release feed touch points keyed by
 * pointer id into InputAgent, drags are also broadcast as map drag events, and a click raises a
 * model-click event carrying Id. The mbInDraging flag links the handlers: it is set when a drag
 * begins and cleared when it ends, so a click that arrives while a drag is open is not dispatched.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

//模型点击
public class ClickModel : MonoBehaviour, IPointerClickHandler,IDragHandler,IEndDragHandler,IBeginDragHandler,IPointerDownHandler,IPointerUpHandler
{
    public int Id;
    private bool mbInDraging = false;

    void PlaySound()
    {
        MusicMgr.Instance.PlayUISound("Btn_Click", false);
    }
    public void OnPointerClick(PointerEventData eventData)
    {
        // Clicks are ignored while a UI page is opening or the main-city animation plays.
        if (UIManager.Instance.OpeningPage || GameMgr.Instance.PlayingMainCityOnAnim)
            return;

        if(!mbInDraging)
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_MODLE_CLICK, Id));
    }

    #region IDragHandler implementation

    public void OnDrag (PointerEventData eventData)
    {
        Vector3 touch_point;
        // The pointer id goes into z beside the screen x and y, the same layout that OnPointerDown
        // pushes and OnPointerUp pops by.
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
        mbInDraging = false;
        EventMgr.Instance.DispatchEvent(new MapEndDragEvent(eventData));
    }

    #endregion

    #region IBeginDragHandler implementation

    public void OnBeginDrag (PointerEventData eventData)
    {
        mbInDraging = true;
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
        // Only z, the pointer id, is filled in here, since x and y are left at zero.
        InputAgent.Instance.PopPoint(new Vector3(0, 0, eventData.pointerId));
    }

    #endregion
}
