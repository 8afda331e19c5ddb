/// <summary>
/// One fellow's level-up red point (host: the fellow id): lit while it is below its top level and the player's level.
/// </summary>
public class FellowLevelUpRedPoint : BaseRedPoint
{
    public FellowLevelUpRedPoint(int id)
        : base(id)
    {
    }

    public static BaseRedPoint Creator()
    {
        FellowLevelUpRedPoint logic = new FellowLevelUpRedPoint(ERedPointIDs.ERD_FELLOW_LEVEL_UP);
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
        if (fellow == null)
        {
            return;
        }
        if (fellow.Level < fellow.LevelMax && fellow.Level < GameMgr.Instance.LocalPlayerInfo.Level)
        {
            mResStateRef++;
        }
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
