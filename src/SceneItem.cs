/*
 * Builds one scene from the config tables. The scene settings give its name, assets, level gate
 * and star cap, the scene table gives its dungeons in a sorted list, and the settings' chest
 * entries become BoxData objects. The (id, type) constructor also reads the active-scene table for
 * entry count, cooldown and credit cost, and copies the entry count into each dungeon's RushMax,
 * but it builds no chests. Lookups find dungeons by Id or Turn and chests by star count, and
 * Dispose tears down the owned dungeons and chests once.
 */
using System;
using System.Collections.Generic;

public class SceneItem : IComparable<SceneItem>
{
    public int Id;
    public int Type;
    public int ScreenDiff;

    public string Name = string.Empty;
    public string Description = string.Empty;
    public string MusicName = string.Empty;
    public string AssetPath = string.Empty;
    public string Path = string.Empty;

    public int StarMax;
    public int LowLevel;

    public int PreScreenId;
    public int MainDungeonNum;

    public int AttackTimes;                 // 玩家攻击次数
    public int CDTime;
    public long EnterLastTime;              // 会变化

    public int HaveEnterTimes;              // 周历打穿副本，玩家已打穿副本次数

    bool mbDisposed = false;

    #region 副本容器

    private List<int> mDays = new List<int>();  // 返回(每周某天)副本开放日

    private List<DungeonItem> mDungeonItems = new List<DungeonItem>();      // 副本数目

    private DungeonItem mCurrentDungeonItem = null;

    private int mStarNum;

    public int CostCredit;

    #endregion

    #region 宝箱

    private List<BoxData> mChests = new List<BoxData>();

    #endregion

    public SceneItem()
    {
    }

    public SceneItem(int id)
    {
        SceneSettingTable table = DataTableMgr.Instance.GetSceneSettingTable(id);
        if (table != null)
        {
            this.Id = id;
            Type = table.type;
            ScreenDiff = table.SceneDiff;

            Name = table.Name;
            Description = table.Description;
            MusicName = table.BGMusic;

            LowLevel = table.LowLevel;
            PreScreenId = table.PreposeSceneID;
            StarMax = table.StarNum;

            AssetPath = table.AssetPath;
            Path = table.Path;

            // Chests are built only when the settings row exists: one BoxData per configured chest
            // entry, in table order.
            for (int i = 0; i < table.Chest.Count; i++)
            {
                BoxData box = new BoxData(table.Chest[i]);
                mChests.Add(box);
            }
        }

        // Runs whether or not the settings row was found.
        ReadDungeonFromConfig();
    }

    public SceneItem(int id, int type)
    {
        int tmpAttackTimes = 0;

        ActiveSceneTable atable = DataTableMgr.Instance.GetActiveSceneTable(type);
        if (atable != null)
        {
            // Entry count, cooldown and credit cost come from the row keyed by id within the
            // active-scene table for this type.
            ActiveSceneTable.ActiveSceneData asceneData = atable.ActiveData[id];

            this.Id = id;
            this.Type = type;
            tmpAttackTimes = asceneData.EnterCnt;
            this.AttackTimes = tmpAttackTimes;
            this.CDTime = asceneData.ActiveCD;
            this.CostCredit = asceneData.SuperChallengeCredits;
        }

        SceneSettingTable table = DataTableMgr.Instance.GetSceneSettingTable(id);
        if (table != null)
        {
            this.Id = id;
            Type = table.type;
            ScreenDiff = table.SceneDiff;

            Name = table.Name;
            Description = table.Description;
            MusicName = table.BGMusic;

            LowLevel = table.LowLevel;
            PreScreenId = table.PreposeSceneID;
            StarMax = table.StarNum;

            AssetPath = table.AssetPath;
            Path = table.Path;
        }

        // Unlike ReadDungeonFromConfig, this loop also sets each dungeon's RushMax to the
        // active-scene entry count, which is 0 when that table is missing.
        SceneTable sceneTable = DataTableMgr.Instance.GetSceneTable(this.Id);
        if (sceneTable != null)
        {
            foreach (KeyValuePair<int, stSceneItem> pair in sceneTable.Items)
            {
                DungeonItem dungeon = new DungeonItem(this.Id, pair.Key);
                dungeon.RushMax = tmpAttackTimes;
                mDungeonItems.Add(dungeon);
            }
            mDungeonItems.Sort();
        }
    }

    public DungeonItem[] DungeonItems
    {
        get
        {
            // Returns a new array on every access, so each caller gets a snapshot; after Dispose
            // it returns an empty array.
            return (mDungeonItems != null ? mDungeonItems.ToArray() : new DungeonItem[0]);
        }
    }

    public List<BoxData> Chest
    {
        get
        {
            return mChests;
        }
    }

    // 判断对应的箱子是否开启了
    public bool HasGotChest(int index)
    {
        // A chest counts as got only when its State is 2. Out-of-range indexes log an error and
        // return false.
        if (index < mChests.Count && index >= 0)
        {
            if (mChests[index].State == 2)
                return true;
            else
                return false;
        }
        else
        {
            Log.e("array index out of range");
            return false;
        }
    }

