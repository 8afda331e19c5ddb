/*
 * Describes one expedition battlefield type. Its open weekdays, name, damage-bonus text, featured
 * rewards and scene ID come from the calendar and scene-info tables at construction, while its
 * dungeons and reset count are filled in from server replies by ExpeditionData. Day checks treat
 * the game day as starting at 05:00 local time and number the days 1 to 7, with Sunday as 7.
 */
using System;
using System.Collections.Generic;

public class ExpeditionSceneItem
{
    private bool mbRequesting = false;       //标识是否正在请求
    private bool mbDisposed = false;
    private int mTypeID;                     //战场类型
    private int mSceneID;
    private string mName;                    //战场名称
    private List<int> mWeekTimes;            //开启时间
    private string mDamageDes;               //伤害加成描述
    private ItemData[] mShowReward;          //主显奖励
    private ExpeditionDungeonItem[] mDungeonItems;
    private int mResetNum;                   //重置次数
    private int mIndex;

    private ItemData[] mBoxItem;              //战斗产生的宝箱
    public ExpeditionSceneItem(int typeID)
    {
        mTypeID = typeID;
        ConfigExpeditionSceneItem();
    }
    public bool IsOpen
    {
        get
        {
            // Before 05:00 the previous day counts: Monday 03:00 gives 1 - 1 = 0, which becomes 7
            // (Sunday), and Sunday 04:00 gives (0 - 1 + 7) % 7 = 6 (Saturday).
            int day = (int)TimeSync.LocalDateTime.DayOfWeek;
            if (TimeSync.LocalDateTime.Hour < 5)
            {
                day--;
            }
            day = (day + 7) % 7;
            if (day == 0)
            {
                day = 7;
            }
            return mWeekTimes.Contains(day);
        }
    }

    public List<int> WeekTimes
    {
        get { return mWeekTimes; }
    }

    public string DamageDes
    {
        get { return mDamageDes; }
    }

    public int SceneID
    {
        get { return mSceneID; }
    }

    public ItemData[] ShowReward
    {
        get { return mShowReward; }
    }
    public ItemData[] BoxItem
    {
        get { return mBoxItem; }
        set { mBoxItem = value; }
    }

    public int Index
    {
        get { return mIndex; }
        set { mIndex = value; }
    }

    public int ResetNum
    {
        get { return mResetNum; }
        set { mResetNum = value; }
    }
    public ExpeditionDungeonItem[] DungeonItems
    {
        get { return mDungeonItems; }
        set { mDungeonItems = value; }
    }

    public ExpeditionDungeonItem CurrentDungeonItem
    {
        get
        {
            // Returns the first dungeon in state 1, else the first dungeon in the array.
            for (int i = 0; mDungeonItems != null && i < mDungeonItems.Length; i++)
            {
                ExpeditionDungeonItem dungeonItem = mDungeonItems[i];
                if (dungeonItem.State == 1)
                {
                    return dungeonItem;
                }
            }
            return mDungeonItems[0];
        }
    }

    public string Name
    {
        get { return mName; }
    }

    public int TypeID
    {
        get { return mTypeID; }
    }

    //回收空间
    public void Dispose()
    {
        if (mbDisposed) return;

        mShowReward = null;

        mbDisposed = true;
    }

    //配置预览信息
    private void ConfigExpeditionSceneItem()
    {
        mWeekTimes = new List<int>();
        int day = (int)TimeSync.LocalDateTime.DayOfWeek;
        if (TimeSync.LocalDateTime.Hour < 5)
		{
			day--;
		}
        day = (day + 7) % 7;
        if (day == 0)
        {
            day = 7;
        }

        mShowReward = null;
        YuanZhengCalendarInfoTable table = DataTableMgr.Instance.GetYuanZhengCalendarInfoTable(mTypeID);
        if (table != null)
        {
            Dictionary<int, YuanZhengCalendarInfoTable.stYuanZhengCalendarInfoParam> paramList = table.data;
            // Every calendar key is an open weekday. Name, description and rewards come from the
            // first row, then are replaced by today's row if one exists: with keys 1, 3 and 5 on
            // day 3, row 3 wins.
            foreach (KeyValuePair<int, YuanZhengCalendarInfoTable.stYuanZhengCalendarInfoParam> pair in paramList)
            {
                mWeekTimes.Add(pair.Key);
                if (mShowReward == null || day == pair.Key)
                {
                    YuanZhengCalendarInfoTable.stYuanZhengCalendarInfoParam item = pair.Value;
                    mName = item.SceneName;
                    mDamageDes = item.BuffDescription;
                    mShowReward = item.DropRewards;
                }
            }
        }
        // Leaves an empty array rather than null when no calendar row exists.
        if (mShowReward == null)
        {
            mShowReward = new ItemData[0];
        }
        YuanZhengSceneInfoTable sceneInfoTable = DataTableMgr.Instance.GetYuanZhengSceneInfoTable(mTypeID);
        if (sceneInfoTable != null)
        {
            Dictionary<int, YuanZhengSceneInfoTable.stYuanZhengSceneInfoParam> data = sceneInfoTable.data;
            // Each row overwrites mSceneID, so the last row in enumeration order sets it.
            foreach (KeyValuePair<int, YuanZhengSceneInfoTable.stYuanZhengSceneInfoParam> pair in data)
            {
                mSceneID = pair.Value.SceneID;
            }
        }
    }

    /// <summary>
    /// The cost depends on the resets made across all battlefields, not on this scene's own count.
    /// </summary>
    public int GetResetCost()
    {
        LocalPlayerInfoData localPlayerInfo = GameMgr.Instance.LocalPlayerInfo;
        return localPlayerInfo.VIP.GetExpeditionSceneResetCost(localPlayerInfo.ExpeditionMgr.BattlefieldResetNumber);
    }

    /// <summary>
    /// Returns null when the ID is absent or no dungeons have been loaded.
    /// </summary>
    public ExpeditionDungeonItem GetDungeonItem(int dungeonID)
    {
        for (int i = 0; mDungeonItems != null && i < mDungeonItems.Length; i++)
        {
            if (mDungeonItems[i].ID == dungeonID)
            {
                return mDungeonItems[i];
            }
        }
        return null;
    }


}
