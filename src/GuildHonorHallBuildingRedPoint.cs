/// <summary>
/// Lights the guild honor hall building when any ERD_GUILD_HONOR_HALL_TAB point is lit, asking
/// RedPointMgr with each task type from EGT_PERSON through EGT_GUILD as the host ID. The first lit
/// tab stops the loop, so the count is zero or one. That tab ID is the only child listed in
/// mChildID.
/// </summary>
public class GuildHonorHallBuildingRedPoint : BaseRedPoint
{
    public GuildHonorHallBuildingRedPoint(int id)
        : base(id)
    { }

    public static BaseRedPoint Creator()
    {
        GuildHonorHallBuildingRedPoint redpoint = new GuildHonorHallBuildingRedPoint(ERedPointIDs.ERD_GUILD_HONOR_HALL_BUILDING);

        return redpoint;
    }

    public override void Initialize()
    {
        base.Initialize();
        mChildID = new int[]
        {
            ERedPointIDs.ERD_GUILD_HONOR_HALL_TAB,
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

        for (int i = (int)EGuildTaskType.EGT_PERSON; i <= (int)EGuildTaskType.EGT_GUILD; i++)
        {
            if (RedPointMgr.Instance.CheckRedPointStatus(
                ERedPointIDs.ERD_GUILD_HONOR_HALL_TAB,
                i)
                )
            {
                ++mResStateRef;
                break;
            }
        }
        
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
