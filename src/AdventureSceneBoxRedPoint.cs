/*
 * Red point for one adventure scene's box, where the host id is the scene id. The count becomes 1
 * only when the box can be opened for that scene, the scene item exists and every dungeon in it
 * has Passed status; otherwise it stays 0.
 */
using LuaInterface;
using UnityEngine;

public class AdventureSceneBoxRedPoint : BaseRedPoint
{
    public AdventureSceneBoxRedPoint(int id) : base(id) { }

    public static BaseRedPoint Creator()
    {
        AdventureSceneBoxRedPoint point = new AdventureSceneBoxRedPoint(ERedPointIDs.EID_ADVENTURE_SCENE_BOX);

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

        mResStateRef = 0;

        TheWorldOfAdventureData theWorldData = GameMgr.Instance.LocalPlayerInfo.TheWorldOfAdventureData;
        // The scene is looked up before the checks, and a missing scene leaves the count at 0.
        AdventureSceneItem sceneItem = theWorldData.GetAdventureSceneItemById(RedHostID);

        if (theWorldData.IsCanOpenSceneBox(RedHostID) && sceneItem != null)
        {
            if (sceneItem.IsAllDungeonPassed(EnumInfo.DungeonOpenStatus.Passed))
            {
                mResStateRef++;
            }
        }
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
