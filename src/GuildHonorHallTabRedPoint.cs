/// <summary>
/// Lights one honor hall tab for the player's current guild, keyed by the task type in mRedHostID.
/// The EGT_PERSON tab lights when the weekly honour reward can be taken; every other host ID lights
/// when the daily achievement reward has not been taken. Without a current guild the count stays at
/// zero, and it never exceeds one.
/// </summary>
public class GuildHonorHallTabRedPoint : BaseRedPoint
{
    public GuildHonorHallTabRedPoint(int id)
        : base(id)
    { }

    public static BaseRedPoint Creator()
    {
        GuildHonorHallTabRedPoint redpoint = new GuildHonorHallTabRedPoint(ERedPointIDs.ERD_GUILD_HONOR_HALL_TAB);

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
        GuildItem aGuildInfo = GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem;
        if (aGuildInfo == null)
        {
            return;
        }

        if (mRedHostID == (int)EGuildTaskType.EGT_PERSON)
        {
            if (aGuildInfo.IsCanGetHonourWeeklyReward)
            {
                ++mResStateRef;
            }
        }
        else
        {
            if (!aGuildInfo.IsGetAchievementDailyReward)
            {
                ++mResStateRef;
            }
        }
        
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
