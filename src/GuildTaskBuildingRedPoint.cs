/// <summary>
/// Lights the guild task building when any ERD_GUILD_TASK_TAB point is lit, querying RedPointMgr
/// with each task type from EGT_PERSON through EGT_GUILD as the host ID. The loop stops at the
/// first lit tab, so the count is zero or one.
/// </summary>
public class GuildTaskBuildingRedPoint : BaseRedPoint
{
    public GuildTaskBuildingRedPoint(int id)
        : base(id)
    { }

    public static BaseRedPoint Creator()
    {
        GuildTaskBuildingRedPoint redpoint = new GuildTaskBuildingRedPoint(ERedPointIDs.ERD_GUILD_TASK_BUILDING);

        return redpoint;
    }

    public override void Initialize()
    {
        base.Initialize();
        mChildID = new int[]
        {
            ERedPointIDs.ERD_GUILD_TASK_TAB,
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
                ERedPointIDs.ERD_GUILD_TASK_TAB,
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
