/*
 * Keeps one shared cache of red-dot badge objects and drives the on-screen dot GameObjects from
 * their state. A numeric red-point id selects a factory from a registry filled at construction.
 * Points are created lazily on the first query, cached by id and host key, and re-evaluated on
 * each later query. The AddRedPoint family clones a template from the UI root under a parent,
 * places it using a per-id offset read from a data table or from the point itself, and switches it
 * on or off from the point's status. Dispose and CleanData dispose every cached point and drop the
 * singleton, so the next Instance read starts from scratch.
 */
#region Namespace
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;
#endregion

/// <summary> 红点管理器 </summary>
public class RedPointMgr
{
    #region Field

    /// <summary>
    /// Singleton backing field. It stays null until Instance is first read. Dispose and CleanData
    /// set it back to null, so the next read builds a fresh manager with empty caches and a new
    /// registry.
    /// </summary>
    private static RedPointMgr s_Instance;

    // 红包Dictionary<获取指定hostID的红点,当前自定义红点>(获取Widget节点)
    private Dictionary<int /*hostID*/,
    Dictionary<int, BaseRedPoint> /*红点对象*/> mUIRedPointDic = new Dictionary<int, Dictionary<int, BaseRedPoint>>();

    // 红包为long类型HostID的Dictionary<获取指定hostID的红点,当前自定义红点>
    private Dictionary<int /*hostID*/,
        Dictionary<long, BaseRedPoint> /*红点对象*/> mUILongHostIDRedPointDic = new Dictionary<int, Dictionary<long, BaseRedPoint>>();

    /// <summary>
    /// Factory signature stored per id. CreateRedPoint invokes it and hands the result to the
    /// caches, so a factory that returns null makes its id behave as if unregistered.
    /// </summary>
    public delegate BaseRedPoint RedPointCreator();
    /// <summary>
    /// Registry from red-point id to factory, filled by RegisterRedPoints in the constructor. An id
    /// missing here yields no point, a hidden dot, and a zero offset when the data table also has
    /// no row for it.
    /// </summary>
    private Dictionary<int, RedPointCreator> mRedPointCreators = new Dictionary<int, RedPointCreator>();

    #endregion Field

    #region Constructor

    /// <summary>
    /// Protected, so outside code gets the manager only through Instance. The registry is rebuilt
    /// here, so every instance created after a Dispose starts with a full factory map.
    /// </summary>
    protected RedPointMgr()
    {
        mRedPointCreators.Clear();
        // Field initializers run before this body, so the registry dictionary already exists when
        // RegisterRedPoints adds to it.
        RegisterRedPoints();
    }

    #endregion Constructor

    #region Property

    /// <summary>
    /// Lazily creates the manager on first read. There is no lock around the null check.
    /// </summary>
    public static RedPointMgr Instance
    {
        get
        {
            // After Dispose or CleanData has reset the field, this branch runs again and yields a
            // manager with empty caches, so previously cached points are never reused.
            if (null == s_Instance)
            {
                s_Instance = new RedPointMgr();
            }
            return s_Instance;
        }
    }

    #endregion Property

    #region Public Method

    // 清除数据
    public static void Dispose()
    {
        // Returns without touching Instance, which would otherwise construct a manager just to
        // tear it down.
        if (null == s_Instance)
        {
            return;
        }
        // CleanData also nulls s_Instance before its Lua checks. The assignment below keeps the
        // reset explicit here.
        s_Instance.CleanData();

        s_Instance = null;
    }

    /// <summary>
    /// Disposes every cached point in both host maps, then clears and nulls both maps and the
    /// factory registry. After this the object cannot answer queries, and callers must go back
    /// through Instance, which builds a replacement because the singleton field is reset below.
    /// </summary>
    public void CleanData()
    {
        // 清除掉红点界面的数据
        foreach (var a in mUIRedPointDic)
        {
            // Walks every host entry under each id, including the key-0 entries that hold hostless
            // points.
            foreach (var b in a.Value)
            {
                b.Value.Dispose();
            }
        }
        mUIRedPointDic.Clear();
        mUIRedPointDic = null;

        // The long-host map is separate from the int map, so its points need their own dispose
        // pass.
        foreach (var a in mUILongHostIDRedPointDic)
        {
            foreach (var b in a.Value)
            {
                b.Value.Dispose();
            }
        }
        mUILongHostIDRedPointDic.Clear();
        mUILongHostIDRedPointDic = null;

        // Dropping the registry means this object can no longer create points; only a new instance
        // registers the factories again.
        mRedPointCreators.Clear();
        mRedPointCreators = null;

        // Cleared before the Lua checks, so an early return never leaves this emptied instance in
        // place.
        s_Instance = null;

        // Without a Lua manager or a MainCity table the method returns here.
        if (LuaScriptMgr.Instance == null) return;

        // Looks up the global Lua table MainCity and then its Instance field. A missing table or
        // field ends the method without changing any Lua state.
        LuaTable t = LuaScriptMgr.Instance.GetLuaTable("MainCity");
        if (t == null) return;
        // The cast expects the Instance field, when set, to hold a Lua table.
        t = (LuaTable)t["Instance"];
        if (t != null)
        {
            // Sets the Lua-side bGetRedPointState flag to false once the C# caches are gone. This
            // happens only when both Lua tables exist.
            t["bGetRedPointState"] = false;
        }

        s_Instance = null;
    }

