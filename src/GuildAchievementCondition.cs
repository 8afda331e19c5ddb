    /// <summary>
    /// Holds one achievement aim: the constructor looks up the aim's target, description and icon
    /// in the aim table by ID, and callers then set the current value, from which IsFinish is
    /// derived.
    /// </summary>
    public class GuildAchievementCondition
    {
        public const int ConditionType_BuildingLevel = 1;//联盟建筑提升至x阶
        public const int ConditionType_MemberNumber = 2;//联盟成员至少达到x个
        public const int ConditionType_Fighting = 3;//联盟战力达到x
        public const int ConditionType_BattleVictoryNumber = 4;// 参与联盟副本战并获得胜利累计x次
        public const int ConditionType_TaskCompleteNumber = 5;//完成联盟任务累计x次
        public const int ConditionType_Degree = 6;//联盟亲密度达到x

        private int mID;
        private int mTarget;
        private int mCurrentValue;
        private string mDes;
        private string mIconName;

        public GuildAchievementCondition(int aimID)
        {
            mID = aimID;
            ConfigConditionData();
        }

        public int Target
        {
            get { return mTarget; }
        }

        public string Des
        {
            get { return mDes; }
        }

        public string IconName
        {
            get { return mIconName; }
        }

        public int CurrentValue
        {
            get { return mCurrentValue; }
            set { mCurrentValue = value; }
        }

        public bool IsFinish
        {
            // Reaching the target counts as done, e.g. 5 of target 5 is finished; with a target of
            // 0, any value of 0 or more is finished.
            get { return mCurrentValue >= mTarget; }
        }

        private void ConfigConditionData()
        {
            AllianceAchievementAimTable table = DataTableMgr.Instance.GetAllianceAchievementAimTable(mID);
            // On a missing row, Target stays 0 and Des and IconName stay null.
            if (table != null)
            {
                mTarget = table.AimValue;
                mDes = table.AimDescription;
                mIconName = table.AimIcon;
            }
        }

        public void Dispose()
        {
           
        }
 
    }
