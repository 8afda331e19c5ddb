/*
 * Represents one dungeon stage. It fills its fields from the scene tables, builds each wave's
 * enemy and ally actors when first needed, and runs the server round trips that start a battle,
 * settle it and sweep a stage. Battle requests are gated by mbRequesting, which is set when a
 * request is sent and cleared in its response callback or, for some requests, on a connection
 * event. The token from the start reply is kept in mToken and sent back with each settlement call.
 * The stars and win flag passed to an end request are stored first so the asynchronous callback
 * can apply them. Monster data flows from ReadMonsters into mWaves, then into the lazily cached
 * actor arrays or the externally set special enemies, chosen by scene type.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sorts by Turn in ascending order by subtracting the two values: Turn 3 against Turn 5 gives -2,
/// so the earlier turn comes first.
/// </summary>
public class DungeonItem : IComparable<DungeonItem>
{
    public int Id;
    public string Name = string.Empty;
    public string Describe = string.Empty;

    public string UnlockDescription = string.Empty;
    public int Wave = 1;
    /// <summary>
    /// Stamina, experience and gold are held as SInt and read or written only through the int
    /// properties below, which cast in each direction.
    /// </summary>
    private SInt mStamina = (SInt)0;
    private SInt mExp = (SInt)0;
    private SInt mGold = (SInt)0;
    
    public int Turn;    
    public int RushMax;
    public int MonsterBox;

    /// <summary>
    /// Null until FirstDropList is first read, which fills it once from the first-drop table for
    /// Id.
    /// </summary>
    private List<ItemData> m_FirstDropList;
    /// <summary>
    /// Changed only through the Star setter, which refuses to lower it.
    /// </summary>
    private int mStar;

    public int SpecialHeroId;
    /// <summary>
    /// Enemies set from outside by wave index through SetRightMonsters. Gaps and cleared waves hold
    /// null entries.
    /// </summary>
    private List<PlayerActor[]> mRightMonstersSpecial;
    /// <summary>
    /// Parallel to mRightMonstersSpecial by wave. SetRightMonstersWithCaptain pads it with 0 up to
    /// the wave it sets.
    /// </summary>
    private List<int> mRightMonstersSpecialCaptainIds; 
    /// <summary>
    /// Both caches are built from mWaves on first read and never rebuilt, so waves added to mWaves
    /// afterwards are not reflected in them.
    /// </summary>
    private PlayerActor[][] mRightMonstersCommon = null;
    private PlayerActor[][] mLeftMonstersCommon = null;

    /// <summary>
    /// Copied from the arguments of an end request so the response callbacks can apply the stars
    /// and the win flag once the server answers.
    /// </summary>
    private int mStarAcquired;
    private int mWon;

    public string Path = string.Empty;

    /// <summary>
    /// Filled from the start_scene family reply and sent back with every settlement request to
    /// identify the battle.
    /// </summary>
    private string mToken = string.Empty;
    /// <summary>
    /// Lets Dispose run its cleanup only once.
    /// </summary>
    private bool mbDisposed = false;
    /// <summary>
    /// While true, the Request methods return at once without sending, so a second request cannot
    /// overlap one in flight.
    /// </summary>
    private bool mbRequesting = false;
    public int ScreenId;  ///玩家屏幕ID
    public int Type;   ///场景类型

    private List<ItemData> m_DropList = new List<ItemData>();
    private List<int> m_MonsterList = new List<int>();
   
    /// <summary>
    /// Cache from monster id to actor type, filled by GetShowShowMonster on successful lookups
    /// only.
    /// </summary>
    private Dictionary<int, int> m_EnemyList = new Dictionary<int, int>();

    public float PosX;
    public float PosY;
    public int PreDungeonID;    //前置副本ID
    public string Dialog;
    public bool IsBossDungeon;  //是否Boss场景
    /// <summary>
    /// CurDropList treats only 0 as not yet passed, while UnLocked on a successor accepts any
    /// positive value.
    /// </summary>
    public int HasPassed;        ///战斗状态，0=未开始  2=中止  1=完成  
    public int ActiveOpenLevel;   //开启等级
    public int ShipFame;  //战舰通过可领取战名（贡献度）
    public int mPurchaseNumber; //重置的次数
    public int DungeonType;   //ACT章节类型 1正常 6噩梦 7炼狱
    /// <summary>
    /// 遇到怪物
    /// </summary>
    public List<int> ShowEnemyMonster;
    /// <summary>
    /// 遇到Boss
    /// </summary>
    public List<int> ShowEnemyBoss;
    /// <summary>
    /// Boss前的怪
    /// </summary>
    public List<int> ShowEnemyBossIntro;
 
    /// <summary>
    /// Holds only the positive star-judgement ids from the scene row; zero and negative entries are
    /// skipped when it is filled.
    /// </summary>
    private List<int> m_StarConditionList = new List<int>();

    //必掉
    private List<VirtualItem> m_MustDropList = new List<VirtualItem>();
    //结算掉落列表
    public List<List<VirtualItem>> mResultDropList = new List<List<VirtualItem>>();
    //附加掉落
    public List<VirtualItem> mExDropList = new List<VirtualItem>();
    //梦魇掉落
    public List<List<VirtualItem>> mGalaDropList = new List<List<VirtualItem>>();

    public int[] SpecialHeroIds = new int[5]; //角色特别掉落产生

    /// <summary>
    /// First space-separated word of Name, so "Dark Cave" gives "Dark". A Name with no space comes
    /// back whole, and an empty Name gives an empty string.
    /// </summary>
    public string ShortName
    {
        get
        {
            string[] names = Name.Split(' ');

            if (names.Length > 0)
            {
                return names[0];
            }

            return Name;
        }
    }

    /// <summary>
    /// Stamina, Exp and Gold wrap the SInt fields. The constructors assign the table's energy, team
    /// experience and money through these setters.
    /// </summary>
    public int Stamina
    {
        get
        {
            return (int)mStamina;
        }
        set
        {
            mStamina = (SInt)value;
        }
    }

    public int Exp
    {
        get
        {
            return (int)mExp;
        }
        set
        {
            mExp = (SInt)value;
        }
    }
    public int Gold
    {
        get
        {
            return (int)mGold;
        }
        set
        {
            mGold = (SInt)value;
        }
    }

    public int RightMonsterForce { get; set; }

    public int CompareTo(DungeonItem other)
    {
        return Turn - other.Turn;
    }

    public List<int> MonsterList
    {
        get { return m_MonsterList; }
    }

    /// <summary>
    /// Each read returns a new array copy, so callers cannot change the internal list.
    /// </summary>
    public ItemData[] DropList
    {
        get
        {
            return m_DropList.ToArray();
        }
    }

    private List<WaveMonsterData> mWaves = new List<WaveMonsterData>();

    public int CheckLevel { get; private set; }

    /// <summary>
    /// Lazily loads the first-clear drops from the first-drop table keyed by Id. If no table row
    /// exists, the cached list stays empty and an empty array is returned; every read returns a
    /// fresh copy.
    /// </summary>
    public ItemData[] FirstDropList
    {
        get
        {
            if (m_FirstDropList == null)
            {
                m_FirstDropList = new List<ItemData>();

                FirstDropTable firstDrop = DataTableMgr.Instance.GetFirstDropTable(Id);

                if (firstDrop != null)
                {
                    foreach (ItemData data in firstDrop.FirstDrop)
                    {
                        m_FirstDropList.Add(data);
                    }
                }
            }

            return m_FirstDropList.ToArray();
        }
    }

    public VirtualItem[] MustDropList
    {
        get
        {
            return m_MustDropList.ToArray();
        }
        
    }
    public int[] StarConditionList
    {
        get
        {
            return m_StarConditionList.ToArray();
        }
    }

    /// <summary>
    /// Offers the first-clear rewards only while HasPassed is 0 and that table has entries;
    /// otherwise it returns the regular drops. For example, HasPassed 2 shows DropList even if
    /// first drops exist.
    /// </summary>
    public ItemData[] CurDropList
    {
        get
        {
            if (this.HasPassed == 0 && FirstDropList != null && FirstDropList.Length > 0)
            {
                return FirstDropList;
            }
            else
            {
                return DropList;
            }
        }
    }

    /// <summary>
    /// Set after a won settlement of Elite and active-resource stages to RushMax minus the server's
    /// remaining count.
    /// </summary>
    public int Rushed { get; set; }

    public int PurchaseNumber
    {
        get
        {
            return mPurchaseNumber;
        }
        set
        {
            mPurchaseNumber = value;
        }
    }

    /// <summary>
    /// if the value>0 the dungeon is entering/or will enter with battle stamina(体力)
    /// if the value<0 the dungeon is entering without battle stamina(体力)
    /// </summary>
    public int CanEnter { get; set; }
    
    /// <summary>
    /// Only raises the stored value: setting 2 when mStar is 3 keeps 3. OnProtoEndScene relies on
    /// this when it updates stars.
    /// </summary>
    public int Star
    {
        get 
        { 
            return mStar; 
        }
        set 
        {
            if (value > mStar)
                mStar = value;
        }
    }

    public string Token
    {
        get { return mToken; }
        set { mToken = value; }
    }

    public bool IsRequesting
    {
        get { return mbRequesting; }
        set { mbRequesting = value; }
    }

    /// <summary>
    /// Built once: the array length is the highest wave number in mWaves plus one, and wave slots
    /// with no data become empty arrays, because GetWaveMonsterData creates them. For waves 1 and
    /// 3, the length is 4 and slots 0 and 2 are empty. An NPC id whose data is not valid leaves a
    /// null actor in its slot. If mWaves is empty, the result is a single empty wave 0.
    /// </summary>
    public PlayerActor[][] RightMonstersCommon
    {
        get
        {
            if (mRightMonstersCommon == null)
            {
                int maxWave = 0;
                for (int i = 0; i < mWaves.Count; i++)
                {
                    if (mWaves[i].wave > maxWave)
                        maxWave = mWaves[i].wave;
                }
                mRightMonstersCommon = new PlayerActor[maxWave + 1][];
                for (int i = 0; i < mRightMonstersCommon.Length; i++)
                {
                    WaveMonsterData waveData = GetWaveMonsterData(i);
                    mRightMonstersCommon[i] = new PlayerActor[waveData.righterMonsters.Count];
                    for (int j = 0; j < mRightMonstersCommon[i].Length; j++)
                    {
                        NpcBaseData npc = new NpcBaseData(waveData.righterMonsters[j]);
                        if (npc.isvalid)
                        {
                            mRightMonstersCommon[i][j] = PlayerActor.CreatePlayerActor(npc.fellowId, npc);
                        }
                    }
                }
            }

            return mRightMonstersCommon;
        }
    }

    /// <summary>
    /// Same construction as RightMonstersCommon but from each wave's leftMonsters, cached
    /// separately in mLeftMonstersCommon.
    /// </summary>
    public PlayerActor[][] LeftMonstersCommon
    {
        get
        {
            if (mLeftMonstersCommon == null)
            {
                int maxWave = 0;
                for (int i = 0; i < mWaves.Count; i++)
                {
                    if (mWaves[i].wave > maxWave)
                        maxWave = mWaves[i].wave;
                }
                mLeftMonstersCommon = new PlayerActor[maxWave + 1][];
                for (int i = 0; i < mLeftMonstersCommon.Length; i++)
                {
                    WaveMonsterData waveData = GetWaveMonsterData(i);
                    mLeftMonstersCommon[i] = new PlayerActor[waveData.leftMonsters.Count];
                    for (int j = 0; j < mLeftMonstersCommon[i].Length; j++)
                    {
                        NpcBaseData npc = new NpcBaseData(waveData.leftMonsters[j]);
                        if (npc.isvalid)
                        {
                            mLeftMonstersCommon[i][j] = PlayerActor.CreatePlayerActor(npc.fellowId, npc);
                        }
                    }
                }
            }

            return mLeftMonstersCommon;
        }
    }

    /// <summary>
    /// Null when nothing has been set or the list is empty. Otherwise it returns a new outer array,
    /// while the per-wave arrays are the same objects stored by SetRightMonsters.
    /// </summary>
    public PlayerActor[][] RightMonstersSpecial
    {
        get
        {
            return (mRightMonstersSpecial != null && mRightMonstersSpecial.Count > 0) ? mRightMonstersSpecial.ToArray() : null;
        }
    }

	/// <summary>
	/// A stage with no predecessor (PreDungeonID 0) unlocks on player level alone. Otherwise it
	/// needs the predecessor to be found with a positive HasPassed, and a missing predecessor or
	/// scene counts as locked.
	/// </summary>
	public bool UnLocked()
	{
		if (PreDungeonID == 0)
		{
			return GameMgr.Instance.LocalPlayerInfo.Level >= ActiveOpenLevel;
		}
		
        DungeonItem dungreon = GetPreDungeon();

        if (dungreon == null)
            return false;

		return dungreon.HasPassed > 0;
	}

	/// <summary>
	/// The scene id is ScreenId minus 10000, looked up among common-type scenes; ScreenId 10003
	/// searches scene 3 for PreDungeonID. It returns null when that scene is not loaded.
	/// </summary>
	public DungeonItem GetPreDungeon()
	{
		int sceneId = ScreenId - 10000;
		
        SceneItem item = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetSceneItem(SceneData.SCENE_TYPE_COMMON, sceneId);

        if (item == null)
            return null;

	    DungeonItem dungreon = item.GetDungeonItem(PreDungeonID);

	    return dungreon;
	}

    /// <summary>
    /// Builds right-side waves for any scene id straight from its monster table, using only rows
    /// whose Team is 1. Actors that fail NPC validity or actor validity are dropped, so each wave
    /// array is compact. Waves with no row stay null: rows for waves 0 and 2 give a length-3 array
    /// with slot 1 null. Two rows with the same wave make Dictionary.Add throw, which is logged and
    /// yields null, as does a table with no Team 1 rows.
    /// </summary>
    public static PlayerActor[][] GetRightWavesOfScene(int sceneId)
    {
        try
        {
            SceneMonsterTable sceneMonsterTable = DataTableMgr.Instance.GetSceneMonsterTable(sceneId);
            if (sceneMonsterTable != null)
            {
                Dictionary<int, List<PlayerActor>> waveList = new Dictionary<int, List<PlayerActor>>();
                int maxWave = -1;
                for (int i = 0; i < sceneMonsterTable.Items.Count; i++)
                {
                    stSceneMonsterItem item = sceneMonsterTable.Items[i];
                    if (item.Team != 1)
                        continue;
                    if (item.Wave > maxWave)
                        maxWave = item.Wave;
                    List<PlayerActor> actors = new List<PlayerActor>();
                    for (int j = 0; j < item.Monsters.Count;j++ )
                    {
                        int monsteId = item.Monsters[j];
                        NpcBaseData npc = new NpcBaseData(monsteId);
                        if (npc.isvalid)
                        {
                            PlayerActor actor = PlayerActor.CreatePlayerActor(npc.fellowId, npc);
                            if (actor.valid)
                            {
                                actor.IsDropBox = false;
                                actor.Type = (int)EItemType.FELLOW; // 怪物为5
                                actors.Add(actor);
                            }
                        }
                    }
                    // Each Team 1 row becomes a whole wave here, so a second row for the same wave
                    // lands in the catch below rather than merging.
                    waveList.Add(item.Wave, actors);
                }
                if (maxWave >= 0)
                {
                    PlayerActor[][] waves = new PlayerActor[maxWave + 1][];
                    foreach (KeyValuePair<int, List<PlayerActor>> kvp in waveList)
                    {
                        waves[kvp.Key] = kvp.Value.ToArray();
                    }
                    return waves;
                }
            }
        }
        catch(Exception ex)
        {
            Log.E("read monster error: {0}, {1}", ex.StackTrace, ex.Message);
        }

        return null;
    }

    /// <summary>
    /// Linear search by wave number. A missing wave is created empty and appended, so the result is
    /// never null, but every lookup of an unknown wave grows mWaves.
    /// </summary>
    public WaveMonsterData GetWaveMonsterData(int wave)
    {
        for (int i = 0; i < mWaves.Count; i++)
        {
            if (mWaves[i].wave == wave)
            {
                return mWaves[i];
            }
        }
        mWaves.Add(new WaveMonsterData(wave));
        return mWaves[mWaves.Count - 1];
    }

    /// <summary>
    /// Goes through GetWaveMonsterData, so asking for an unknown wave adds an empty wave and
    /// returns its default captain.
    /// </summary>
    public int LeftMonsterCaptain(int wave)
    {
        return GetWaveMonsterData(wave).leftMonsterCaptain;
    }

    /// <summary>
    /// Uses the same Type groups as GetRightMonsters. The first group always takes the captain from
    /// the table waves. The second takes the table captain only when no special enemies are set,
    /// and otherwise takes the captain stored for that wave. The third group and default never use
    /// table data. Where special enemies exist but no captain was stored for the wave (for example,
    /// only SetRightMonsters was called), the result is 0.
    /// </summary>
    public int RightMonsterCaptain(int wave)
    {
        // 所有掉宝副本都不可带队长
        switch (Type)
        {
            case 1:
            case 2:
            case 3:
            case 4:
            case 5:
            case 11:
            case 16:
            case 17:
            case 20:
            case 21:
            case 22:
                return GetWaveMonsterData(wave).rightMonsterCaptain;
            case 7:
            case 12:
            case 13:
            case 15:
            case 19:
            {
                // 特殊系统副本可带队长
                if (RightMonstersSpecial == null)   // 没有特殊，尝试查找预制数据
                {
                    return GetWaveMonsterData(wave).rightMonsterCaptain;
                }
                else if (mRightMonstersSpecialCaptainIds == null
                    || mRightMonstersSpecialCaptainIds.Count <= wave)
                {
                    return 0;   // 解决先战斗后确认不带队长问题
                }
                else
                {
                    return mRightMonstersSpecialCaptainIds[wave];
                }
            }
            case 6:
            case 8:
            case 9:
            {
                // 特殊系统副本可带队长
                if (RightMonstersSpecial == null 
                    || mRightMonstersSpecialCaptainIds == null
                    || mRightMonstersSpecialCaptainIds.Count <= wave)
                {
                    return 0;
                }
                else
                {
                    return mRightMonstersSpecialCaptainIds[wave];
                }
            }
            default:
            {
                // 不能带队长
                if (RightMonstersSpecial == null
                    || mRightMonstersSpecialCaptainIds == null
                    || mRightMonstersSpecialCaptainIds.Count <= wave)
                {
                    return 0;
                }
                else
                {
                    return mRightMonstersSpecialCaptainIds[wave];
                }
            }
        }
    }

    /// <summary>
    /// Reads the monster table keyed by Id, not ScreenId, into mWaves. Rows whose team equals
    /// SpawnTeam_Left go left and any other team value goes right. Monsters from several rows of
    /// the same wave and side are appended, but the captain is overwritten by the last such row. An
    /// exception is logged and leaves whatever was read before it.
    /// </summary>
    private void ReadMonsters()
    {
        try
        {
            SceneMonsterTable sceneMonsterTable = DataTableMgr.Instance.GetSceneMonsterTable(Id);
            if (sceneMonsterTable != null)
            {
                for (int i = 0; i < sceneMonsterTable.Items.Count; i++)
                {
                    stSceneMonsterItem item = sceneMonsterTable.Items[i];
                    WaveMonsterData waveData = GetWaveMonsterData(item.Wave);
                    int team = item.Team;
                    if (team == (int)SpawnTeam.SpawnTeam_Left)
                    {
                        waveData.leftMonsterCaptain = item.MonstersCaptain;
                        waveData.leftMonsters.AddRange(item.Monsters);
                    }
                    else
                    {
                        waveData.rightMonsterCaptain = item.MonstersCaptain;
                        waveData.righterMonsters.AddRange(item.Monsters);
                    }
                }
            }
        }
        catch(Exception ex)
        {
            Log.E("read monster error: {0}, {1}", ex.StackTrace, ex.Message);
        }
    }

    /// <summary>
    /// Loads only display and cost attributes, and only when justAttr is true and the row exists.
    /// Otherwise every field keeps its default, including Id 0 and Type 0. Drops, star conditions
    /// and monsters are not loaded, so the monster caches built from this object hold a single
    /// empty wave.
    /// </summary>
    public DungeonItem(int sceneId, int dungeonId, bool justAttr)
    {
        SceneTable sceneTable = DataTableMgr.Instance.GetSceneTable(sceneId);
        if (sceneTable != null)
        {
            stSceneItem sceneItem;
            if (justAttr && sceneTable.Items.TryGetValue(dungeonId, out sceneItem))
            {
                Id = dungeonId;
                ScreenId = sceneId;
                Name = sceneItem.Name;
                Type = sceneItem.Type;
                Describe = sceneItem.Description;
                UnlockDescription = sceneItem.UnlockDescription;
                Turn = sceneItem.Turn;
                RushMax = sceneItem.RushMax;
                MonsterBox = sceneItem.MonsterBox;
                Stamina = sceneItem.Energy;
                Exp = sceneItem.TeamExp;
                Gold = sceneItem.Money;
                PosX = sceneItem.PosX;
                PosY = sceneItem.PosY;
                IsBossDungeon = sceneItem.BossFlag == 1;
                Dialog = sceneItem.Dialog;
                ShipFame = sceneItem.ShipCoin;
                PreDungeonID = sceneItem.PreDungeonID;
                ActiveOpenLevel = sceneItem.ActiveOpenLevel;
                DungeonType = sceneItem.DungeonType;
                ShowEnemyMonster = sceneItem.ShowEnemyMonster;
                ShowEnemyBoss = sceneItem.ShowEnemyBoss;
                ShowEnemyBossIntro = sceneItem.ShowEnemyBossIntro;
                this.CheckLevel = sceneItem.CheckLevel;
            }
        }
    }

    /// <summary>
    /// Sets only Id and a Normal Type, with no table lookup. Names, costs and monsters stay at
    /// their defaults.
    /// </summary>
    public DungeonItem(int dungeonId)
	{
		Id = dungeonId;
        Type = (int)DungeonSceneType.Normal;
	}

    /// <summary>
    /// Full load: the same attributes as the justAttr constructor, plus drops, shown monsters, star
    /// conditions and wave monsters. Nothing is filled if the scene table or the dungeon row is
    /// missing.
    /// </summary>
    public DungeonItem(int sceneId, int dungeonId)
    {
        SceneTable sceneTable = DataTableMgr.Instance.GetSceneTable(sceneId);
        if (sceneTable != null)
        {
            stSceneItem sceneItem;
            if (sceneTable.Items.TryGetValue(dungeonId, out sceneItem))
            {
                Id = dungeonId;
                ScreenId = sceneId;
                Name = sceneItem.Name;
                Type = sceneItem.Type;
                Describe = sceneItem.Description;
                UnlockDescription = sceneItem.UnlockDescription;                
                Turn = sceneItem.Turn;
                RushMax = sceneItem.RushMax;
                MonsterBox = sceneItem.MonsterBox;
                Stamina = sceneItem.Energy;
                Exp = sceneItem.TeamExp;
                Gold = sceneItem.Money;
                PosX = sceneItem.PosX;
                PosY = sceneItem.PosY;                
                IsBossDungeon = sceneItem.BossFlag == 1;
                Dialog = sceneItem.Dialog;
                ShipFame = sceneItem.ShipCoin;
                PreDungeonID = sceneItem.PreDungeonID;
                ActiveOpenLevel = sceneItem.ActiveOpenLevel;
                DungeonType = sceneItem.DungeonType;
                ShowEnemyMonster = sceneItem.ShowEnemyMonster;
                ShowEnemyBoss = sceneItem.ShowEnemyBoss;
                ShowEnemyBossIntro = sceneItem.ShowEnemyBossIntro;
                CheckLevel = sceneItem.CheckLevel;

                // Only positive ids that have an item table entry become drops, each with a count
                // of 1.
                for (int i = 0; i < sceneItem.DropList.Count; i++)
                {
                    int itemId = sceneItem.DropList[i];
                    if (itemId > 0)
                    {
                        ItemTable item = DataTableMgr.Instance.GetItemTable(itemId);
                        if (item != null)
                        {
                            ItemData itemData = new ItemData(itemId, item.ItemType, 1);
                            m_DropList.Add(itemData);
                        }
                    }
                }

                // Keeps the row's ShowMonster list object itself rather than a copy. Dispose only
                // drops this reference and does not clear the list.
                m_MonsterList = sceneItem.ShowMonster;

                for (int i = 0; i < sceneItem.StarJudgement.Count; i++)
                {
                    int cId = sceneItem.StarJudgement[i];
                    if (cId > 0)
                        m_StarConditionList.Add(cId);
                }

                // Runs last because ReadMonsters looks up the monster table by Id, which is
                // assigned above.
                ReadMonsters();
            }
        }
    }

    /// <summary>
    /// Disposes the VirtualItems held in the must-drop, result and extra drop lists, then empties
    /// or nulls the collections. m_DropList, m_EnemyList and mResultDropList become null, so
    /// DropList, CurDropList and GetShowShowMonster must not be called after this.
    /// </summary>
    public void Dispose()
    {
        if (mbDisposed) return;

        if (m_DropList != null)
        {
            m_DropList.Clear();
            m_DropList = null;
        }

        if (m_EnemyList != null)
        {
            m_EnemyList.Clear();
            m_EnemyList = null;
        }

        if (m_FirstDropList != null)
        {
            m_FirstDropList.Clear();
        }

        if (m_MustDropList != null)
        {
            for (int i = 0; i < m_MustDropList.Count; i++)
            {
                if (m_MustDropList[i] != null)
                {
                    m_MustDropList[i].Dispose();
                }
            }
            m_MustDropList.Clear();
        }
        if (mResultDropList != null)
        {
            for (int i = 0; i < mResultDropList.Count; i++)
            {
                List<VirtualItem> list = mResultDropList[i];
                if (list == null)
                    continue;
                for (int j = 0; j < list.Count; j++)
                {
                    if (list[j] != null)
                    {
                        list[j].Dispose();
                    }
                }
                list.Clear();
                list = null;
            }
            
            mResultDropList.Clear();
            mResultDropList = null;
        }
        if (mExDropList != null)
        {
            for (int i = 0; i < mExDropList.Count; i++)
            {
                if (mExDropList[i] != null)
                {
                    mExDropList[i].Dispose();
                }
            }
            mExDropList.Clear();
        }

        m_MonsterList = null;

        if (m_StarConditionList != null)
        {
            m_StarConditionList.Clear();
        }

        mbDisposed = true;
    }

    /// <summary>
    /// Returns at once if a request is pending or a battle is already marked as started. Otherwise
    /// it sends the active team's actor ids, with 0 for empty slots, to one of three start RPCs
    /// chosen by Type. The active-resource types omit Stamina; ChallangeResource and every other
    /// type send it. The reply goes to OnRequestStartDungeon, and a connection event clears the
    /// pending flag through OnNetStateOfStartDungeon.
    /// </summary>
    public void RequestStartDungeon()
    {
        if (mbRequesting)
            return;

        // 战斗中不能发起副本申请
        if (GameMgr.Instance.LocalPlayerInfo.SceneMgr.StartedBattle)
            return;

        mbRequesting = true;

        LocalPlayerInfoData local = GameMgr.Instance.LocalPlayerInfo;
        TeamMember[] teamMembers = local.FightTeamData.CurrentActiveTeamPrefab.TeamActors;
        int[] arrBattleTeamFellows = new int[teamMembers.Length];
        for (int i = 0; i < arrBattleTeamFellows.Length; i++)
        {
            if (teamMembers[i] != null)
            {
                arrBattleTeamFellows[i] = teamMembers[i].ActorId;
            }
            else
            {
                arrBattleTeamFellows[i] = 0;
            }
        }
        // Without this listener, a lost reply would leave mbRequesting true and block every later
        // start request.
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_CONNECTION_EVENT, OnNetStateOfStartDungeon);
        if (Type == (int)DungeonSceneType.Resource || Type == (int)DungeonSceneType.Equip ||
            Type == (int)DungeonSceneType.MetalCity || Type == (int)DungeonSceneType.SellGoods || Type == (int)DungeonSceneType.GoldHideout)
        {
            GameMgr.Instance.rpc.DesCall("start_active_scene",
                                         new object[]
                                             {
                                                 Type, ScreenId, Id,arrBattleTeamFellows
                                             }, OnRequestStartDungeon);
        }
        else if (Type == (int)DungeonSceneType.ChallangeResource)
        {
            GameMgr.Instance.rpc.DesCall("start_challenge_scene",
                                         new object[]
                                             {
                                                 Type, ScreenId, Id, Stamina,arrBattleTeamFellows
                                             }, OnRequestStartDungeon);
        }
        else
        {
            // Clears verification data left from an earlier battle. OnRequestStartDungeon sets it
            // again only when the reply carries some.
            BattleShareData.LastVerifyServerTeamData = null;
            GameMgr.Instance.rpc.DesCall("start_scene",
                                         new object[]
                                             {
                                                 Type, ScreenId, Id, Stamina,arrBattleTeamFellows
                                             }, OnRequestStartDungeon);
        }
    }

    /// <summary>
    /// Clears only the pending flag. The listener is removed in OnRequestStartDungeon.
    /// </summary>
    void OnNetStateOfStartDungeon(CoreEvent evt)
    {
        mbRequesting = false;
    }

    /// <summary>
    /// Stores enemies for a wave index. Passing null clears an existing slot and never grows the
    /// list. Otherwise the list grows to wave + 1 with null gaps: a one-entry list given wave 3
    /// becomes [old, null, null, enemies].
    /// </summary>
    public void SetRightMonsters(int wave, PlayerActor[] enemies)
    {
        if (mRightMonstersSpecial == null)
        {
            mRightMonstersSpecial = new List<PlayerActor[]>();
        }
        if (enemies == null)
        {
            if (wave < mRightMonstersSpecial.Count)
            {
                mRightMonstersSpecial[wave] = null;
            }
        }
        else
        {
            if (wave >= mRightMonstersSpecial.Count)
            {
                // insert to list
                PlayerActor[][] list = new PlayerActor[wave + 1][];
                for (int i = 0; i < mRightMonstersSpecial.Count; i++)
                {
                    list[i] = mRightMonstersSpecial[i];
                }
                mRightMonstersSpecial = new List<PlayerActor[]>(list);
                mRightMonstersSpecial[wave] = enemies;
            }
            else
            {
                mRightMonstersSpecial[wave] = enemies;
            }
        }
    }

    /// <summary>
    /// Pads the captain list with zeros up to the wave and then records the captain. Starting empty
    /// with wave 2 gives [0, 0, captainId].
    /// </summary>
    public void SetRightMonstersWithCaptain(int wave, PlayerActor[] enemies, int captainId)
    {
        SetRightMonsters(wave, enemies);
        if (mRightMonstersSpecialCaptainIds == null)
        {
            mRightMonstersSpecialCaptainIds = new List<int>();
        }
        while (mRightMonstersSpecialCaptainIds.Count < wave + 1)
        {
            mRightMonstersSpecialCaptainIds.Add(0);
        }
        mRightMonstersSpecialCaptainIds[wave] = captainId;
    }

    /// <summary>
    /// Picks right-side enemies by the sceneType argument. The first group always uses the
    /// table-built waves. The second prefers enemies set through SetRightMonsters and falls back to
    /// the table waves. The third group and unknown types return the special enemies, which may be
    /// null, after logging an error.
    /// </summary>
    public PlayerActor[][] GetRightMonsters(int sceneType)
    {
        switch (sceneType)
        {
            case 1:
            case 2:
            case 3:
            case 4:
            case 5:
            case 11:
            case 16:
            case 17:
            case 20:
            case 21:
            case 22:
                return RightMonstersCommon;
            case 7:
            case 12:
            case 13:
            case 15:
            case 19:
                return RightMonstersSpecial == null ? RightMonstersCommon : RightMonstersSpecial;
            case 6:
            case 8:
            case 9:
                if (RightMonstersSpecial == null)
                {
                    Log.e("Unknow Scene Type or Enemy Info Not Set, No enemy!");
                }
                return RightMonstersSpecial;
            default:
                Log.e("Unknow Scene Type!");
                return RightMonstersSpecial;
        }
    }
    /// <summary>
    /// Every listed scene type shares the table-built left waves. Any other type logs an error and
    /// returns null.
    /// </summary>
    public PlayerActor[][] GetLeftMonsters(int sceneType)
    {
        switch (sceneType)
        {
            case 1:
            case 2:
            case 3:
            case 4:
            case 5:
            case 6:
            case 7:
            case 8:
            case 9:
            case 11:
            case 12:
            case 13:
            case 15:
            case 16:
            case 17:
            case 19:
            case 20:
            case 21:
            case 22:
                return LeftMonstersCommon;
            default:
                Log.e("Unknow Scene Type!");
                return null;
        }
    }

    /// <summary>
    /// The reply is [result, data]. On result 0, data[0][0] is the battle token and an optional
    /// non-empty data[1] is stored as verification data. StartedBattle then blocks further start
    /// requests until an end request resets it. Both outcomes dispatch EID_BATTLE_START_DUNGEON
    /// with the result code.
    /// </summary>
    void OnRequestStartDungeon(JSONObject response)
    {
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_CONNECTION_EVENT, OnNetStateOfStartDungeon);

        mbRequesting = false;

        int result = (int)response[0].n;
        if (result == 0)
        {
            JSONObject replyData = response[1];
            mToken = replyData[0][0].str;
            if (replyData.Count > 1 && replyData[1].Count > 0) // 战前校验比分
            {
                BattleShareData.LastVerifyServerTeamData = replyData[1];
            }
            GameMgr.Instance.LocalPlayerInfo.SceneMgr.StartedBattle = true;
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_BATTLE_START_DUNGEON, result));
        }
        else
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_BATTLE_START_DUNGEON, result));
        }
        
    }

    /// <summary>
    /// Resets StartedBattle before sending, so a new start is allowed whatever the reply.
    /// ChallangeResource settles through end_challenge_scene. Every other type uses balance_scene,
    /// which also sends the last battle verification data only for a win on a stage with CheckLevel
    /// 2 or more; won 1 with CheckLevel 1 sends null. The team sent is the one registered for the
    /// current scene item's type.
    /// </summary>
    public void RequestEndDungeon(int starAcquired, int won)
    {
        if (mbRequesting)
            return;

        GameMgr.Instance.LocalPlayerInfo.SceneMgr.StartedBattle = false;

        mbRequesting = true;

        LocalPlayerInfoData local = GameMgr.Instance.LocalPlayerInfo;


        mStarAcquired = starAcquired;
        mWon = won;
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_CONNECTION_EVENT, OnNetStateOfEndDungeon);

        if (Type == (int)DungeonSceneType.ChallangeResource) //BT挑战场直接使用结算
        {
            ProtocolProxy.Request<ProtoEndDungeon>("end_challenge_scene",
                new object[]
                    {
                        Type, ScreenId, Id, starAcquired, won, mToken,
                        local.TeamMgr.GetTeamByType(local.SceneMgr.CurSceneItem.Type)
                    }, OnProtoEndScene);
        }
        else
        {
            ProtocolProxy.Request<ProtoEndDungeon>("balance_scene",
                new object[]
                    {
                        Type, ScreenId, Id, starAcquired, won, mToken,
                        local.TeamMgr.GetTeamByType(local.SceneMgr.CurSceneItem.Type),
                        won <= 0 || CheckLevel < 2 ? null : LogicBattleRecorder.LastBattleVerifyParam
                    }, OnProtoEndScene);
        }
    }

    /// <summary>
    /// On success, it copies level, experience, gold, stamina and ship coin from the reply into the
    /// local player and routes items and fellows to the reward processors. Progress updates happen
    /// only when mWon is 1. EID_BATTLE_END_DUNGEON is dispatched for every result code.
    /// </summary>
    void OnProtoEndScene(ProtoEndDungeon response)
    {
        mbRequesting = false;
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_CONNECTION_EVENT, OnNetStateOfEndDungeon);

        if (response.Result == 0)
        {
            LocalPlayerInfoData local = GameMgr.Instance.LocalPlayerInfo;
            SceneItem sceneItem = local.SceneMgr.CurSceneItem;
            local.BattleResult.UpdateResult(this, mStarAcquired, response.lv, response.exp, response.golds, response.items, response.fellows, response.ship_coin, null, response.gala_drop_items);
            local.CurrentExp = response.exp;
            local.Gold = response.golds;
            local.Level = response.lv;
            local.CurrentStamina = response.stamina;
            local.StaminaTimeClock.LastTimeSeconds = response.stamina_time + 1;
            local.ShipFame = response.ship_coin;

            RewardProcess.ProcessReward(RewardFrom.EndDungeon, response.items, false);
            RewardProcess.ProcessReward(RewardFrom.EndDungeon, response.gala_drop_items, false);
            RewardProcess.ProcessFellows(response.fellows);

            if (mWon == 1)
            {
                // Computed before HasPassed is overwritten, so it records whether this win is the
                // first clear.
                bool justPass = HasPassed < (int)EHasPassed.EHP_Complete;
                if (justPass)
                {
                    GameMgr.Instance.submitFreeGameData("PassDungeon", this.Id.ToString());
                }

                HasPassed = 1;

                if (Type == (int)DungeonSceneType.Elite || Type == (int)DungeonSceneType.Resource || Type == (int)DungeonSceneType.Equip ||
                    Type == (int)DungeonSceneType.MetalCity || Type == (int)DungeonSceneType.SellGoods || Type == (int)DungeonSceneType.GoldHideout)
                {
                    // The reply's cnt is taken as the remaining count: RushMax 3 with cnt 1 gives
                    // Rushed 2.
                    Rushed = RushMax - response.cnt;
                }
                else if(Type == (int)DungeonSceneType.ChallangeResource)
                {
                    GameMgr.Instance.LocalPlayerInfo.SceneMgr.ChallengeMgr.RestChallengeTime = response.cnt;
                }
                // The scene total must be updated before Star changes, because the difference uses
                // the old value: Star 1 with 3 acquired adds 2 to the scene.
                if (mStarAcquired > Star)
                {
                    sceneItem.Star += mStarAcquired - Star;
                    Star = mStarAcquired;
                }
                // Asks the server to open the next scene id only on a first clear that completes
                // the scene, and only if that scene is not already known locally.
                if (justPass 
                    && sceneItem.HasPassed
                    && local.SceneMgr.GetSceneItem(sceneItem.Type, sceneItem.Id + 1) == null)
                {
                    local.SceneMgr.RequestOpenNewScene(sceneItem.Type, sceneItem.Id + 1);
                    if (Type == (int)DungeonSceneType.ChallangeResource)
                    {
                        local.SceneMgr.ResetDictGotSceneFlags(sceneItem.Type);
                    }
                }

                // CurrentTurn advances only when this stage's Turn equals it, so replaying an
                // earlier stage does not move it.
                if (Type == (int)DungeonSceneType.Normal || Type == (int)DungeonSceneType.Elite)
                {
                    // remember pass times in current turn
                    if (Turn == local.SceneMgr.CurrentTurn)
                    {
                        local.SceneMgr.CurrentTurn += 1;
                    }
                }
            }
        }

        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_BATTLE_END_DUNGEON, response.Result));
    }

    /// <summary>
    /// Removes itself and clears the pending flag, so a lost settlement reply does not block later
    /// requests.
    /// </summary>
    void OnNetStateOfEndDungeon(CoreEvent evt)
    {
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_CONNECTION_EVENT, OnNetStateOfEndDungeon);

        mbRequesting = false;
    }

    /// <summary>
    /// Settles an active-resource stage, sending scale along with the usual fields. Unlike
    /// RequestEndDungeon, it registers no connection listener, so only OnProtoBalanceActiveScene
    /// clears mbRequesting.
    /// </summary>
    public void RequestEndResourceDungeon(int starAcquired, int won, int scale)
    {
        if (mbRequesting)
            return;

        GameMgr.Instance.LocalPlayerInfo.SceneMgr.StartedBattle = false;

        mbRequesting = true;

        LocalPlayerInfoData local = GameMgr.Instance.LocalPlayerInfo;

        mStarAcquired = starAcquired;
        mWon = won;

        ProtocolProxy.Request<ProtoBalanceActiveScene>("balance_active_scene",
                new object[]
                    {
                        Type, ScreenId, Id, starAcquired, won, scale, mToken,
                        local.TeamMgr.GetTeamByType(local.SceneMgr.CurSceneItem.Type)
                    }, OnProtoBalanceActiveScene);
    }

    /// <summary>
    /// On success, it updates player stats and rewards, and a win adds one to the current scene's
    /// entry count. An RPC error forces a reconnect and dispatches no event. Any other code shows a
    /// dialog with the code and dispatches the end event.
    /// </summary>
    void OnProtoBalanceActiveScene(ProtoBalanceActiveScene response)
    {
        mbRequesting = false;

        if (response.Result == 0)
        {
            LocalPlayerInfoData local = GameMgr.Instance.LocalPlayerInfo;

            local.BattleResult.UpdateResult(this, mStarAcquired, response.lv, response.exp, response.golds, response.items, response.fellows, 0,null,null);
            local.CurrentExp = response.exp;
            local.Gold = response.golds;
            local.Level = response.lv;
            local.CurrentStamina = response.stamina;
            local.StaminaTimeClock.LastTimeSeconds = response.stamina_time + 1;
            RewardProcess.ProcessReward(RewardFrom.BalanceActiveScene, response.items, false);
            RewardProcess.ProcessFellows(response.fellows);

            if (mWon == 1)
            {
                local.SceneMgr.CurSceneItem.HaveEnterTimes++;
            }

            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_BATTLE_END_DUNGEON, response.Result));
        }
        else if (response.Result == ProtoErrorDefine.SERVER_RPC_ERR)
        {
            GameMgr.Instance.rpc.CallReconnect = true;
            GameMgr.Instance.rpc.MessageDisConnect();
        }
        else
        {
            UIManager.Instance.MessageDialog(string.Format(KeywordsMgr.T("MSG_DUNGEON_END"), response.Result),
                KeywordsMgr.T("BTN_YES"),
                KeywordsMgr.T("BTN_NO"),
                (btnID) =>
                {
                    // Button 1 turns off story mode in the Lua StoryPara table and runs the Lua
                    // quit-to-main-scene call.
                    if (btnID == 1)
                    {
                        LuaInterface.LuaTable luaTable = LuaScriptMgr.Instance.GetLuaTable("StoryPara");

                        luaTable["storyMode"] = false;
                        LuaScriptMgr.Instance.DoString("BattleStartEndMgr:QuitToMainScene()");
                    }
                }
                );
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_BATTLE_END_DUNGEON, response.Result));
        }
    }

    /// <summary>
    /// Requests a multi-run challenge of count runs. The ENABLE_REWARD_PROCESSOR switch picks the
    /// typed protocol path or the raw JSON RPC, each with its own callback.
    /// </summary>
    public void RequestSuperResourceDungeon(int count)
    {
        if (mbRequesting)
            return;

        mbRequesting = true;

        if (RewardProcess.ENABLE_REWARD_PROCESSOR)
        {
            ProtocolProxy.Request<ProtoActiveSuperChallenge>("active_super_challenge",
                new object[]
                    {
                        Type, ScreenId, Id, count
                    }, OnProtoActiveSuperChallenge);
        }
        else
        {
            GameMgr.Instance.rpc.DesCall("active_super_challenge",
                                 new object[]
                                     {
                                         Type, ScreenId, Id, count
                                     }, OnRequestSuperResourceDungeon);            
        }
    }

    /// <summary>
    /// On success, it sets the entry count to the scene's attack count, hands the items to the
    /// reward processor with a quality sort, and copies player stats from the reply. An RPC error
    /// triggers a reconnect and returns without dispatching the end event.
    /// </summary>
    void OnProtoActiveSuperChallenge(ProtoActiveSuperChallenge response)
    {
        mbRequesting = false;

        if (response.Result == 0)
        {
            // SceneMgr 中已经更改 CurrentStamina, 在这里必须重新设置
            GameMgr.Instance.LocalPlayerInfo.SceneMgr.CurSceneItem.HaveEnterTimes 
                = GameMgr.Instance.LocalPlayerInfo.SceneMgr.CurSceneItem.AttackTimes;

            RewardProcess.ProcessReward(RewardFrom.ActiveSuperChallenge,
                response.items,
                true,
                null,
                null,
                (itemsForSort) =>
                {
                    // Sorts in place by descending item Quality, swapping whenever an earlier item
                    // has lower quality. Qualities [2, 5, 3] become [5, 2, 3], then [5, 3, 2].
                    for (int i = 0; i < itemsForSort.Length - 1; i++)
                    {
                        for (int j = i + 1; j < itemsForSort.Length; j++)
                        {
                            ItemTable orgItem = DataTableMgr.Instance.GetItemTable(itemsForSort[i].item_id);
                            ItemTable desItem = DataTableMgr.Instance.GetItemTable(itemsForSort[j].item_id);

                            if (orgItem.Quality < desItem.Quality)
                            {
                                ProtoItemInfo tempItem = itemsForSort[i];
                                itemsForSort[i] = itemsForSort[j];
                                itemsForSort[j] = tempItem;
                            }
                        }
                    }
                }
                );

            LocalPlayerInfoData local = GameMgr.Instance.LocalPlayerInfo;

            local.Level = response.lv;
            local.CurrentExp = response.exp;
            local.Gold = response.golds;
            local.Credit = response.credits;
            local.CurrentStamina = response.stamina;
            local.StaminaTimeClock.LastTimeSeconds = response.stamina_time + 1;
        }
        else if (response.Result == ProtoErrorDefine.SERVER_RPC_ERR)
        {
            GameMgr.Instance.rpc.CallReconnect = true;
            GameMgr.Instance.rpc.MessageDisConnect();
            return;
        }
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_BATTLE_END_DUNGEON, response.Result));
    }

    /// <summary>
    /// Parses a positional reply: data[0] holds items, data[1] to data[6] hold level, experience,
    /// gold, credit, stamina and the stamina timer, and data[7] holds equipment. Only on success
    /// does it build the reward list, sort it by quality, show it in a popup and dispatch the end
    /// event. An RPC error reconnects without dispatching.
    /// </summary>
    void OnRequestSuperResourceDungeon(JSONObject response)
    {
        mbRequesting = false;

        int result = (int)response[0].n;
        if (result == 0)
        {
            JSONObject replyData = response[1];
            JSONObject itemsJson = replyData[0];
            JSONObject equipsJson = replyData[7];
            LocalPlayerInfoData local = GameMgr.Instance.LocalPlayerInfo;

            List<VirtualItem> vitems = new List<VirtualItem>();
            if (itemsJson != null && itemsJson.Count > 0)
            {
                for (int i = 0; i < itemsJson.Count; i++)
                {
                    VirtualItem item = VirtualItem.Creator((int)itemsJson[i][1].n, (int)itemsJson[i][0].n,
                                                           (int)itemsJson[i][2].n);
                    VirtualItem show = VirtualItem.Creator(item.ID);
                    // The displayed gain is the server's total minus the quantity held before
                    // SetItem runs below: holding 4 with a reported total of 7 shows 3. Swapping
                    // these two steps would show 0.
                    show.Count = item.Count - local.Inventory.GetItemQuantity(item.ID);
                    vitems.Add(show);
                    local.Inventory.SetItem(item);
                }
            }

            if (equipsJson != null && equipsJson.Count > 0)
            {
                for (int i = 0; i < equipsJson.Count; i++)
                {
                    // Each equipment entry is one piece with a count of 1, added to the player's
                    // equipment as well as to the popup list.
                    EquipItemNew item = new EquipItemNew((int)equipsJson[i][1].n, (int)equipsJson[i][0].n, 1);
                    item.Count = 1;
                    vitems.Add(item);

                    GameMgr.Instance.LocalPlayerInfo.Equip.AddEquipItem(equipsJson[i][0].n, (int)equipsJson[i][1].n);
                }
            }

            local.Level = (int)replyData[1].n;
            local.CurrentExp = (int)replyData[2].n;
            local.Gold = (int)replyData[3].n;
            local.Credit = (int)replyData[4].n;
            local.CurrentStamina = (int)replyData[5].n;
            local.StaminaTimeClock.LastTimeSeconds = replyData[6].n + 1;

            // The sorted list replaces vitems before display, so the popup shows the sorted order.
            vitems = local.Inventory.SortItemByQuaily(vitems);

            UIManager.Instance.MessagePopupGet(vitems);

            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_BATTLE_END_DUNGEON, result));

            vitems.Clear();
            vitems = null;
        }
        else if (result == ProtoErrorDefine.SERVER_RPC_ERR)
        {
            GameMgr.Instance.rpc.CallReconnect = true;
            GameMgr.Instance.rpc.MessageDisConnect();
            return;
        }
        else
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_BATTLE_END_DUNGEON, result));
        }
    }

    /// <summary>
    /// 返回当前monsterId对应的类型ID
    /// 场景列表种，有显示怪物；
    /// </summary>
    /// <param name="monsterId"></param>
    /// <returns></returns>
    public int GetShowShowMonster(int monsterId)
    {
        // Resolves the id through the NPC table to an NPC id, then through the role table to its
        // ActorType, and caches the answer. Ids of 0 or less and failed lookups return 0 and are
        // not cached, so they repeat the table lookups on every call.
        int type = 0;
        if (m_EnemyList.TryGetValue(monsterId, out type))
        {
            return type;
        }
        if (monsterId > 0)
        {
            NpcTable npc = DataTableMgr.Instance.GetNpcTable(monsterId);
            if (npc != null)
            {
                int npcId = npc.NpcId;
                RoleTable role = DataTableMgr.Instance.GetRoleTable(npcId);
                if (role != null)
                {
                    int actorType = role.ActorType;
                    m_EnemyList.Add(monsterId,actorType);
                    return actorType;
                }
            }
        }
        return 0;
    }
}