    // 安红点Id注册红点列表
    public void RegisterRedPoints()
    {
        // Every entry uses Dictionary.Add, so each id constant must have a distinct value, and
        // this method can run only once per instance. A repeated value or a second call throws
        // ArgumentException.
        mRedPointCreators.Add(ERedPointIDs.ERD_EQUIP_TOP, EquipRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_EQUIP_ITEM_LIST, EquipItemListRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_EQUIP_STRENGTH, EquipStrengthRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_EQUIP_UPGRADE, EquipUpgradeRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_EQUIP_REFINE, EquipRefineRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_EQUIP_BREAKTHROUGH, EquipBreakthroughRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_EQUIP_ENCHANT, EquipEnchantRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_FELLOW_TOP, FellowRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_FELLOW_ITEM_LIST_GREW, FellowItemRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_FELLOW_ITEM_LIST_COMBINE, FellowCombineRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_FELLOW_LEVEL_UP, FellowLevelUpRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_FELLOW_QUALITY_UP, FellowQualityUpRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_FELLOW_START_UP, FellowStarUpRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_FELLOW_SKILL_UP, FellowSkillUpRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_FELLOW_POTENTIAL_UP, FellowPotentialUpRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_FELLOW_ITEM_IN_TEAM, FellowItemInTeamRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_TEAM_TOP, TeamRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_TEAM_FELLOW, TeamFellowRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_TEAM_FELLOW_EQUIP, TeamFellowEquipRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_TEAM_BATTLE_TEAM, TeamBattleRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_INVENTORY_TOP, InventoryRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_INVENTORY_TAB, InventoryTabRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_TASK_TOP, TaskRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_TASK_TYPE, TaskTypeRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_TASK_BOX, TaskBoxRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_EMAIL_TOP, EmailRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_MAIL_ITEM, MailRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_GUILD_TRAIN_BUILDING, GuildTrainBuildingRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_GUILD_TASK_BUILDING, GuildTaskBuildingRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_GUILD_TASK_TAB, GuildTaskTabRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_GUILD_HONOR_HALL_BUILDING, GuildHonorHallBuildingRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_GUILD_HONOR_HALL_TAB, GuildHonorHallTabRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_MONTH_CARD_TOP, MonthCardRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_ARENA_HOUNOUR, ArenaHonourRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_ARENA_BOX, ArenaBoxRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_ARENA_RECORD, ArenaRecordRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_SHOP_GEM_BOX, ShopGemBoxRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_SHIP_ITEM, ShipItemRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_SHIP_LEVEL_UP, ShipLevelUpRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_SHIP_PART_STRENGTH, ShipPartStrengthRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_SHIP_UNLOCK, ShipUnlockRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_SHIP_ADVENTURE_LOG, ShipAdventureLogRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_SEVEN_DAY, SevenDayRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_SEVEN_DAY_DAY, SevenDayDayRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_SEVEN_DAY_TASK, SevenDayTaskRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_SEVEN_DAY_WELFARE, SevenDayWelfareRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_SEVEN_DAY_HALF_PRICE, SevenDayHalfPriceRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_PARTY_DAY, PartyDayRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_PARTY_DAY_DAY, PartyDayDayRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_PARTY_DAY_TASK, PartyDayTaskRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_PARTY_DAY_WELFARE, PartyDayWelfareRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_PARTY_DAY_HALF_PRICE, PartyDayHalfPriceRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_THIRD_WEEK, ThirdWeekRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_THIRD_WEEK_DAY, ThirdWeekDayRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_THIRD_WEEK_TASK, ThirdWeekTaskRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_THIRD_WEEK_WELFARE, ThirdWeekWelfareRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_THIRD_WEEK_HALF_PRICE, ThirdWeekHalfPriceRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_FOURTH_WEEK, FourthWeekRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_FOURTH_WEEK_DAY, FourthWeekDayRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_FOURTH_WEEK_TASK, FourthWeekTaskRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_FOURTH_WEEK_WELFARE, FourthWeekWelfareRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_FOURTH_WEEK_HALF_PRICE, FourthWeekHalfPriceRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_SIGN_IN, SignInRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_ACTIVITY_TOP, ActivityRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_ACTIVITY_TYPE_TAB, ActivityTabRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_FIRST_PAY_TOP, FirstPayTopRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_TREASURE_TOP, TreasureRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_TREASURE_LIST_COMBINE, TreasureCombineRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_TREASURE_LIST_GREW, TreasureListRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_WORLD_CHAPTER_BOX, WorldMapChapterBoxRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_MAIN_CITY_BUILDING_PUB, MainCityBuildingPubRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_MAIN_CITY_BUILDING_SHOP, MainCityBuildingShopRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_MAIN_CITY_BUILDING_GUILD, MainCityBuildingGuildRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_MAIN_CITY_BUILDING_ARENA, MainCityBuildingArenaRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_MAIN_CITY_BUILDING_SHIPYARD, MainCityBuildingShipyardRedPoint.Creator);
        // The EID_ constants share this registry with the ERD_ ones, so their numeric values must
        // not collide with each other either.
        mRedPointCreators.Add(ERedPointIDs.EID_DRAWCARD_GOLD, DrawCardGoldRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.EID_DRAWCARD_DIAMOND, DrawCardDiamondRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.EID_MAINSCREEN_DRAWCARD, MainScreenDrawCardRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.EID_MAINSCREEN_MYSTERYPUB, MainScreenMysteryPubRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.EID_MAINSCREEN_EQUIPPUB, MainScreenEquipPubRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.EID_CHAT_TOP, ChatRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.EID_TAB_CHAT, ChatTabRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.EID_PRIVATE_CHAT_PLAYER_TAB, ChatPlayerTabRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.EID_ADVENTURE_SWEEP_REWARD, AdventureSweepRewardRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.EID_ADVENTURE, AdventureRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.EID_ADVENTURE_SCENE_BOX, AdventureSceneBoxRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.EID_HAVE_RELATIONS_CAN_ACTIVE, HaveRelationsCanActiveRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.EID_RELATION_CAN_ACTIVE, RelationCanActiveRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_TEAM_GEM, TeamGemRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_TEAM_GEM_CHANGE, TeamGemChangeRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_TEAM_BADGE_LEVEL_UP, TeamBadgeLevelUpRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_EMBED_ACTIVITY_TOP, EmbedActivityRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_EMBED_ACTIVITY_TYPE_TAB, EmbedActivityTabRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_XIAO_WO_TOP, XiaoWoRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_GUILD_DUNGEON_BOX_TAB, GuildDungeonBoxTabRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_GUILD_DUNGEON_BOX, GuildDungeonBoxRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_BOOK, BookRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_BOOK_FELLOW, BookFellowRedPoint.Creator);
        mRedPointCreators.Add(ERedPointIDs.ERD_WISH, WishRedPoint.Creator);
    }

