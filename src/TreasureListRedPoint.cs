/// <summary>
/// Flags an equipped gem that can raise its quality. The gem is looked up by mLongRedHostID, and
/// mResStateRef becomes 1 only if the gem exists, is equipped and CanQualityUp(false, ...) returns
/// true. The message string CanQualityUp hands back is discarded.
/// </summary>
public class TreasureListRedPoint : BaseRedPoint
{
    public TreasureListRedPoint(int id) : base(id) { }

    static public BaseRedPoint Creator()
    {
        TreasureListRedPoint redPoint = new TreasureListRedPoint(ERedPointIDs.ERD_TREASURE_LIST_GREW);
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

        LocalPlayerInfoData localPlayerInfoData = GameMgr.Instance.LocalPlayerInfo;

        GemItem item = localPlayerInfoData.GemMgr.GetGem(mLongRedHostID);
        // A missing or unequipped gem returns with 0 before the quality check.
        if (item != null)
        {
            if (!item.Equiped)
            {
                return;
            }
        }
        else
        {
            return;
        }

        string str;
        if (item.CanQualityUp(false, out str))
        {
            mResStateRef++;
        }
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
