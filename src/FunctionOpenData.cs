/*
 * Defines numeric function IDs and a registry that loads one FunctionItem per key of the
 * function_open table. The registry answers unlock checks and descriptions and opens the UI page
 * for a function. An ID missing from the registry gets a freshly built FunctionItem that is not
 * stored, instead of a failure. OpenFunctionPage picks a page ID and JSON parameters per function.
 * For the elite and common dungeons it goes through the Lua world-map manager and events, then
 * ends with a shared step that adds a skip flag and an optional item to find. GetFunctionID maps
 * scene-open types to these IDs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using LuaInterface;

/// <summary>
/// Values are the keys of AllData and the function_open table. Challenge and TheWorldOfAdventure
/// hold the same value, so either name selects the same row and the same switch case.
/// </summary>
public class FunctionID
{
    public const int Shop               = 101;
    public const int Arena              = 102; /*竞技场游戏*/
    public const int Ship               = 103; /*商船*/
    public const int ShipPlay           = 104;
    public const int Guild              = 105; /*战队*/
    public const int Tavern             = 106; /* 小酒馆 */
    public const int Gem                = 107;
    public const int Task               = 108;
    public const int Bag                = 109;

    public const int EquipUp            = 110;
    public const int EquipRefine        = 111;
    public const int FellowPotential    = 112;
    public const int EliteDungeon       = 114;
    public const int Challenge = 115;     // 试练航道

    public const int TheWorldOfAdventure  = 115; //冒险世界
    public const int TeamPos2           = 117;
    public const int TeamPos3           = 118;
    public const int TeamPos4           = 119;
    public const int TeamPos5           = 120;

    public const int CommonDungeon      = 121;
    public const int EquipResourceDungeon = 123;

    public const int WorldExplore = 124;   //世界探险

    public const int FellowReset        = 125;   //武将重选
    public const int BadgeSystem        = 126;   //勋章系统

    public const int TreasurePlay       = 127;   //寻宝
    public const int SeaBattleActivity  = 128;     //大航海活动
    public const int ExpResourceDungeon = 129;     //经验副本（旧）
    public const int CoinResourceDungeon= 130;     //金币副本（旧）
    public const int TreasureShipGame   = 131;     //寻宝
    public const int CrossServiceArena  = 132;     //跨服竞技场（天下第一武道会）
    public const int Adjutant           = 133;     //副官系统
    public const int Expedition         = 135;     //讨伐行动
    public const int CrossServiceResource = 136;   //跨服资源本
    public const int GuildCopy          = 137;     //战队副本（PVE）
    public const int GuildCopyPvP       = 138;     //战队副本（PVP）
    public const int MAGICCLASH         = 142;     //魔力碰撞
    public const int GOLDCLASH          = 139;     //黄金矿场
    public const int QuickBattle        = 141;     //快速战斗
    public const int BookBuff           = 143;
    public const int Book               = 144;
    public const int QuickExplore       = 145;     // 快速探险
    public const int WholeFamily        = 146;     // 开龙门
}

public class FunctionOpenData
{
    /// <summary>
    /// Function ID to item, filled from the table; entries are never removed here.
    /// </summary>
    public Dictionary<int, FunctionItem> AllData = new Dictionary<int, FunctionItem>();
    public FunctionOpenData()
    {
        // The table is read once at construction; a later GetFunctionOpenData call keeps the item
        // already stored for each ID.
        GetFunctionOpenData();
    }

    /// <summary>
    /// 获取功能开放表
    /// </summary>
    public void GetFunctionOpenData()
    {
        Dictionary<int, TableBase> mData = DataTableMgr.Instance.GetTableByName("function_open");
        // When the table is missing, AllData stays empty and every check falls back to a fresh
        // FunctionItem.
        if (mData != null)
        {
            foreach (var kvp in mData)
            {
                FunctionItem item = new FunctionItem(kvp.Key);
                AddFunctionItem(kvp.Key, item);
            }
        }
    }

