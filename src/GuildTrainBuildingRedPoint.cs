/// <summary>
/// Lights the guild training building when any entry in the current guild's training list is in the
/// EGT_CAN_SIGNUP state. The scan stops at the first such entry, so the count is zero or one.
/// Without a current guild, or with an empty list, the count stays at zero.
/// </summary>
public class GuildTrainBuildingRedPoint : BaseRedPoint
{
    public GuildTrainBuildingRedPoint(int id)
        : base(id)
    { }

    public static BaseRedPoint Creator()
    {
        GuildTrainBuildingRedPoint redpoint = new GuildTrainBuildingRedPoint(ERedPointIDs.ERD_GUILD_TRAIN_BUILDING);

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

        GuildTrainingData trainingData = aGuildInfo.TrainingData;
        for (int i = 0; i < trainingData.GuildTrainingInfos.Count; i++)
        {
            GuildTrainingInfo info = trainingData.GuildTrainingInfos[i];
            if (info.TrainingState == (int)EGuildFellowTrainingState.EGT_CAN_SIGNUP)
            {
                ++mResStateRef;
                return;
            }
        }
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
