/*
 * Lights one guild task tab for the player's current guild, keyed by the task type in mRedHostID.
 * Each tab first checks its own change flag on the local player, then looks for a reward ready to
 * take. It returns on the first hit, so the count is zero or one. Without a current guild nothing
 * is checked.
 */
using System.Collections.Generic;

public class GuildTaskTabRedPoint : BaseRedPoint
{
    public GuildTaskTabRedPoint(int id)
        : base(id)
    { }

    public static BaseRedPoint Creator()
    {
        GuildTaskTabRedPoint redpoint = new GuildTaskTabRedPoint(ERedPointIDs.ERD_GUILD_TASK_TAB);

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
            // A changed personal task list lights the tab before the task list is scanned.
            if (GameMgr.Instance.LocalPlayerInfo.IsChangeGuildPersonalTask)
            {
                ++mResStateRef;
                return;
            }
            List<PersonalHonourTaskItem> list = aGuildInfo.HonourPersonalTask;
            for (int i = 0; i < list.Count; i++)
            {
                // A task counts only when it is finished and its reward has not yet been taken.
                if (list[i].IsFinish && !list[i].IsGetReward)
                {
                    ++mResStateRef;
                    return;
                }
            }
        }
        else if (mRedHostID == (int)EGuildTaskType.EGT_HONOUR)
        {
            if (GameMgr.Instance.LocalPlayerInfo.IsChangeGuildTask)
            {
                ++mResStateRef;
                return;
            }
            // The honour tab checks boxes first: any box in BS_READY_TO_GET lights it before the
            // guild task list is read.
            Dictionary<int, BoxData> boxs = aGuildInfo.HonourBoxs;
            foreach (var box in boxs.Values)
            {
                if (box.State == (int)EBoxState.BS_READY_TO_GET)
                {
                    ++mResStateRef;
                    return;
                }
            }
            List<GuildHonourTaskItem> list = aGuildInfo.HonourGuildTask;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].IsFinish && !list[i].IsGetReward)
                {
                    ++mResStateRef;
                    return;
                }
            }
        }
        else
        {
            // Any host ID other than EGT_PERSON and EGT_HONOUR takes this branch, which reads the
            // guild dungeon task flag and list.
            if (GameMgr.Instance.LocalPlayerInfo.IsChangeGuildDungeonTask)
            {
                ++mResStateRef;
                return;
            }
            List<GuildDungeonTaskItem> list = aGuildInfo.GuildDungeonTask;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].IsFinish && !list[i].IsGetReward)
                {
                    ++mResStateRef;
                    return;
                }
            }
        }
        
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