    /// <summary>
    /// 打开对应HUD功能界面
    /// </summary>
    /// <param name="id"></param>
    public void OpenFunctionPage(int functionId, int arg = 0, int itemID = 0)
    {
        int pageId = 0;
        JSONObject param = null;

        // A function ID with no case leaves pageId at 0, so no page opens.
        switch (functionId)
        {
            case FunctionID.Shop:
                 pageId = UIPageIDs.PAGE_ID_SHOP;
                 param = new JSONObject();
                 // For the shop, arg is passed through as the shop type.
                 param.AddField("shopType", arg);
                break;

            case FunctionID.Task:
                param = new JSONObject();
                param.AddField("questType", 1);
                pageId = UIPageIDs.PAGE_ID_TASK;
                break;
            case FunctionID.Guild:
                // arg 3 opens the PVP copy page with hideAll, arg 2 opens the PVE page with no
                // extra field, and any other arg opens the guild page with hideAll.
                if (arg == 3) //战队副本PVP
                {
                    param = new JSONObject();
                    param.AddField("hideAll", true);
                    pageId = PageDefine.GUILD_COPY_PVP;
                }
                else if( arg == 2 ) // 战队副本PVE
                {
                    pageId = UIPageIDs.PAGE_ID_GUILD_INSTANCE_GO;
                }
                else
                {
                    param = new JSONObject();
                    param.AddField("hideAll", true);
                    pageId = UIPageIDs.PAGE_ID_GUILD;
                }
                break;
            case FunctionID.Tavern:
                pageId = PageDefine.TAVERN_PAGE;
                break;
            case FunctionID.ShipPlay:
                // Needs the local player's ship trade data. A state past lifting anchor opens the
                // anchor page; otherwise the charge page opens.
                ShipTradeData tradeData = GameMgr.Instance.LocalPlayerInfo.Ship.ShipTrade;
                if (tradeData.TradeState > ShipTradeData.TRADE_SHIP_STATE.TRADE_SHIP_STATE_LIFTING_ANCHOR)
                {
                    pageId = PageDefine.SHIP_TRADE_ANCHOR;
                }
                else
                {
                    pageId = PageDefine.SHIP_TRADE_CHARGE;
                }
                break;
            case FunctionID.Gem:
                pageId = PageDefine.GEM_INTERNSHIP_ROOM;
                break;
            case FunctionID.Arena:
                pageId = UIPageIDs.PAGE_ID_ARENA_MAIN;
                break;
            case FunctionID.TreasurePlay:
                pageId = UIPageIDs.PAGE_ID_TREASURE_PLAY_CHOOSE_ISLAND;
                param = new JSONObject();
                param.AddBoolField("HideTeamBtn", true);
                break;
            case FunctionID.Challenge:      //试炼航道
                pageId = UIPageIDs.PAGE_ID_CHALLENGE;
                break;

            case FunctionID.SeaBattleActivity:
                pageId = UIPageIDs.PAGE_ID_SEA_BATTLE_ACTIVITY;
                break;
            case FunctionID.TreasureShipGame:
                pageId = UIPageIDs.PAGE_ID_TREASURE_SHIP_GAME;
                break;
            case FunctionID.CoinResourceDungeon:
                pageId = UIPageIDs.PAGE_ID_RESOURCE_DUNGEON;
                param = new JSONObject();
                param.AddField("sceneType", (int)SceneType.COIN_DUNGEON);
                break;
            case FunctionID.ExpResourceDungeon:
                pageId = UIPageIDs.PAGE_ID_RESOURCE_DUNGEON;
                param = new JSONObject();
                param.AddField("sceneType", (int)SceneType.EXP_DUNGEON);
                break;
            case FunctionID.EliteDungeon:
                // No page ID is set here. In the main city the Lua manager is loaded, its
                // SceneType is set to 2 and the key-map event is dispatched. Elsewhere all pages
                // close, and the back-to-city event fires only when the stored SceneType is 1.
                if (GameMgr.Instance.IsInMainCity)
                {
                    LuaScriptMgr.Instance.DoFile("wmap/WorldMapUnLockMgr");
                    LuaInterface.LuaTable unLockMgr = LuaScriptMgr.Instance.GetLuaTable("WorldMapUnLockMgr");
                    unLockMgr["SceneType"] = 2;
                    EventMgr.Instance.DispatchEvent(new CoreEvent(EVENT_TYPE.ON_KEYMAP_OPENED, 0));
                }
                else
                {
                    UIManager.Instance.CloseAllPage();
                    // This branch does not load the Lua file, so it relies on WorldMapUnLockMgr
                    // already holding a SceneType value that int.Parse can read.
                    LuaInterface.LuaTable unLockMgr = LuaScriptMgr.Instance.GetLuaTable("WorldMapUnLockMgr");
                    int SceneType = int.Parse(unLockMgr["SceneType"].ToString());
                    if (SceneType == 1)
                    {
                        EventMgr.Instance.DispatchEvent(new CoreEvent(EVENT_TYPE.ON_BACK_TO_CITY_CLICK, 0));
                    }
                }
                break;
            case FunctionID.WorldExplore:
                pageId = UIPageIDs.PAGE_ID_EXPLORE;

                break;
            case FunctionID.MAGICCLASH:
                pageId = UIPageIDs.PAGE_ID_MAGICCLASH;
                param = new JSONObject();
                param.AddField("sceneType", (int)SceneType.CLASH_TYPE_MAGIC);
                break;
            case FunctionID.GOLDCLASH:
                pageId = UIPageIDs.PAGE_ID_GOLDCLASH;
                param = new JSONObject();
                param.AddField("sceneType", (int)SceneType.CLASH_TYPE_GOLD);
                break;

            case FunctionID.CommonDungeon:
                // Mirrors the elite case with the values swapped: it sets SceneType 1, and when
                // outside the city it returns only if the stored value is 2.
                if (GameMgr.Instance.IsInMainCity)
                {
                    LuaScriptMgr.Instance.DoFile("wmap/WorldMapUnLockMgr");
                    LuaInterface.LuaTable unLockMgr = LuaScriptMgr.Instance.GetLuaTable("WorldMapUnLockMgr");
                    unLockMgr["SceneType"] = 1;
                    EventMgr.Instance.DispatchEvent(new CoreEvent(EVENT_TYPE.ON_KEYMAP_OPENED, 0));
                }
                else
                {
                    UIManager.Instance.CloseAllPage();
                    LuaInterface.LuaTable unLockMgr = LuaScriptMgr.Instance.GetLuaTable("WorldMapUnLockMgr");
                    int SceneType = int.Parse(unLockMgr["SceneType"].ToString());
                    if (SceneType == 2)
                    {
                        EventMgr.Instance.DispatchEvent(new CoreEvent(EVENT_TYPE.ON_BACK_TO_CITY_CLICK, 0));
                    }
                }
                break;
        }
        if (pageId != 0)
        {
            // Every opened page gets a JSONObject with skip set to true; findItemID is added only
            // when itemID is nonzero.
            if (param == null)
                param = new JSONObject();
            if (itemID != 0)
                param.AddField("findItemID", itemID);
            param.AddField("skip", true);
            UIManager.Instance.OpenPage(pageId, param);
        }
    }

