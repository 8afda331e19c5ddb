/*
 * Leaf red point for the private-chat player tab, with no children. Its check only calls the empty
 * base check, so the shown code changes its count only through the public ResStateRef setter.
 */
using LuaInterface;
using UnityEngine;

public class ChatPlayerTabRedPoint : BaseRedPoint
{
    public ChatPlayerTabRedPoint(int id) : base(id) { }

    public static BaseRedPoint Creator()
    {
        ChatPlayerTabRedPoint point = new ChatPlayerTabRedPoint(ERedPointIDs.EID_PRIVATE_CHAT_PLAYER_TAB);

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
