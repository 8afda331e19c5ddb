/*
 * Represents one guild dungeon task, looked up by task type and ID in the honor scene task table,
 * which supplies its description, parameter, target and rewards. Completion and claim flags are
 * set from outside. GetStatus turns completion into a localized pass or not-passed text for one
 * task type. RequestReceiveReward allows one claim at a time. On success its callback marks the
 * reward claimed, re-sorts the guild's dungeon tasks and hands the items to reward processing,
 * then raises a refresh event with the result code.
 */
using System.Collections.Generic;

    public class GuildDungeonTaskItem
    {
        private int mTaskID;
        private int mTaskType;
        private string mDescription;
        private int mTarget;
        private int mParam;
        private int mCurValue;
        private List<ItemData> mRewards;
        /// <summary>
        /// Set by callers; unlike the honour task classes, it is not derived from CurValue and
        /// Target.
        /// </summary>
        private bool mIsFinish;
        private bool mIsGetReward;
        private bool mbRequesting;

        public GuildDungeonTaskItem(int type,int id)
        {
            mTaskID = id;
            mTaskType = type;
            ConfigGuildDungeonTaskItem();
        }

        public int TaskID
        {
            get { return mTaskID; }
        }

        public int TaskType
        {
            get { return mTaskType; }
        }

        public int Target
        {
            get { return mTarget; }
        }

        public int Param
        {
            get { return mParam; }
        }

        public int CurValue
        {
            get { return mCurValue; }
            set { mCurValue = value; }
        }

        public string Description
        {
            get { return mDescription; }
        }

        public bool IsFinish
        {
            get { return mIsFinish; }
            set { mIsFinish = value; }
        }

        public bool IsGetReward
        {
            get { return mIsGetReward; }
            set { mIsGetReward = value; }
        }

        public List<ItemData> Rewards
        {
            get { return mRewards; }
        }

        private void ConfigGuildDungeonTaskItem()
        {
            AllianceHonorSceneTaskTable table = DataTableMgr.Instance.GetAllianceHonorSceneTaskTable(mTaskType);
            AllianceHonorSceneTaskTable.stAllianceHonorSceneTaskParam param;
            // If the type's table or the task ID is missing, description and rewards stay null and
            // Param and Target stay 0.
            if (table != null && table.data.TryGetValue(mTaskID, out param))
            {
                mDescription = param.Description;

                // TaskAim is read as [parameter, target]; a one-element aim sets only the
                // parameter, e.g. [5] gives Param 5 and Target 0.
                if (param.TaskAim.Length > 0)
                {
                    mParam = param.TaskAim[0];
                }

                if (param.TaskAim.Length > 1)
                {
                    mTarget = param.TaskAim[1];
                }

                mRewards = new List<ItemData>();
                for (int i = 0; i < param.Rewards.Length; i++)
                {
                    mRewards.Add(param.Rewards[i]);
                }
            }
        }

        public string GetStatus()
        {
            // Only type 69 gets a status text; every other type returns an empty string.
            if (mTaskType == 69)
            {
                if (mIsFinish)
                {
                    return KeywordsMgr.T("MSG_TASK_DUNGEON_PASS");
                }
                else
                {
                    return KeywordsMgr.T("MSG_TASK_DUNGEON_PASS_NOT");
                }
            }
            return string.Empty;
        }

        public int RequestReceiveReward()
        {
            if (mbRequesting == true)
            {
                // 1 means a claim is already pending and nothing is sent; 0 means a claim was
                // sent.
                return 1;
            }

            mbRequesting = true;
            // Sends type then ID, the same pair used for the table lookup.
            ProtocolProxy.Request<ProtoSimpleGetItem>("alliance_honor_scene_task_receive_rewards", new object[] { mTaskType,mTaskID}, OnProtoReceiveReward,false);
            return 0;
        }

        private void OnProtoReceiveReward(ProtoSimpleGetItem response)
        {
            mbRequesting = false;
            if (response.Result == 0)
            {
                mIsGetReward = true;
                // The re-sort runs after IsGetReward is set, so the order it builds sees this task
                // as claimed.
                GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem.SortAllGuildDungeonTask();

                RewardProcess.ProcessReward(RewardFrom.Unknown, response.items);
            }

            // Raised on failure too, with the server's result code.
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_GUILD_GUILD_DUNGEON_TASK_FRESH, response.Result));
        }
    }
