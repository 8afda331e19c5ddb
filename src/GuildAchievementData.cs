/*
 * Builds one guild achievement level from the achievement table: this level's name, icons and
 * rewards, plus aim conditions taken from the next level's row, or from this level's own row when
 * there is no next one. RequestGetAchievementConditionStatus allows one status request at a time.
 * Its callback stores the returned achievement level on the current guild item and writes each
 * returned current value into the matching condition. It then raises a refresh event carrying the
 * result code, on failure as well as success.
 */
using System.Collections.Generic;


    public class GuildAchievementData
    {
        private int mLevel; //成就等级
        private string mName;//名称
        private string mIcon;//图标
        private string mBgIcon;//背景图
        private ItemData[] mDailyRewards;//成就每日发放
        private ItemData[] mLevelRewards;//升级获取的奖励
        /// <summary>
        /// Keyed by aim ID so status replies can be matched back to their condition; stays null if
        /// neither table row is found.
        /// </summary>
        private Dictionary<int, GuildAchievementCondition> mNextConditions;//升级条件
        private bool mIsFinish;
        /// <summary>
        /// True while a status request is outstanding, so repeated calls don't send a second one.
        /// </summary>
        private bool mbRequesting;
        public GuildAchievementData(int level)
        {
            mLevel = level;
            ConfigGuildAchievementData();
        }

        public int Level
        {
            get { return mLevel; }
        }

        public string Name
        {
            get { return mName; }
        }

        public string Icon
        {
            get { return mIcon; }
        }

        public string BgIcon
        {
            get { return mBgIcon; }
        }

        public ItemData[] DailyRewards
        {
            get { return mDailyRewards; }
        }

        public ItemData[] LevelRewards
        {
            get { return mLevelRewards; }
        }

        /// <summary>
        /// Copies the stored conditions into a new list on each read, so callers can change the
        /// list without touching the stored set.
        /// </summary>
        public List<GuildAchievementCondition> NextConditions
        {
            get
            {
                List<GuildAchievementCondition> conditions = new List<GuildAchievementCondition>();
                foreach (GuildAchievementCondition condition in mNextConditions.Values)
                {
                    conditions.Add(condition);
                }
                return conditions;
            }
            
        }

        public bool IsFinish
        {
            get { return mIsFinish; }
            set { mIsFinish = value; }
        }

        private void ConfigGuildAchievementData()
        {

            AllianceAchievementTable table = DataTableMgr.Instance.GetAllianceAchievementTable(mLevel);
            if (table != null)
            {
                mName = table.Name;
                mIcon = table.Icon;
                mBgIcon = table.BgIcon;
                mDailyRewards = table.DailyRewards;
                mLevelRewards = table.LevelRewards;
            }

            // Conditions for reaching the next level come from row level+1; at the top level, e.g.
            // level 10 with no row 11, level 10's own aims are reused.
            table = DataTableMgr.Instance.GetAllianceAchievementTable(mLevel + 1);
            if (table == null)
            {
                table = DataTableMgr.Instance.GetAllianceAchievementTable(mLevel);
            }

            if (table != null)
            {
                mNextConditions = new Dictionary<int, GuildAchievementCondition>();

                for (int i = 0; i < table.Aims.Count; i++)
                {
                    GuildAchievementCondition condition = new GuildAchievementCondition(table.Aims[i]);
                    // Dictionary.Add throws on a repeated key, so each aim ID may appear only once
                    // in a row's Aims.
                    mNextConditions.Add(table.Aims[i], condition);
                }
            }

        }

        public int RequestGetAchievementConditionStatus()
        {
            // Returns 1 while a request is pending and 0 once a new one is sent.
            if (mbRequesting)
            {
                return 1;
            }
            mbRequesting = true;
            GameMgr.Instance.rpc.Call("getAllianceAimsStatus", new object[] { }, OnRequestGetAchievementConditionStatus);
            return 0;
        }

        private void OnRequestGetAchievementConditionStatus(JSONObject response)
        {
            mbRequesting = false;
            // Reply layout: [result, [achievement level, [[aim ID, current value], ...]]].
            int result = (int)response[0].n;
            if (result == 0)
            {
                GuildItem guildItem = GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem;
                if (guildItem != null)
                {
                    guildItem.AchievementLevel = (int)response[1][0].n;
                }
                
                JSONObject data = response[1][1];
                for (int i = 0; i < data.Count; i++)
                {
                    GuildAchievementCondition condition = null;
                    // Aim IDs that are not among this level's conditions are skipped.
                    mNextConditions.TryGetValue((int)data[i][0].n, out condition);
                    if (condition != null)
                    {
                        condition.CurrentValue = (int)data[i][1].n;
                    }
                }
            }
            // Dispatched on failure too, so listeners have to check the result code.
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_GUILD_ACHIEVEMENT_FRESH_STATUS, result));
        }
    }
