/*
 * Wraps map input in CoreEvents by pairing a game event ID with a payload: the pointer data for a
 * drag or end of drag, and the element ID for a click.
 */
using UnityEngine.EventSystems;

public class MapDragEvent : CoreEvent
{
    public MapDragEvent(PointerEventData data) : base(GameEventIDs.EID_MAP_DRAG, data)
    {
    }
}

public class MapElementEvent : CoreEvent
{
    public MapElementEvent(int id) : base(GameEventIDs.EID_MAP_ELEMENT_CLICK, id)
    {
    }
}

public class MapEndDragEvent : CoreEvent
{
    public MapEndDragEvent(PointerEventData data) : base(GameEventIDs.EID_MAP_END_DRAG, data)
    {
    }
}
