/*
 * Parent red point for adventure, with the sweep reward and scene box nodes as children. Its check
 * reads the local player's adventure data directly instead of asking its children, adding one for
 * a claimable reward and one for an openable scene box, so the count ranges from 0 to 2.
 */
using LuaInterface;
using UnityEngine;

public class AdventureRedPoint : BaseRedPoint
{
    public AdventureRedPoint(int id) : base(id) { }

    public static BaseRedPoint Creator()
    {
        AdventureRedPoint point = new AdventureRedPoint(ERedPointIDs.EID_ADVENTURE);

        return point;
    }

    public override void Initialize()
    {
        base.Initialize();
        mChildID = new int[] { ERedPointIDs.EID_ADVENTURE_SWEEP_REWARD, ERedPointIDs.EID_ADVENTURE_SCENE_BOX };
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

        if (GameMgr.Instance.LocalPlayerInfo.TheWorldOfAdventureData.IsCanGetReward())
        {
            mResStateRef++;
        }

        if (GameMgr.Instance.LocalPlayerInfo.TheWorldOfAdventureData.IsCanOpenSceneBox())
        {
            mResStateRef++;
        }
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
