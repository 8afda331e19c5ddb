/*
 * Drives a tower-climbing mode: it keeps per-tower progress in TowerData entries keyed by type,
 * stages the current level's scenery in the battle map, and makes the server calls that fetch
 * progress, start and end a level's battle and repair a broken level. EnterTower creates the tower
 * entry and starts the scene. Once the battle screen page loads, ShowTowerUI reads layout from a
 * Lua file, finds the scene objects and aligns them to the next level. StartBattle loads both
 * teams while the start request is pending and fights only after the server answers; failures and
 * lack of stamina go back to the tower page through EndBattle. Each reply updates the shared
 * TowerData and dispatches a tower event carrying the opcode, whether it succeeded or failed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TowerManager
{
    // TowerData
    private Dictionary<int, TowerData> mTowerData = new Dictionary<int, TowerData>();
    /// <summary>
    /// Set on the first battle screen page event and cleared by ExitTower, so the tower page is
    /// opened once per entry.
    /// </summary>
    private bool mIsScreenLoaded;
    /// <summary>
    /// True while a tower_enter_scene call is pending; GoIntoBattle waits on it and
    /// RequestStartTower refuses a second call.
    /// </summary>
    private bool mIsRequesting;
    /// <summary>
    /// Returned by a successful start request and sent back with tower_end_scene.
    /// </summary>
    private string mToken;
    /// <summary>
    /// Key into mTowerData, taken from the scene ID by EnterTower.
    /// </summary>
    private int mType;

    private Vector3 mPosTowerSelf;
    private Vector3 mPosTowerTriggers;

    private Vector3 mPosNormal;
    private Vector3 mPosBroken;
    private Vector3 mPosTop;
    private Vector3 mPosBgTop;
    private Vector3 mPosBg1;
    private Vector3 mPosBg2;
    private Vector3 mPosBg3;

    private string mNameNormal;
    private string mNameBroken;
    private string mNameTop;
    private string mNameBgTop;
    private string mNameBg1;
    private string mNameBg2;
    private string mNameBg3;

    private GameObject mgoNormal;
    private GameObject mgoBroken;
    private GameObject mgoTop;
    private GameObject mgoBgTop;
    private GameObject mgoBg1;
    private GameObject mgoBg2;
    private GameObject mgoBg3;

    private GameObject mTriggers;
    private GameObject mContent;

    private LocalPlayerInfoData mLocalPlayerInfo;
    
    private UIBasePage mBattleUI;
    private UIBasePage mTowerUI;

    private int mFlageCount;
    /// <summary>
    /// Guards StartBattle so only one GoIntoBattle coroutine runs at a time.
    /// </summary>
    private bool mIsGoingIntoBattle;
    /// <summary>
    /// Set by OnRequestStartTower when the server rejects the start request.
    /// </summary>
    private bool mIsStartFailed;

    /// <summary>
    /// Flag count and outcome from RequestEndTower, kept for OnRequestEndTower to apply once the
    /// reply arrives.
    /// </summary>
    private int mBattleFlags;
    private bool mIsVictory;

    public TowerManager()
    {
        // Caches the player data object, so GameMgr must already hold it when the manager is
        // built.
        mLocalPlayerInfo = GameMgr.Instance.LocalPlayerInfo;
    }

    /// <summary>
    /// Sums FlagCount over every tower entered so far; towers never entered add nothing.
    /// </summary>
    public int FlageCount
    {
        get
        {
            int count = 0;
            foreach (var item in mTowerData)
            {
                count += item.Value.FlagCount;
            }
            return count;
        }
    }

    public int Type
    {
        get { return mType; }
        set { mType = value; }
    }

    /// <summary>
    /// Indexes the dictionary directly, so reading it before EnterTower has added the current type
    /// throws KeyNotFoundException.
    /// </summary>
    public TowerData CurrentTowerData
    {
        get { return mTowerData[mType]; }
    }


    public bool IsTowerMode { get; set; }
    public bool IsScreenLoaded
    {
        get { return mIsScreenLoaded; }
        set { mIsScreenLoaded = value; }
    }

    public bool IsRequesting
    {
        get { return mIsRequesting; }
        set { mIsRequesting = value; }
    }
    public Vector3 PosTowerSelf
    {
        get { return mPosTowerSelf; }
        set { mPosTowerSelf = value; }
    }

    public Vector3 PosTowerTriggers
    {
        get { return mPosTowerTriggers; }
        set { mPosTowerTriggers = value; }
    }

    public Vector3 PosNormal
    {
        get { return mPosNormal; }
        set { mPosNormal = value; }
    }

    public Vector3 PosBroken
    {
        get { return mPosBroken; }
        set { mPosBroken = value; }
    }

    public Vector3 PosTop
    {
        get { return mPosTop; }
        set { mPosTop = value; }
    }

    public Vector3 PosBgTop
    {
        get { return mPosBgTop; }
        set { mPosBgTop = value; }
    }

    public Vector3 PosBg1
    {
        get { return mPosBg1; }
        set { mPosBg1 = value; }
    }

    public Vector3 PosBg2
    {
        get { return mPosBg2; }
        set { mPosBg2 = value; }
    }

    public Vector3 PosBg3
    {
        get { return mPosBg3; }
        set { mPosBg3 = value; }
    }

    public string NameNormal
    {
        get { return mNameNormal; }
        set { mNameNormal = value; }
    }

    public string NameBroken 
    {
        get { return mNameBroken; }
        set { mNameBroken = value; }
    }

    public string NameTop
    {
        get { return mNameTop; }
        set { mNameTop = value; }
    }

    public string NameBgTop
    {
        get { return mNameBgTop; }
        set { mNameBgTop = value; }
    }

    public string NameBg1 
    {
        get { return mNameBg1; }
        set { mNameBg1 = value; }
    }

    public string NameBg2
    {
        get { return mNameBg2; }
        set { mNameBg2 = value; }
    }

    public string NameBg3 
    {
        get { return mNameBg3; }
        set { mNameBg3 = value; }
    }

    public void EnterTower(int sceneID)
    {
        // The type is the scene ID minus 60000: scene 60003 gives type 3. IDs below 60000 or above
        // 70000 are logged and nothing else happens.
        mType = sceneID - 60000;

        if (mType < 0 || mType > 10000)
        {
            Log.oe("EnterTower::SceneID Error! ID: " + sceneID);
            return;
        }

        if (!mTowerData.ContainsKey(mType))
        {
            TowerData data = new TowerData(mType);
            mTowerData.Add(mType, data);
        }

        // The tower's scene and dungeon become the current ones before the battle starts, so the
        // battle setup reads this tower's data.
        mLocalPlayerInfo.SceneMgr.CurSceneItem = mTowerData[mType].TowerScene;
        mLocalPlayerInfo.SceneMgr.CurSceneItem.CurrentDungeon = mTowerData[mType].TowerDungeon;

        // A tower scene (type 6) takes its enemies only from SetEnemy: the current level's.
        mLocalPlayerInfo.BattleStartEndMgr.SetEnemy(0, mTowerData[mType].CurrentTowerLevel.Enemies);
        mLocalPlayerInfo.BattleStartEndMgr.StartBattle();
    }

    public void Initialize()
    {
        // Must run before the battle screen opens; otherwise OnScreenLoaded never fires and the
        // tower page is never shown.
        UIManager.Instance.AddEventListener(CoreEventIDs.EID_PAGE_EVENT, OnScreenLoaded);
    }

    private void OnScreenLoaded(CoreEvent evt)
    {
        if (evt is CorePageEvent)
        {
            CorePageEvent pageEvt = evt as CorePageEvent;
            if (pageEvt.PageID == UIPageIDs.PAGE_ID_BATTLESCREEN)
            {
                // Only the first battle screen event after entering opens the tower page; later
                // ones just keep the flag set.
                if (!mIsScreenLoaded)
                {
                    ShowTowerUI();
                }

                mIsScreenLoaded = true;
            }
        }
    }

    public void SetBattleUI(UIBasePage battleUI)
    {
        mBattleUI = battleUI;
    }

    public void ShowTowerUI()
    {
        if (mBattleUI != null)
        {
            // The battle UI stays hidden while the tower page is up; HideTowerUI shows it again.
            mBattleUI.Hide();
        }

        if (mTowerUI == null)
        {
            // The page is opened once and reused on later calls.
            mTowerUI = UIManager.Instance.OpenPageWithRet(UIPageIDs.PID_TOWER_LEVEL_PAGE);
        }
        else
        {
            Log.ow("Show TowerUI, this may cause some problem when code running here");
            mTowerUI.Show();
        }

        // InitScene has to run before AlignScene, because AlignScene moves the triggers, scene
        // root and part objects that InitScene looks up.
        InitScene();
        TowerItem item = CurrentTowerData.CurrentTowerLevel;
        // A negative level aligns the scene to NextLevel, the furthest level reached.
        AlignScene(-1);

        if (BattleCamera.Instance != null)
        {
            // Fixed camera position, rotation and third value used while the tower page is shown.
            BattleCamera.Instance.SetCamera(new Vector3(-44.9f, -49.1f, 16.4f), new Vector3(14.4f, 270f, 0f), 28f);
        }
    }

    public void HideTowerUI()
    {
        if (mTowerUI != null)
        {
            mTowerUI.Hide();
        }

        if (mBattleUI != null)
        {
            UIBattleScreen battle_screen = mBattleUI as UIBattleScreen;
            // The battle page refills its content before it is shown again after the tower page.
            mBattleUI.FillContent();
            mBattleUI.Show();
        }
    }

    public void SetCurrentTowerInfo()
    {
        // Needs the battle map to be loaded: the triggers and the scene root both come from
        // BattleSystem.
        mTriggers = BattleSystem.Instance.Triggers;
        mContent = BattleSystem.Instance.MapMgr.SceneGo;

        // Each name read by InitScene must match a child of the scene root; if Transform.Find
        // returns null, reading gameObject throws.
        mgoNormal = mContent.transform.Find(mNameNormal).gameObject;
        mgoBroken = mContent.transform.Find(mNameBroken).gameObject;
        mgoTop = mContent.transform.Find(mNameTop).gameObject;
        mgoBgTop = mContent.transform.Find(mNameBgTop).gameObject;
        mgoBg1 = mContent.transform.Find(mNameBg1).gameObject;
        mgoBg2 = mContent.transform.Find(mNameBg2).gameObject;
        mgoBg3 = mContent.transform.Find(mNameBg3).gameObject;
    }

    public void AlignScene(int alignLevel)
    {
        // Also sets CurrentLevel, so aligning to a level selects it for later start and end
        // requests.
        mTowerData[mType].CurrentLevel = alignLevel < 0 ? mTowerData[mType].NextLevel : alignLevel;

        mTriggers.transform.localPosition = mPosTowerTriggers;
        mContent.transform.localPosition = mPosTowerSelf;

        // Every part is hidden first so that only the pair chosen below is active.
        HideScene();
        // Levels are zero-based, so CurrentLevel + 1 is the floor number. The last floor shows the
        // top pieces. Other floors cycle in threes: with LevelCount 10, CurrentLevel 4 is floor 5,
        // 5 % 3 == 2, so Normal with Bg2 is shown; CurrentLevel 5 is floor 6, which gives Broken
        // with Bg3.
        if (mTowerData[mType].CurrentLevel + 1 == mTowerData[mType].LevelCount)
        {
            mgoTop.transform.localPosition = mPosTop;
            mgoBgTop.transform.localPosition = mPosBgTop;
            mgoTop.SetActive(true);
            mgoBgTop.SetActive(true);
        }
        else if ((mTowerData[mType].CurrentLevel + 1) % 3 == 1)
        {
            mgoNormal.transform.localPosition = mPosNormal;
            mgoBg1.transform.localPosition = mPosBg1;
            mgoNormal.SetActive(true);
            mgoBg1.SetActive(true);
        }
        else if ((mTowerData[mType].CurrentLevel + 1) % 3 == 2)
        {
            mgoNormal.transform.localPosition = mPosNormal;
            mgoBg2.transform.localPosition = mPosBg2;
            mgoNormal.SetActive(true);
            mgoBg2.SetActive(true);
        }
        else if ((mTowerData[mType].CurrentLevel + 1) % 3 == 0)
        {
            mgoBroken.transform.localPosition = mPosBroken;
            mgoBg3.transform.localPosition = mPosBg3;
            mgoBroken.SetActive(true);
            mgoBg3.SetActive(true);
        }
    }

    private void InitScene()
    {
        // The Lua file is run again on each call and must define the tables LuaTowerPos_1 and
        // LuaTowerName_1.
        LuaScriptMgr.Instance.DoFile("TowerClimbing/TowerPosition.lua");

        LuaInterface.LuaTable tablePosition = LuaScriptMgr.Instance.GetLuaTable("LuaTowerPos_1");
        // Each entry is cast to Vector3, so a missing or non-vector entry in the table throws
        // here.
        PosTowerSelf = (Vector3)tablePosition["TowerSelf"];
        PosTowerTriggers = (Vector3)tablePosition["TowerTriggers"];
        PosNormal = (Vector3)tablePosition["Normal"];
        PosBroken = (Vector3)tablePosition["Broken"];
        PosTop = (Vector3)tablePosition["Top"];
        PosBgTop = (Vector3)tablePosition["BgTop"];
        PosBg1 = (Vector3)tablePosition["Bg1"];
        PosBg2 = (Vector3)tablePosition["Bg2"];
        PosBg3 = (Vector3)tablePosition["Bg3"];

        LuaInterface.LuaTable tableName = LuaScriptMgr.Instance.GetLuaTable("LuaTowerName_1");
        NameNormal = tableName["Normal"].ToString();
        NameBroken = tableName["Broken"].ToString();
        NameTop = tableName["Top"].ToString();
        NameBgTop = tableName["BgTop"].ToString();
        NameBg1 = tableName["Bg1"].ToString();
        NameBg2 = tableName["Bg2"].ToString();
        NameBg3 = tableName["Bg3"].ToString();

        // The names were just loaded, so the scene objects can now be found by name.
        SetCurrentTowerInfo();
    }

    public void HideScene()
    {
        // Needs SetCurrentTowerInfo to have run; before that the object fields are null.
        mgoNormal.SetActive(false);
        mgoBroken.SetActive(false);
        mgoTop.SetActive(false);
        mgoBgTop.SetActive(false);
        mgoBg1.SetActive(false);
        mgoBg2.SetActive(false);
        mgoBg3.SetActive(false);
    }

    public void StartBattle()
    {
        if (!mIsGoingIntoBattle)
        {
            // The coroutine runs on BattleSystem because this class is not a MonoBehaviour.
            BattleSystem.Instance.StartCoroutine(GoIntoBattle());
        }
    }

    IEnumerator GoIntoBattle()
    {
        // Set at once so StartBattle calls made while loading are ignored.
        mIsGoingIntoBattle = true;

        int animActionId = UIManager.Instance.PopupAnimLoading();

        // The start request goes out first, so the server call and fighter loading overlap; the
        // loop further down waits for the reply.
        RequestStartTower();
        BattleSystem.Instance.ClearFighters();

        BattleSystem.Instance.ResetTeamSpawnPoints(SpawnTeam.SpawnTeam_Left);
        BattleSystem.Instance.ResetTeamSpawnPoints(SpawnTeam.SpawnTeam_Right);
        
        PlayerActor[] leftFighters = mLocalPlayerInfo.TeamMgr.GetTeamPlayerActorByType(CampType.Player);
        BattleSystem.Instance.FighterMgr.AddFighters(leftFighters, (int)SpawnTeam.SpawnTeam_Left);

        // Enemies come from the level chosen by CurrentLevel, the same level whose ID
        // RequestStartTower sends.
        int currentLv = mTowerData[mType].CurrentLevel;
        BattleSystem.Instance.FighterMgr.AddFighters(mTowerData[mType].TowerItems[currentLv].Enemies, (int)SpawnTeam.SpawnTeam_Right);

        // Waits a frame at a time until the fighters and their resources have loaded and the start
        // request has been answered.
        while (!BattleSystem.Instance.FighterMgr.IsAllFighterLoaded)
        {
            yield return 1;
        }

        while (ResMgr.Instance.IsLoading)
        {
            yield return 1;
        }

        while (mIsRequesting)
        {
            yield return "go";
        }

        UIManager.Instance.CleanAnimLoading(animActionId);
        // mIsStartFailed is set by OnRequestStartTower; on failure the loaded fighters are cleared
        // and the tower page comes back instead of a battle.
        if (mIsStartFailed)
        {
            mIsGoingIntoBattle = false;
            EndBattle();
            yield break;
        }
        HideTowerUI();
        BattleSystem.Instance.StartBattle();

        mIsGoingIntoBattle = false;
    }

    public void StartNextBattle()
    {
        // Checks stamina against the current dungeon's cost before anything changes; if it is
        // short, a message is shown and the tower page returns.
        if (mLocalPlayerInfo.CurrentStamina < mLocalPlayerInfo.SceneMgr.CurSceneItem.CurrentDungeon.Stamina)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_STAMINA_NOT_ENOUGH"));
            EndBattle();
            return;
        }
        else
        {
            TowerItem item = CurrentTowerData.CurrentTowerLevel;
            // Aligns the scene to the current level, which sets CurrentLevel to its index; a level
            // still under repair (RemainSecs not 0) cannot be fought.
            AlignScene(item.LvIndex);
            if (item.RemainSecs != 0)
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_TOWER_REPAIR_BRIDGE"));
                EndBattle();
                return;
            }

            BattleSystem.Instance.ClearFighters();
            StartBattle();
        }
    }

    public void EndBattle()
    {
        // Used on every path that leaves a battle without fighting: fighters are cleared and the
        // tower page is shown again.
        BattleSystem.Instance.ClearFighters();
        ShowTowerUI();
    }

    public void ExitTower()
    {
        // Undoes Initialize and clears the loaded flag, so the next entry opens the tower page
        // again.
        UIManager.Instance.RemoveEventListener(CoreEventIDs.EID_PAGE_EVENT, OnScreenLoaded);
        mIsScreenLoaded = false;
        BattleSystem.Instance.QuitToMainScene();
    }

    public void PlayRepair(GameObject go)
    {
        Animation anim = go.GetComponent<Animation>();
        if (anim == null)
        {
            Log.oe("The GameObject has no Animation Component!!");
            return;
        }
        // Toggling enabled before Play restarts the animation from its start.
        anim.enabled = false;
        anim.enabled = true;
        anim.Play();
    }

    public bool IsPlayingRepair(GameObject go)
    {
        Animation anim = go.GetComponent<Animation>();
        if (anim == null)
        {
            Log.oe("The GameObject has no Animation Component!!");
            return false;
        }
        return anim.isPlaying;
    }

    public void SampleReset(GameObject go)
    {
        Animation anim = go.GetComponent<Animation>();
        if (anim == null)
        {
            Log.oe("The GameObject has no Animation Component!!");
            return;
        }
        // Each state is enabled only for its own Sample call with full weight, so the object is
        // posed at the start of each clip in turn without states blending; all are left disabled.
        anim.enabled = true;
        foreach (AnimationState state in anim)
        {
            state.time = 0;
            state.weight = 1;
            state.enabled = true;
            anim.Sample();
            state.enabled = false;
        }
    }

    public void SampleRepaired(GameObject go)
    {
        Animation anim = go.GetComponent<Animation>();
        if (anim == null)
        {
            Log.oe("The GameObject has no Animation Component!!");
            return;
        }
        anim.enabled = true;
        foreach (AnimationState state in anim)
        {
            // Same as SampleReset, but each state is sampled at its last frame, leaving the object
            // in its end pose.
            state.time = state.length;
            state.weight = 1;
            state.enabled = true;
            anim.Sample();
            state.enabled = false;
        }
    }

    #region Tower APIs

    public void RequestTowerInfo()
    {
        if (!mTowerData.ContainsKey(mType))
        {
            Log.oe("不存在的塔！ Type: " + mType);
            return;
        }

        // A call already in flight is not repeated; its reply will dispatch the event.
        if (mTowerData[mType].IsRequestingInfo)
        {
            return;
        }

        // Cached progress is answered at once with an OK event, so listeners handle both cases
        // through the same event.
        if (mTowerData[mType].HasInfoGot)
        {
            CoreEvent evt = new CoreEvent((int)EventTowerHandled.TOWER_INFO_REQUESTED, (int)OpCode.OK);
            EventMgr.Instance.DispatchEvent(evt);
            return;
        }

        // Cleared at the start of the reply handler, so a failed request can be retried.
        mTowerData[mType].IsRequestingInfo = true;

        object[] args = { mType };
        GameMgr.Instance.rpc.Call("tower_max_info", args, OnRequestingTowerInfo);
    }

    void OnRequestingTowerInfo(JSONObject response)
    {
        mTowerData[mType].IsRequestingInfo = false;

        // The reply is [opcode, levels], where each level entry is [levelID, flags,
        // breakTimestamp]; opcode 0 is success.
        int opcode = (int)response[0].n;
        if (opcode == 0)
        {
            JSONObject levels = response[1];
            for (int i = 0; i < levels.Count; i++)
            {
                int levelID = (int)levels[i][0].n;
                int flags = (int)levels[i][1].n;
                long breakTimestamp = levels[i][2].n;

                // Levels not named in the reply keep their existing values.
                TowerItem current = mTowerData[mType].GetLevelByID(levelID);
                current.Flags = flags;
                current.BrokeTimestamp = breakTimestamp;
                if (current.Diamonds == 0 && current.LvType != (int)TowerLvType.TowerLvType_Top)
                {
                    current.LvType = (int)TowerLvType.TowerLvType_Normal;
                }
                if (current.Diamonds != 0 && current.LvType != (int)TowerLvType.TowerLvType_Top)
                {
                    current.LvType = (int)TowerLvType.TowerLvType_Broken;
                }
                current.IsInitialized = true;
            }

            // The entry count decides the next level: 3 entries with LevelCount 10 give NextLevel
            // 2, and 12 entries are capped at 9. An empty list gives -1.
            if (levels.Count < mTowerData[mType].LevelCount)
            {
                mTowerData[mType].NextLevel = levels.Count - 1;
                mTowerData[mType].CurrentLevel = levels.Count - 1;
            }
            else
            {
                mTowerData[mType].NextLevel = mTowerData[mType].LevelCount - 1;
                mTowerData[mType].CurrentLevel = mTowerData[mType].LevelCount - 1;
            }
            mTowerData[mType].HasInfoGot = true;

            // The event is sent on failure as well, with the server's opcode, so listeners must
            // check it.
            CoreEvent evt = new CoreEvent((int)EventTowerHandled.TOWER_INFO_REQUESTED, opcode);
            EventMgr.Instance.DispatchEvent(evt);
        }
        else
        {
            UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_TOWER_ENTER_NET_ERROR"));

            CoreEvent evt = new CoreEvent((int)EventTowerHandled.TOWER_INFO_REQUESTED, opcode);
            EventMgr.Instance.DispatchEvent(evt);
        }
    }

    public void RequestStartTower()
    {
        // A second start call while one is pending is ignored; GoIntoBattle goes on to wait for
        // the first reply.
        if (mIsRequesting)
        {
            return;
        }

        mIsRequesting = true;

        // Sends the tower type, the current level's ID and the player team.
        int[] team = mLocalPlayerInfo.TeamMgr.GetTeamByType(CampType.Player);

        object[] args = { mType , mTowerData[mType].CurrentTowerLevel.LevelID, team };
        GameMgr.Instance.rpc.Call("tower_enter_scene", args, OnRequestStartTower);
    }

    void OnRequestStartTower(JSONObject response)
    {
        Log.o("OnRequestStartTower: " + response.ToString());
        // Clearing this ends GoIntoBattle's wait loop.
        mIsRequesting = false;

        int opcode = (int)response[0].n;
        // Recorded before branching so GoIntoBattle can tell success from failure after the wait.
        mIsStartFailed = opcode != (int)OpCode.OK;
        if (opcode == (int)OpCode.OK)
        {
            JSONObject array = response[1];
            // On success the reply is [opcode, [token, stamina]]; the token is kept for
            // RequestEndTower and stamina is the player's new total.
            mToken = array[0].str;
            mLocalPlayerInfo.CurrentStamina = (int)array[1].n;

            CoreEvent evt = new CoreEvent((int)EventTowerHandled.TOWER_BATTLE_STARTED, opcode);
            EventMgr.Instance.DispatchEvent(evt);
        }
        else
        {
            UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_TOWER_START_BATTLE_NET_ERROR"));

            CoreEvent evt = new CoreEvent((int)EventTowerHandled.TOWER_BATTLE_STARTED, opcode);
            EventMgr.Instance.DispatchEvent(evt);
        }
    }

    public void RequestEndTower(int battleStar, int isVictory)
    {
        int[] team = mLocalPlayerInfo.TeamMgr.GetTeamByType(CampType.Player);

        // Kept for OnRequestEndTower; only isVictory == 1 counts as a victory.
        mBattleFlags = battleStar;
        mIsVictory = isVictory == 1 ? true : false;
        // Sends the token from the matching start request and the current level's ID.
        object[] args ={ mType, CurrentTowerData.CurrentTowerLevel.LevelID, team, battleStar, isVictory, mToken };
        GameMgr.Instance.rpc.Call("tower_end_scene", args, OnRequestEndTower);
    }

    void OnRequestEndTower(JSONObject response)
    {
        Log.o("OnRequestEndTower: " + response.ToString());
        int opcode = (int)response[0].n;
        if (opcode == (int)OpCode.OK)
        {
            LocalPlayerInfoData p = GameMgr.Instance.LocalPlayerInfo;

            /* 根据挑战的结果形成对应的玩家经验变化，和物品变化 */
            int deltaLevel; int deltaGold; int deltaExp;
            {
                // Level, gold and experience deltas are all left at zero; only item rewards are
                // filled from the reply.
                deltaLevel = 0;
                deltaExp = 0;
                deltaGold = 0;
                int preExp = p.CurrentExp;
                BattleResultData resultData = p.BattleResult;
                InventoryData inventory = p.Inventory;

                // The shared result object is cleared before it is filled, so leftovers from the
                // previous battle don't show.
                resultData.Clean();

                resultData.PreExp = preExp;
                resultData.DeltaExp = deltaExp;
                resultData.DeltaGolds = deltaGold;
                resultData.DeltaLevel = deltaLevel;
                resultData.CurrentLevel = p.Level;

                PlayerActor[] battleFellows = mLocalPlayerInfo.TeamMgr.GetTeamPlayerActorByType(CampType.Player);
                int addExp = 0;
                int fellowAddExp = addExp;

                // Each non-null team member gets an entry with an added experience of zero.
                for (int i = 0; i < battleFellows.Length; i++)
                {
                    PlayerActor fellow = battleFellows[i];
                    if (fellow != null)
                    {
                        resultData.FellowExps.Add(new ResultFellowItem(fellow.ID, fellow.Level, fellow.Exp, fellowAddExp));
                    }
                }

                // response[1][0] holds [itemType, itemID, count] entries with the player's new
                // totals, so the shown reward is that total minus what the player already had.
                JSONObject items_array = response[1][0];
                for (int i = 0; i < items_array.Count; ++i)
                {
                    int itemType = (int)items_array[i][0].n;
                    int itemId = (int)items_array[i][1].n;
                    int itemCount = (int)items_array[i][2].n;

                    VirtualItem item = VirtualItem.Creator(itemId, itemType, itemCount);
                    // nItem holds the gain for display, while item holds the server's new total
                    // and is the one passed to ReceiveReward.
                    VirtualItem nItem = VirtualItem.Creator(itemId, itemType, itemCount - inventory.GetItemQuantity(itemId));
                    //此处上分有点麻烦，因为服务器的金钱直接是玩家的属性，而道具类型的金钱，需要进背包
                    //所以，在此处设置一次数量，之后在正式执行加入背包、玩家属性的时候，再设定一次
                    if (itemType == (int)EItemType.BASE)
                    {
                        // BASE items are compared against the player's Credit instead of the
                        // inventory: a new total of 150 with 100 credit shows 50.
                        nItem.Count = itemCount - GameMgr.Instance.LocalPlayerInfo.Credit;
                    }
                    else
                    {
                        nItem.Count = itemCount - inventory.GetItemQuantity(itemId);
                    }

                    // The same ID appearing twice in the reply adds up in one reward entry.
                    if (!resultData.Rewards.ContainsKey(item.ID))
                        resultData.Rewards.Add(nItem.ID, nItem);
                    else
                        resultData.Rewards[nItem.ID].Count += nItem.Count;

                    UIUtility.ReceiveReward(item);
                }
            }

            // Only a victory changes tower progress; a loss still dispatches the event below.
            if (mIsVictory)
            {
                // The stored star count from RequestEndTower is written to the current level.
                CurrentTowerData.CurrentTowerLevel.Flags = mBattleFlags;

                // On victory the reply also carries a break timestamp and a level ID; a zero
                // timestamp marks the level Normal, any other value marks it Broken, and Top
                // levels keep their type.
                long breakTimestamp = response[1][1].n;
                int levelID = (int)response[1][2].n;
                int flags = 0;
                TowerItem current = mTowerData[mType].GetLevelByID(levelID);

                if (current.Flags < flags)
                {
                    current.Flags = flags;
                }
                current.BrokeTimestamp = breakTimestamp;
                if (breakTimestamp == 0 && current.LvType != (int)TowerLvType.TowerLvType_Top)
                {
                    current.LvType = (int)TowerLvType.TowerLvType_Normal;
                }
                if (breakTimestamp != 0 && current.LvType != (int)TowerLvType.TowerLvType_Top)
                {
                    current.LvType = (int)TowerLvType.TowerLvType_Broken;
                }
                current.IsInitialized = true;
                // NextLevel only ever moves forward, while CurrentLevel follows the level just
                // reported.
                if (mTowerData[mType].NextLevel < current.LvIndex)
                {
                    mTowerData[mType].NextLevel = current.LvIndex;
                }
                mTowerData[mType].CurrentLevel = current.LvIndex;
            }

            CoreEvent evt = new CoreEvent((int)EventTowerHandled.TOWER_BATTLE_ENDED, opcode);
            EventMgr.Instance.DispatchEvent(evt);
        }
        else
        {
            CoreEvent evt = new CoreEvent((int)EventTowerHandled.TOWER_BATTLE_ENDED, opcode);
            EventMgr.Instance.DispatchEvent(evt);
        }
    }

    public void RequestRepair()
    {
        // The current level's repair cost in diamonds is checked against Credit; if it is short,
        // only a log line is written and no event is sent.
        if (mLocalPlayerInfo.Credit >= CurrentTowerData.CurrentTowerLevel.RemainDiamonds)
        {
            object[] args = { mType, mTowerData[mType].CurrentTowerLevel.LevelID };
            GameMgr.Instance.rpc.Call("tower_repair_broken_time", args, OnRequestRepair);
        }
        else
        {
            Log.o("钻石不足！");
        }
    }

    void OnRequestRepair(JSONObject response)
    {
        int opcode = (int)response[0].n;
        if (opcode == (int)OpCode.OK)
        {
            JSONObject array = response[1];
            // The reply gives the player's new credit total, which replaces the local value.
            mLocalPlayerInfo.Credit = (int)array[0].n;
            // A zero break timestamp marks the current level as repaired.
            CurrentTowerData.CurrentTowerLevel.BrokeTimestamp = 0;

            CoreEvent evt = new CoreEvent((int)EventTowerHandled.TOWER_REPAIRED, opcode);
            EventMgr.Instance.DispatchEvent(evt);
        }
        else
        {
            CoreEvent evt = new CoreEvent((int)EventTowerHandled.TOWER_REPAIRED, opcode);
            EventMgr.Instance.DispatchEvent(evt);
        }
    }

    #endregion
}
