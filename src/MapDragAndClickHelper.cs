/*
 * Adds dragging to the click helper: any drag marks the gesture as a drag, so no click follows on
 * release, and each drag step is forwarded as a map drag event.
 */
using UnityEngine;
using UnityEngine.EventSystems;

[RequireComponent(typeof(MapElement))]
[RequireComponent(typeof(BoxCollider2D))]

public class MapDragAndClickHelper : MapClickHelper, IDragHandler
{
    public void OnDrag(PointerEventData eventData)
    {
        mbDraging = true;

        EventMgr.Instance.DispatchEvent(new MapDragEvent(eventData));
    }

}
