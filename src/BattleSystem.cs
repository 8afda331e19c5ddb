/*
 * Runs one battle scene as a singleton MonoBehaviour. Static entry points either open a transition
 * screen or store an AutoStartBattleInfo and load the "Battle" scene additively. Awake then
 * registers the instance, and Update calls StartBattle once the info is present. StartBattle
 * resets per-battle state in Initialize and runs DoBattleProcedure, which loads map data, UI
 * panels, fighters and effects, then sets the state to ReadyForStart. While the battle is neither
 * disposed nor paused, FixedUpdate advances effects, scene events, delayed triggers, queued
 * dialogs and fighters. Win and fail handlers route the result by scene type, and
 * ShutdownCurrentBattle or OnDestroy release everything through Dispose, which mDisposed guards
 * against running twice.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine.SceneManagement;

using UnityEngine;
using LuaInterface;

/// <summary>
/// mInstance is set in Awake and cleared in OnDestroy and StopAndReleaseBattle, so Instance is null
/// whenever no battle object is alive; the static helpers below check it before touching instance
/// state.
/// </summary>
public class BattleSystem : MonoBehaviour
{
	// singleton
    private static BattleSystem mInstance;
    public static BattleSystem Instance
    {
        get { return mInstance; }
    }

    /// <summary>
    /// When true, HasPassCurrentDungeon reports false whatever the turn data says. That lets
    /// TryDoScript and WaitForFirstInterludePrefabLoaded proceed, lets MapMgr decide DisableAbort,
    /// and stops DoBattleProcedure from starting background music.
    /// </summary>
    public static bool Fix_NotPass_All_Dungeon = false; 

    /// <summary>
    /// Set to the scene object named "PreLoad" once assets have loaded; ShutdownCurrentBattle
    /// destroys it and drops the reference.
    /// </summary>
    GameObject preloadRoot;

    #region 启动battle的接口

    /// <summary>
    /// proto_map.xml场景启动
    /// </summary>
    public static void LoadAndStartDungeon(int sceneid, int dungeonid)
    {
        // Packs "to" = 0 plus the scene and dungeon ids into the parameter for screen 603; nothing
        // happens without a UIManager instance, and unlike LoadAndStartDungeonItem it leaves
        // startDungeonItem unchanged.
        if (UIManager.Instance != null)
        {
            JSONObject newParam = new JSONObject();
            newParam.AddField("to", 0);
            newParam.AddField("scene", sceneid);
            newParam.AddField("dungeon", dungeonid);
            UIManager.Instance.OpenScreen(603, newParam);
        }
    }

    /// <summary>
    /// Dungeon handed over by LoadAndStartDungeonItem. Initialize prefers it over the scene
    /// manager's current dungeon and marks the battle non-local, and the last step of Dispose
    /// clears it, so it applies to one battle only.
    /// </summary>
    private static DungeonItem startDungeonItem;
    /// <summary>
    /// The item is recorded only when a UIManager exists, and screen 603 is then opened with no
    /// parameter at all.
    /// </summary>
    public static void LoadAndStartDungeonItem(DungeonItem item)
    {
        if(UIManager.Instance != null)
        {
            startDungeonItem = item;
            UIManager.Instance.OpenScreen(603, null);
        }
    }

    /// <summary>
    /// Parameters captured by StartBattleWithAutoInfo. While an instance is stored, BattleShowMode
    /// is true, AutoMode is forced on, the battle UI is not opened and DungeonId can fall back to
    /// dungeonid.
    /// </summary>
    public class AutoStartBattleInfo
    {
        public int sceneid;
        public int dungeonid;
        public PlayerActor[] leftActors;
        public PlayerActor[] rightActors;
        public bool battleShowMode;
        public RenderTexture targetTexture;
        public bool undead;
        public bool unbeatable;
        public bool isMidwayEnter;
        public float remainTime;
    }

    /// <summary>
    /// Static so it survives the additive scene load; Update polls it to begin the battle and
    /// Dispose resets it to null.
    /// </summary>
    private static AutoStartBattleInfo autoStartInfo;
    /// <summary>
    /// Always replaces the pending info but loads the "Battle" scene only when no instance exists.
    /// With an instance already present, its Update starts a battle from the new info only if
    /// hasStartBattle is false, that is after a Dispose.
    /// </summary>
    public static void StartBattleWithAutoInfo(int sceneid, int dungeonid, PlayerActor[] leftActors, PlayerActor[] rightActors, bool battleShowMode = true, RenderTexture targetTexture = null, bool undead = true, bool unbeatable = false, bool isMidwayEnter = false, float remainTime = 9999)
    {
        autoStartInfo = new AutoStartBattleInfo();
        autoStartInfo.sceneid = sceneid;
        autoStartInfo.dungeonid = dungeonid;
        autoStartInfo.leftActors = leftActors;
        autoStartInfo.rightActors = rightActors;
        autoStartInfo.battleShowMode = battleShowMode;
        autoStartInfo.targetTexture = targetTexture;
        autoStartInfo.undead = undead;
        autoStartInfo.unbeatable = unbeatable;
        autoStartInfo.isMidwayEnter = isMidwayEnter;
        autoStartInfo.remainTime = remainTime;

        if (Instance == null)
        {
            SceneManager.LoadScene("Battle", LoadSceneMode.Additive);
        }
    }

    /// <summary>
    /// Unloads the "Battle" scene and clears the static reference at once instead of waiting for
    /// OnDestroy, so Instance reads null right after the call.
    /// </summary>
    public static void StopAndReleaseBattle()
    {
        SceneManager.UnloadScene("Battle");
        mInstance = null;
    }

    /// <summary>
    /// 回到主城
    /// </summary>
    public static void QuitToMaincity(int delayOpenPageId = 0, JSONObject openParam = null)
    {
        // Returns without doing anything when no battle exists, because the transition parameter
        // needs Instance.SceneType as its "from" value.
        if (Instance == null)
        {
            return;
        }

        // The end-of-battle page id and its parameter are stored on the local player info before
        // the transition starts; the defaults store 0 and null.
        GameMgr.Instance.LocalPlayerInfo.EndBattlePopPage = delayOpenPageId;
        GameMgr.Instance.LocalPlayerInfo.EndBattlePopPageParam = openParam;

        JSONObject json = new JSONObject();
        json.AddField("to", 1);
        json.AddField("from", Instance.SceneType);
        json.AddField("music", "Music_Maincity");
        UIManager.Instance.OpenScreen(603, json);
    }

    /// <summary>
    /// 回到世界地图
    /// </summary>
    public static void QuitToWorldMap(int delayOpenPageId = 0, JSONObject openParam = null)
    {
        // Same flow as QuitToMaincity except that "to" is 2 instead of 1; the music value passed
        // is the same.
        if (Instance == null)
        {
            return;
        }

        GameMgr.Instance.LocalPlayerInfo.EndBattlePopPage = delayOpenPageId;
        GameMgr.Instance.LocalPlayerInfo.EndBattlePopPageParam = openParam;

        JSONObject json = new JSONObject();
        json.AddField("to", 2);
        json.AddField("from", Instance.SceneType);
        json.AddField("music", "Music_Maincity");
        UIManager.Instance.OpenScreen(603, json);
    }

    public static void ShutdownAndOpenPage(int pageid, JSONObject openParam = null)
    {
        // Opens the page only for positive ids. A pageid of 0 or less skips straight to shutting
        // down the battle, and with no live instance only the page is opened.
        if (pageid > 0)
        {
            if (openParam == null)
            {
                openParam = new JSONObject();
            }

            // The caller's JSON object is modified in place. Setting an existing key instead of
            // adding it again keeps a single open_from_battle entry, always true.
            if (openParam.HasField("open_from_battle"))
            {
                openParam.SetField("open_from_battle", true);
            }
            else
            {
                openParam.AddField("open_from_battle", true);
            }

            UIManager.Instance.OpenPage(pageid, openParam);
        }

        if (Instance != null)
        {
            Instance.ShutdownCurrentBattle();
        }
    }

    #endregion

    public MapManager MapMgr
    {
        get { return m_MapMgr; }
    }

    public BattleState CurrentBattleState
    {
        get { return m_State; }
    }

    public float FixedDeltaTime
    {
        get { return Time.fixedDeltaTime; }
    }

    #region GameObject

    public UIBattleScreen BattleUIScreen { get; set; }
    public UISeaBattleCombatScreen SeaBattleCombatScreen { get; set; }

    /// <summary>
    /// Null until Initialize creates a MapManager; afterwards it returns whatever object the map
    /// manager holds as TriggersGo.
    /// </summary>
    public GameObject Triggers
    {
        get
        {
            if (MapMgr == null)
            {
                return null;
            }
            return MapMgr.TriggersGo;
        }
    }
    #endregion

    #region Property

    public bool AutoMode { get; set; }
    public BattleResult BattleResult { get; set; }
    /// <summary>
    /// Passed to LeaveBattleField on a non-local win in DoDungeonWin; it is not assigned within
    /// this class.
    /// </summary>
    public int HurtScale { get; set; }
    public bool BattleScreenIsLoaded { get; set; }
    /// <summary>
    /// Counts FixedUpdate steps that passed the disposed and paused checks since Initialize reset
    /// the counter to zero.
    /// </summary>
    public int FrameCount
    {
        get { return mFrameCount; }
    }

    #endregion

    #region 战斗开始

    /// <summary>
    /// True only when the battle started with dungeon id 11. It skips the atlas cleanup in
    /// StartBattle and is passed to DoSomethingBeforeToMainScene when Dispose runs.
    /// </summary>
    private bool bGuildTrained = false;

    /// <summary>
    /// Order matters. hasStartBattle is raised so Update does not call this again, and Initialize
    /// must run before DoBattleProcedure starts, because the procedure reads MapMgr, CurrentDungeon
    /// and the tower manager that Initialize sets up.
    /// </summary>
    public void StartBattle(int sceneid = 0, int dungeonid = 0)
    {
        bGuildTrained = (dungeonid == 11); //训练

        if (!bGuildTrained)
            MemoryUtil.CleanAtlasInBattle();

        mDisposed = false;
        hasStartBattle = true;
        Initialize(sceneid, dungeonid);

        // The hit-fly ceiling is reset to the configured maximum only after the config is
        // reloaded, so every battle starts DecreaseMaxHitFlyHeight from the full value.
        BattleConfig.Instance.LoadConfig();
        currentMaxHitFlyHeight = BattleConfig.Instance.maxHitFlyHeight;
        // Cleared on each fresh start and set by Restart; while it is true, TryDoScript refuses to
        // run level scripts.
        isRestartGame = false;
        StartCoroutine(DoBattleProcedure());
    }

#endregion

    #region 战斗重新开始

    public bool IsRestarting
    {
        get { return isRestarting; }
    }

	/// <summary>
	/// Works only from the Start, Win or Fail state; any other state, including loading or
	/// interlude, leaves everything untouched. StopAllCoroutines abandons any running coroutine on
	/// this component, such as DoDungeonWin or a restart wait, before the spawn points on both
	/// sides are rewound and the fighters disposed.
	/// </summary>
	public void Reset()
	{
		if (m_State != BattleState.BattleState_Start && m_State != BattleState.BattleState_Win && m_State != BattleState.BattleState_Fail)
			return;
		
		StopAllCoroutines();
		
		m_State = BattleState.BattleState_ReadyForStart;
        BattleResult = BattleResult.BattleResult_None;
		ResetTeamSpawnPoints(SpawnTeam.SpawnTeam_Left);
		ResetTeamSpawnPoints(SpawnTeam.SpawnTeam_Right);
		
		ClearFighters();
	}
	
	/// <summary>
	/// isRestarting blocks re-entry until WaitFighterLoadAndStart clears it. Unlike Reset, this
	/// neither checks nor changes m_State. It rebuilds fighters for the current scene, shows the
	/// battle UI again (re-binding and re-initialising the tower manager in tower mode), zeroes
	/// BattleTime and sets isRestartGame so that level scripts are skipped.
	/// </summary>
	public void Restart()
	{
		if(isRestarting)
		{
			return;
		}
		isRestarting = true;
		
        // The returned id identifies this loading popup and is passed to CleanAnimLoading on both
        // exit paths of WaitFighterLoadAndStart.
        int animId = UIManager.Instance.PopupAnimLoadingImmediate();
        
        BattleResult = BattleResult.BattleResult_None;
		
		ResetTeamSpawnPoints(SpawnTeam.SpawnTeam_Left);
		ResetTeamSpawnPoints(SpawnTeam.SpawnTeam_Right);
		
		ClearFighters();
        FighterMgr.InitializeCurrentSceneFighters();
        ShowBattleUIScreen();
        if (BattleUIScreen != null)
        {
            if (m_TowerMgr != null && m_TowerMgr.IsTowerMode)
            {
                m_TowerMgr.SetBattleUI(BattleUIScreen);
                m_TowerMgr.Initialize();
            }
        }
        
		BattleTime = 0f;
        
        isRestartGame = true;
        StartCoroutine(WaitFighterLoadAndStart(animId));
    }
	
    /// <summary>
    /// Sends the start request, then polls StartedBattle once per frame for up to 10 seconds. If
    /// the flag never rises, it clears the restart flag and the popup and stops. Otherwise it also
    /// waits until ResMgr stops loading, then clears both and calls SetStartCamera.
    /// </summary>
    IEnumerator WaitFighterLoadAndStart(int actionId)
    {
        
        //战斗重开发正式服务器开始战斗的消息
        GameMgr.Instance.LocalPlayerInfo.SceneMgr.CurSceneItem.CurrentDungeon.RequestStartDungeon();
        // waitTime adds Time.deltaTime, which is scaled time, so at timeScale 0 (set by
        // DoBattlePause) the limit never advances and only StartedBattle ends the loop.
        for (float waitTime = 0; waitTime < 10.0f; waitTime += Time.deltaTime)
        {
            if (GameMgr.Instance.LocalPlayerInfo.SceneMgr.StartedBattle)
            {
                break;
            }
            yield return 1;
        }
        
        if(!GameMgr.Instance.LocalPlayerInfo.SceneMgr.StartedBattle)
        {
            isRestarting = false;
            UIManager.Instance.CleanAnimLoading(actionId);
            yield break;
        }
        
		while(ResMgr.Instance.IsLoading)
		{
			yield return 1;
		}
		
		isRestarting = false;
        UIManager.Instance.CleanAnimLoading(actionId);
		
		SetStartCamera();
	}
    
    #endregion

    #region Unity Method

    void Awake()
    {
        // Registering in Awake makes Instance non-null as soon as the scene object wakes, which is
        // what StartBattleWithAutoInfo and the static quit helpers test.
        mInstance = this;
    }

    void OnDestroy()
    {
        // When ShutdownCurrentBattle has already disposed the battle, Dispose returns at once
        // here.
        Dispose();
        mInstance = null;
    }

    /// <summary>
    /// This is the only place an auto-started battle begins: the info stored by
    /// StartBattleWithAutoInfo is consumed on the first frame that is not disposed or paused and
    /// has no battle started yet.
    /// </summary>
    void Update()
    {
        if (mDisposed)
        {
            return;
        }
        if (Paused)
        {
            return;
        }

        TestActionUpdate();

        if (autoStartInfo != null && !hasStartBattle)
        {
            StartBattle(autoStartInfo.sceneid, autoStartInfo.dungeonid);
        }
    }

	/// <summary>
	/// Order per physics step: effects, all queued scene events, delayed trigger events, at most
	/// one queued dialog, then fighters, and finally the frame counter.
	/// </summary>
	void FixedUpdate()
	{
		if (mDisposed)
		{
			return;
		}
		if (Paused)
		{
			return;
		}
		
		EffectManager.Instance.Update(Time.fixedDeltaTime);

		if (SceneSetting.Instance != null)
		{
			// Pops until PopEvent returns null, so the whole queue is drained in one step,
			// including events pushed while earlier ones are being processed.
			for (SceneSettingEventEx e = SceneSetting.Instance.PopEvent(); e != null; )
			{
				ProcessSceneEvent(e);
				e = SceneSetting.Instance.PopEvent();
			}
		}

		UpdateDelayTrigerEvent(Time.fixedDeltaTime);

        // Only one proxy is dequeued per step and only while IsDoingDialog is false, so several
        // queued dialogs start on successive steps rather than all at once.
        if (DialogProxy.ToDoDialogQueue.Count > 0 && !IsDoingDialog)
        {
            PerformDialgProxy(DialogProxy.ToDoDialogQueue.Dequeue());
        }

        CurrentBattle.FighterMgr.FixedUpdate(Time.fixedDeltaTime);

        mFrameCount++;
	}

    #endregion

    #region 初始化、释放及与资源加载相关

    /// <summary>
    /// Resets per-battle state before any loading. The dungeon is chosen in priority order: first
    /// the item from LoadAndStartDungeonItem. Failing that, the scene manager's current dungeon is
    /// used when both ids are 0 or when they match its scene and dungeon ids. Failing that,
    /// positive ids produce a new DungeonItem; otherwise CurrentDungeon stays null.
    /// </summary>
    void Initialize(int sceneid, int dungeonid)
    {
        mFrameCount = 0;

        DialogProxy.soloMode = false;

        Fighter.ResetInstanceID();

        m_MapMgr = new MapManager();

        if (GameMgr.Instance != null)
        {
            if (GameMgr.Instance.LocalPlayerInfo != null)
            {
                m_TowerMgr = GameMgr.Instance.LocalPlayerInfo.TowerMgr;
            }
        }

        mDisposed = false;
        BattleResult = BattleResult.BattleResult_None;

        BattleScreenIsLoaded = false;

        mapCameraConfig = null;

        enableMapCameraConfig = false;

        EffectManager.Instance.Clear();
        BattleGameObjectPool.Instance.Clean();

        IsDoingDialog = false;

        if (startDungeonItem != null)
        {
            CurrentDungeon = startDungeonItem;
            IsLocalDungeon = false;
        }
        else
        {
            CurrentDungeon = null;
            IsLocalDungeon = true;
            // Any exception while walking from GameMgr to the current dungeon, such as a null link
            // in that chain, is swallowed and leaves CurrentDungeon null.
            try
            {
                if ((sceneid == 0 && dungeonid == 0) || (GameMgr.Instance.LocalPlayerInfo.SceneMgr.CurSceneItem.Id == sceneid && GameMgr.Instance.LocalPlayerInfo.SceneMgr.CurSceneItem.CurrentDungeon.Id == dungeonid))
                {
                    CurrentDungeon = GameMgr.Instance.LocalPlayerInfo.SceneMgr.CurSceneItem.CurrentDungeon;
                }
            }
            catch
            {
            }
            // IsLocalDungeon ends false only when a dungeon came from the scene manager or
            // startDungeonItem; a DungeonItem built from the ids still counts as local. Example:
            // sceneid 3 and dungeonid 5, while the current scene holds a different dungeon, give
            // new DungeonItem(3, 5) with IsLocalDungeon true.
            if (CurrentDungeon != null)
            {
                IsLocalDungeon = false;
            }
            if (CurrentDungeon == null && sceneid > 0 && dungeonid > 0)
            {
                CurrentDungeon = new DungeonItem(sceneid, dungeonid);
            }
        }

		BattleTime = 0f;

        // In show mode AutoMode is forced on. Otherwise the saved AutoMode flag is reused only
        // when the saved "LastUserName" matches the current player, which Dispose writes together
        // with the flag.
        if (BattleShowMode)
        {
            AutoMode = true;
        }
        else
        {
            string userName = GameMgr.Instance.LocalPlayerInfo == null ? string.Empty : GameMgr.Instance.LocalPlayerInfo.Name;
            if (userName == PlayerPrefs.GetString("LastUserName"))
            {
                AutoMode = PlayerPrefs.GetInt("AutoMode") > 0;
            }
            else
            {
                AutoMode = false;
            }
        }

        addEventListener();

    }

    /// <summary>
    /// All teardown runs inside one try block, so the first exception is logged and the remaining
    /// steps are skipped. mDisposed is raised only after the two calls before it, so an exception
    /// in either leaves the battle not disposed and a later call runs the teardown again.
    /// </summary>
    public void Dispose()
    {
        if (mDisposed)
        {
            return;
        }

        try
        {
            GameMgr.Instance.DoSomethingBeforeToMainScene(bGuildTrained);
            ClearInterludeGameObjects();

            mDisposed = true;

            if (MapMgr != null)
            {
                MapMgr.UnloadScene();
            }

            hasStartBattle = false;
            autoStartInfo = null;

            if (GameMgr.Instance != null)
            {
                string userName = GameMgr.Instance.LocalPlayerInfo == null ? string.Empty : GameMgr.Instance.LocalPlayerInfo.Name;
                // Pairs with the check in Initialize: the saved name ties the saved AutoMode value
                // to this player.
                PlayerPrefs.SetString("LastUserName", userName);
                PlayerPrefs.SetInt("AutoMode", AutoMode ? 1 : 0);
            }

            removeEventListener();

            if (EffectManager.Instance != null)
            {
                EffectManager.Instance.Clear();
            }

            BattleGameObjectPool.Instance.Clean();

            if (m_MapMgr != null)
            {
                m_MapMgr.UnloadCurrentAsset();
            }

            //Triggers
            if (Triggers != null)
            {
                // Triggers is read through MapMgr after UnloadScene and UnloadCurrentAsset have
                // run, and is destroyed only if the map manager still returns an object.
                UnityEngineExtends.Destroy(Triggers);
            }

            EffectManager.Instance.Clear();

            // When reached from ShutdownCurrentBattle, this overwrites the End state that was just
            // set, so a finished battle rests at None.
            m_State = BattleState.BattleState_None;

            ScaleTimeInfo.Instance.Stop();

            if (BattleCamera.Instance != null)
            {
                BattleCamera.Instance.SetCameraMode(CameraMode.Camera_None);
            }
            ResMgr.Instance.UnloadUnusedAssets();
            startDungeonItem = null;
        }
        catch (Exception e)
        {
            Log.oe(e);
        }
    }

    #endregion

    #region 战斗逻辑

    /// <summary>
    /// Moves the state through Begin, Loading and ReadyForStart, yielding a frame between steps;
    /// the Start state is set only by ResetBattleState.
    /// </summary>
    IEnumerator DoBattleProcedure()
    {
        m_State = BattleState.BattleState_Begin;

        #region 满足领地隐藏要求则显示守护者

        try
        {
            // For dungeon ids whose decimal form begins with 8, such as 8003, the guild dungeon's
            // enemy list becomes the right-side monsters of the current dungeon; an id of 0 gives
            // "0" and is skipped. Any exception in the lookup chain is swallowed and loading
            // continues.
            if (DungeonId.ToString().Substring(0,1) == "8")
            {
                PlayerActor[] actors =  GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem.CurrentGuildDungeonInfo.EmeryList.ToArray();
                GameMgr.Instance.LocalPlayerInfo.SceneMgr.CurSceneItem.CurrentDungeon.SetRightMonsters(
                    1, actors);
            }
        }
        catch
        {
        }
        
        #endregion       

        yield return 0;

        m_State = BattleState.BattleState_Loading;

        yield return StartCoroutine(LoadAllAssets());

        yield return 0;

        preloadRoot = GameObject.Find("PreLoad");
        // Music starts here only when HasPassCurrentDungeon is true: the map's own track if one is
        // named, otherwise "Music_BossBattle".
        if (HasPassCurrentDungeon)
        {
            if (!string.IsNullOrEmpty(MapMgr.BgMusic))
            {
                MusicMgr.Instance.PlayBGMusic(MapMgr.BgMusic);
            }
            else
            {
                MusicMgr.Instance.PlayBGMusic("Music_BossBattle");
            }
        }

        ResetTeamSpawnPoints(SpawnTeam.SpawnTeam_Left);
        ResetTeamSpawnPoints(SpawnTeam.SpawnTeam_Right);

        Common.SetGameObjectLayer(Triggers, "Triggers");

        // Tower setup runs before ShowBattleUIScreen, which then hands the opened battle UI to the
        // tower manager.
        if (m_TowerMgr != null && m_TowerMgr.IsTowerMode)
        {
            m_TowerMgr.Initialize();
        }

        ShowBattleUIScreen();

        m_State = BattleState.BattleState_ReadyForStart;
    }

    void SetStartCamera()
    {
    }

    bool AutoDoBattle
    {
        get
        {
            if (testMode)
            {
                return false;
            }
            if (m_TowerMgr != null && m_TowerMgr.IsTowerMode)
            {
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// mLoadingStep marks the phase in flight: Map, FlyWord, Effect, then None. Map data is awaited
    /// directly, while panels, fighters, effects and sounds are only started and later awaited
    /// together through the "battlesystem_preload" key. After that it waits for the first interlude
    /// prefab, then for all fighters to load and for any network warning popup to close.
    /// </summary>
    IEnumerator LoadAllAssets()
    {
        loadTime = 0;
        float curTime = Time.realtimeSinceStartup;

        // The same key is polled further down, so loads issued after this call are what the later
        // IsLoading wait covers.
        LoadTrackMgr.Instance.EnableAutoTrack("battlesystem_preload");

        mLoadingStep = BattleLoadingStep.BattleLoadingStep_Map;
        
        yield return StartCoroutine(MapMgr.LoadMapData(DungeonId));
        // Only for a show-mode battle that renders into a target texture: the first camera under
        // the map's "CameraContainer" is moved to local position (0, -1, 13) when both exist.
        if (BattleShowMode)
        {
            if (autoStartInfo != null && autoStartInfo.targetTexture != null)
            {
                GameObject container = MapMgr.FindRootGameObject("CameraContainer");

                if ((container != null) && (container.GetComponentInChildren<Camera>() != null))
                {
                    container.GetComponentInChildren<Camera>().transform.localPosition = new Vector3(0,-1,13);
                }
            }
        }

        mLoadingStep = BattleLoadingStep.BattleLoadingStep_FlyWord;
        // The callback receives the objects in the order of this array, which OnFlyWordResLoaded
        // relies on: index 0 is the fly-word panel and index 1 the number panel.
        ResMgr.Instance.LoadMultiGameObjectAsset("ui/battle", new string[] { "BattleFlyWordPanel.prefab", "BattleNumPanel.prefab" }, OnFlyWordResLoaded);

        FighterMgr.InitializeCurrentSceneFighters();

        mLoadingStep = BattleLoadingStep.BattleLoadingStep_Effect;

        EffectManager.Instance.PreloadCommonEffects();

        MusicMgr.Instance.PreloadFightSound(BattleConfig.Instance.preloadSound);

        DropDownConfig cfg = BattleConfig.Instance.dropDownConfig;
        if (cfg != null)
        {
            MusicMgr.Instance.PreloadFightSound(new string[] { cfg.downFloorSound, cfg.downSound });
            BattlePrecacheManager.Instance.PrecacheEffects(new int[] { cfg.downFloorEffect, cfg.downEffect });
        }

        if (BattleShowMode)
        {
            while (LoadTrackMgr.Instance.IsLoading("battlesystem_preload"))
            {
                yield return 0;
            }
        }
        else
        {
            while (LoadTrackMgr.Instance.IsLoading("battlesystem_preload"))
            {
                yield return 0;
            }
        }

        // Waits up to 20 seconds for battle 0's pre-interlude prefab, returning at once on an
        // already passed dungeon.
        yield return StartCoroutine(WaitForFirstInterludePrefabLoaded());

        //when all assets preloaded
        while (!Instance.FighterMgr.IsAllFighterLoaded)
        {
            yield return 1;
        }

        while (UIManager.Instance.IsNetworkWarningPopup)
        {
            yield return 0;
        }

        mLoadingStep = BattleLoadingStep.BattleLoadingStep_None;
    }

    /// <summary>
    /// Each panel initialises its canvas only if its component was found; the step is then set to
    /// None whatever phase LoadAllAssets has reached.
    /// </summary>
    void OnFlyWordResLoaded(GameObject[] gos)
    {
        BattleFlyWord flyword = gos[0].GetComponent<BattleFlyWord>(true);
        BattleNumPanel numPanel = gos[1].GetComponent<BattleNumPanel>(true);
        if (flyword != null)
        {
            flyword.InitCanvas();
        }
        if (numPanel != null)
        {
            numPanel.InitCanvas();
        }

        mLoadingStep = BattleLoadingStep.BattleLoadingStep_None;
    }

    /// <summary>
    /// True for an empty fighter list; a single fighter that is not idle makes it false.
    /// </summary>
    public bool IsAllFightersIdle
    {
        get
        {
            foreach (Fighter item in FighterMgr.Fighters)
            {
                if (!item.IsIdle)
                {
                    return false;
                }
            }
            return true;
        }
    }

    /// <summary>
    /// Polls once per frame. When the scaled wait exceeds maxWaitTime, it forces the left group
    /// idle and ends. With maxWaitTime 0, as RunToExit passes, a busy first check yields one frame,
    /// and a second busy check forces idle once waitTime is above 0. If everyone is already idle,
    /// it ends without yielding.
    /// </summary>
    public IEnumerator WaitAllFightersIdle(float maxWaitTime = float.PositiveInfinity)
    {
        float waitTime = 0;
        while (!IsAllFightersIdle)
        {
            if (waitTime > maxWaitTime)
            {
                SetAllFightersIdle();
                yield break;
            }
            yield return 1;
            waitTime += Time.deltaTime;
        }
    }

    #region 测试录怪物战斗浏览

    void TestActionUpdate()
    {
    }

    void OnDungeonWin()
    {
        // Win is set before DoDungeonWin starts, so Reset is already permitted while the win
        // sequence runs.
        m_State = BattleState.BattleState_Win;
        HideBattleUIScreen();
        StartCoroutine(DoDungeonWin());
    }

    /// <summary>
    /// Routes a loss. Scene type 7 opens the simple battle end page with result false and world
    /// explore as the page to return to, 13 reports -1 to the sea battle manager, and any other
    /// non-local dungeon leaves the battlefield with a loss. A local dungeon of another type only
    /// changes the state and hides the UI.
    /// </summary>
    void OnDungeonFailed()
    {
        m_State = BattleState.BattleState_Fail;
        HideBattleUIScreen();

        if (SceneType == 7) //world explore
        {
            JSONObject json = new JSONObject();
            json.AddField("result", false);
            json.AddField("quit_to_main_scene", false);
            json.AddField("openPage", UIPageIDs.PAGE_ID_WORLD_EXPLORE);
            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_SIMPLE_BATTLE_END, json);
        }

        else if (SceneType == 13) // sea battle
        {
            SeaBattleManager.Instance.OnCombatEnd(-1);
        }
        else if (!IsLocalDungeon)
        {
            GameMgr.Instance.LocalPlayerInfo.BattleStartEndMgr.LeaveBattleField(false, 0, 0);
        }
    }

    void ProcessSceneEvent(SceneSettingEventEx e)
    {
        // Only PlayEffect events do anything, playing the sound named by strData; other event
        // types are dropped once popped.
        if (e.eventType == SceneSettingEvent.PlayEffect)
        {
            MusicMgr.Instance.PlaySound(e.strData);
        }
    }

    void addEventListener()
    {
    }

    void removeEventListener()
    {
    }

    #endregion

    #endregion

    #region Battle Control

    public bool Paused
    {
        get
        {
            return mPaused;
        }
        set
        {
            mPaused = value;
        }
    }

    /// <summary>
    /// Writes the global Time.timeScale, so pausing also freezes every Time.deltaTime-based wait,
    /// such as WaitAllFightersIdle and LoadAndPlay. Calls with the current value return early and
    /// leave timeScale alone. While paused, Update and FixedUpdate return early as well.
    /// </summary>
    public void DoBattlePause(bool pause)
    {
        if (pause == Paused)
        {
            return;
        }
        Paused = pause;
        Time.timeScale = pause ? 0 : 1;
    }

    /// <summary>
    /// This is the fallback WaitAllFightersIdle uses on timeout, and it forces only LeftGroup
    /// fighters; in editor mode it does nothing.
    /// </summary>
    public void SetAllFightersIdle()
    {
        if (GameMgr.Instance.IsEditorMode)
        {
            return;
        }

        foreach (Fighter item in FighterMgr.LeftGroup)
        {
            item.ForceIdle();
        }
    }
    
    /// <summary>
    /// Both this and SetLeftFightersRunToExit run RunToExit; this variant lets a calling coroutine
    /// yield until the quit has been started.
    /// </summary>
    public IEnumerator SyncSetLeftFightersRunToExit(int param, bool isWin)
    {
        yield return StartCoroutine(RunToExit(param, isWin));
    }

    public void SetLeftFightersRunToExit(int param, bool isWin)
    {
        StartCoroutine(RunToExit(param, isWin));        
    }

    /// <summary>
    /// With a map win script, it runs the script only when isWin is true, then waits while the
    /// state is Interlude, also when isWin is false. Without a script it quits right after the idle
    /// wait. TryDoScript may still decline, for example on an already passed dungeon.
    /// </summary>
    IEnumerator RunToExit(int param, bool isWin)
    {
        yield return StartCoroutine(WaitAllFightersIdle(0));
        
        if (!string.IsNullOrEmpty(MapMgr.ScriptWin))
        {
            if (isWin)
            {
                TryDoScript(MapMgr.ScriptWin);
            }
            while (CurrentBattleState == BattleState.BattleState_Interlude)
            {
                yield return 1;
            }
        }
        QuitToMainScene(param);
    }

    void ClearAllEffects()
    {
        if (EffectManager.Instance != null)
        {
            EffectManager.Instance.RemoveAllEffect();
        }
    }

    public void ShowFighters()
    {
        if (FighterMgr == null)
        {
            return;
        }
        // Only fighters that are spawned and not disposed are made visible; visibility of the
        // others is left as it is.
        List<Fighter> fighters = FighterMgr.AllFighters;
        for (int i = 0; i < fighters.Count; i++)
        {
            if (fighters[i].IsSpawned && !fighters[i].IsDisposed)
            {
                fighters[i].IsVisible = true;
            }
        }
    }

    /// <summary>
    /// Hiding the scene takes precedence over disabling it when both options are set.
    /// OnLeaveSoloMode uses the same precedence, so the options must stay the same between the two
    /// calls for the scene to come back.
    /// </summary>
    [NoToLua]
    public void OnEnterSoloMode(Fighter exceptFighter = null)
    {
        CastSkillOption opt = BattleConfig.Instance.castSkillOption;
        if (opt.hideUIWhenSolo && UIManager.Instance != null)
        {
            UIManager.Instance.CurrentScreen.Hide();
        }
        if (BattleCamera.Instance != null)
        {
            if (opt.hideSceneWhenSolo)
            {
                BattleCamera.Instance.HideScene();
            }
            else if (opt.disableSceneWhenSolo)
            {
                BattleCamera.Instance.DisableScene();
            }
        }
    }

    [NoToLua]
    public void OnLeaveSoloMode()
    {
        CastSkillOption opt = BattleConfig.Instance.castSkillOption;
        if (opt.hideUIWhenSolo && UIManager.Instance != null)
        {
            UIManager.Instance.CurrentScreen.Show();
        }
        if (opt.hideSceneWhenSolo && BattleCamera.Instance != null)
        {
            BattleCamera.Instance.ShowScene();
        }
        else if (opt.disableSceneWhenSolo && BattleCamera.Instance != null)
        {
            BattleCamera.Instance.EnableScene();
        }
    }

    public void ScaleTime(float scale, float continueTime = 0, float fadeInSpeed = 0, float fadeOutSpeed = 0, bool canInterrupt = true)
    {
        ScaleTimeInfo.Instance.Start(scale, continueTime, fadeInSpeed, fadeOutSpeed, canInterrupt);
    }

    public void StopTimeScale()
    {
        ScaleTimeInfo.Instance.Stop();
    }

    //目前回主城弹页面的方法有打断副本、完成副本时回主城、通关回主城。有打断副本时主动调用回主城方法。
    public void QuitToMainScene()
    {
        // -100 marks the call without an argument: Inner_QuitToMainScene tests for it and calls
        // the Lua function with no parameter. A real param of -100 passed through the other
        // overload is therefore treated the same way.
        StartCoroutine(Inner_QuitToMainScene(-100));
    }

    //目前回主城弹页面的方法有打断副本、完成副本时回主城、通关回主城。完成副本时回主城时回调。
    public void QuitToMainScene(int param)
    {
        // Called with the param the Lua side expects, for example from RunToExit with the param
        // its caller supplied.
        StartCoroutine(Inner_QuitToMainScene(param));
    }

    /// <summary>
    /// The battle shuts down first and the Lua call follows a 0.1 second scaled wait. Shutdown
    /// unpauses through DoBattlePause, so a paused battle does not hold this wait at timeScale 0.
    /// </summary>
    IEnumerator Inner_QuitToMainScene(int param)
    {
        ShutdownCurrentBattle();
        yield return new WaitForSeconds(0.1f);

        if (param == -100)
        {
            LuaScriptMgr.Instance.DoString(
                    string.Format("BattleStartEndMgr:QuitToMainScene()",
                            param));
        }
        else
        {
            // For example, param 2 runs "BattleStartEndMgr:QuitToMainScene(2)".
            LuaScriptMgr.Instance.DoString(
                    string.Format("BattleStartEndMgr:QuitToMainScene({0})",
                    param));
        }
        
        
    }

    /// <summary>
    /// Order: destroy the preload root, report a world-explore result as the integer BattleResult,
    /// hide the battle UI, set End, deactivate the battle camera, unpause and finally Dispose,
    /// which moves the state on to None.
    /// </summary>
    public void ShutdownCurrentBattle()
    {
        if (preloadRoot != null)
        {
            Destroy(preloadRoot);
            preloadRoot = null;
        }

        if (CurrentDungeon != null && CurrentDungeon.Type == 7)//world explore
        {
            WorldExploreData.Instance.SetExploreBattleResult((int)BattleResult);
        }
        
        HideBattleUIScreen();

        m_State = BattleState.BattleState_End;

        if (BattleCamera.Instance != null)
        {
            BattleCamera.Instance.gameObject.SetActive(false);
        }
        DoBattlePause(false);
        this.Dispose();
    }

    public void NotifyScriptDoing(int arg)
    {
    }

    /// <summary>
    /// Returns true only when a non-empty script name was run. It refuses in test mode unless
    /// BattleTest allows scripts, on an already passed dungeon, and after a restart. A name such as
    /// "boss1" loads "battle/boss1", and DoLevelScript is then called with the bare name.
    /// </summary>
    public bool TryDoScript(string luaName)
    {
        if (testMode && !BattleTest.Instance.doScript)
        {
            return false;
        }
        if (HasPassCurrentDungeon)
        {
            return false;
        }
        if (isRestartGame)
        {
            return false;
        }
        
        if (!string.IsNullOrEmpty(luaName))
        {
            LuaScriptMgr.Instance.DoFile("battle/" + luaName);
            LuaScriptMgr.Instance.CallLuaFunction("DoLevelScript", new object[] { luaName });
            return true;
        }
        return false;
    }

    public void ResetCameraFovToDefault()
    {
        // Skipped in editor mode, as are the other camera and fighter helpers that check
        // IsEditorMode.
        if (GameMgr.Instance.IsEditorMode)
        {
            return;
        }

        if(BattleCamera.Instance != null)
        {
            BattleCamera.Instance.ResetCameraFovToDefault();
        }
    }

    public void ResetTeamSpawnPoints(SpawnTeam team)
    {
        if (Triggers == null)
        {
            return;
        }
        // Includes inactive children, so disabled spawn points of the team are reset too.
        SpawnPoint[] sps = Triggers.GetComponentsInChildren<SpawnPoint>(true);
        foreach (SpawnPoint item in sps)
        {
            if (item.spawnTeam == team)
            {
                item.ResetSpawnPoint();
            }
        }
    }

    /// <summary>
    /// Only the first spawn point that matches both team and id is used. The coroutine yields that
    /// point's AddWaveAndEnableSync result and then ends. It ends at once when the triggers are
    /// missing or no point matches.
    /// </summary>
    public IEnumerator SpawnFightersSync(SpawnTeam team, int spawnId, int wave)
    {
        if (Triggers == null)
        {
            yield break;
        }

        SpawnPoint[] sps = Triggers.GetComponentsInChildren<SpawnPoint>(true);
        foreach (SpawnPoint item in sps)
        {
            if (item.spawnTeam == team && item.id == spawnId)
            {
                yield return item.AddWaveAndEnableSync(wave, true);
                yield break;
            }
        }
    }

    /// <summary>
    /// Same lookup as SpawnFightersSync but without waiting; later points sharing the team and id
    /// are ignored.
    /// </summary>
    public void SpawnFighters(SpawnTeam team, int spawnId, int wave)
    {
        if (Triggers == null)
        {
            return;
        }
        SpawnPoint[] sps = Triggers.GetComponentsInChildren<SpawnPoint>(true);
        foreach (SpawnPoint item in sps)
        {
            if (item.spawnTeam == team && item.id == spawnId)
            {
                item.AddWaveAndEnable(wave, true);
                return;
            }
        }
        return;
    }

    public SpawnPoint GetSpawnPointByTeamId(SpawnTeam team, int spawnId)
    {
        if (Triggers == null)
        {
            return null;
        }
        // Includes inactive spawn points and returns the first match, or null when none matches.
        SpawnPoint[] sps = Triggers.GetComponentsInChildren<SpawnPoint>(true);
        foreach (SpawnPoint item in sps)
        {
            if (item.spawnTeam == team && item.id == spawnId)
            {
                return item;
            }
        }
        return null;
    }

    #endregion
	
	#region AutoInterlude 新的自动过场动作工作流程，现只考虑连续boss站场的情景，因此暂时只支持切换站场的过场
	
	public bool IsInAutoInterlude { get; set; }
	
	/// <summary>
	/// IsInAutoInterlude stays true for the whole coroutine, which also makes IsDoingInterlude
	/// true. Both the missing-camera exit and the normal end clear it again.
	/// </summary>
	IEnumerator DoAutoInterludeWithStartCamera(AutoInterludeInfo interludeInfo, MapCameraConfig cfg)
	{
	    IsInAutoInterlude = true;

        if (BattleCamera.Instance == null)
        {
	        IsInAutoInterlude = false;
	        yield break;
	    }
		
		BattleCamera.Instance.ResetBattleCamera();
		
		switch (interludeInfo.type)
		{
		case AutoInterludeType.AutoInterlude_None:
			break;
		case AutoInterludeType.AutoInterlude_SetToNextField:
			{
			}
			break;
		case AutoInterludeType.AutoInterlude_RunToNextField:
			{
				BattleCamera.Instance.SetCameraMode(CameraMode.Camera_FollowLeftFighters);
				
				Vector3 offset = interludeInfo.GetVector3("offset");
				float fov = interludeInfo.GetFloat("fov");
				// The custom follow arguments are applied only when fov is non-zero and offset is
				// not the zero vector; otherwise SetCustomFollowCameraArgs is not called.
				if (fov != 0 && offset != Vector3.zero)
				{
					BattleCamera.Instance.SetCustomFollowCameraArgs(offset, fov);
				}
				
				EnableTriggers();
			}
			break;
		case AutoInterludeType.AutoInterlude_MoveCameraToNextField_Normal:
			{
				// With a map start camera, it tweens to the first entry of the start position,
				// angle and fov arrays; otherwise it tweens to the current field. It then waits
				// while the camera reports a special move, and only after that plays the start
				// camera.
				if (cfg != null && cfg.hasStartCamera)
				{
				    BattleCamera.Instance.TweenToWithAngle(cfg.startPositions[0], cfg.startAngles[0], cfg.startFovs[0], 1, CameraMoveMode.Camera_SyncFocusPosition);
				}
				else
				{
					BattleCamera.Instance.TweenToCurrentField(0f, 1f, CameraMoveMode.Camera_SyncFocusPosition);
				}
				
				while (BattleCamera.Instance.IsDoingSpecialCamera)
				{
					yield return 1;
				}
				if (cfg != null && cfg.hasStartCamera)
				{
					BattleCamera.Instance.PerformStartCamera(cfg, false);
				}
			}
			break;
		case AutoInterludeType.AutoInterlude_MoveCameraToNextField_Jump:
			{
				// Same shape as the tween case but uses the jump calls and passes the interlude's
				// "accy" value.
				if (cfg != null && cfg.hasStartCamera)
				{
                    BattleCamera.Instance.JumpTo(cfg.startPositions[0], cfg.startAngles[0], cfg.startFovs[0], interludeInfo.GetFloat("accy"), 1);
				}
				else
				{
			        BattleCamera.Instance.JumpToCurrentField(0f, interludeInfo.GetFloat("accy"), 1);
				}
				
				while (BattleCamera.Instance.IsDoingSpecialCamera)
				{
					yield return 1;
				}
				if (cfg != null && cfg.hasStartCamera)
				{
					BattleCamera.Instance.PerformStartCamera(cfg, false);
				}
			}
			break;
		case AutoInterludeType.AutoInterlude_CameraAnimationToNextField:
			{
				
			}
			break;
		}
		
		IsInAutoInterlude = false;
	}
	
	void SetFighterPositionsBeforeBattle(bool rightOnly)
	{
	}
	
	void CheckDungeonOnBattleResult(int battleIndex, int result)
	{
	}
	
	#endregion
	
	#region 战斗者操作
    
    public void ResetBattleState()
    {
        // The only place in this class that sets the Start state, which Reset requires before it
        // acts.
        m_State = BattleState.BattleState_Start;
    }

    public void ClearFighters()
    {
        // Disposes the whole fighter manager; Restart re-initialises the scene's fighters right
        // after this.
        FighterMgr.Dispose();
    }

    public void KillFighter(Fighter fighter)
    {
        // Death is expressed by setting Life to 0; fighters already dead are left untouched.
        if (fighter.IsAlive)
        {
            fighter.Life = 0;
        }
    }

    public void KillAllLeftFighters()
    {
        foreach (Fighter leftFighter in FighterMgr.LeftGroup)
        {
            if (leftFighter.IsAlive)
            {
                KillFighter(leftFighter);
            }
        }
    }

    public void KillAllRightFighters()
    {
        // Unlike the left-side helper, this filters AllFighters by TeamSide 1 and also requires
        // the fighter to be spawned and not disposed.
        foreach (Fighter item in FighterMgr.AllFighters)
        {
            if (item.TeamSide == 1 && !item.IsDisposed && item.IsSpawned && item.IsAlive)
            {
                KillFighter(item);
            }
        }
    }

    public Fighter GetLeftFighterByID(int id)
    {
        foreach (Fighter fighter in FighterMgr.LeftGroup)
        {
            if (fighter.Id == id)
            {
                return fighter;
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the idx-th fighter, counting from zero, among those with the given id on one side.
    /// Side 0 means the left group and any other value the right group. Example: with three right
    /// fighters of id 7, idx 1 returns the second of them and idx 3 returns null.
    /// </summary>
    public Fighter GetFighterByID(int id, int side, int idx)
    {
        if (side == 0)
        {
            int j = 0;
            foreach (Fighter fighter in FighterMgr.LeftGroup)
            {
                if (fighter.Id == id)
                {
                    if (j == idx)
                        return fighter;

                    j++;
                }

            }
        }
        else
        {
            int j = 0;
            foreach (Fighter fighter in FighterMgr.RightGroup)
            {
                if(fighter.Id == id)
                {
                    if (j == idx)
                        return fighter;

                    j++;
                }

            }
        }
        return null;
    }

    #endregion

    public CameraConfig CameraConfig
    {
        get
        {
            // The map config is used only when enableMapCameraConfig is set and a map config
            // exists; Initialize clears both, so the default is returned after initialization.
            if (enableMapCameraConfig == true && mapCameraConfig != null)
            {
                return mapCameraConfig;
            }
            else
            {
                return defaultCameraConfig;
            }
        }
    }
    /// <summary>
    /// Does nothing in show mode. If the battle screen is already current, it is shown again and
    /// captured. Otherwise it is opened only while no other screen is opening, with NoInitialize
    /// set when GameMgr reports InStartDungeon. If neither case applies, BattleUIScreen keeps its
    /// previous value, possibly null, and that value is still handed to the tower manager.
    /// </summary>
    public void ShowBattleUIScreen()
    {
        if (UIManager.Instance == null)
        {
            return;
        }
        
        if (BattleShowMode)
        {
            return;
        }

        if (UIManager.Instance.CurrentScreen != null && UIManager.Instance.CurrentScreen.PageID == UIPageIDs.PAGE_ID_BATTLESCREEN)
        {
            UIManager.Instance.CurrentScreen.Show();
            BattleUIScreen = UIManager.Instance.CurrentScreen as UIBattleScreen;
        }
        else if (UIManager.Instance.OpeningScreen == null)
        {
            JSONObject param = new JSONObject();
            if (GameMgr.Instance.InStartDungeon)
            {
                param.AddBoolField("NoInitialize", true);
            }
            BattleUIScreen = UIManager.Instance.OpenScreen(UIPageIDs.PAGE_ID_BATTLESCREEN, param) as UIBattleScreen;
        }

        if (m_TowerMgr != null && m_TowerMgr.IsTowerMode)
        {
            m_TowerMgr.SetBattleUI(BattleUIScreen);
        }
    }

    public void HideBattleUIScreen()
    {
        if (UIManager.Instance == null)
        {
            return;
        }
        // Hides the battle screen only when it is the current screen and never closes it, so
        // ShowBattleUIScreen can show it again.
        if (UIManager.Instance.CurrentScreen != null && UIManager.Instance.CurrentScreen.PageID == UIPageIDs.PAGE_ID_BATTLESCREEN)
        {
            UIManager.Instance.CurrentScreen.Hide();
        }
    }

    public bool IsBattleUIScreenShow
    {
        get
        {
            return UIManager.Instance.CurrentScreen != null &&
                UIManager.Instance.CurrentScreen.PageID == UIPageIDs.PAGE_ID_BATTLESCREEN &&
                UIManager.Instance.CurrentScreen.IsShow == true;
        }
    }
    
    public float CurrentMaxHitFlyHeight
    {
        get
        {
            return currentMaxHitFlyHeight;
        }
    }

    public void DecreaseMaxHitFlyHeight()
    {
        // Multiplies the ceiling by the configured rate on each call and restarts the recovery
        // timer. With a maximum of 10 and a rate of 0.8, two quick hit-flies leave 6.4.
        currentMaxHitFlyHeight *= BattleConfig.Instance.maxHitFlyHeightDecreaseRate;
        timeFromLastHitFly = 0;
    }

    void UpdateCurrentMaxHitFlyHeight()
    {
        timeFromLastHitFly += Time.deltaTime;

        // Recovery starts only after 0.2 seconds without a hit-fly and adds
        // maxHitFlyHeightRecoverSpeed per second of scaled time while below the configured
        // maximum.
        if (timeFromLastHitFly > 0.2f && currentMaxHitFlyHeight < BattleConfig.Instance.maxHitFlyHeight)
        {
            currentMaxHitFlyHeight += Time.deltaTime * BattleConfig.Instance.maxHitFlyHeightRecoverSpeed;
        }
    }

    public bool IsTowerMode
    {
        get
        {
            return m_TowerMgr != null && m_TowerMgr.IsTowerMode;
        }
    }

    public bool HasPassCurrentDungeon
    {
        get
        {
            if (Fix_NotPass_All_Dungeon){
                return false;
            }

            try
            {
                // Passed means the scene manager's current turn is ahead of the dungeon's turn: 3
                // against 2 is true, equal turns are false. Any exception in the lookup chain
                // yields false.
                return GameMgr.Instance.LocalPlayerInfo.SceneMgr.CurrentTurn > GameMgr.Instance.LocalPlayerInfo.SceneMgr.CurSceneItem.CurrentDungeon.Turn;
            }
            catch
            {
                return false;
            }
        }
    }
	
#region 对话
	
    public void PerformDialog(int dialogId)
    {
        StartCoroutine(TryDoDialog(dialogId));
    }

    public void PerformDialgProxy(DialogProxy dialogProxy)
    {
        StartCoroutine(TryDoDialogProxy(dialogProxy));
    }

    public IEnumerator TryDoDialogProxy(DialogProxy dialogProxy)
    {
        // Start and end callbacks bracket the dialog coroutine; OnDialogEnd runs only if that
        // coroutine completes.
        dialogProxy.OnDialogStart();
        yield return StartCoroutine(TryDoDialog(dialogProxy.dialogid));
        dialogProxy.OnDialogEnd();
    }

    public void PerformLuaDialog(int dialogId, LuaTable self, LuaDialogCallback cb)
    {
        StartCoroutine(TryDoLuaDialog(dialogId, self, cb));
    }

    public IEnumerator TryDoLuaDialog(int dialogId, LuaTable self, LuaDialogCallback cb)
    {
        // The callback receives the Lua table it was registered with and the dialog id once the
        // dialog coroutine has finished; a null callback is skipped.
        yield return StartCoroutine(TryDoDialog(dialogId));
        if (cb != null)
        {
            cb(self, dialogId);
        }
    }

    public IEnumerator TryDoDialog(int dialogId)
    {
        if (dialogId == 0)
        {
            yield break;
        }
    }

    void OnDialogPrefabLoad(GameObject dialogPrefab)
    {
    }

    public bool IsDoingDialog { get; set; }
	
#endregion

    #region 战斗场景切换相关

    public bool IsDoingInterlude
    {
        get
        {
            // True during an auto interlude or while the battle state is Interlude.
            return IsInAutoInterlude || CurrentBattleState == BattleState.BattleState_Interlude;
        }
    }

    #endregion
    
    public DungeonItem CurrentDungeon { get; set; }

    public int DungeonId
    {
        get
        {
            // Falls back in order: the current dungeon's id, the test scene id in test mode, the
            // auto-start dungeon id, then 0. DoBattleProcedure's prefix check and LoadMapData both
            // read this value.
            if (CurrentDungeon != null)
            {
                return CurrentDungeon.Id;
            }
            if (testMode)
            {
                return BattleTest.Instance.sceneId;
            }
            if (autoStartInfo != null)
            {
                return autoStartInfo.dungeonid;
            }
            return 0;
        }
    }
    public bool IsLocalDungeon { get; set; }
    
    public int SceneType
    {
        get
        {
            if (CurrentDungeon != null)
            {
                return CurrentDungeon.Type;
            }

            // 1 when there is no current dungeon, which matches neither 7 nor 13 in the win and
            // fail routing.
            return 1;
        }
    }
    
    public bool EnableSpawn { get; set; }

    public MovePath GetMovePath(int id)
    {
        // Includes inactive children and returns the first path with the id, or null.
        MovePath[] paths = Triggers.GetComponentsInChildren<MovePath>(true);
        for (int i = 0; i < paths.Length; i++)
        {
            if (paths[i].id == id)
            {
                return paths[i];
            }
        }
        return null;
    }

    IEnumerator RunWithPath(MovePath path)
    {
        yield break;
    }
    
    public AutoInterludeInfo CurrentAutoInterlude { get; set; }
    
    public GameMode CurrentGameMode
    {
        get { return MapMgr.GameMode; }
    }

    public void EnableTriggers()
    {
    }
    
    public void DisableTriggers()
    {
    }
    
    //有可能是delay的Trigger，需要放到ArrangeDelayTriggerEvent里做处理
    public void ProcessSceneTriggerEvent(TriggerEvent ev)
    {
    }

    /// <summary>
    /// Each entry holds its event and the time waited so far; UpdateDelayTrigerEvent fires and
    /// removes entries whose wait has reached the event's delayTime.
    /// </summary>
    List<DelayTriggerEventInfo> delayTriggerEvents = new List<DelayTriggerEventInfo>();

    public void ArrangeDelayTriggerEvent(TriggerEvent ev)
    {
        delayTriggerEvents.Add(new DelayTriggerEventInfo(ev));
    }

    void UpdateDelayTrigerEvent(float deltaTime)
    {
        // Runs backwards so RemoveAt does not shift entries still to be visited; entries added
        // while an event fires land at the end and wait for the next step. FixedUpdate passes
        // fixedDeltaTime, so at a 0.02 step an event with delayTime 0.1 fires after about five
        // steps.
        for (int i = delayTriggerEvents.Count - 1; i >= 0; i--)
        {
            delayTriggerEvents[i].currentWaitTime += deltaTime;
            if (delayTriggerEvents[i].currentWaitTime >= delayTriggerEvents[i].ev.delayTime)
            {
                ProcessSceneTriggerEvent(delayTriggerEvents[i].ev);
                delayTriggerEvents.RemoveAt(i);
            }
        }
    }

    Dictionary<string, GameObject> playPrefabs = new Dictionary<string, GameObject>();
    
    IEnumerator LoadAndPlay(string prefabName)
    {
        string assetName = prefabName;
        string packageName = prefabName;
        // "pkg:asset" splits into package and asset. Any other name keeps the whole string as the
        // package and takes its last '/' segment as the asset: "fx/intro/door" gives asset "door"
        // and package "fx/intro/door". A name with two or more colons falls through to the slash
        // rule.
        string[] splitNames = prefabName.Split(':');
        if (splitNames.Length == 2)
        {
            assetName = splitNames[1];
            packageName = splitNames[0];
        }
        else
        {
            splitNames = prefabName.Split('/');
            if (splitNames.Length > 1)
            {
                assetName = splitNames[splitNames.Length - 1];
            }
        }

        if (!playPrefabs.ContainsKey(assetName))
        {
            ResMgr.Instance.LoadGameObjectAsset(packageName, assetName, OnPlayPrefabLoaded);
        }
        // Waits up to 10 seconds of scaled time. A cached object is restarted by toggling it
        // inactive and then active again.
        for (float waitTime = 0; waitTime < 10.0f && !playPrefabs.ContainsKey(assetName); waitTime += Time.deltaTime)
        {
            yield return 1;
        }
        if (playPrefabs.ContainsKey(assetName))
        {
            GameObject go = playPrefabs[assetName];
            go.SetActive(false);
            go.SetActive(true);
        }
    }

    void OnPlayPrefabLoaded(GameObject go)
    {
        if (go == null)
        {
            return;
        }
        // Cached under the loaded object's name, so LoadAndPlay finds it only when that name
        // equals the parsed asset name; the first object stored for a name is kept.
        string assetName = go.name;
        if (!playPrefabs.ContainsKey(assetName))
        {
            playPrefabs.Add(assetName, go);
        }
    }
    
    IEnumerator DoDungeonWin()
    {
        // WinAct 1 keeps the camera still and runs the left fighters forward, and 2 does the same
        // with a follow camera; neither reports a result here. Any other value plays victory,
        // waits 0.5 seconds and routes a win the way OnDungeonFailed routes a loss. In that case
        // scene 7 gets result true, scene 13 gets 1, and other non-local dungeons leave with
        // BattleResult and HurtScale.
        if (MapMgr.WinAct == 1)//只角色跑出，停留战场视角
        {
            if (BattleCamera.Instance != null)
            {
                BattleCamera.Instance.SetCameraMode(CameraMode.Camera_None);
            }
            EnableTriggers();
            foreach (Fighter item in FighterMgr.LeftGroup)
            {
                item.RunForward();
            }
        }
        else if (MapMgr.WinAct == 2) // 角色跑出，摄像机跟镜头
        {
            if (BattleCamera.Instance != null)
            {
                BattleCamera.Instance.ClearFollowCameraArgs();
                BattleCamera.Instance.SetCameraMode(CameraMode.Camera_FollowLeftFighters);
            }
            EnableTriggers();
            foreach (Fighter item in FighterMgr.LeftGroup)
            {
                item.RunForward();
            }
        }
        else
        {
            if (BattleCamera.Instance != null)
            {
                BattleCamera.Instance.ClearFollowCameraArgs();
                BattleCamera.Instance.SetCameraMode(CameraMode.Camera_FollowLeftFighters);
            }

            foreach (Fighter item in FighterMgr.LeftGroup)
            {
                item.Victory();
            }
            yield return new WaitForSeconds(0.5f);

            if (SceneType == 7) //world explore
            {
                JSONObject json = new JSONObject();
                json.AddField("result", true);
                json.AddField("quit_to_main_scene", false);
                json.AddField("openPage", UIPageIDs.PAGE_ID_WORLD_EXPLORE);

                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_SIMPLE_BATTLE_END, json);
            }
            else if (SceneType == 13) // sea battle
            {
                SeaBattleManager.Instance.OnCombatEnd(1);
            }
            else if (!IsLocalDungeon)
            {
                GameMgr.Instance.LocalPlayerInfo.BattleStartEndMgr.LeaveBattleField(true, (int)BattleResult, HurtScale);
            }
        }
    }

    public bool DisableAbort
    {
        get
        {
            // An already passed dungeon can always be aborted; otherwise the map data decides.
            if (HasPassCurrentDungeon)
            {
                return false;
            }
            return MapMgr.DisableAbort;
        }
    }

    public float BattleTime { get; set; }
    public float RemainTime
    {
        get
        {
            // Clamped at zero: with a MaxTime of 60, a BattleTime of 45 gives 15 and a BattleTime
            // of 70 gives 0.
            if (MapMgr.MaxTime > BattleTime)
            {
                return MapMgr.MaxTime - BattleTime;
            }
            else
            {
                return 0;
            }
        }
    }

    public static void HideUIDialog()
    {
        UIManager.Instance.CloseOpenPage(UIPageIDs.PAGE_ID_DIALOG_NEW);
    }
	
    #region 过场剧情
	
    /// <summary>
    /// Holds names requested but not yet delivered; together with interludeGameObjects it keeps
    /// LoadInterludeGameObject from issuing a second load of the same asset.
    /// </summary>
    HashSet<string> loadingInterludeAssets = new HashSet<string>();
    Dictionary<string, GameObject> interludeGameObjects = new Dictionary<string, GameObject>();
    public void LoadInterludeGameObject(string assetbundleName, string assetName)
    {
        // Requests are deduplicated by asset name only; the bundle name plays no part in the key.
        if (loadingInterludeAssets.Contains(assetName))
        {
            return;
        }
        if (interludeGameObjects.ContainsKey(assetName))
        {
            return;
        }
        loadingInterludeAssets.Add(assetName);
        ResMgr.Instance.LoadGameObjectAsset(assetbundleName, assetName, OnInterludeGameObjectLoaded);
    }

    public GameObject GetInterludeGameObject(string name)
    {
        if(interludeGameObjects.ContainsKey(name))
        {
            return interludeGameObjects[name];
        }
        return null;
    }

    void ClearInterludeGameObjects()
    {
        // Called from Dispose. It destroys every cached interlude object and empties the cache,
        // and the loading set is left as it is.
        foreach (GameObject go in interludeGameObjects.Values)
        {
            GameObject.DestroyObject(go);
        }
        interludeGameObjects.Clear();
    }

    void OnInterludeGameObjectLoaded(GameObject go)
    {
        // Keyed by the loaded object's name, replacing an older entry with that name. The object
        // is stored inactive until DoPlayInterludePrefab activates it, and its name leaves the
        // loading set.
        if (go != null)
        {
            string name = go.name;
            if (interludeGameObjects.ContainsKey(name))
            {
                interludeGameObjects[name] = go;
            }
            else
            {
                interludeGameObjects.Add(name, go);
            }
            go.SetActive(false);
            if (loadingInterludeAssets.Contains(name))
            {
                loadingInterludeAssets.Remove(name);
            }
        }
    }

    public void PlayInterludePrefab(string name, bool hideCurrentCamera, bool autoHide)
    {
        StartCoroutine(DoPlayInterludePrefab(name, hideCurrentCamera, autoHide));
    }

    /// <summary>
    /// Spawning is disabled for the duration. An uncached prefab is loaded with its name as both
    /// bundle and asset and waited for up to 3 seconds; if it still has not arrived, the flags are
    /// restored and the coroutine stops. Once the prefab is active, it waits 0.5 seconds, then
    /// polls until no animator under it reports playing.
    /// </summary>
    IEnumerator DoPlayInterludePrefab(string name, bool hideCurrentCamera, bool autoHide)
    {
        IsPlayingInterludePrefab = true;
        EnableSpawn = false;
        if (!interludeGameObjects.ContainsKey(name))
        {
            LoadInterludeGameObject(name, name);
            float waitTime = 0;
            while (!interludeGameObjects.ContainsKey(name) && waitTime < 3)
            {
                yield return 1;
                waitTime += Time.deltaTime;
            }
        }

        if (!interludeGameObjects.ContainsKey(name))
        {
            IsPlayingInterludePrefab = false;
            EnableSpawn = true;


            yield break;
        }
        if(m_State != BattleState.BattleState_Interlude)
        {
            HideBattleUIScreen();
        }

        if (hideCurrentCamera && BattleCamera.Instance != null)
        {
            BattleCamera.Instance.gameObject.SetActive(false);
        }

        GameObject playingObject = interludeGameObjects[name];
        Camera[] cameras = playingObject.GetComponentsInChildren<Camera>(true);
        foreach(Camera c in cameras)
        {
            // Clears only the "Fighter" bit of each prefab camera's culling mask, so fighters are
            // not drawn by the interlude cameras while other layers are unchanged.
            c.cullingMask = c.cullingMask & ~LayerMask.GetMask("Fighter");
        }

        playingObject.SetActive(true);

        yield return new WaitForSeconds(0.5f);

        Animator[] anims = playingObject.GetComponentsInChildren<Animator>();

        while (PocHelper.IsPlayingAnim(anims, true))
        {
            yield return 1;
        }
        IsPlayingInterludePrefab = false;
        EnableSpawn = true;

        // With autoHide, the battle camera is reactivated only if this call hid it, and the prefab
        // is removed from the cache, destroyed and its package released, so the next play loads it
        // again. Without autoHide, the prefab stays active and a camera hidden by this call stays
        // hidden.
        if (autoHide)
        {
            if (hideCurrentCamera && BattleCamera.Instance != null)
            {
                BattleCamera.Instance.gameObject.SetActive(true);
            }
            interludeGameObjects.Remove(name);
            GameObject.DestroyObject(playingObject);
            playingObject = null;
            if (GameMgr.Instance.InStartDungeon)
            {
                MemoryUtil.CollectMonoAndNativeMem();
            }
            ResMgr.Instance.ForceReleasePackage(name);
        }
    }

    public bool IsPlayingInterludePrefab { get; set; }

	#endregion
	
	#region CurrentBattle Interface
	
    public bool Disposed
    {
        get
        {
            return mDisposed;
        }
    }

    public bool Interactable
    {
        get
        {
            return interactable;
        }
        set
        {
            interactable = value;
        }
    }

    public AutoStartBattleInfo AutoStartInfo
    {
        get { return autoStartInfo; }
    }
    public bool BattleShowMode
    {
        // Depends only on whether auto-start info is stored, so it stays true until Dispose resets
        // that info.
        get { return autoStartInfo != null; }
    }

    /// <summary>
    /// Waits at most 20 seconds of scaled time for battle 0's prefab_before_interlude to appear in
    /// the interlude cache, and starts no load itself. It returns at once for an already passed
    /// dungeon, a missing map manager or battle, or an empty prefab name.
    /// </summary>
    IEnumerator WaitForFirstInterludePrefabLoaded()
    {
        if (HasPassCurrentDungeon)
        {
            yield break;
        }
        if (MapMgr == null)
        {
            yield break;
        }
        BattleInfo bi = MapMgr.GetBattle(0);
        if (bi == null)
        {
            yield break;
        }
        if (string.IsNullOrEmpty(bi.prefab_before_interlude))
        {
            yield break;
        }

        float time = 0;
        while (!interludeGameObjects.ContainsKey(bi.prefab_before_interlude) && time < 20)
        {
            yield return 1;
            time += Time.deltaTime;
        }
    }
	
    public LogicBattle CurrentBattle
    {
        get;
        private set;
    }

    public FighterManager FighterMgr
    {
        get
        {
            return CurrentBattle.FighterMgr;
        }
    }

    public LogicBattleField CurrentField
    {
        get;
        private set;
    }

    public LogicBattleField GetFieldOfBattleIdx(int battleIdx)
    {
        return null;
    }

    #endregion
    private MapManager m_MapMgr;
    private TowerManager m_TowerMgr;

    /// <summary>
    /// Serialized for the inspector; CameraConfig returns it whenever the map config is not in use.
    /// </summary>
    [SerializeField]
    private CameraConfig defaultCameraConfig;
    //如果地图上有特殊设置则使用这个设置
    [SerializeField]
    private CameraConfig mapCameraConfig;

    private bool enableMapCameraConfig = false;

    public bool testMode = false;

    /// <summary>
    /// Serialized so the current battle state can be seen in the inspector; Reset, Dispose,
    /// DoBattleProcedure and the win and fail handlers write it.
    /// </summary>
    [SerializeField]
    private BattleState m_State;

    private BattleState m_StateBeforeInterlude;

    private bool mDisposed = false;

    private bool interactable = true;

    private BattleLoadingStep mLoadingStep;

    private float currentMaxHitFlyHeight;

    private float timeFromLastHitFly;

    /// <summary>
    /// Raised by StartBattle and cleared by Dispose; Update starts an auto-start battle only while
    /// it is false.
    /// </summary>
    private bool hasStartBattle = false;

    private int mFrameCount = 0;

    /// <summary>
    /// Guards against overlapping Restart calls and is cleared on both exit paths of
    /// WaitFighterLoadAndStart.
    /// </summary>
    private bool isRestarting = false;

    /// <summary>
    /// Unlike isRestarting, this stays true after the restart completes until the next StartBattle,
    /// and it blocks TryDoScript the whole time.
    /// </summary>
    private bool isRestartGame = false;

    public float loadTime = 0;

    #region 战斗暂停
    
    private bool mPaused = false;
    
    #endregion
}
