/*
 * Keeps the client's copy of the player's scenes, grouped by scene type, and fills it from server
 * RPCs. Requests go through `RequestSceneList`, `RequestOpenNewScene`, `RequestSceneReward` and
 * `RequestSweep`, and their responses come back through matching `On…` callbacks. A single
 * `mbRequesting` flag allows only one of these requests in flight at a time. `mRequestSceneType`,
 * `mRequestSceneId`, `starCount` and `sweepnum` carry the request's arguments over to its
 * callback. Each callback clears the flag first, updates scene, dungeon, chest or player state,
 * and then dispatches a `CoreEvent`. Coroutines such as `FirstEnterDungeon` chain requests by
 * polling the flag until it drops.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class SceneData
{
    /// <summary>
    /// Scene type codes, compared against `SceneItem.Type` and used as keys of the per-type
    /// dictionaries below.
    /// </summary>
    public const int SCENE_TYPE_COMMON = 1;
    public const int SCENE_TYPE_ELITE = 2;
    public const int SCENE_TYPE_RESOURCE_GOLD = 3;
    public const int SCENE_TYPE_EQUIP = 4;
    public const int SCENE_TYPE_CHALLENGE = 5;
    public const int SCENE_TYPE_TOWER = 6;
    public const int SCENE_TYPE_WORLD_EXPLORE = 7;
    public const int SCENE_TYPE_GUILD = 8;
    /// <summary>
    /// GUILD and GUILD_FIGHT both equal 8, so any comparison against one also matches the other.
    /// </summary>
    public const int SCENE_TYPE_GUILD_FIGHT = 8;
    public const int SCENE_TYPE_ARENA = 9;
    /// <summary>
    /// A scene id, not a type code, kept next to the arena type.
    /// </summary>
    public const int SCENE_ID_ARENA = 90001;
    public const int SCENE_TYPE_RESOURCE_EXP = 11;
    public const int SCENE_TYPE_TREASURE = 12;
    public const int SCENE_TYPE_SEA_BATTLE_COMBAT = 13;
    public const int SCENE_TYPE_SEA_BATTLE = 14;
    public const int SCENE_TYPE_THE_WORLD_OF_ADVENTURE = 15;
    public const int SCENE_TYPE_ALLIANCE_COMMON = 16;
    public const int SCENE_TYPE_ALLIANCE_HONOR = 17;
    public const int SCENE_TYPE_YUANZHENG = 18;
    public const int SCENE_TYPE_FREIGHT = 19;
    public const int SCENE_TYPE_MAGICCLASH = 20;
    public const int SCENE_TYPE_GOLDCLASH = 21;
    public const int SCENE_TYPE_WORLD_BOSS = 22;

    /// <summary>
    /// Shared busy flag for every request method in this class. Each method returns early while it
    /// is set, and each response callback clears it as its first step. `FirstEnterDungeon` polls it
    /// to know when a response has arrived.
    /// </summary>
    private bool mbRequesting = false;
    /// <summary>
    /// Scene items per type code. `RequestSceneList` responses clear and refill the list for a
    /// type, while `OnRequestOpenNewScene` only appends to it. A missing key means that type has
    /// not been loaded.
    /// </summary>
    private Dictionary<int, List<SceneItem>> mDictSceneItems = new Dictionary<int, List<SceneItem>>();
    /// <summary>
    /// Type and id of the request in flight, written by the request methods and read by their
    /// callbacks. The busy flag keeps them from being overwritten before the callback runs.
    /// </summary>
    private int mRequestSceneType = 0;
    private int mRequestSceneId = 0;
    /// <summary>
    /// Per type, whether a list response has been handled. `RequestSceneList` answers from cache
    /// only when this is true and the type also has a non-empty list.
    /// </summary>
    private Dictionary<int, bool> mDictGotSceneFlags = new Dictionary<int, bool>();
    private SceneItem m_CurSceneItem = null;
    private bool mStartedBattle = false;

    /// <summary>
    /// Sub-managers created eagerly, so the getters below return non-null until `Dispose` sets them
    /// to null.
    /// </summary>
    private ChallengeSceneData mChallengeSceneData = new ChallengeSceneData();
    private TreasurePlaySceneMgr mTreasurePlaySceneMgr = new TreasurePlaySceneMgr();
    private GoldResourceSceneData mGoldResourceSceneData = new GoldResourceSceneData();
    private ExpResourceSceneData mExpResourceSceneData = new ExpResourceSceneData();
    private GoldClashSceneData mGoldClashSceneData = new GoldClashSceneData();
    private MagicClashSceneData mMagicClashSceneData = new MagicClashSceneData();

    public int ShowTypeInWorldMap
    {
        get { return mShowTypeInWorldMap; }
        set { mShowTypeInWorldMap = value; }
    }

    public ChallengeSceneData ChallengeMgr
    {
        get { return mChallengeSceneData; }
        set { mChallengeSceneData = value; }
    }

    public TreasurePlaySceneMgr TreasurePlaySceneMgr
    {
        get { return mTreasurePlaySceneMgr; }
        set { mTreasurePlaySceneMgr = value; }
    }

    public GoldResourceSceneData GoldResourceScene
    {
        get { return mGoldResourceSceneData; }
        set { mGoldResourceSceneData = value; }
    }

    public MagicClashSceneData MagicClashScene
    {
        get { return mMagicClashSceneData; }
        set { mMagicClashSceneData = value; }
    }

    public GoldClashSceneData GoldClashScene
    {
        get { return mGoldClashSceneData; }
        set { mGoldClashSceneData = value; }
    }

    public ExpResourceSceneData ExpResourceScene
    {
        get { return mExpResourceSceneData; }
        set { mExpResourceSceneData = value; }
    }

    /// <summary>
    /// Setting the current scene also copies its type into `mShowTypeInWorldMap`. The assigned
    /// value must be non-null, because its `Type` is read right away.
    /// </summary>
    public SceneItem CurSceneItem
    {
        get { return m_CurSceneItem; }
        set
        {
            m_CurSceneItem = value;
            mShowTypeInWorldMap = m_CurSceneItem.Type;
        }
    }

    /// <summary>
    /// Public setter lets outside code raise or clear the shared busy flag, which changes whether
    /// the request methods here proceed.
    /// </summary>
    public bool IsRequesting
    {
        get { return mbRequesting; }
        set { mbRequesting = value; }
    }

    /// <summary>
    /// Makes `Dispose` run its body once; later calls return at the first check.
    /// </summary>
    private bool mbDisposed = false;

    public SceneData()
    {
    }

    /// <summary>
    /// Disposes the current scene, every cached scene item and each sub-manager, then nulls the
    /// references. After this the dictionaries are null, so methods that read them must not be
    /// called.
    /// </summary>
    public void Dispose()
    {
        if (mbDisposed)
        {
            return;
        }

        // The current scene is disposed first. If it is also held in a cached list, the loop below
        // disposes it again through that list.
        if (m_CurSceneItem != null)
        {
            m_CurSceneItem.Dispose();
            m_CurSceneItem = null;
        }

        if (mDictSceneItems != null)
        {
            // Walks every type's list, disposing each non-null item and nulling its slot before
            // clearing the list, so no list keeps a reference to a disposed item.
            Dictionary<int, List<SceneItem>>.Enumerator kvEnum = mDictSceneItems.GetEnumerator();
            while (kvEnum.MoveNext())
            {
                List<SceneItem> sceneItem = kvEnum.Current.Value;
                if (sceneItem != null)
                {
                    for (int i = 0; i < sceneItem.Count; ++i)
                    {
                        if (sceneItem[i] != null)
                        {
                            sceneItem[i].Dispose();
                            sceneItem[i] = null;
                        }
                    }
                    sceneItem.Clear();
                }
            }
            // The struct enumerator is disposed explicitly before the dictionary itself is cleared
            // and dropped.
            kvEnum.Dispose();
            mDictSceneItems.Clear();
            mDictSceneItems = null;
        }

        if (mDictGotSceneFlags != null)
        {
            mDictGotSceneFlags.Clear();
            mDictGotSceneFlags = null;
        }

        if (mChallengeSceneData != null)
        {
            mChallengeSceneData.Dispose();
            mChallengeSceneData = null;
        }

        if (mTreasurePlaySceneMgr != null)
        {
            mTreasurePlaySceneMgr.Dispose();
            mTreasurePlaySceneMgr = null;
        }

        if (mGoldResourceSceneData != null)
        {
            mGoldResourceSceneData.Dispose();
            mGoldResourceSceneData = null;
        }

        if (mExpResourceSceneData != null)
        {
            mExpResourceSceneData.Dispose();
            mExpResourceSceneData = null;
        }

        if (mGoldClashSceneData != null)
        {
            mGoldClashSceneData.Dispose();
            mGoldClashSceneData = null;
        }

        if (mMagicClashSceneData != null)
        {
            mMagicClashSceneData.Dispose();
            mMagicClashSceneData = null;
        }

        mbDisposed = true;
    }


    /// <summary>
    /// Turn counters start at 1. `OnRequestSceneList` adds one for each passed dungeon it parses in
    /// a common or elite list, so three passed common dungeons give a `CommonTurn` of 4.
    /// </summary>
    private int mCommonTurn = 1;
    private int mEliteTurn = 1;
    public int CommonTurn
    {
        get { return mCommonTurn; }
    }
    public int EliteTurn
    {
        get { return mEliteTurn; }
    }

    /// <summary>
    /// Reads the counter matching the current scene's type. With no current scene it falls back to
    /// the common counter, and for types other than common or elite it is a constant 1.
    /// </summary>
    public int CurrentTurn
    {
        get
        {
            if (null == CurSceneItem)
            {
                return mCommonTurn;
            }
            else if (CurSceneItem.Type == SCENE_TYPE_COMMON)
            {
                return mCommonTurn;
            }
            else if (CurSceneItem.Type == SCENE_TYPE_ELITE)
            {
                return mEliteTurn;
            }
            else
            {
                return 1;
            }
        }
        // The setter needs a current scene. Any type other than common writes the elite counter,
        // including types the getter maps to 1.
        set
        {
            if (CurSceneItem.Type == SCENE_TYPE_COMMON)
            {
                mCommonTurn = value;
            }
            else
            {
                mEliteTurn = value;
            }
        }
    }

    public bool StartedBattle
    {
        get { return mStartedBattle; }
        set { mStartedBattle = value; }
    }

    /// <summary>
    /// Forgetting the loaded flags makes the next `RequestSceneList` for any type go to the server
    /// instead of answering from cache.
    /// </summary>
    public void ClearDictFlag()
    {
        mDictGotSceneFlags.Clear();
    }

    /// <summary>
    /// Empties the per-type map but leaves the flags untouched. The cache check in
    /// `RequestSceneList` also requires a non-empty list, so the next request still refetches.
    /// </summary>
    public void ClearDict()
    {
        mDictSceneItems.Clear();
    }


    /// <summary>
    /// Unlike `CurrentTurn`, this returns the elite counter for every type other than common.
    /// </summary>
    public int GetCurrentTurn(int type)
    {
        if (type == SCENE_TYPE_COMMON)
        {
            return mCommonTurn;
        }
        else
        {
            return mEliteTurn;
        }
    }

    /// <summary>
    /// Linear search of one type's list by scene id. Returns null when the type is not loaded or
    /// the id is absent.
    /// </summary>
    public SceneItem GetSceneItem(int type, int id)
    {
        List<SceneItem> sceneItems = GetSceneItemsByType(type);
        if (null == sceneItems)
        {
            return null;
        }
        for (int i = 0; i < sceneItems.Count; i++)
        {
            if (sceneItems[i].Id == id)
            {
                return sceneItems[i];
            }
        }
        return null;
    }

    //显示激励战的目标英雄
    public bool ShowRelationHeroId(int id,GameObject go)
    {
        // Shows on `go` the target hero for an elite scene found by id. Returns false only when
        // `go` is null or no elite list is loaded. When the scene id is not found it returns true
        // and leaves `go` untouched.
        if (go == null)
        {
            return false;
        }

        int herid = 0;
        GameObject HeroIconObj = null;
        SpriteRenderer HeroIconSpriteRender = null;
        GameObject QualityFrame = null;
        SpriteRenderer QualityFrameRender = null;

        // Only the elite list is searched, whatever the caller's id belongs to.
        List<SceneItem> sceneItems = GetSceneItemsByType(SCENE_TYPE_ELITE);
        if (null == sceneItems)
        {
            return false;
        }
        SceneItem curSceneItem = null;
        for (int i = 0; i < sceneItems.Count; i++)
        {
            if (sceneItems[i].Id == id)
            {
                curSceneItem = sceneItems[i];
                break;
            }
        }

        if(null != curSceneItem)
        {
            //遍历当前场景的副本，
            //保存副本中所有的目标英雄。然后处理激励战的逻辑。
            DungeonItem[] dungeonItems = curSceneItem.DungeonItems;

            //初始的英雄品质为0
            int heroQuality = 0;

            List<VirtualItem> listTarget = new List<VirtualItem>();

            LocalPlayerInfoData player = GameMgr.Instance.LocalPlayerInfo;
            // Collects fellow-type drops from the current drop lists of all the scene's dungeons.
            // An item is kept only if the player's relation check passes on its id minus 10000.
            for (int i = 0; i < dungeonItems.Length; i++)
            {
                DungeonItem dungeon = dungeonItems[i];
                ItemData[] items = dungeon.CurDropList;
                if (null == items || items.Length <= 0)
                {
                    continue;
                }
                for (int j = 0; j < items.Length; j++)
                {
                    ItemData item = items[j];
                    VirtualItem virtualItem = VirtualItem.Creator(item.ID, item.Type, item.Count);
                    if (virtualItem != null && virtualItem.Type == (int)EItemType.FELLOW
                        && player.IsAShowTeamMemberRelation(virtualItem.ID - 10000))
                    {
                        // Keeps a running maximum quality, so the list holds only non-decreasing
                        // qualities. For drops of quality 3, 5, 2 and 5 in that order, the 2 is
                        // skipped and `heroQuality` ends at 5.
                        if (virtualItem.Quality >= heroQuality)
                        {
                            listTarget.Add(virtualItem);
                            heroQuality = virtualItem.Quality;
                        }
                    }
                }
            }

            // Among the kept items with the final top quality, picks the one with the largest id.
            // For ids 10012 and 10015, both at quality 5, it picks 10015. Because `heroTempID`
            // starts at 0, only positive ids can win.
            int heroTempID = 0;
            int heroTarget = -1;
            for (int i = 0; i < listTarget.Count; i++)
            {
                var item = listTarget[i];
                if (item.Quality == heroQuality && heroTempID < item.ID)
                {
                    heroTempID = item.ID;
                    heroTarget = i;
                }
            }

            // The widget is hidden when no candidate was found and shown otherwise. The sprites
            // below are set only in the shown case.
            go.SetActive(0 <= heroTarget);
            if (0 <= heroTarget)
            {
                // The icon is named from the id minus 10000, so id 10015 loads "icon-15". The
                // frame sprite is named after the quality value.
                herid = listTarget[heroTarget].ID - 10000; 

                // Expects child objects named "ImgFellow" and "ImgFrame", each with a
                // `SpriteRenderer`.
                HeroIconObj = go.transform.Find("ImgFellow").gameObject;
                HeroIconSpriteRender = HeroIconObj.GetComponent<SpriteRenderer>();
                HeroIconSpriteRender.sprite = ResMgr.Instance.LoadSprite("ui/comm/herolib", "icon-" + herid);

                QualityFrame = go.transform.Find("ImgFrame").gameObject;
                QualityFrameRender = QualityFrame.GetComponent<SpriteRenderer>();
                QualityFrameRender.sprite = ResMgr.Instance.LoadSprite("res/atlas_worldmap", "Mainmap_piece_" + heroQuality);
            }
        }
        return true;
    }

    /// <summary>
    /// Returns the common scene with the highest id if its unlock entry exists and its enter
    /// condition passes. Otherwise it returns the entry at position index-1 of the list.
    /// </summary>
    public int GetLastSceneID()
    {
        List<SceneItem> sceneItems = GetSceneItemsByType(SCENE_TYPE_COMMON);
        if (null == sceneItems)
        {
            return 0;
        }
        int lastsceneID = 0;
        // `index` records the position of the latest new maximum when that position is above 0, so
        // index-1 is the entry just before it. For ids [10001, 10002, 10003], the maximum is at 2,
        // so 10002 is returned when 10003 cannot be entered. When the maximum is the first entry,
        // `index` stays 1 and that first entry is returned.
        int index = 1;

        for (int i = 0; i < sceneItems.Count; i++)
        {
            if (sceneItems[i].Id > lastsceneID)
            {
                if (i > 0)
                {
                    index = i;
                }

                lastsceneID = sceneItems[i].Id;
            }
        }
        // A scene with no unlock entry is treated like one whose condition fails, so the fallback
        // entry is returned.
        UnLockItem unlockData = UnLockData.Instance.GetUnLockItemBySceneID(lastsceneID);

        if (null != unlockData)
        {
            if (unlockData.CheckEnterCondition())
            {
                return lastsceneID;
            }
        }       
        return sceneItems[index - 1].Id;
    }

    /// <summary>
    /// The same selection as `GetLastSceneID`, applied to the elite list. A missing or empty elite
    /// list returns the fixed id 20001 instead.
    /// </summary>
    public int GetLastEliteSceneID()
    {
        List<SceneItem> sceneItems = GetSceneItemsByType(SCENE_TYPE_ELITE);
        if (null == sceneItems || 0 == sceneItems.Count)
        {
            return 20001;
        }
        int lastsceneID = 0;
        int index = 1;

        for (int i = 0; i < sceneItems.Count; i++)
        {
            if (sceneItems[i].Id > lastsceneID)
            {
                if (i > 0)
                {
                    index = i;
                }

                lastsceneID = sceneItems[i].Id;
            }
        }

        UnLockItem unlockData = UnLockData.Instance.GetUnLockItemBySceneID(lastsceneID);

        if (null != unlockData)
        {
            if (unlockData.CheckEnterCondition())
            {
                return lastsceneID;
            }
        }

        return sceneItems[index - 1].Id;
    }

    /// <summary>
    /// Searches every dungeon of every common scene for the id and returns null if none matches.
    /// The dictionary indexer throws when the common list has never been loaded, so that list must
    /// exist first.
    /// </summary>
    public DungeonItem GetDungeonByID(int id)
    {
        List<SceneItem> sceneItems = mDictSceneItems[SCENE_TYPE_COMMON];
        for (int i = 0; i < sceneItems.Count; i++)
        {
            for (int j = 0; j < sceneItems[i].DungeonItems.Length; j++)
            {
                if (sceneItems[i].DungeonItems[j].Id == id)
                {
                    return sceneItems[i].DungeonItems[j];
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Maps a type code to a localized label. Gold, equip and exp resources share the one
    /// "SCENE_TYPE_RESOURCE" key, and unlisted types give an empty string.
    /// </summary>
    public string GetSceneTypeDes(int type)
    {
        string strType = string.Empty;
        switch (type)
        {
            case SCENE_TYPE_COMMON:
                strType = MLManager.GetString("SCENE_TYPE_COMMON");
                break;
            case SCENE_TYPE_ELITE:
                strType = MLManager.GetString("SCENE_TYPE_ELITE");
                break;
            case SCENE_TYPE_ARENA:
                strType = MLManager.GetString("SCENE_TYPE_ARENA");
                break;
            case SCENE_TYPE_RESOURCE_GOLD:
            case SCENE_TYPE_EQUIP:
            case SCENE_TYPE_RESOURCE_EXP:
                strType = MLManager.GetString("SCENE_TYPE_RESOURCE");
                break;
            case SCENE_TYPE_CHALLENGE:
                strType = MLManager.GetString("SCENE_TYPE_CHALLENGE");
                break;
            case SCENE_TYPE_MAGICCLASH:
                strType = MLManager.GetString("SCENE_TYPE_MAGICCLASH");
                break;
            case SCENE_TYPE_GOLDCLASH:
                strType = MLManager.GetString("SCENE_TYPE_GOLDCLASH");
                break;
        }
        return strType;
    }

    /// <summary>
    /// Sets the current scene to the first common scene and ends at once. The common list must
    /// already be loaded and non-empty.
    /// </summary>
    public IEnumerator EnterDungeon(int type, int dungeionId ,int idx)
    {
        CurSceneItem = GetSceneItemsByType(SCENE_TYPE_COMMON)[0];
        yield break;
    }

    //新手引导第一个开始战斗
    public IEnumerator FirstEnterDungeon()
    {
        // Runs the first battle for a new player: open scene 10001, load the common list, load the
        // team info, fill the team, then start the battle. The loading popup handle is released on
        // both the no-fellow path and the success path.
        int animActionId = UIManager.Instance.PopupAnimLoading();
        // If scene 10001 is already in the common list, this returns without setting the busy
        // flag, so the wait below ends at once. If another request is already in flight, the wait
        // covers that request instead.
        RequestOpenNewScene(SCENE_TYPE_COMMON, 10001);

        while (mbRequesting)
        {
            yield return 0;
        }

        // The list must be loaded before the first common scene and dungeon are indexed below.
        // Waiting on the busy flag makes sure the list callback has run.
        RequestSceneList(SCENE_TYPE_COMMON);

        while (mbRequesting)
        {
            yield return 0;
        }

        // Team info is waited on through its own `GotTeamInfo` flag, not through the scene busy
        // flag.
        GameMgr.Instance.LocalPlayerInfo.FightTeamData.RequestTeamInfo();

        //一直等待
        while (!GameMgr.Instance.LocalPlayerInfo.FightTeamData.GotTeamInfo)
        {
            yield return 0;
        }

        LocalPlayerInfoData player = GameMgr.Instance.LocalPlayerInfo;

        // Assumes the common list is non-empty and its first scene has at least one dungeon. The
        // sort in `OnRequestSceneList` decides which scene comes first.
        CurSceneItem = GetSceneItemsByType(SCENE_TYPE_COMMON)[0];
        CurSceneItem.CurrentDungeon = CurSceneItem.DungeonItems[0];

        List<PlayerActor> fellows = player.FellowInventory.GetAllFellow();

        if (fellows == null || fellows.Count == 0)
        {
            Log.e("you have no fellow for Battle");
            UIManager.Instance.CleanAnimLoading(animActionId);
            yield break;
        }

        // Fills up to five slots with the first fellows' ids and leaves the rest at 0. With three
        // fellows the array is [id0, id1, id2, 0, 0].
        int[] teamdata = new int[5];
        for (int i = 0; i < 5; i++)
        {
            if (i >= fellows.Count)
            {
                break;
            }
            teamdata[i] = fellows[i].ID;
        }
        player.TeamMgr.SetTeamByType(GameConstDefine.TeamType.TeamType_All, teamdata, 0);

        // The cache is saved after the team is set and before the popup is closed and the battle
        // starts.
        DataMgr.Instance.SaveCache();

        UIManager.Instance.CleanAnimLoading(animActionId);

        player.BattleStartEndMgr.StartBattle();
    }

    /// <summary>
    /// Shows or hides every chapter through the object's `ChapterStateChange` component. It does
    /// nothing when the object or the component is missing.
    /// </summary>
    public void SetChapterState(GameObject chapterGo, bool state)
    {
        if (null != chapterGo)
        {
            ChapterStateChange chapter = chapterGo.GetComponent<ChapterStateChange>();
            if (null != chapter)
            {
                if (state)
                {
                    chapter.ShowAllChapter();
                }
                else
                {
                    chapter.HideAllChapter();
                }
            }
        }
    }

    /// <summary>
    /// Returns null, not an empty list, when the type has no entry. Callers here check for null
    /// before using the result.
    /// </summary>
    public List<SceneItem> GetSceneItemsByType(int type)
    {
        List<SceneItem> sceneItem;
        mDictSceneItems.TryGetValue(type, out sceneItem);

        return sceneItem;
    }

    /// <summary>
    /// Only types with an existing flag are reset to false. An unknown type stays absent, which
    /// `IsGotSceneList` also reads as false.
    /// </summary>
    public void ResetDictGotSceneFlags(int type)
    {
        if (mDictGotSceneFlags.ContainsKey(type))
        {
            mDictGotSceneFlags[type] = false;
        }
    }

    /// <summary>
    /// Total stars over all loaded common scenes. Each `SceneItem.Star` is the sum of its dungeons'
    /// stars, set while the list is parsed, and the result is 0 when the list is not loaded.
    /// </summary>
    [NoToLua]
    public int GetStar()
    {
        List<SceneItem> sceneItems = GetSceneItemsByType(SCENE_TYPE_COMMON);
        if (null == sceneItems)
        {
            return 0;
        }
        int star = 0;

        for (int i = 0; i < sceneItems.Count; i++)
        {
            star += sceneItems[i].Star;
        }

        return star;
    }

    public int GetSceneCount(int type)
    {
        List<SceneItem> sceneItems = GetSceneItemsByType(type);
        if (null == sceneItems)
        {
            return 0;
        }

        return sceneItems.Count;
    }

    /// <summary>
    /// Counts dungeons with `HasPassed` equal to 1 across all scenes of the type. Resource-type
    /// lists mark every listed dungeon as passed when parsed.
    /// </summary>
    [NoToLua]
    public int GetPassDungeonCount(int type)
    {
        List<SceneItem> sceneItems = GetSceneItemsByType(type);
        if (null == sceneItems)
        {
            return 0;
        }

        int cnt = 0;
        for (int i = 0; i < sceneItems.Count; ++i)
        {
            var dungeons = sceneItems[i].DungeonItems;
            foreach (var item in dungeons)
            {
                if (item.HasPassed == 1)
                { 
                    cnt++;
                }
            }
        }

        return cnt;
    }

    /// <summary>
    /// False both for a type never requested and for one reset by `ResetDictGotSceneFlags`.
    /// </summary>
    public bool IsGotSceneList(int type)
    {
        bool ret = false;
        if (mDictGotSceneFlags.TryGetValue(type, out ret))
        {
            return ret;
        }

        return false;
    }

    /// <summary>
    /// Builds a fresh `SceneItem` from the id on every call. The result is not added to the
    /// per-type cache.
    /// </summary>
    public SceneItem GetSceneFromConfig(int sceneID)
    {
        SceneItem sceneItem = new SceneItem(sceneID);
        return sceneItem;
    }

    /// <summary>
    /// Asks the server to open a scene, choosing the RPC by type: gold, equip, exp and the two
    /// clash types use the active-scene call, challenge has its own call, and every other type uses
    /// the plain call.
    /// </summary>
    public void RequestOpenNewScene(int type, int id)
    {
        Log.d("type:{0},id:{1}", type, id);
        // A call made while busy, or for an id already in the type's list, returns without an RPC
        // and without dispatching any event.
        if (mbRequesting)
        {
            return;
        }
        if (mDictSceneItems.ContainsKey(type))
        {
            List<SceneItem> items = mDictSceneItems[type];
            for (int i = 0; i < items.Count; i++)
            {
                if (items[i].Id == id)
                {
                    return;
                }
            }
        }

        // These are stored before the RPC so the callback knows which list to extend.
        mRequestSceneId = id;
        mRequestSceneType = type;
        mbRequesting = true;
        if (type == SCENE_TYPE_RESOURCE_GOLD
            || type == SCENE_TYPE_EQUIP
            || type == SCENE_TYPE_RESOURCE_EXP
            || type == SCENE_TYPE_MAGICCLASH
            || type == SCENE_TYPE_GOLDCLASH)
        {
            GameMgr.Instance.rpc.Call("open_new_active_scene", new object[] { type, id }, OnRequestOpenNewScene);
        }
        else if (type == SCENE_TYPE_CHALLENGE)
        {
            GameMgr.Instance.rpc.Call("open_new_challenge_scene", new object[] { type, id }, OnRequestOpenNewScene);
        }
        else
        {

            GameMgr.Instance.rpc.Call("open_new_scene", new object[] { type, id }, OnRequestOpenNewScene);
        }
    }

    /// <summary>
    /// Clears the busy flag and, on success, appends a new `SceneItem` for the requested id,
    /// creating the type's list if needed. Challenge scenes are not added here.
    /// `OPEN_NEW_SCENE_RESPONSE` carries the return code and type whether the call succeeded or
    /// failed.
    /// </summary>
    void OnRequestOpenNewScene(JSONObject response)
    {
        mbRequesting = false;
        int retCode = (int)response[0].n;
        if (retCode == (int)ServerRetCode.Success)
        {
            if (mDictSceneItems.ContainsKey(mRequestSceneType))
            {
                //Memo:挑战的请求单独处理
                if (mRequestSceneType != SCENE_TYPE_CHALLENGE)
                {
                    List<SceneItem> items = mDictSceneItems[mRequestSceneType];
                    items.Add(new SceneItem(mRequestSceneId));
                }
            }
            else
            {
                //Memo:挑战的请求单独处理
                if (mRequestSceneType != SCENE_TYPE_CHALLENGE)
                {
                    List<SceneItem> items = new List<SceneItem>();
                    items.Add(new SceneItem(mRequestSceneId));
                    mDictSceneItems.Add(mRequestSceneType, items);
                }
            }
            EventMgr.Instance.DispatchEvent(new CoreEvent(CoreEventType.OPEN_NEW_SCENE_RESPONSE, new object[] { retCode, mRequestSceneType }));
        }
        else
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent(CoreEventType.OPEN_NEW_SCENE_RESPONSE, new object[] { retCode, mRequestSceneType }));
        }
    }

    /// <summary>
    /// Star count of the pending reward request, read by its callbacks to pick which common chest
    /// to mark.
    /// </summary>
    int starCount;
    [NoToLua]
    public void RequestSceneReward(int starNum)
    {
        // Requests a scene's star reward for the player's current scene. The response goes to the
        // typed protocol handler or to the JSON handler, depending on
        // `RewardProcess.ENABLE_REWARD_PROCESSOR`.
        if (mbRequesting)
        {
            return;
        }

        mbRequesting = true;
        // The scene id is read through the player's `SceneMgr`, not through this instance's
        // `CurSceneItem`. The callbacks read through the same path.
        int currentSceneID = GameMgr.Instance.LocalPlayerInfo.SceneMgr.CurSceneItem.Id;
        Log.d("RequestSceneReward:sceneID" + currentSceneID + "   starnum" + starNum);
        starCount = starNum;

        if (RewardProcess.ENABLE_REWARD_PROCESSOR)
        {
            ProtocolProxy.Request<ProtoSimpleGetItem>("get_scene_reward", new object[] { currentSceneID, starNum }, OnProtoGetSceneReward, false);
        }
        else
        {
            GameMgr.Instance.rpc.DesCall("get_scene_reward", new object[] { currentSceneID, starNum }, OnRequestSceneReward);
        }
    }

    /// <summary>
    /// On success it applies the rewards and sets the chest's state to 2, the same state the list
    /// parse gives a chest whose server flag is nonzero. Common scenes pick the chest by the stored
    /// star count, and other types use chest 0.
    /// </summary>
    void OnProtoGetSceneReward(ProtoSimpleGetItem response)
    {
        mbRequesting = false;
        if ((ServerRetCode)response.Result == ServerRetCode.Success)
        {
            RewardProcess.ProcessReward(RewardFrom.SceneReward, response.items);

            // Any exception while marking the chest is swallowed, so the `GET_SCENE_REWARD` event
            // below is still dispatched.
            try
            {
                if(GameMgr.Instance.LocalPlayerInfo.SceneMgr.CurSceneItem.Type == SCENE_TYPE_COMMON)
                    GameMgr.Instance.LocalPlayerInfo.SceneMgr.CurSceneItem.GetChestByStar(starCount).State = 2;
                else
                	GameMgr.Instance.LocalPlayerInfo.SceneMgr.CurSceneItem.Chest[0].State = 2;
            }
            catch (Exception)
            {
            }                                    
        }
        else if ((ServerRetCode)response.Result == ServerRetCode.StarNotEnough)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_BOX_STAR_NOT_ENOUGH"));
        }

        // Dispatched for every result code, carrying the raw result so listeners can tell success,
        // not enough stars and other failures apart.
        EventMgr.Instance.DispatchEvent(new CoreEvent(CoreEventType.GET_SCENE_REWARD, response.Result));
    }

    /// <summary>
    /// JSON form of the reward response. `response[1]` holds three arrays: item rows, equipment
    /// rows and gem rows.
    /// </summary>
    void OnRequestSceneReward(JSONObject response)
    {
        mbRequesting = false;
        int retCode = (int)response[0].n;
        if (retCode == (int)ServerRetCode.Success)
        {
            LocalPlayerInfoData player = GameMgr.Instance.LocalPlayerInfo;
            JSONObject result = response[1][0];
            for (int i = 0; i < result.Count; i++)
            {
                // Item rows are laid out as [type, id, count]. They are reordered here because
                // `VirtualItem.Creator` takes the id first.
                VirtualItem item = VirtualItem.Creator((int)result[i][1].n, (int)result[i][0].n, (int)result[i][2].n);
                UIUtility.ReceiveReward(item);
            }
            result = response[1][1];
            for (int i = 0; i < result.Count; i++)
            {
                // Equipment rows pass their first field unconverted and the second as an int.
                player.Equip.AddEquipItem(result[i][0].n, (int)result[i][1].n);
            }
            result = response[1][2];
            for (int i = 0; i < result.Count; i++)
            {
                // Gem rows hold [uid, gem id]; the uid is cast to long and the gem id to int.
                GemItem gem = new GemItem((int)result[i][1].n, 0, (long)result[i][0].n);
                player.GemMgr.AddGem(gem, false);
            }

            if (player.SceneMgr.CurSceneItem.Type == SCENE_TYPE_COMMON)
            	player.SceneMgr.CurSceneItem.GetChestByStar(starCount).State = 2;
        	else
            	player.SceneMgr.CurSceneItem.Chest[0].State = 2;
            
            EventMgr.Instance.DispatchEvent(new CoreEvent(CoreEventType.GET_SCENE_REWARD, retCode));
        }

        if (retCode == (int)ServerRetCode.StarNotEnough)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_BOX_STAR_NOT_ENOUGH"));
        }

        EventMgr.Instance.DispatchEvent(new CoreEvent(CoreEventType.GET_SCENE_REWARD, retCode));
    }


    /// <summary>
    /// Sweep count as requested, read by the sweep callbacks for elite dungeons and then reset to
    /// 1.
    /// </summary>
    int sweepnum = 1;
    /// <summary>
    /// How many sweeps the current stamina pays for, capped at 10. With 57 stamina and a cost of 6
    /// per run it gives 57 / 6 = 9; with 120 stamina it gives 20, capped to 10. It is 0 when there
    /// is no current dungeon or its cost is 0, which also keeps the division from dividing by zero.
    /// </summary>
    int MaxSweepNum
    {
        get
        {
            if (null == CurSceneItem || null == CurSceneItem.CurrentDungeon || CurSceneItem.CurrentDungeon.Stamina == 0)
            {
                Log.e("Stamina must more than 0");
                return 0;
            }
            int affordableRuns = GameMgr.Instance.LocalPlayerInfo.CurrentStamina / CurSceneItem.CurrentDungeon.Stamina;
            if (affordableRuns < 10)
            {
                return affordableRuns;
            }
            else
            {
                return 10;
            }
        }
    }

    /// <summary>
    /// Sends a sweep of the given dungeon. Challenge scenes use their own RPC and are not capped.
    /// All other types have the count lowered to `MaxSweepNum` before sending, so a request for 15
    /// with 9 affordable runs sends 9.
    /// </summary>
    [NoToLua]
    public void RequestSweep(int curSceneItemType, int curSceneItemID, int curDungeonID, int sweepCount)
    {
        if (mbRequesting)
        {
            return;
        }

        //Memo:副本体力判断
        if(GameMgr.Instance.LocalPlayerInfo.CurrentStamina < CurSceneItem.CurrentDungeon.Stamina)
        {
            // Only the cost of one run is checked here, and `CurrentDungeon` must be set, since
            // its `Stamina` is read.
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_STAMINA_NOT_ENOUGH"));
            return;
        }

        mbRequesting = true;
        Log.d("Sweep");
        sweepnum = sweepCount;
        // The callbacks read this type to decide whether the returned count updates the challenge
        // attempts or the dungeon's `Rushed` value.
        mRequestSceneType = curSceneItemType;

        if (curSceneItemType == SCENE_TYPE_CHALLENGE)
        {
            if (RewardProcess.ENABLE_REWARD_PROCESSOR)
            {
                ProtocolProxy.Request<ProtoSweepChallengeDungeon>("sweep_challenge_scene", new object[] { curSceneItemType, curSceneItemID, curDungeonID, sweepCount }, OnProtoSweepChallengeDungeon, false);
            }
            else
            {
                GameMgr.Instance.rpc.DesCall("sweep_challenge_scene", new object[] { curSceneItemType, curSceneItemID, curDungeonID, sweepCount }, OnRequestSweep);
            }
        }
        else
        {
            if (sweepCount > MaxSweepNum)
            {
                sweepCount = MaxSweepNum;
            }
            if (RewardProcess.ENABLE_REWARD_PROCESSOR)
            {
                ProtocolProxy.Request<ProtoSweepDungeon>("sweep", new object[] { curSceneItemType, curSceneItemID, curDungeonID, sweepCount }, OnProtoSweepDungeon, false);
            }
            else
            {
                GameMgr.Instance.rpc.DesCall("sweep", new object[] { curSceneItemType, curSceneItemID, curDungeonID, sweepCount }, OnRequestSweep);
            }
        }
    }

    /// <summary>
    /// Challenge sweeps are shown as a single combined drop list plus a merged list of extra drops.
    /// The previous lists are cleared before the new entries are added.
    /// </summary>
    void OnProtoSweepChallengeDungeon(ProtoSweepChallengeDungeon response)
    {
        mbRequesting = false;
        if (response.Result == (int)ServerRetCode.Success)
        {
            LocalPlayerInfoData player = GameMgr.Instance.LocalPlayerInfo;
            DungeonItem dungeon = CurSceneItem.CurrentDungeon;

            dungeon.mResultDropList.Clear();
            dungeon.mExDropList.Clear();

            List<VirtualItem> dropList = new List<VirtualItem>();
            // `GetDiffRewardsForShow` builds the display entries from the response items, and each
            // entry becomes a `VirtualItem` in the drop list.
            ProtoItemInfo[] items = RewardProcess.GetDiffRewardsForShow(response.items, null, RewardFrom.Unknown, 0);
            PocHelper.DoForAll(items, delegate(ProtoItemInfo item)
            {
                dropList.Add(VirtualItem.Creator(item));
            });
            dungeon.mResultDropList.Add(dropList);

            List<VirtualItem> expList = dungeon.mExDropList;
            // Extra items are merged by `RewardProcess.MergeReward` before display, so repeated
            // entries appear once in `mExDropList`.
            items = RewardProcess.GetDiffRewardsForShow(RewardProcess.MergeReward(response.exp_items), null, RewardFrom.Unknown, 0);
            PocHelper.DoForAll(items, delegate(ProtoItemInfo item)
            {
                expList.Add(VirtualItem.Creator(item));
            });

            // Rewards are applied after the display lists are built, in separate calls for the
            // main items and the extra items.
            RewardProcess.ProcessReward(RewardFrom.SweepDungeon, response.items, false);
            RewardProcess.ProcessReward(RewardFrom.SweepDungeon, response.exp_items, false);

            player.Level = response.lv;
            player.CurrentExp = response.exp;
            player.Gold = response.golds;
            player.CurrentStamina = response.stamina;
            // Player stats are overwritten with the server's values, and one second is added to
            // the stamina time before it is stored.
            player.StaminaTimeClock.LastTimeSeconds = response.stamina_time + 1;

            // For challenge sweeps the server count becomes the remaining challenge attempts.
            // Otherwise `Rushed` is set to `RushMax` minus the count, so a `RushMax` of 3 and a
            // count of 1 give `Rushed` 2.
            if (mRequestSceneType == SCENE_TYPE_CHALLENGE)
            {
                mChallengeSceneData.RestChallengeTime = response.cnt;
            }
            else
            {
                dungeon.Rushed = dungeon.RushMax - response.cnt;
            }

            player.ShipFame = response.ship_coin;
        }
        EventMgr.Instance.DispatchEvent(new CoreEvent(CoreEventType.SWEEP_LEVEL_RESPONSE, response.Result));
    }

    /// <summary>
    /// For normal and elite sweeps, the server returns one drop array per run in `items` and one
    /// per run in `gala_drop_items`. Each array becomes its own list, so `mResultDropList[i]` shows
    /// run i.
    /// </summary>
    void OnProtoSweepDungeon(ProtoSweepDungeon response)
    {
        mbRequesting = false;

        if (response.Result == (int)ServerRetCode.Success)
        {
            LocalPlayerInfoData player = GameMgr.Instance.LocalPlayerInfo;
            // For elite dungeons, `Rushed` is raised by the stored sweep count and the count is
            // reset to 1 for the next request.
            if (player.SceneMgr.CurSceneItem.CurrentDungeon.Type == SCENE_TYPE_ELITE)
            {
                player.SceneMgr.CurSceneItem.CurrentDungeon.Rushed = player.SceneMgr.CurSceneItem.CurrentDungeon.Rushed + sweepnum;
                sweepnum = 1;
            }

            DungeonItem dungeon = CurSceneItem.CurrentDungeon;

            // The previous result, gala and extra lists are disposed item by item before being
            // cleared, so no stale `VirtualItem` remains after a new sweep.
            for (int i = 0; i < dungeon.mResultDropList.Count; i++)
            {
                List<VirtualItem> items = dungeon.mResultDropList[i];

                for (int j = 0; j < items.Count; j++)
                {
                    items[j].Dispose();
                }
                items.Clear();
            }
            dungeon.mResultDropList.Clear();

            for (int i = 0; i < dungeon.mGalaDropList.Count; i++)
            {
                List<VirtualItem> items = dungeon.mGalaDropList[i];

                for (int j = 0; j < items.Count; j++)
                {
                    items[j].Dispose();
                }
                items.Clear();
            }
            dungeon.mGalaDropList.Clear();

            for (int i = 0; i < dungeon.mExDropList.Count; i++)
            {
                dungeon.mExDropList[i].Dispose();
            }
            dungeon.mExDropList.Clear();

            // Each run's items are turned into display entries and then applied in the same
            // iteration, so display and inventory follow the same order.
            for (int i = 0; i < response.items.Length; ++i)
            {
                List<VirtualItem> dropList = new List<VirtualItem>();
                ProtoItemInfo[] items = RewardProcess.GetDiffRewardsForShow(response.items[i], null, RewardFrom.Unknown, 0);
                PocHelper.DoForAll(items, delegate(ProtoItemInfo item)
                {
                    dropList.Add(VirtualItem.Creator(item));
                });
                dungeon.mResultDropList.Add(dropList);

                RewardProcess.ProcessReward(RewardFrom.SweepDungeon, response.items[i], false);
            }

            for (int i = 0; i < response.gala_drop_items.Length; ++i)
            {
                List<VirtualItem> galaDropList = new List<VirtualItem>();
                ProtoItemInfo[] items = RewardProcess.GetDiffRewardsForShow(response.gala_drop_items[i], null, RewardFrom.Unknown, 0);
                PocHelper.DoForAll(items, delegate(ProtoItemInfo item)
                {
                    galaDropList.Add(VirtualItem.Creator(item));
                });
                dungeon.mGalaDropList.Add(galaDropList);

                RewardProcess.ProcessReward(RewardFrom.SweepDungeon, response.gala_drop_items[i], false);
            }

            // Extra items of all runs are merged into one display list and applied once.
            List<VirtualItem> expList = dungeon.mExDropList;
            ProtoItemInfo[] expitems = RewardProcess.GetDiffRewardsForShow(RewardProcess.MergeReward(response.exp_items), null, RewardFrom.Unknown, 0);
            PocHelper.DoForAll(expitems, delegate(ProtoItemInfo item)
            {
                expList.Add(VirtualItem.Creator(item));
            });

            RewardProcess.ProcessReward(RewardFrom.SweepDungeon, response.exp_items, false);

            player.Level = response.lv;
            player.CurrentExp = response.exp;
            player.Gold = response.golds;
            player.CurrentStamina = response.stamina;
            player.StaminaTimeClock.LastTimeSeconds = response.stamina_time + 1;

            // The same rule as the challenge handler: the count becomes either the remaining
            // challenge attempts or `RushMax` minus the count.
            if (mRequestSceneType == SCENE_TYPE_CHALLENGE)
            {
                mChallengeSceneData.RestChallengeTime = response.cnt;
            }
            else
            {
                dungeon.Rushed = dungeon.RushMax - response.cnt;
            }

            player.ShipFame = response.ship_coin;
        }

        EventMgr.Instance.DispatchEvent(new CoreEvent(CoreEventType.SWEEP_LEVEL_RESPONSE, response.Result));
    }

    /// <summary>
    /// JSON form of the sweep response. `response[1]` holds, by position: 0 items, 1 extra items, 2
    /// level, 3 exp, 4 gold, 5 stamina, 6 stamina time, 7 gala drops, 8 count, 9 ship fame.
    /// </summary>
    void OnRequestSweep(JSONObject response)
    {
        mbRequesting = false;
        int retCode = (int)response[0].n;

        if (retCode == (int)ServerRetCode.Success)
        {
            JSONObject result = response[1];

            JSONObject items = result[0];
            JSONObject exItems = result[1];
            JSONObject Galaitems = result[7];

            LocalPlayerInfoData player = GameMgr.Instance.LocalPlayerInfo;
            // Only the result list is cleared here. The extra list is cleared below, and only when
            // extra items were returned.
            player.SceneMgr.CurSceneItem.CurrentDungeon.mResultDropList.Clear();
            if (player.SceneMgr.CurSceneItem.CurrentDungeon.Type == SCENE_TYPE_ELITE)
            {
                player.SceneMgr.CurSceneItem.CurrentDungeon.Rushed = player.SceneMgr.CurSceneItem.CurrentDungeon.Rushed + sweepnum;
                sweepnum = 1;
            }
            // Challenge responses carry one flat item list, while other types carry one list per
            // run at `items[j]`, paired with `Galaitems[j]`.
            if (mRequestSceneType == SCENE_TYPE_CHALLENGE)
            {
                List<VirtualItem> itemList = new List<VirtualItem>();
                for (int i = 0; i < items.Count; i++)
                {
                    // Item rows are [type, id, count], and the count is the new inventory total.
                    // The gain shown is that total minus the quantity held before `SetItem` runs.
                    // For example, 5 held and 8 returned give a gain of 3, so `SetItem` must come
                    // after the subtraction.
                    VirtualItem item = VirtualItem.Creator((int)items[i][1].n, (int)items[i][0].n, (int)items[i][2].n);
                    VirtualItem gain = VirtualItem.Creator(item.ID);
                    gain.Count = item.Count - player.Inventory.GetItemQuantity(item.ID);
                    itemList.Add(gain);
                    player.Inventory.SetItem(item);
                }
                // Each gala row adds one equipment item, whose display count is forced to 1.
                if(Galaitems != null)
                {
                    for (int i = 0; i < Galaitems.Count; i++)
                    {
                        EquipItemNew item = new EquipItemNew((int)Galaitems[i][1].n, (int)Galaitems[i][0].n, 1);
                        item.Count = 1;
                        itemList.Add(item);
                        GameMgr.Instance.LocalPlayerInfo.Equip.AddEquipItem(Galaitems[i][0].n, (int)Galaitems[i][1].n);
                    }
                }
                player.SceneMgr.CurSceneItem.CurrentDungeon.mResultDropList.Add(itemList);
            }
            else
                if (items.Count > 0)
                {
                    for (int j = 0; j < items.Count; ++j)
                    {
                        List<VirtualItem> itemList = new List<VirtualItem>();
                        for (int i = 0; i < items[j].Count; i++)
                        {
                            VirtualItem item = VirtualItem.Creator((int)items[j][i][1].n, (int)items[j][i][0].n, (int)items[j][i][2].n);
                            VirtualItem gain = VirtualItem.Creator(item.ID);
                            gain.Count = item.Count - player.Inventory.GetItemQuantity(item.ID);
                            itemList.Add(gain);
                            player.Inventory.SetItem(item);
                        }
                        // Uses the same row layout as the challenge branch, applied per run.
                        if (Galaitems[j] != null)
                        {
                            for (int i = 0; i < Galaitems[j].Count; i++)
                            {
                                EquipItemNew item = new EquipItemNew((int)Galaitems[j][i][1].n, (int)Galaitems[j][i][0].n, 1);
                                item.Count = 1;
                                itemList.Add(item);
                                GameMgr.Instance.LocalPlayerInfo.Equip.AddEquipItem(Galaitems[j][i][0].n, (int)Galaitems[j][i][1].n);
                            }
                        }
                        player.SceneMgr.CurSceneItem.CurrentDungeon.mResultDropList.Add(itemList);
                    }
                }
            // Extra items with the same id are merged into one entry by summing gains. Each gain
            // is taken against the inventory already updated by earlier rows. For an item held at
            // 5 with rows 8 then 10, the gains are 3 and 2, and the merged entry shows 5.
            if (exItems.Count > 0)
            {
                player.SceneMgr.CurSceneItem.CurrentDungeon.mExDropList.Clear();
                for (int i = 0; i < exItems.Count; i++)
                {
                    VirtualItem item = VirtualItem.Creator((int)exItems[i][1].n, (int)exItems[i][0].n, (int)exItems[i][2].n);
                    VirtualItem gain = VirtualItem.Creator(item.ID);
                    gain.Count = item.Count - player.Inventory.GetItemQuantity(item.ID);
                    bool addFlag = false;
                    for (int j = 0; j < CurSceneItem.CurrentDungeon.mExDropList.Count; j++)
                    {
                        if (CurSceneItem.CurrentDungeon.mExDropList[j].ID == gain.ID)
                        {
                            CurSceneItem.CurrentDungeon.mExDropList[j].Count = CurSceneItem.CurrentDungeon.mExDropList[j].Count + gain.Count;
                            addFlag = true;
                            break;
                        }
                    }
                    if (!addFlag)
                    {
                        CurSceneItem.CurrentDungeon.mExDropList.Add(gain);
                    }
                    player.Inventory.SetItem(item);
                }
            }
            // Player stats are overwritten from the fixed positions, and one second is added to
            // the stamina time as in the typed handlers.
            player.Level = (int)response[1][2].n;
            player.CurrentExp = (int)response[1][3].n;
            player.Gold = (int)response[1][4].n;
            player.CurrentStamina = (int)response[1][5].n;
            player.StaminaTimeClock.LastTimeSeconds = response[1][6].n + 1;
            if (mRequestSceneType == SCENE_TYPE_CHALLENGE)
            {
                mChallengeSceneData.RestChallengeTime = (int)response[1][8].n;
            }
            else
            {
                player.SceneMgr.CurSceneItem.CurrentDungeon.Rushed = player.SceneMgr.CurSceneItem.CurrentDungeon.RushMax - (int)response[1][8].n;
            }
            player.ShipFame = (int)response[1][9].n;
        }
        EventMgr.Instance.DispatchEvent(new CoreEvent(CoreEventType.SWEEP_LEVEL_RESPONSE, retCode));
    }

    /// <summary>
    /// Type shown on the world map. It starts as common and follows each `CurSceneItem` assignment.
    /// </summary>
    int mShowTypeInWorldMap = SCENE_TYPE_COMMON;

    /// <summary>
    /// Loads a type's scene list from the server, or answers from cache with code 0 and a null
    /// type. The cache is used only when the type's flag is true and its list is non-empty.
    /// </summary>
    public void RequestSceneList(int type)
    {
        Log.d("请求RequestSceneList");
        if (mbRequesting)
        {
            return;
        }
       
        // Computes the weekday with days rolling over at 05:00 and numbered 1 for Monday through 7
        // for Sunday. Monday at 03:00 gives 1 - 1 = 0, which becomes 7, so it counts as Sunday.
        // Sunday at 04:00 gives -1, which (-1 + 7) % 7 turns into 6, Saturday.
        DateTime refresh_time = TimeSync.LocalDateTime;
        int todayWeek = (int)refresh_time.DayOfWeek;

        if(TimeSync.LocalDateTime.Hour < 5)
        {
            todayWeek -= 1;
        }
        todayWeek = (todayWeek+7)%7;
        if(todayWeek == 0)
        {
            todayWeek = 7;
        }
        Log.d("weekdayFlag:" + weekdayFlag + " todayWeek:" + todayWeek);
        // For elite lists, a weekday that differs from the one recorded at the last elite parse
        // skips the cache check, so the list is fetched again. A `weekdayFlag` of -1 means no
        // elite list has been parsed yet.
        if (weekdayFlag != -1 && weekdayFlag != todayWeek && type == SCENE_TYPE_ELITE)
        {
            Log.d("weekdayFlag:" + weekdayFlag + " todayWeek:" + todayWeek);
        }
        else
        {
            if (mDictGotSceneFlags.ContainsKey(type))
            {
                if (mDictGotSceneFlags[type] && mDictSceneItems.ContainsKey(type) && mDictSceneItems[type].Count > 0)
                {
                    EventMgr.Instance.DispatchEvent(new CoreEvent(CoreEventType.GET_SCENE_RESPONSE, new object[] { 0, null }));
                    return;
                }
            }
        }
        // Every path past the cache check sends an RPC, chosen by type in the same way as
        // `RequestOpenNewScene`.
        mbRequesting = true;
        mRequestSceneType = type;
        if (type == SCENE_TYPE_RESOURCE_GOLD
            || type == SCENE_TYPE_EQUIP
            || type == SCENE_TYPE_RESOURCE_EXP
            || type == SCENE_TYPE_MAGICCLASH
            || type == SCENE_TYPE_GOLDCLASH)
        {
            GameMgr.Instance.rpc.Call("get_active_scene_info", new object[] { type }, OnRequestSceneList);
        }
        else if (type == SCENE_TYPE_CHALLENGE)
        {
            GameMgr.Instance.rpc.Call("get_challenge_scene_info", new object[] { type }, OnRequestSceneList);
        }
        else
        {
            GameMgr.Instance.rpc.Call("get_scene_info", new object[] { type }, OnRequestSceneList);
        }
    }
    /// <summary>
    /// Weekday recorded when the last elite list was parsed, compared in `RequestSceneList`.
    /// </summary>
    int weekdayFlag = -1;
    /// <summary>
    /// Parses a scene list for the requested type. Common and elite lists (types below 3) share one
    /// parser, challenge has its own, and the five resource and clash types share a third. Whatever
    /// the result code, the type's loaded flag ends up true.
    /// </summary>
    void OnRequestSceneList(JSONObject response)
    {
        mbRequesting = false;
        int retCode = (int)response[0].n;
        if (retCode == (int)ServerRetCode.Success)
        {
            // An empty payload marks the type as loaded and returns without dispatching
            // `GET_SCENE_RESPONSE`.
            if (response[1].Count == 0)
            {
                Log.d("The Scene OnReqest is enpty!");
                mDictGotSceneFlags[mRequestSceneType] = true;
                return;
            }
            if (mRequestSceneType < SCENE_TYPE_RESOURCE_GOLD && response[1] != null)
            {
                // `response[1][0]` holds scene rows laid out as [sceneId, dungeon rows...].
                // `response[1][1]` holds the chest flags. An existing list is cleared and
                // refilled, so removed scenes disappear.
                JSONObject sceneData = response[1][0];
                if (null == sceneData)
                {
                    Log.d("The Scene OnReqest is enpty!");
                    return;
                }
                List<SceneItem> items = null;
                if (mDictSceneItems.ContainsKey(mRequestSceneType))
                {
                    items = mDictSceneItems[mRequestSceneType];
                    items.Clear();
                }
                else
                {
                    items = new List<SceneItem>();
                    mDictSceneItems.Add(mRequestSceneType, items);
                }

                for (int i = 0; i < sceneData.Count; i++)
                {
                    JSONObject data = sceneData[i];
                    int sceneID = (int)data[0].n;

                    SceneItem sceneItem = new SceneItem(sceneID);

                    // Scenes whose configured type differs from the requested type are left out.
                    if (sceneItem.Type != mRequestSceneType)
                    {
                        continue;
                    }

                    int totalStar = 0;
                    // Dungeon rows are [dungeonId, passed, star], and elite rows add two more
                    // fields. Unknown dungeon ids are skipped. The scene's `Star` is reassigned
                    // after each row, so it ends as the sum of its known dungeons.
                    for (int j = 1; j < data.Count; j++)
                    {
                        DungeonItem dungeonItem = sceneItem.GetDungeonItem((int)data[j][0].n);
                        if (null == dungeonItem)
                        {
                            continue;
                        }
                        dungeonItem.HasPassed = (int)data[j][1].n;
                        // Every passed dungeon also bumps the matching turn counter, which
                        // `CurrentTurn` reads.
                        if (dungeonItem.HasPassed == 1)
                        {
                            if (sceneItem.Type == SCENE_TYPE_COMMON)
                            {
                                mCommonTurn++;
                            }
                            else
                            {
                                mEliteTurn++;
                            }
                        }
                        dungeonItem.Star = (int)data[j][2].n;
                        totalStar += dungeonItem.Star;
                        sceneItem.Star = totalStar;
                        // For elite dungeons, `Rushed` is `RushMax` minus the fourth field, and
                        // the fifth field is stored as `PurchaseNumber`.
                        if (mRequestSceneType == SCENE_TYPE_ELITE)
                        {
                            dungeonItem.Rushed = dungeonItem.RushMax - (int)data[j][3].n;
                            dungeonItem.PurchaseNumber = (int)data[j][4].n;
                        }
                    }
                    items.Add(sceneItem);
                }

                // The list is sorted before chest flags are applied. Chest lookups use
                // `GetSceneItem` by id, so they do not depend on the order.
                items.Sort();

                if (mRequestSceneType == SCENE_TYPE_COMMON)
                {
                    // Rows are [sceneId, [flag0, flag1, flag2]]. A nonzero flag sets state 2. A
                    // zero flag sets 1 if the star threshold is met and 0 if not. The thresholds
                    // use integer division: a `StarMax` of 9 gives 3, 6 and 9, and a `StarMax` of
                    // 10 gives 3, 6 and 10.
                    JSONObject countInfo = response[1][1];
                    for (int i = 0; i < countInfo.Count; i++)
                    {
                        int sceneId = (int)countInfo[i][0].n;
                        SceneItem sceneItem = GetSceneItem(SCENE_TYPE_COMMON, sceneId);
                        if (null != sceneItem)
                        {
                            JSONObject rewards = countInfo[i];
                            if (null != rewards)
                            {
                                if (rewards[1][0].n == 0)
                                {
                                    if (sceneItem.Star >= (sceneItem.StarMax / 3))
                                    {
                                        sceneItem.Chest[0].State = 1;
                                    }
                                    else
                                    {
                                        sceneItem.Chest[0].State = 0;
                                    }
                                }
                                else
                                {
                                    sceneItem.Chest[0].State = 2;
                                }

                                if (rewards[1][1].n == 0)
                                {
                                    if (sceneItem.Star >= (sceneItem.StarMax / 3 * 2))
                                    {
                                        sceneItem.Chest[1].State = 1;
                                    }
                                    else
                                    {
                                        sceneItem.Chest[1].State = 0;
                                    }
                                }
                                else
                                {
                                    sceneItem.Chest[1].State = 2;
                                }

                                if (rewards[1][2].n == 0)
                                {
                                    if (sceneItem.Star >= (sceneItem.StarMax))
                                    {
                                        sceneItem.Chest[2].State = 1;
                                    }
                                    else
                                    {
                                        sceneItem.Chest[2].State = 0;
                                    }
                                }
                                else
                                {
                                    sceneItem.Chest[2].State = 2;
                                }
                            }
                        }
                    }
                }
                else if (mRequestSceneType == SCENE_TYPE_ELITE)
                {
                    // The weekday is computed with the same 05:00 rule as `RequestSceneList` and
                    // recorded so later requests can detect a day change.
                    DateTime refresh_time = TimeSync.LocalDateTime;
                    int todayWeek = (int)refresh_time.DayOfWeek;

                    if(TimeSync.LocalDateTime.Hour < 5)
                    {
                        todayWeek -= 1;
                    }
                    todayWeek = (todayWeek+7)%7;
                    if(todayWeek == 0)
                    {
                        todayWeek = 7;
                    }
                    weekdayFlag = todayWeek;
                    JSONObject countInfo = response[1][1];
                    for (int i = 0; i < countInfo.Count; i++)
                    {
                        int sceneId = (int)countInfo[i][0].n;
                        SceneItem sceneItem = GetSceneItem(SCENE_TYPE_ELITE, sceneId);
                        if (null != sceneItem)
                        {
                            // Elite scenes have one chest, which needs the full `StarMax` to reach
                            // state 1. A nonzero flag gives state 2.
                            JSONObject rewards = countInfo[i][1];
                            if ((int)rewards[0].n == 0)
                            {
                                if (sceneItem.Star >= sceneItem.StarMax)
                                {
                                    sceneItem.Chest[0].State = 1;
                                }
                                else
                                {
                                    sceneItem.Chest[0].State = 0;
                                }
                            }
                            else
                            {
                                sceneItem.Chest[0].State = 2;
                            }
                        }
                    }
                }

                EventMgr.Instance.DispatchEvent(new CoreEvent(CoreEventType.GET_SCENE_RESPONSE, new object[] { retCode, mRequestSceneType }));
            }
            else if (mRequestSceneType == SCENE_TYPE_CHALLENGE)
            {
                // Challenge rows use the same [sceneId, dungeon rows...] layout, without the type
                // filter, turn counting or elite fields.
                JSONObject sceneData = response[1][0];
                if (null == sceneData)
                {
                    Log.d("The Scene OnReqest is enpty!");
                    return;
                }
                List<SceneItem> items = null;
                if (mDictSceneItems.ContainsKey(mRequestSceneType))
                {
                    items = mDictSceneItems[mRequestSceneType];
                    items.Clear();
                }
                else
                {
                    items = new List<SceneItem>();
                    mDictSceneItems.Add(mRequestSceneType, items);
                }
                for (int i = 0; i < sceneData.Count; i++)
                {
                    JSONObject data = sceneData[i];
                    int sceneID = (int)data[0].n;

                    SceneItem sceneItem = new SceneItem(sceneID);

                    int totalStar = 0;

                    for (int j = 1; j < data.Count; j++)
                    {
                        DungeonItem dungeonItem = sceneItem.GetDungeonItem((int)data[j][0].n);

                        if (null == dungeonItem)
                        {
                            continue;
                        }

                        dungeonItem.HasPassed = (int)data[j][1].n;

                        dungeonItem.Star = (int)data[j][2].n;

                        totalStar += dungeonItem.Star;

                        sceneItem.Star = totalStar;
                    }
                    items.Add(sceneItem);
                }

                items.Sort();

                // `response[1][2]` is the attempt maximum and `response[1][1]` is subtracted from
                // it, so a maximum of 5 and a value of 2 leave 3 remaining.
                mChallengeSceneData.ChallengeTimesMax = (int)response[1][2].n;
                mChallengeSceneData.RestChallengeTime = (int)response[1][2].n - (int)response[1][1].n;
            }
            else if (mRequestSceneType == SCENE_TYPE_RESOURCE_GOLD
                || mRequestSceneType == SCENE_TYPE_EQUIP || mRequestSceneType == SCENE_TYPE_RESOURCE_EXP
                || mRequestSceneType == SCENE_TYPE_MAGICCLASH || mRequestSceneType == SCENE_TYPE_GOLDCLASH)
            {
                // Resource rows are [sceneId, last enter time, [[dungeonId, rushed, star]...]].
                // Scenes are built with the requested type passed in, not read from their config.
                JSONObject sceneData = response[1];
                List<SceneItem> items = null;
                if (mDictSceneItems.ContainsKey(mRequestSceneType))
                {
                    items = mDictSceneItems[mRequestSceneType];
                    items.Clear();
                }
                else
                {
                    items = new List<SceneItem>();
                    mDictSceneItems.Add(mRequestSceneType, items);
                }

                for (int i = 0; i < sceneData.Count; i++)
                {
                    int sceneID = (int)sceneData[i][0].n;
                    SceneItem sceneItem = new SceneItem(sceneID,mRequestSceneType);
                    sceneItem.EnterLastTime = sceneData[i][1].n;
                    sceneItem.HaveEnterTimes = 0;
                    JSONObject result = sceneData[i][2];
                    // Every listed dungeon is marked passed, and the scene's `HaveEnterTimes` is
                    // the sum of its dungeons' rushed values. Rows of 2 and 1 give 3.
                    for (int j = 0; j < result.Count; j++)
                    {
                        DungeonItem dungeonItem = sceneItem.GetDungeonItem((int)result[j][0].n);
                        dungeonItem.Rushed = (int)result[j][1].n;
                        sceneItem.HaveEnterTimes += (int)result[j][1].n;
                        dungeonItem.HasPassed = 1;
                        dungeonItem.Star = (int)result[j][2].n;
                    }
                    items.Add(sceneItem);
                }
                EventMgr.Instance.DispatchEvent(new CoreEvent(CoreEventType.GET_SCENE_RESPONSE, new object[] { retCode, mRequestSceneType }));
            }
            // The flag is set after parsing, so `RequestSceneList` can later answer from cache
            // when the list is non-empty.
            mDictGotSceneFlags[mRequestSceneType] = true;
        }
        else
        {
            // A failed response also marks the type as loaded. Because the cache check also needs
            // a non-empty list, a type with no stored list is fetched again on the next request.
            mDictGotSceneFlags[mRequestSceneType] = true;
            EventMgr.Instance.DispatchEvent(new CoreEvent(CoreEventType.GET_SCENE_RESPONSE, new object[] { retCode, null }));
        }
    }
}
