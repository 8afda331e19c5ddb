/// <summary>
/// Lights a fellow's star-up point when the fellow is below MaxStar, can pay the step cost and
/// holds enough soul. Below star 18 the cost is StarUpGold in gold; from star 18 on it is
/// StarUpStone in RebirthStone items. So a star-17 fellow is checked for gold and a star-18 fellow
/// for stones. Soul must then reach SoulInfo.GetSoul for the fellow's ID and current star.
/// </summary>
public class FellowStarUpRedPoint : BaseRedPoint
{
    public FellowStarUpRedPoint(int id)
        : base(id)
    { }

    public static BaseRedPoint Creator()
    {
        FellowStarUpRedPoint redpoint = new FellowStarUpRedPoint(ERedPointIDs.ERD_FELLOW_START_UP);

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
        if (roleData == null)
        {
            return;
        }
        if (roleData.Star >= roleData.MaxStar)
        {
            return;
        }

        if (roleData.Star < 18)
        {
            if (GameMgr.Instance.LocalPlayerInfo.Gold < roleData.StarUpGold)
            {
                return;
            }
        }
        else
        {
            if (GameMgr.Instance.LocalPlayerInfo.Inventory.GetItemQuantity((int)EItemID.RebirthStone) < roleData.StarUpStone)
            {
                return;
            }
        }

        // Soul equal to the requirement is enough, and the count ends at 0 or 1.
        if (roleData.Soul >= SoulInfo.Instance.GetSoul(roleData.ID, roleData.Star))
        {
            mResStateRef++;
        }
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
