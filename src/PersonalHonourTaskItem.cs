/*
 * Represents one personal daily honour task, configured by ID from the daily task table with type,
 * description, parameter, target, honour value and a reward list. Callers update the current
 * value, and IsFinish compares it to the target. RequestReceiveReward keeps one claim in flight.
 * On success the callback marks the reward claimed and replaces the local member's Honour with the
 * value in the reply. It then re-sorts personal tasks and processes the items, and afterwards
 * raises a refresh event with the result code in every case.
 */
using System.Collections.Generic;

    public class PersonalHonourTaskItem
    {
        private int mTaskID;
        private int mTaskType;
        private string mDescription;
        private int mTarget;
        private int mParam;
        private int mCurValue;
        private int mHonor;
        private List<ItemData> mRewards;
        private bool mIsGetReward;
        private bool mbRequesting;

        public PersonalHonourTaskItem(int id)
        {
            mTaskID = id;
            ConfigPersonalHonourTaskItem();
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

        public int Honor
        {
            get { return mHonor; }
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
            // Done when CurValue reaches Target, e.g. 2 of 2; Target stays 0 when the aim has
            // fewer than two entries.
            get { return mCurValue >= mTarget; }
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

        private void ConfigPersonalHonourTaskItem()
        {
            AllianceHonorDailyTaskTable table = DataTableMgr.Instance.GetAllianceHonorDailyTaskTable(mTaskID);
            // A missing row leaves Rewards null rather than an empty list, and Description null.
            if (table != null)
            {
                mTaskType = table.TaskType;
                mDescription = table.Description;
                // TaskAim is read as [parameter, target]; e.g. [1001, 3] gives Param 1001 and
                // Target 3.
                if (table.TaskAim.Count > 0)
                {
                    mParam = table.TaskAim[0];
                }

                if (table.TaskAim.Count > 1)
                {
                    mTarget = table.TaskAim[1];
                }

                mHonor = table.Honor;

                // Rewards are copied element by element into a new list built for this task.
                mRewards = new List<ItemData>();
                for (int i = 0; i < table.Rewards.Length; i++)
                {
                    mRewards.Add(table.Rewards[i]);
                }
            }
        }

        public int RequestReceiveReward()
        {
            if (mbRequesting == true)
            {
                // 1 means a claim is pending, and no new request or event follows; 0 means one was
                // sent.
                return 1;
            }

            mbRequesting = true;
            ProtocolProxy.Request<ProtoHonorDailyTaskRewardItem>("alliance_honor_daily_task_receive_rewards", mTaskID, OnProtoReceiveReward, false);
            return 0;
        }

        private void OnProtoReceiveReward(ProtoHonorDailyTaskRewardItem response)
        {
            mbRequesting = false;
            if (response.Result == 0)
            {
                mIsGetReward = true;
                // Honour is overwritten with the reply's value, not added to, and this happens
                // before the re-sort.
                GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem.CurrentMember.Honour = response.honor;
                GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem.SortAllHonourPersonalTask();
                
                RewardProcess.ProcessReward(RewardFrom.Unknown, response.items);

            }

            // Raised on failure too, so listeners have to check the result code.
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_GUILD_PERSONAL_TASK_FRESH, response.Result));
        }
    }
