
    /// <summary>
    /// Represents one guild honour public task, configured by ID from the public task table with
    /// type, description, parameter, target, rewards and score. Callers feed in the current value,
    /// and IsFinish is derived from it. RequestReceiveReward keeps one claim in flight. A
    /// successful reply marks the reward claimed, re-sorts the guild's public tasks and processes
    /// the returned items. A refresh event with the result code follows either way.
    /// </summary>
    public class GuildHonourTaskItem
    {
        private int mTaskID;
        private int mTaskType;
        private string mDescription;
        private int mTarget;
        private int mCurValue;
        private int mScore;
        private ItemData[] mRewards;
        private bool mIsGetReward;
        private bool mbRequesting;
        private int mParam;

        public GuildHonourTaskItem(int id)
        {
            mTaskID = id;
            ConfigGuildHonourTaskItem();
        }

        public int Param
        {
            get { return mParam; }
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

        public int Score
        {
            get { return mScore; }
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
            // Done once CurValue reaches Target, e.g. 3 of 3; when the aim has fewer than two
            // entries Target stays 0, so any value of 0 or more reads as done.
            get { return mCurValue >= mTarget; }
        }

        public bool IsGetReward
        {
            get { return mIsGetReward; }
            set { mIsGetReward = value; }
        }

        public ItemData[] Rewards
        {
            get { return mRewards; }
        }

        private void ConfigGuildHonourTaskItem()
        {
            AllianceHonorPublicTaskTable table = DataTableMgr.Instance.GetallianceHonorPublicTaskTable(mTaskID);
            // When the ID has no row, every configured field keeps its default of 0 or null.
            if (table != null)
            {
                mTaskType = table.TaskType;
                mDescription = table.Description;
                // TaskAim is read as [parameter, target], each taken only if present.
                if (table.TaskAim.Count > 0)
                {
                    mParam = table.TaskAim[0];
                }

                if (table.TaskAim.Count > 1)
                {
                    mTarget = table.TaskAim[1];
                }

                mRewards = table.Rewards;
                mScore = table.Score;
            }
        }

        public int RequestReceiveReward()
        {
            if (mbRequesting == true)
            {
                // 1 means a claim is already pending; 0 means a new one was sent.
                return 1;
            }

            mbRequesting = true;
            // Sends the task ID alone, unlike the dungeon task's type-and-ID pair.
            ProtocolProxy.Request<ProtoSimpleGetItem>("alliance_honor_public_task_receive_rewards", mTaskID, OnProtoReceiveReward, false);
            return 0;
        }

        private void OnProtoReceiveReward(ProtoSimpleGetItem response)
        {
            mbRequesting = false;
            if (response.Result == 0)
            {
                // Marked claimed before the re-sort so the new order reflects it.
                mIsGetReward = true;
                GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem.SortAllHonourPublicTask();

                RewardProcess.ProcessReward(RewardFrom.Unknown, response.items);
            }

            // Raised on failure too, carrying the server's result code.
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_GUILD_GUILD_TASK_FRESH, response.Result));
        }
    }
