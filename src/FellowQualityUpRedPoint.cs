/// <summary>
/// Lights a fellow's quality-up point, with a count of one, only when every condition holds. The
/// fellow (keyed by mRedHostID) and its quality data must exist, and its level must have reached
/// the quality's LevelLimit. Gold must cover QualityUpMoneyCount, each listed material must be held
/// in the required quantity, and quality must still be below EQ_ORANGE. Any failed check returns
/// with the count left at zero.
/// </summary>
public class FellowQualityUpRedPoint : BaseRedPoint
{
    public FellowQualityUpRedPoint(int id)
        : base(id)
    { }

    public static BaseRedPoint Creator()
    {
        FellowQualityUpRedPoint redpoint = new FellowQualityUpRedPoint(ERedPointIDs.ERD_FELLOW_QUALITY_UP);

        return redpoint;
    }

    public override void Initialize()
    {
        base.Initialize();
        mChildID = new int[]
        {
        };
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
        LocalPlayerInfoData dataInfo = GameMgr.Instance.LocalPlayerInfo;

        PlayerActor roleData = dataInfo.FellowInventory.GetFellow(mRedHostID);
        if (roleData == null || roleData.QualityData == null)
        {
            return;
        }
        if (roleData.Level < roleData.QualityData.LevelLimit)
        {
            return;
        }

        if (GameMgr.Instance.LocalPlayerInfo.Gold < roleData.QualityUpMoneyCount)
        {
            return;
        }

        // A single short material ends the check; an empty material list passes.
        for (int i = 0; i < roleData.QualityData.Materials.Count; i++)
        {
            if (GameMgr.Instance.LocalPlayerInfo.Inventory.GetItemQuantity(roleData.QualityData.Materials[i].ID) < roleData.QualityData.Materials[i].Count)
            {
                return;
            }
        }

        if (roleData.Quality >= (int)EQuality.EQ_ORANGE )
        {
            return;
        }

        mResStateRef++;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