    public BoxData GetChestByStar(int starNum)
    {
        // Integer math maps a star count to a chest in thirds of StarMax. With StarMax 9, 3 stars
        // give 9/9-1 = 0, 6 stars give 1 and 9 stars give 2, while 2 stars give 6/9-1 = -1, so
        // null.
        int index = 3 * starNum / StarMax - 1;
        if (index >= mChests.Count || index < 0)
            return null;
        return mChests[index];
    }

    public DungeonItem TryGetNextFightDungeon(out int index)
    {
        // Returns the first dungeon whose Turn matches the scene manager's CurrentTurn, along with
        // its list position. With no match, index is 0 and the result is null.
        int turn = GameMgr.Instance.LocalPlayerInfo.SceneMgr.CurrentTurn;

        for (int i = 0; i < mDungeonItems.Count; i++)
        {
            if (mDungeonItems[i].Turn == turn)
            {
                index = i;
                return mDungeonItems[i];
            }
        }

        index = 0;
        return null;
    }

    public DungeonItem CurrentDungeon
    {
        get
        {
            return mCurrentDungeonItem;
        }
        set
        {
            mCurrentDungeonItem = value;
        }
    }

    public int Star
    {
        get
        {
            return mStarNum;
        }
        set
        {
            // Star only ever rises: a lower or equal value is ignored, so the best count is kept.
            if (value > mStarNum)
            {
                mStarNum = value;
            }
        }
    }

    public int CompareTo(SceneItem other)
    {
        // Orders scenes by Id, ascending; equal Ids compare as 0.
        if (this.Id < other.Id)
            return -1;
        else if (this.Id == other.Id)
            return 0;
        else
            return 1;
    }

    public void Dispose()
    {
        // Later calls return at once. Each dungeon and chest is disposed before its list is
        // nulled, after which Chest returns null and DungeonItems an empty array.
        if (mbDisposed)
            return;

        if (mDays != null)
        {
            mDays.Clear();
            mDays = null;
        }

        if (mDungeonItems != null)
        {
            for (int i = 0; i < mDungeonItems.Count; i++)
            {
                if (mDungeonItems[i] != null)
                {
                    mDungeonItems[i].Dispose();
                    mDungeonItems[i] = null;
                }
            }
            mDungeonItems.Clear();
            mDungeonItems = null;
        }
        mCurrentDungeonItem = null;

        if (mChests != null)
        {
            for (int i = 0; i < mChests.Count; i++)
            {
                if (mChests[i] != null)
                {
                    mChests[i].Dispose();
                    mChests[i] = null;
                }
            }
            mChests.Clear();
            mChests = null;
        }

        mbDisposed = true;
    }

    public bool HasPassed
    {
        get
        {
            // Passed means the last dungeon in sorted order has HasPassed above 0; earlier
            // dungeons are not checked.
            return DungeonItems[DungeonItems.Length - 1].HasPassed > 0 ? true : false;
        }
    }

    public int[] Days
    {
        get
        {
            return mDays.ToArray();
        }
    }

    public int GetDungeonIndex(int id)
    {
        // Returns the position of the dungeon with this id, or 1 when none matches, whereas
        // GetCurDungeonIndex falls back to 0.
        for (int i = 0; i < DungeonItems.Length; i++)
        {
            if (DungeonItems[i].Id == id)
            {
                return i;
            }
        }
        return 1;
    }

    public DungeonItem GetDungeonByTurn(int turn)
    {
        // Same search as TryGetNextFightDungeon, but for a given turn and with no position
        // returned; null when no dungeon has that turn.
        for (int i = 0; i < DungeonItems.Length; i++)
        {
            if (DungeonItems[i].Turn == turn)
            {
                return DungeonItems[i];
            }
        }
        return null;
    }

    // 根据CurrentId获取到当前进行到的副本的下标值
    public int GetCurDungeonIndex()
    {
        // CurrentDungeon must be set; its Id is matched against the sorted list.
        int id = CurrentDungeon.Id;
        for (int i = 0; i < DungeonItems.Length; i++)
        {
            if (DungeonItems[i].Id == id)
            {
                return i;
            }
        }
        return 0;
    }

    // 配表中副本
    private void ReadDungeonFromConfig()
    {
        SceneTable table = DataTableMgr.Instance.GetSceneTable(Id);
        if (table != null)
        {
            foreach (KeyValuePair<int, stSceneItem> pair in table.Items)
            {
                DungeonItem dungeon = new DungeonItem(Id, pair.Key);
                mDungeonItems.Add(dungeon);
            }
            // Sorting uses DungeonItem's own ordering, so list positions follow that order rather
            // than table key order.
            mDungeonItems.Sort();
        }
    }

    // 查找副本对象
    public DungeonItem GetDungeonItem(int id)
    {
        DungeonItem item = null;
        // Skips null entries and returns the first dungeon with a matching Id, or null.
        for (int i = 0, imax = mDungeonItems.Count; i < imax; i++)
        {
            if (mDungeonItems[i] != null && mDungeonItems[i].Id == id)
            {
                item = mDungeonItems[i];
                break;
            }
        }
        return item;
    }

    public bool IsLastDungeon(int dungeonId)
    {
        // Compares against the last entry of the list, which the constructors sort.
        return mDungeonItems[mDungeonItems.Count - 1].Id == dungeonId;
    }
}
