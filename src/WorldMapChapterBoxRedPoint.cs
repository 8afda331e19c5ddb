/// <summary>
/// Counts the chests that can be opened in one world-map scene identified by mRedHostID.
/// GetSceneItem gets mRedHostID / 10000 and mRedHostID, e.g. 20305 passes 2 and 20305. Each chest
/// in the BoxCanOpen state adds one, and a missing scene gives 0.
/// </summary>
public class WorldMapChapterBoxRedPoint : BaseRedPoint
{
    public WorldMapChapterBoxRedPoint(int id) : base(id) { }

    static public BaseRedPoint Creator()
    {
        WorldMapChapterBoxRedPoint redPoint = new WorldMapChapterBoxRedPoint(ERedPointIDs.ERD_WORLD_CHAPTER_BOX);
        return redPoint;
    }

    public override void Initialize()
    {
        base.Initialize();
        mChildID = new int[0];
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

        SceneItem sceneItem = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetSceneItem(mRedHostID / 10000, mRedHostID);
        // The null check sits in the loop condition, so a missing scene means no iterations.
        for (int i = 0; sceneItem != null && i < sceneItem.Chest.Count; i++)
        {
            if (sceneItem.Chest[i].State == (int)EnumInfo.SceneBoxStatus.BoxCanOpen)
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
