/*
 * Top chat red point whose only child is the chat tab node. Each check resets the count and adds
 * one when RedPointMgr reports the EID_TAB_CHAT node as shown for the CHAT tab type, which is
 * passed as the second argument.
 */
using LuaInterface;
using UnityEngine;

public class ChatRedPoint : BaseRedPoint
{
    public ChatRedPoint(int id) : base(id) { }

    public static BaseRedPoint Creator()
    {
        ChatRedPoint point = new ChatRedPoint(ERedPointIDs.EID_CHAT_TOP);

        return point;
    }

    public override void Initialize()
    {
        base.Initialize();
        mChildID = new int[] { ERedPointIDs.EID_TAB_CHAT };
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
        mResStateRef = 0;

        if (RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.EID_TAB_CHAT, (int)EidTab.TabType.CHAT))
        {
            mResStateRef++;
        }
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
