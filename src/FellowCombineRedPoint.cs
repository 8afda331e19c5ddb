/// <summary>
/// A fellow not yet owned (host: the fellow id): lit when enough of its soul is held to combine it.
/// </summary>
public class FellowCombineRedPoint : BaseRedPoint
{
    public FellowCombineRedPoint(int id)
        : base(id)
    {
    }

    public static BaseRedPoint Creator()
    {
        FellowCombineRedPoint logic = new FellowCombineRedPoint(ERedPointIDs.ERD_FELLOW_ITEM_LIST_COMBINE);
        return logic;
    }

    public override void Initialize()
    {
        base.Initialize();
        mChildID = new int[] {  };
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
        PlayerActor fellow = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFellow(mRedHostID);
        if (fellow != null && fellow.Soul >= SoulInfo.Instance.GetSoul(fellow.ID, fellow.Star))
        {
            mResStateRef++;
        }
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
