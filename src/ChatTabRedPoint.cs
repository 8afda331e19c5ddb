/*
 * Leaf red point for the chat tab, with no children. Its check does nothing beyond the empty base
 * check, so in the shown code its count changes only when set through ResStateRef.
 */
using LuaInterface;
using UnityEngine;

public class ChatTabRedPoint : BaseRedPoint
{
    public ChatTabRedPoint(int id) : base(id) { }

    public static BaseRedPoint Creator()
    {
        ChatTabRedPoint point = new ChatTabRedPoint(ERedPointIDs.EID_TAB_CHAT);

        return point;
    }

    public override void Initialize()
    {
        base.Initialize();
        mChildID = new int[] { };
    }

    protected override void RegisterEventListner()
    {
        base.RegisterEventListner();
    }

    public override void InitRedPointStatus()
    {
        base.InitRedPointStatus();
    }

    public override void CheckRedPointStatus()
    {
        base.CheckRedPointStatus();
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