    #region 界面红点

    /// <summary> 添加 </summary>
    [NoToLua]
    public void AddRedPoint(GameObject parentGo, RectTransform rect, int type, int hostId, int hostId2, float scale)
    {
        // A null parent is a silent no-op: no dot is made, no status is evaluated and no point is
        // cached.
        if (null == parentGo) return;
        // Transform.Find with a plain name searches only direct children. When a child named
        // redpoint exists it is reused as it is, so the position and scale from the first call
        // stay even if later calls pass a different rect, type or scale.
        Transform Go = parentGo.transform.Find("redpoint");
        GameObject InstantGo = null;
        if (null == Go)
        {
            // Clones the template PointUIPage found under GameUIRoot. The clone keeps the
            // template's active state until the status check below sets it.
            GameObject RedPointGo = UnityEngine.GameObject.Find("GameUIRoot").transform.Find("PointUIPage").gameObject;
            if (null != RedPointGo)
            {
                InstantGo = GameObject.Instantiate(RedPointGo);
                // SetParent keeps the world pose by default, which is why the anchored position
                // and scale are written explicitly right after.
                InstantGo.transform.SetParent(parentGo.transform);
                // Naming the clone redpoint is what lets the Find above reuse it on the next call
                // instead of stacking a second dot.
                InstantGo.name = "redpoint";
                RectTransform t = InstantGo.transform.GetComponent<RectTransform>();
                RectTransform rt = rect;
                if (rect != null)
                {
                    // Base position is half the rect's size plus the type's offset. For example, a
                    // 100 by 40 rect with offset (-5, 3) gives (50 - 5, 20 + 3) = (45, 23). The z
                    // part is dropped on assignment to the two-dimensional anchored position.
                    t.anchoredPosition =new Vector3(rt.rect.width / 2, rt.rect.height / 2) + Instance.GetRedPointPositon(type);
                }
                else
                {
                    // Without a rect the dot sits on its anchor point, and the type's offset is
                    // not applied at all.
                    t.anchoredPosition = Vector3.zero;
                }
                // Logs the local position that the anchored value produced, not the anchored value
                // itself.
                Log.d("pos_x:{0},pos_y:{1}", t.localPosition.x, t.localPosition.y);
                // Only this overload scales the dot. A scale of 0.5 halves it, and 0 collapses it
                // to nothing even while active.
                t.localScale = Vector3.one * scale;
                t = InstantGo.transform.Find("Image").GetComponent<RectTransform>();
            }
        }
        else
        {
            InstantGo = Go.gameObject;
        }
        if (null != InstantGo)
        {
            // Uses the two-host check, so for ERD_ACTIVITY_TYPE_TAB both ids are packed into one
            // cache key there. The cached point is re-evaluated on every call, even when the dot
            // already existed.
            if (Instance.CheckRedPointStatus(type, hostId, hostId2))
            {
                InstantGo.SetActive(true);
            }
            else
            {
                InstantGo.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Same flow with a single int host and unit scale. Status comes from the int-host map, so it
    /// shares cached points with CheckRedPointStatus(id, hostId) for the same id and host.
    /// </summary>
    public void AddRedPoint(GameObject parentGo, RectTransform rect, int type, int hostId)
    {
        if (null == parentGo) return;
        Transform Go = parentGo.transform.Find("redpoint");
        GameObject InstantGo = null;
        if (null == Go)
        {
            GameObject RedPointGo = UnityEngine.GameObject.Find("GameUIRoot").transform.Find("PointUIPage").gameObject;
            if (null != RedPointGo)
            {
                InstantGo = GameObject.Instantiate(RedPointGo);
                InstantGo.transform.SetParent(parentGo.transform);
                InstantGo.name = "redpoint";
                RectTransform t = InstantGo.transform.GetComponent<RectTransform>();
                RectTransform rt = rect;
                if (rect != null)
                {
                    t.anchoredPosition = new Vector3(rt.rect.width / 2, rt.rect.height / 2) + Instance.GetRedPointPositon(type);
                }
                else
                {
                    t.anchoredPosition = Vector3.zero;
                }
                Log.d("pos_x:{0},pos_y:{1}", t.localPosition.x, t.localPosition.y);
                t.localScale = Vector3.one;
                t = InstantGo.transform.Find("Image").GetComponent<RectTransform>();
            }
        }
        else
        {
            InstantGo = Go.gameObject;
        }
        if (null != InstantGo)
        {
            // For an already-cached point this re-evaluates it with RedHostID2 reset to 0.
            if (Instance.CheckRedPointStatus(type, hostId))
            {
                InstantGo.SetActive(true);
            }
            else
            {
                InstantGo.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Long-host variant with the same placement. Status lives in the separate long-keyed map, so
    /// long host 5 and int host 5 get two different point objects.
    /// </summary>
    [NoToLua]
    public void AddRedPoint(GameObject parentGo, RectTransform rect, int type, long hostId)
    {
        if (null == parentGo) return;
        Transform Go = parentGo.transform.Find("redpoint");
        GameObject InstantGo = null;
        if (null == Go)
        {
            GameObject RedPointGo = UnityEngine.GameObject.Find("GameUIRoot").transform.Find("PointUIPage").gameObject;
            if (null != RedPointGo)
            {
                InstantGo = GameObject.Instantiate(RedPointGo);
                InstantGo.transform.SetParent(parentGo.transform);
                InstantGo.name = "redpoint";
                RectTransform t = InstantGo.transform.GetComponent<RectTransform>();
                RectTransform rt = rect;
                if (rect != null)
                {
                    t.anchoredPosition = new Vector3(rt.rect.width / 2, rt.rect.height / 2) + Instance.GetRedPointPositon(type);
                }
                else
                {
                    t.anchoredPosition = Vector3.zero;
                }
                Log.d("pos_x:{0},pos_y:{1}", t.localPosition.x, t.localPosition.y);
                t.localScale = Vector3.one;
                t = InstantGo.transform.Find("Image").GetComponent<RectTransform>();
            }
        }
        else
        {
            InstantGo = Go.gameObject;
        }
        if (null != InstantGo)
        {
            if (Instance.CheckRedPointStatus(type, hostId))
            {
                InstantGo.SetActive(true);
            }
            else
            {
                InstantGo.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Same as the int-host overload, but it checks two hosts, writes no log line and takes no
    /// scale.
    /// </summary>
    public void AddRedPointByTwoHost(GameObject parentGo, RectTransform rect, int type, int hostId, int hostId2)
    {
        if (null == parentGo) return;
        Transform Go = parentGo.transform.Find("redpoint");
        GameObject InstantGo = null;
        if (null == Go)
        {
            GameObject RedPointGo = UnityEngine.GameObject.Find("GameUIRoot").transform.Find("PointUIPage").gameObject;
            if (null != RedPointGo)
            {
                InstantGo = GameObject.Instantiate(RedPointGo);
                InstantGo.transform.SetParent(parentGo.transform);
                InstantGo.name = "redpoint";
                RectTransform t = InstantGo.transform.GetComponent<RectTransform>();
                RectTransform rt = rect;
                if (rect != null)
                {
                    t.anchoredPosition = new Vector3(rt.rect.width / 2, rt.rect.height / 2) + Instance.GetRedPointPositon(type);
                }
                else
                {
                    t.anchoredPosition = Vector3.zero;
                }
                t.localScale = Vector3.one;
                t = InstantGo.transform.Find("Image").GetComponent<RectTransform>();
            }
        }
        else
        {
            InstantGo = Go.gameObject;
        }
        if (null != InstantGo)
        {
            // The two-host check stores hostId2 on the point before evaluating it, so one cached
            // point can answer for different second ids over successive calls.
            if (Instance.CheckRedPointStatus(type, hostId, hostId2))
            {
                InstantGo.SetActive(true);
            }
            else
            {
                InstantGo.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Visibility comes only from the state argument, and type serves only to look up the offset.
    /// No status check runs, though the offset lookup itself may create a point when the data table
    /// has no row for type.
    /// </summary>
    public void AddRedPointByState(GameObject parentGo, RectTransform rect, int type, bool state)
    {
        if (null == parentGo) return;
        Transform Go = parentGo.transform.Find("redpoint");
        GameObject InstantGo = null;
        if (null == Go)
        {
            GameObject RedPointGo = UnityEngine.GameObject.Find("GameUIRoot").transform.Find("PointUIPage").gameObject;
            if (null != RedPointGo)
            {
                InstantGo = GameObject.Instantiate(RedPointGo);
                InstantGo.transform.SetParent(parentGo.transform);
                InstantGo.name = "redpoint";
                RectTransform t = InstantGo.transform.GetComponent<RectTransform>();
                RectTransform rt = rect;
                if (rect != null)
                {
                    t.anchoredPosition = new Vector3(rt.rect.width / 2, rt.rect.height / 2) + Instance.GetRedPointPositon(type);
                }
                else
                {
                    t.anchoredPosition = Vector3.zero;
                }
                t.localScale = Vector3.one;
                t = InstantGo.transform.Find("Image").GetComponent<RectTransform>();
            }
        }
        else
        {
            InstantGo = Go.gameObject;
        }
        if (null != InstantGo)
        {
            if (state)
            {
                InstantGo.SetActive(true);
            }
            else
            {
                InstantGo.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Splits the id's two roles: positionType picks the offset and checkType picks the point whose
    /// status decides visibility. A dot can therefore sit at one id's place while showing another
    /// id's state.
    /// </summary>
    [NoToLua]
    public void AddRedPoint(GameObject parentGo, RectTransform rect, int checkType, int positionType, int hostId)
    {
        if (null == parentGo) return;
        Transform Go = parentGo.transform.Find("redpoint");
        GameObject InstantGo = null;
        if (null == Go)
        {
            GameObject RedPointGo = UnityEngine.GameObject.Find("GameUIRoot").transform.Find("PointUIPage").gameObject;
            if (null != RedPointGo)
            {
                InstantGo = GameObject.Instantiate(RedPointGo);
                InstantGo.transform.SetParent(parentGo.transform);
                InstantGo.name = "redpoint";
                RectTransform t = InstantGo.transform.GetComponent<RectTransform>();
                RectTransform rt = rect;
                if (rect != null)
                {
                    t.anchoredPosition = new Vector3(rt.rect.width / 2, rt.rect.height / 2) + Instance.GetRedPointPositon(positionType);
                }
                else
                {
                    t.anchoredPosition = Vector3.zero;
                }
                Log.d("pos_x:{0},pos_y:{1}", t.localPosition.x, t.localPosition.y);
                t.localScale = Vector3.one;
                t = InstantGo.transform.Find("Image").GetComponent<RectTransform>();
            }
        }
        else
        {
            InstantGo = Go.gameObject;
        }
        if (null != InstantGo)
        {
            if (Instance.CheckRedPointStatus(checkType, hostId))
            {
                InstantGo.SetActive(true);
            }
            else
            {
                InstantGo.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Long-host form of the split overload; visibility is read from the long-keyed map.
    /// </summary>
    [NoToLua]
    public void AddRedPoint(GameObject parentGo, RectTransform rect, int checkType, int positionType, long hostId)
    {
        if (null == parentGo) return;
        Transform Go = parentGo.transform.Find("redpoint");
        GameObject InstantGo = null;
        if (null == Go)
        {
            GameObject RedPointGo = UnityEngine.GameObject.Find("GameUIRoot").transform.Find("PointUIPage").gameObject;
            if (null != RedPointGo)
            {
                InstantGo = GameObject.Instantiate(RedPointGo);
                InstantGo.transform.SetParent(parentGo.transform);
                InstantGo.name = "redpoint";
                RectTransform t = InstantGo.transform.GetComponent<RectTransform>();
                RectTransform rt = rect;
                if (rect != null)
                {
                    t.anchoredPosition = new Vector3(rt.rect.width / 2, rt.rect.height / 2) + Instance.GetRedPointPositon(positionType);
                }
                else
                {
                    t.anchoredPosition = Vector3.zero;
                }
                Log.d("pos_x:{0},pos_y:{1}", t.localPosition.x, t.localPosition.y);
                t.localScale = Vector3.one;
                t = InstantGo.transform.Find("Image").GetComponent<RectTransform>();
            }
        }
        else
        {
            InstantGo = Go.gameObject;
        }
        if (null != InstantGo)
        {
            if (Instance.CheckRedPointStatus(checkType, hostId))
            {
                InstantGo.SetActive(true);
            }
            else
            {
                InstantGo.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Takes the parent's width and height as numbers instead of a rect. It writes localPosition
    /// rather than anchoredPosition, so the result is measured from the parent's pivot rather than
    /// from the dot's anchors.
    /// </summary>
    [NoToLua]
    public void AddRedPoint(GameObject parentGo, int type, int hostId, float width, float height)
    {
        if (null == parentGo) return;
        Transform Go = parentGo.transform.Find("redpoint");
        GameObject InstantGo = null;
        if (null == Go)
        {
            GameObject RedPointGo = UnityEngine.GameObject.Find("GameUIRoot").transform.Find("PointUIPage").gameObject;
            if (null != RedPointGo)
            {
                InstantGo = GameObject.Instantiate(RedPointGo);
                InstantGo.transform.SetParent(parentGo.transform);
                InstantGo.name = "redpoint";
                RectTransform t = InstantGo.transform.GetComponent<RectTransform>();

                // For example, width 80, height 60 and an offset of (4, -2) give (44, 28, 0).
                t.localPosition = new Vector3(width / 2, height / 2) + Instance.GetRedPointPositon(type);
                Log.d("pos_x:{0},pos_y:{1}", t.localPosition.x, t.localPosition.y);
                t.localScale = Vector3.one;
                t = InstantGo.transform.Find("Image").GetComponent<RectTransform>();
            }
        }
        else
        {
            InstantGo = Go.gameObject;
        }
        if (null != InstantGo)
        {
            if (Instance.CheckRedPointStatus(type, hostId))
            {
                InstantGo.SetActive(true);
            }
            else
            {
                InstantGo.SetActive(false);
            }
        }
    }

    /// <summary> 添加界面UI红点 </summary>
    public void AddRedPoint(GameObject parentGo, RectTransform rect, int type)
    {
        if (null == parentGo) return;

        Transform Go = parentGo.transform.Find("redpoint");
        // Unlike the host overloads, an existing dot returns right after its status check, so the
        // creation branch below runs only when there is no dot yet.
        if (null != Go)
        {
            if (Instance.CheckRedPointStatus(type))
            {
                Go.gameObject.SetActive(true);
            }
            else
            {
                Go.gameObject.SetActive(false);
            }
            return;
        }

        GameObject point_ui = UnityEngine.GameObject.Find("GameUIRoot").transform.Find("PointUIPage").gameObject;
        GameObject InstantGo = null;
        if (null != point_ui)
        {
            InstantGo = GameObject.Instantiate(point_ui);
            InstantGo.transform.SetParent(parentGo.transform);
            InstantGo.name = "redpoint";
            RectTransform t = InstantGo.transform.GetComponent<RectTransform>();
            RectTransform rt = rect;
            // rect must not be null here, because its size sets the base position, as in the other
            // overloads: a 60 by 60 rect with a zero offset gives (30, 30).
            t.anchoredPosition = new Vector3(rt.rect.width / 2, rt.rect.height / 2) + Instance.GetRedPointPositon(type);
            t.localScale = Vector3.one;
            t = InstantGo.transform.Find("Image").GetComponent<RectTransform>();
        }

        if (null != InstantGo)
        {
            // When the data table has no row for type, the offset lookup above has already created
            // and initialized the key-0 point. This check then finds it cached and re-evaluates it
            // instead of initializing it.
            if (Instance.CheckRedPointStatus(type))
            {
                InstantGo.SetActive(true);
            }
            else
            {
                InstantGo.SetActive(false);
            }
        }
    }

    /// <summary> 添加界面UI红点 </summary>
    public void AddRedPoint(GameObject parentGo, int type)
    {
        if (null == parentGo) return;

        Transform Go = parentGo.transform.Find("redpoint");
        if (null != Go)
        {
            if (Instance.CheckRedPointStatus(type))
            {
                Go.gameObject.SetActive(true);
            }
            else
            {
                Go.gameObject.SetActive(false);
            }
            return;
        }

        GameObject point_ui = UnityEngine.GameObject.Find("GameUIRoot").transform.Find("PointUIPage").gameObject;
        GameObject InstantGo = null;
        if (null != point_ui)
        {
            InstantGo = GameObject.Instantiate(point_ui);
            InstantGo.transform.SetParent(parentGo.transform);
            InstantGo.name = "redpoint";
            RectTransform t = InstantGo.transform.GetComponent<RectTransform>();
            // Takes its size from the parent itself, so the parent must carry a RectTransform.
            RectTransform rt = parentGo.GetComponent<RectTransform>();
            t.anchoredPosition = new Vector3(rt.rect.width / 2, rt.rect.height / 2) + Instance.GetRedPointPositon(type);
            t.localScale = Vector3.one;
            t = InstantGo.transform.Find("Image").GetComponent<RectTransform>();
        }

        if (null != InstantGo)
        {
            if (Instance.CheckRedPointStatus(type))
            {
                InstantGo.SetActive(true);
            }
            else
            {
                InstantGo.SetActive(false);
            }
        }
    }

    /// <summary> 添加界面UI红点 </summary>
    public void AddWorldRedPoint(GameObject parentGo, int type, int hostId)
    {
        if (null == parentGo) return;

        Transform Go = parentGo.transform.Find("redpoint");
        GameObject InstantGo = null;
        if (null == Go)
        {
            // Uses the WorldPointUI template and a plain Transform rather than a RectTransform.
            GameObject point_ui = UnityEngine.GameObject.Find("GameUIRoot").transform.Find("WorldPointUI").gameObject;
            if (null != point_ui)
            {
                InstantGo = GameObject.Instantiate(point_ui);
                InstantGo.transform.SetParent(parentGo.transform);
                InstantGo.name = "redpoint";
                Transform t = InstantGo.transform;
                // A fixed base of (0.4, 0.6, -0.1) plus the type's offset. A table offset of (0.1,
                // 0.2) gives (0.5, 0.8, -0.1); table offsets always have z 0, so the -0.1 depth
                // stays.
                t.localPosition = new Vector3(0.4f, 0.6f, -0.1f) + Instance.GetRedPointPositon(type);
                t.localScale = Vector3.one;
            }
        }
        else
        {
            InstantGo = Go.gameObject;
        }

        if (null != InstantGo)
        {
            // Visibility uses the int-host check, keyed by type and hostId.
            if (Instance.CheckRedPointStatus(type, hostId))
            {
                InstantGo.SetActive(true);
            }
            else
            {
                InstantGo.SetActive(false);
            }
        }
    }

    // 添加3D建筑红点
    public void AddMainCityBuildingRedPoint(GameObject parentGo, int type)
    {
        if (null == parentGo) return;

        Transform Go = parentGo.transform.Find("redpoint");
        GameObject InstantGo = null;
        if (null == Go)
        {
            // Clones the 3DPointUI template and, like the world variant, places it with
            // localPosition rather than an anchored position.
            GameObject point_ui = UnityEngine.GameObject.Find("GameUIRoot").transform.Find("3DPointUI").gameObject;
            if (null != point_ui)
            {
                InstantGo = GameObject.Instantiate(point_ui);
                InstantGo.transform.SetParent(parentGo.transform);
                InstantGo.name = "redpoint";
                Transform t = InstantGo.transform;
                // No base from a size, so the position is the type's offset alone; a table row of
                // [0, 1.5] puts the dot at (0, 1.5, 0).
                t.localPosition = new Vector3(0, 0) + Instance.GetRedPointPositon(type);
                t.localScale = new Vector3(0.8f, 0.8f, 0.8f);  // 缩小
            }
        }
        else
        {
            InstantGo = Go.gameObject;
        }

        if (null != InstantGo)
        {
            // Hostless check, so the building's dot reads the key-0 point of its type.
            if (Instance.CheckRedPointStatus(type))
            {
                InstantGo.SetActive(true);
            }
            else
            {
                InstantGo.SetActive(false);
            }
        }
    }

    #endregion 界面红点

    // 检查当前红点的状态
    // 适用于没有hostId的情况
    public bool CheckRedPointStatus(int id)
    {
        BaseRedPoint point = null;
        // Creates a point only when the id has no map or its map lacks key 0. A map can exist
        // without key 0 when only hosted points were made for the id, and the new point is then
        // added beside them.
        if (!mUIRedPointDic.ContainsKey(id) || !mUIRedPointDic[id].ContainsKey(0))
        {
            point = CreateRedPoint(id);
            if (point != null)
            {
                if (!mUIRedPointDic.ContainsKey(id))
                {
                    Dictionary<int, BaseRedPoint> dic = new Dictionary<int, BaseRedPoint>();
                    dic.Add(0, point);
                    mUIRedPointDic.Add(id, dic);
                }
                else
                {
                    mUIRedPointDic[id].Add(0, point);
                }
                // Initialize runs before InitRedPointStatus. This hostless form sets no host
                // fields before the first evaluation.
                point.Initialize();
                point.InitRedPointStatus();
            }
        }
        else
        {
            // Key 0 is known to be present here.
            point = mUIRedPointDic[id][0];
            // Cached points are re-evaluated with CheckRedPointStatus, so InitRedPointStatus runs
            // only when a point is first created.
            point.CheckRedPointStatus();
        }
        // An id with no registered factory returns false and caches nothing, so each later call
        // tries the factory lookup again.
        return (point != null) && (point.IsShowRedPoint);
    }

    // 检查当前红点的状态
    // 适用于有hostId的情况
    public bool CheckRedPointStatus(int id, int hostId)
    {
        BaseRedPoint point = null;
        // Key 0 here is the same entry the hostless overload uses, so host 0 shares its point.
        if (!mUIRedPointDic.ContainsKey(id) || !mUIRedPointDic[id].ContainsKey(hostId))
        {
            point = CreateRedPoint(id);
            if (point != null)
            {
                if (!mUIRedPointDic.ContainsKey(id))
                {
                    Dictionary<int, BaseRedPoint> dic = new Dictionary<int, BaseRedPoint>();
                    dic.Add(hostId, point);
                    mUIRedPointDic.Add(id, dic);
                }
                else
                {
                    mUIRedPointDic[id].Add(hostId, point);
                }
                point.Initialize();
                // Host fields are set after Initialize and before InitRedPointStatus, so the first
                // evaluation already sees this host and a second host of 0.
                point.RedHostID = hostId;
                point.RedHostID2 = 0;
                point.InitRedPointStatus();
            }
        }
        else
        {
            // RedHostID is not rewritten on this path. A point reached with host 0 may have been
            // made by the hostless overload or by GetRedPointPositon, neither of which set it.
            point = mUIRedPointDic[id][hostId];
            // Reset because the same cached point may last have been evaluated through the
            // three-argument overload with another second id.
            point.RedHostID2 = 0;
            point.CheckRedPointStatus();
        }
        return (point != null) && (point.IsShowRedPoint);
    }

    // 检查当前红点的状态
    // 适用于有hostId的情况
    [NoToLua]
    public bool CheckRedPointStatus(int id, long hostId)
    {
        BaseRedPoint point = null;
        // Uses the long-keyed map only; an int-host point under the same id and numeric host is
        // never found here.
        if (!mUILongHostIDRedPointDic.ContainsKey(id) || !mUILongHostIDRedPointDic[id].ContainsKey(hostId))
        {
            point = CreateRedPoint(id);
            if (point != null)
            {
                if (!mUILongHostIDRedPointDic.ContainsKey(id))
                {
                    Dictionary<long, BaseRedPoint> dic = new Dictionary<long, BaseRedPoint>();
                    dic.Add(hostId, point);
                    mUILongHostIDRedPointDic.Add(id, dic);
                }
                else
                {
                    mUILongHostIDRedPointDic[id].Add(hostId, point);
                }
                point.Initialize();
                // Sets LongRedHostID rather than RedHostID, so points in this map carry their host
                // only in the long field.
                point.LongRedHostID = hostId;
                point.RedHostID2 = 0;
                point.InitRedPointStatus();
            }
        }
        else
        {
            point = mUILongHostIDRedPointDic[id][hostId];
            point.RedHostID2 = 0;
            point.CheckRedPointStatus();
        }
        return (point != null) && (point.IsShowRedPoint);
    }

    // 检查当前红点的状态
    // 适用于有两个hostId的情况
    public bool CheckRedPointStatus(int id, int hostId, int hostID2)
    {
        BaseRedPoint point = null;
        if (id == ERedPointIDs.ERD_ACTIVITY_TYPE_TAB)
        {
            // For the activity tab, the low 8 bits of hostId and the second id shifted left by 8
            // form one key. For example, hostId 3 with second id 2 gives 3 + 512 = 515. hostId
            // must stay within 0 to 255 for distinct keys, since 259 with second id 2 also gives
            // 515.
            hostId = (hostId & 0x000000ff) + (hostID2 << 8);
        }

        if (!mUIRedPointDic.ContainsKey(id) || !mUIRedPointDic[id].ContainsKey(hostId))
        {
            point = CreateRedPoint(id);
            if (point != null)
            {
                if (!mUIRedPointDic.ContainsKey(id))
                {
                    Dictionary<int, BaseRedPoint> dic = new Dictionary<int, BaseRedPoint>();
                    dic.Add(hostId, point);
                    mUIRedPointDic.Add(id, dic);
                }
                else
                {
                    mUIRedPointDic[id].Add(hostId, point);
                }
                point.Initialize();
                // For the activity tab, RedHostID receives the packed key, not the hostId the
                // caller passed.
                point.RedHostID = hostId;
                point.RedHostID2 = hostID2;
                point.InitRedPointStatus();
            }
        }
        else
        {
            point = mUIRedPointDic[id][hostId];
            // The second id is refreshed on every call because, outside the activity tab, the key
            // ignores it: hosts (7, 1) and (7, 2) share one point.
            point.RedHostID2 = hostID2;
            point.CheckRedPointStatus();
        }

        return (point != null) && (point.IsShowRedPoint);
    }

    // 重置指定id下所有红点节点状态
    public void ReSetRedPointStatus(int id)
    {
        // Walks only the int-host map. Long-host points for this id keep their last state, and an
        // unknown id does nothing and creates nothing.
        if (mUIRedPointDic.ContainsKey(id))
        {
            foreach (var key in mUIRedPointDic[id].Keys)
            {
                // Each point is re-evaluated with whatever host fields it holds, including the
                // RedHostID2 left by the last call that reached it.
                mUIRedPointDic[id][key].CheckRedPointStatus();
            }
        }
    }

    // 设置红点的资源刷新状态
    public void SetResStateRef(int id, int hostId, int stateRef)
    {
        BaseRedPoint point = null;
        // Gets or creates the point exactly as CheckRedPointStatus(id, hostId) does, evaluating it
        // along the way, and only then stores stateRef.
        if (!mUIRedPointDic.ContainsKey(id) || !mUIRedPointDic[id].ContainsKey(hostId))
        {
            point = CreateRedPoint(id);
            if (point != null)
            {
                if (!mUIRedPointDic.ContainsKey(id))
                {
                    Dictionary<int, BaseRedPoint> dic = new Dictionary<int, BaseRedPoint>();
                    dic.Add(hostId, point);
                    mUIRedPointDic.Add(id, dic);
                }
                else
                {
                    mUIRedPointDic[id].Add(hostId, point);
                }
                point.Initialize();
                point.RedHostID = hostId;
                point.RedHostID2 = 0;
                point.InitRedPointStatus();
            }
        }
        else
        {
            point = mUIRedPointDic[id][hostId];
            point.RedHostID2 = 0;
            point.CheckRedPointStatus();
        }

        if (point != null)
        {
            // The evaluation above ran before this assignment, so the new value is first seen on
            // the next check. An unregistered id drops the value.
            point.ResStateRef = stateRef;
        }
    }

    // 红点的位置，与当前的位置做一个偏移
    public Vector3 GetRedPointPositon(int id)
    {
        Vector3 pos = new Vector3(0, 0);
        // 从配置表中取
        RedPointTable rp = DataTableMgr.Instance.GetRedPointTable(id);
        if (rp != null)
        {
            // Pos needs at least two entries, read as x then y; extra entries are ignored and a
            // shorter list gives zero. For example, Pos [12, -8] gives (12, -8, 0).
            if (rp.Pos.Count >= 2)
            {
                pos = new Vector3(rp.Pos[0], rp.Pos[1]) + pos;
            }
            else
            {
                pos = new Vector3(0f, 0f, 0f);
            }
        }
        // 从脚本中取
        else
        {
            BaseRedPoint point = null;
            // Looks only at key 0. If the id is not cached yet, this creates, caches and
            // initializes a hostless point just to read its Position, so a later hostless status
            // check finds it ready.
            if (!mUIRedPointDic.ContainsKey(id))
            {
                point = CreateRedPoint(id);
                if (point != null)
                {
                    Dictionary<int, BaseRedPoint> dic = new Dictionary<int, BaseRedPoint>();
                    dic.Add(0, point);
                    mUIRedPointDic.Add(id, dic);

                    point.Initialize();
                    point.InitRedPointStatus();
                }
            }
            else if (mUIRedPointDic[id].TryGetValue(0, out point))
            {
                point = mUIRedPointDic[id][0];
            }
            if (point != null)
            {
                pos = point.Position;
            }
            else
            {
                pos = new Vector3(0f, 0f, 0f);
            }
        }
        return pos;
    }

    //根据传进来的id值创建相应的RedPoint
    private BaseRedPoint CreateRedPoint(int id)
    {
        // Returns the registered factory's result, or null for an unregistered id. Nothing is
        // cached here; the callers store the point themselves.
        if (mRedPointCreators.ContainsKey(id))
            return mRedPointCreators[id]();

        return null;
    }

    #endregion Public Method
}
