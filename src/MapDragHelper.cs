/*
 * Forwards every drag on its collider as a map drag event, with no click handling.
 */
using UnityEngine;
using UnityEngine.EventSystems;

[RequireComponent(typeof(BoxCollider2D))]

public class MapDragHelper : MonoBehaviour, IDragHandler
{
    public void OnDrag(PointerEventData eventData)
    {        
        EventMgr.Instance.DispatchEvent(new MapDragEvent(eventData));
    }
}
