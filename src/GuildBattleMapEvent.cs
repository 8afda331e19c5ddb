/*
 * Attaches a pointer-click callback to a GameObject through Unity's EventTrigger. Get reuses an
 * existing component or adds one, and each click runs the base handling before calling onClick.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class GuildBattleMapEvent : UnityEngine.EventSystems.EventTrigger
{
    public ClickAction onClick;

    public delegate void ClickAction(PointerEventData eventData);

    public static GuildBattleMapEvent Get(GameObject go)
    {
        var listener = go.GetComponent<GuildBattleMapEvent>();
        if (listener == null)
        {
            listener = go.AddComponent<GuildBattleMapEvent>();
        }
        return listener;
    }

    public override void OnPointerClick(UnityEngine.EventSystems.PointerEventData eventData)
    {
        base.OnPointerClick(eventData);
        onClick(eventData);
    }
}