    void AddFunctionItem(int id, FunctionItem item)
    {
        // The first item stored for an ID wins, yet the passed item is still marked Completed when
        // UnLocked is true at load time.
        if (!AllData.ContainsKey(id))
        {
            AllData.Add(id, item);
        }

        if (item != null && item.UnLocked())
        {
            item.Completed = true;
        }
    }

    public bool CheckFunction(int id)
    {
        FunctionItem mItem;
        if (!AllData.TryGetValue(id, out mItem))
        {
            mItem = new FunctionItem(id);
        }

        // QuickBattle is checked with UnLockedForOr; every other ID uses UnLocked.
        if (id == FunctionID.QuickBattle)
        {
            return mItem.UnLockedForOr();
        }
        return mItem.UnLocked();
    }

    public FunctionItem GetFunctionItem(int type)
    {
        if (AllData.ContainsKey(type))
            return AllData[type];
        return null;
    }

    public bool CheckShopFunction(int type)
    {
        FunctionItem mItem;
        int mType = FunctionID.Shop;
        // Coin shops are gated by the Arena function, gem shops by Gem, and guild shops by Guild;
        // any other shop type falls back to the Shop function.
        switch (type)
        {
            case (int)SHOP_TYPE.SHOP_TYPE_COIN:
                mType = FunctionID.Arena;
                break;
            case (int)SHOP_TYPE.SHOP_TYPE_GEM://宝箱商店
                mType = FunctionID.Gem;
                break;
            case (int)SHOP_TYPE.SHOP_TYPE_GUILD:      //战队商店
                mType = FunctionID.Guild;
                break;
            default:
                break;
        }

        if (!AllData.TryGetValue(mType, out mItem))
        {
            mItem = new FunctionItem(mType);
        }
        return mItem.UnLocked();
    }

    /// <summary>
    /// The three description methods share the same fallback and differ only in which FunctionItem
    /// text they return.
    /// </summary>
    public string FunctionUnLockDes(int id)
    {
        FunctionItem mItem;
        if (!AllData.TryGetValue(id, out mItem))
        {
            mItem = new FunctionItem(id);
        }

        return mItem.UnLockDes();
    }

    public string FunctionSpecUnLockDes(int id)
    {
        FunctionItem mItem;
        if (!AllData.TryGetValue(id, out mItem))
        {
            mItem = new FunctionItem(id);
        }

        return mItem.UnLockShortDes();
    }

    public string FunctionUnLockDesWithFun(int id)
    {
        FunctionItem mItem;
        if (!AllData.TryGetValue(id, out mItem))
        {
            mItem = new FunctionItem(id);
        }

        return mItem.UnLockShortDesWithFun();
    }

    /// <summary>
    /// 找到需要进行提示的功能
    /// </summary>
    public FunctionItem TryGetShowTip()
    {
        // Returns the first item wanting a tip in Dictionary enumeration order, which decides the
        // choice when several qualify; null when none do.
        foreach (var kvp in AllData)
        {
            if (kvp.Value.NeedShowTip())
            {
                return kvp.Value;
            }
        }
        return null;
    }

    public int GetFunctionID(int type)
    {
        int functionId = 0;
        switch (type)
        {
            case (int)SCENE_OPEN_TYPE.EXP_DUNGEON:    //经验副本
                functionId = FunctionID.ExpResourceDungeon;
                break;
            case (int)SCENE_OPEN_TYPE.COIN_DUNGEON:    //金币副本
                functionId = FunctionID.CoinResourceDungeon;
                break;
            case (int)SCENE_OPEN_TYPE.ELITE_NOMAL:         //精英关卡
                functionId = FunctionID.EliteDungeon;
                break;

            case (int)SCENE_OPEN_TYPE.WORLD_MAP:         //世界探险
                functionId = FunctionID.WorldExplore;
                break;

            case (int)SCENE_OPEN_TYPE.ARENA:    //竞技场
                functionId = FunctionID.Arena;
                break;

            case (int)SCENE_OPEN_TYPE.DUNGEON_PVE_QUOTE:    //勇闯名将堂
                functionId = FunctionID.CommonDungeon;
                break;

            case (int)SCENE_OPEN_TYPE.TREASURE_SHIP:    //寻宝
                functionId = FunctionID.TreasurePlay;
                break;
            // Both sea-war scene types map to the same function.
            case (int)SCENE_OPEN_TYPE.SEA_WAR:
            case (int)SCENE_OPEN_TYPE.SEA_WAR_PVP:    //大航海活动
                functionId = FunctionID.SeaBattleActivity;
                break;
            case (int)SCENE_OPEN_TYPE.CHALLENGE:    //试炼航道
                functionId = FunctionID.Challenge;
                break;

            case (int)SCENE_OPEN_TYPE.EXPEDITION:
                functionId = FunctionID.Expedition;
                break;
            case (int)SCENE_OPEN_TYPE.CROSS_RESOURCE_EXP_DUNGEON:
                functionId = FunctionID.CrossServiceResource;
                break;
            case (int)SCENE_OPEN_TYPE.CLASH_TYPE_GOLD:
                functionId = FunctionID.GOLDCLASH;//金币
                break;
            case (int)SCENE_OPEN_TYPE.CLASH_TYPE_MAGIC:
                functionId = FunctionID.MAGICCLASH;//魔币
                break;
        }

        // Scene types with no case return 0.
        return functionId;
    }
}
