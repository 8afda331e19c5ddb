/*
 * Runs one battle as a fixed-step logic loop that can also run without any scene objects, to test
 * logic only or to replay a recording. It owns a seeded random generator, the current battle state
 * object and a delayed trigger-event queue. Start picks the seed and enters the Start state; each
 * Update then advances the state, the combo manager and the event queue, in that order. Start
 * info, read through many properties, supplies the dungeon rules for abort, forced auto mode and
 * speed-up. Auto-mode and speed-up choices are kept in PlayerPrefs per player name, and Clear or
 * ClearKeepStatistics ends the battle for good.
 */
using System;
using System.Collections.Generic;

using UnityEngine;


public class LogicBattle
{
    public static bool global_force_unpassed_dungeon_by_external = false;

    /// <summary>
    /// One thirtieth of a second, the length of a single logic frame at 30 frames per second.
    /// </summary>
    public const float fixed_delta_time = 1.0f / 30;

    /// <summary>
    /// PlayerPrefs keys; the stored user name lets a saved auto-mode or speed-up choice apply only
    /// to the player who saved it.
    /// </summary>
    private const string player_prefabs_key_last_user_name = "LastUserName";
    private const string player_prefabs_key_auto_mode = "AutoMode";
    private const string player_prefabs_key_speed_up = "SpeedUp";

    /// <summary>
    /// Score values matching what CalculateScore assigns: 3 to 1 stars for a win, 0 for a loss.
    /// </summary>
    public const int battle_score_star_3 = 3;
    public const int battle_score_star_2 = 2;
    public const int battle_score_star_1 = 1;
    public const int battle_score_star_0 = 0;

    public const string battle_version = "1.01";

    /// <summary>
    /// Null until Start runs, so every RandomValue and RandomInt call needs Start to have run
    /// first; a fixed seed gives the same sequence, which replays rely on.
    /// </summary>
    private NPack.MersenneTwister _rand;
    /// <summary>
    /// Counts calls to the float min/max overload only.
    /// </summary>
    private int randCallNum3 = 0;
    #region 从LogicBattleScene转移过来的接口

    /// <summary>
    /// Rounds away from zero: 1.2 gives 2 and -1.2 gives -2.
    /// </summary>
    public static float AbsCeil(float f)
    {
        return f >= 0 ? Mathf.Ceil(f) : Mathf.Floor(f);
    }
    public static int AbsCeilToInt(float f)
    {
        return f >= 0 ? Mathf.CeilToInt(f) : Mathf.FloorToInt(f);
    }
    /// <summary>
    /// Rounds toward zero: 1.7 gives 1 and -1.7 gives -1.
    /// </summary>
    public static float AbsFloor(float f)
    {
        return f >= 0 ? Mathf.Floor(f) : Mathf.Ceil(f);
    }
    public static int AbsFloorToInt(float f)
    {
        return f >= 0 ? Mathf.FloorToInt(f) : Mathf.CeilToInt(f);
    }

    /// <summary>
    /// Converts to int while absorbing float error within maxdiff: after PocHelper.RoundFloat, a
    /// value whose fraction is at least 1 - maxdiff snaps to the next integer away from its
    /// truncation, so 2.9995 gives 3 and -2.9995 gives -3, while 2.5 stays 2.
    /// </summary>
    public static int SafeToInt(float f, float maxdiff = 0.001f)
    {
        var ff = PocHelper.RoundFloat(f, 1f / maxdiff);
        var ii = (int)ff;
        if (Mathf.Abs(ff - ii) < 1 - maxdiff - Mathf.Epsilon)
            return ii;
        if (ff > ii)
            return ii + 1;
        else
            return ii - 1;
    }

    /// <summary>
    /// Ceil that treats values just above an integer as that integer: 2.0005 ceils to 3, the gap
    /// 0.9995 is not under 0.999, so 2 is returned.
    /// </summary>
    public static float SafeCeil(float f)
    {
        var ff = Mathf.Ceil(f);
        if (ff - f < 0.999f)
            return ff;
        else
            return ff - 1;
    }
    /// <summary>
    /// Floor that treats values just below an integer as that integer: 2.9995 floors to 2, the gap
    /// 0.9995 is not under 0.999, so 3 is returned.
    /// </summary>
    public static float SafeFloor(float f)
    {
        var ff = Mathf.Floor(f);
        if (f - ff < 0.999f)
            return ff;
        else
            return ff + 1;
    }

    /// <summary>
    /// Rounds away from zero through SafeCeil and SafeFloor, so float noise near an integer does
    /// not add a step.
    /// </summary>
    public static float SafeAbsCeil(float f)
    {
        if (f >= 0)
            return SafeCeil(f);
        else
            return SafeFloor(f);
    }

    public float RandomValue()
    {
        return _rand.NextSingle();
    }

    public float RandomValue(bool includeOne)
    {
        return _rand.NextSingle(includeOne);
    }

    public float RandomValue(float min, float max)
    {
        randCallNum3++;
        return min + _rand.NextSingle() * (max - min);
    }

    public float RandomValue(float min, float max, bool includeMax)
    {
        return min + _rand.NextSingle(includeMax) * (max - min);
    }

    /// <summary>
    /// Passes max - 1 as the upper bound to Next, unlike the includeMax overload; an empty or
    /// reversed range returns min without drawing a number.
    /// </summary>
    public int RandomValue(int min, int max)
    {
        return max <= min ? min : _rand.Next(min, max - 1);
    }

    public int RandomValue(int min, int max, bool includeMax)
    {
        return max <= min ? min : _rand.Next(min, includeMax ? max : max - 1);
    }

    public int RandomInt()
    {
        return _rand.Next(int.MaxValue);
    }

    /// <summary>
    /// Each axis is drawn on its own with its max included.
    /// </summary>
    public Vector3 RandomPosition(Vector3 min, Vector3 max)
    {
        return new Vector3(RandomValue(min.x, max.x, true), RandomValue(min.y, max.y, true), RandomValue(min.z, max.z, true));
    }
    #endregion

    #region 当前GameObject的Transform属性

    /// <summary>
    /// 当前GameObject的Transform属性
    /// </summary>
    public Transform transform
    {
        // Logic-only battles have no scene object, so callers must handle null here.
        get { return IsLogicOnly ? null : BattleSystemNew.Instance.transform; }
    }
    #endregion

    #region 成员属性
    /// <summary>
    /// 逻辑需要使用的随机数种子；
    /// </summary>
    public int RandSeed { get; private set; }

    // 是否用RenderTexture展示战斗过程；
    // 用RenderTexture展示战斗的话，不能触发其任何UI效果，请调用专门重写的方法；
    public bool IsShowToRenderTexture
    {
        // Any non-null ShowBattleOpt means this battle is shown through a RenderTexture.
        get { return BattleShareData.ShowBattleOpt != null; }
    }

    // 该剧情是否自动放技能；
    // 该设置主要用于剧情场景；
    public bool IsAutoCastSkill { get; private set; }

    // 玩家在该剧情中是否锁定了自动战斗模式的开启状态；主要用于剧情场景；
    // 如果新手阶段关闭自动战斗则无法在自动战斗中锁定；
    public bool IsLockAutoMode { get; private set; }

    /// <summary>
    /// 当前是否已通关；
    /// 现在只有新手引导中，才有可能在为通关的情况下，显示战斗场景；
    /// </summary>
    public bool HasPassed
    {
        // The static external flag overrides the start info, making every battle read as not
        // passed while it is set.
        get { return mStartInfo.IsDungeonPassed && !global_force_unpassed_dungeon_by_external; }
    }

    /// <summary>
    /// 关卡的场景 ID，用于确定战斗发生的地理环境；
    /// </summary>
    public int SceneId
    {
        get { return mStartInfo.SceneId; }
    }

    /// <summary>
    /// 当前关卡 ID；
    /// </summary>
    public int DungeonId
    {
        get { return mStartInfo.DungeonId; }
    }

    /// <summary>
    /// 当前副本类型；
    /// </summary>
    public int DungeonType
    {
        get { return mStartInfo.DungeonType; }
    }

    /// <summary>
    /// 当前的副本数据；
    /// </summary>
    public DungeonItem Dungeon
    {
        get { return mStartInfo.dungeonItem; }
    }

    /// <summary>
    /// 是否为纯逻辑测试；
    /// 在纯逻辑的测试条件下，所有 MonoBehavior 相关组的调用都要被短路；
    /// </summary>
    public bool IsLogicOnly { get; private set; }

    /// <summary>
    /// 是否为播放录象；
    /// 在播放录象的情况下，非逻辑必现数据，如角色当前动作、播放的特效等，要取 Recorder 中录制的数据，而不取 Config 中的数据；
    /// </summary>
    public bool IsPlayRecord { get; private set; }

    /// <summary>
    /// 当前战斗是否暂停；
    /// </summary>
    public bool IsPaused { get; set; }

    /// <summary>
    /// 最左侧的阵型名；
    /// </summary>
    public List<LogicBattleFighterStartInfo> LeftStartFighters
    {
        get { return mStartInfo.GetLeftStartFighters(); }
    }

    /// <summary>
    /// 最右侧的阵型名；
    /// </summary>
    public List<LogicBattleFighterStartInfo> RightStartFighters
    {
        get { return mStartInfo.GetRightStartFighters(); }
    }

    public FighterManager FighterMgr { get; set; }

    public LogicBattleScene BattleScene { get; set; }

    public ComboManager ComboMgr { get; set; }

    /// <summary>
    /// 场景类型；
    /// 引用自 Scene；
    /// </summary>
    public GameMode GameMode
    {
        get { return BattleScene.GameMode; }
    }

    /// <summary>
    /// 当前场景的战斗索引；
    /// 引用自 Scene；
    /// </summary>
    public int BattleIdx
    {
        get { return BattleScene.CurrentBattleIdx; }
    }

    /// <summary>
    /// 场景中战斗总数；
    /// 引用自 Scene；
    /// </summary>
    public int BattleCount
    {
        get { return BattleScene.BattleCount; }
    }

    public int Wave
    {
        get { return BattleIdx + 1; }
    }

    /// <summary>
    /// 背景音乐名称；
    /// 引用自 Scene；
    /// </summary>
    public string BgMusic
    {
        // Falls back to the default track when there is no map data or its music name is empty.
        get { return BattleScene.MapData != null && !string.IsNullOrEmpty(BattleScene.MapData.bgmusic) ? BattleScene.MapData.bgmusic : "Music_fight_2"; }
    }

    /// <summary>
    /// 当前战斗的数据；
    /// 引用自 Scene；
    /// </summary>
    public BattleInfo CurrentBattleInfo
    {
        get { return BattleScene.CurrentBattleInfo; }
    }

    /// <summary>
    /// 当前战斗的战场；
    /// 引用自 Scene；
    /// </summary>
    public LogicBattleField CurrentBattleField
    {
        get { return BattleScene.CurrentBattleField; }
    }

    /// <summary>
    /// 当前战斗状态；
    /// </summary>
    public LogicBattleStateType CurrentState
    {
        // None whenever no state object exists, including before Start and after Clear.
        get { return mState != null ? mState.State : LogicBattleStateType.None; }
        set
        {
            // Setting the current state again does nothing, so OnLeave and OnEnter never run for a
            // non-change.
            if (CurrentState == value)
                return;

            var oldState = (int)CurrentState;
            if (mState != null) mState.OnLeave();
            // The old state is left before the new one is created, and Create can return null,
            // which the checks here and in Update allow for.
            mState = LogicBattleState.Create(this, value);
            if (mState != null) mState.OnEnter();

            if (!IsLogicOnly)
                EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_BATTLE_NEW_BATTLE_STATE_CHANGE, new int[] { oldState, (int)CurrentState }));
        }
    }

    /// <summary>
    /// 战斗帧数；
    /// </summary>
    public int FrameCount
    {
        get { return mFrameCount; }
    }

    /// <summary>
    /// 战斗中能否使用放弃；
    /// </summary>
    public bool CanAbort
    {
        // Dungeon types 16, 17, 22 and 13 never allow abort; otherwise an auto battle in progress
        // allows it, type 9 forbids it, and any other battle allows it if passed, with no scene,
        // or when the scene does not disable abort.
        get { return DungeonType != 16 && DungeonType != 17 && DungeonType != 22 && DungeonType != 13 && (mStartInfo.isPlayingAutoBattle || (DungeonType != 9 && (HasPassed || BattleScene == null || !BattleScene.DisableAbort))); }
    }

    /// <summary>
    /// 内存数据：战斗统计数据；
    /// </summary>
    public BattleStatistics BattleStatistics { get; set; }

    /// <summary>
    /// 内存数据：开始战斗需要的数据；
    /// </summary>
    public LogicBattleStartInfo StartInfo
    {
        get
        {
            return mStartInfo;
        }
    }

    /// <summary>
    /// 内存数据：记录战斗信息；
    /// </summary>
    public LogicBattleRecorder Recorder { get; private set; }

    /// <summary>
    /// 内存数据：角色技能锁定逻辑管理器；
    /// </summary>
    public SkillLockManager SkillLockMgr { get; set; }

    /// <summary>
    /// 战斗评分，1-3 表示 1-3 星；0 表示失败；
    /// </summary>
    public int BattleScore { get; private set; }

    /// <summary>
    /// 该战斗是否为离线战斗；
    /// </summary>
    public bool IsOfflineBattle
    {
        get { return mStartInfo.isOffline; }
    }

    /// <summary>
    /// 该战斗的 Token 数据；
    /// 在线战斗的数据会提交到服务器去校验，Token 数据即客户端发到服务器去的校验字段；
    /// </summary>
    public string Token
    {
        get { return mStartInfo.dungeonItem.Token; }
    }

    /// <summary>
    /// 操蛋逻辑：是否使用校验码；
    /// </summary>
    public bool EnableVerify { get; private set; }

    /// <summary>
    /// 该战斗逻辑是否废弃，逻辑事件到控制时，只更新设置为 false 的战斗；
    /// </summary>
    public bool IsDisposed { get; private set; }

    /// <summary>
    /// 该战斗是否强制 AutoMode；
    /// </summary>
    public bool IsForceAutoModeDungeon
    {
        // Dungeon types 9, 7, 13, 8 and 19, and every RenderTexture battle, lock auto mode on in
        // InitAutoMode.
        get { return DungeonType == 9 || DungeonType == 7 || DungeonType == 13 || DungeonType == 8 || DungeonType == 19 || IsShowToRenderTexture; }
    }

    /// <summary>
    /// 该关卡是否允许加速；
    /// </summary>
    public bool IsAllowSpeedUp
    {
        get
        {
            // Type 18 always allows speed-up; other types must be in the configured list, and then
            // the player's VIP level must reach the configured level, unless no local player info
            // exists.
            if (DungeonType == 18) return true;
            if (!BattleConfig.Instance.battle_speed_up_modes.Contains(DungeonType)) return false;
            if (GameMgr.Instance != null && GameMgr.Instance.LocalPlayerInfo != null) 
            {
                if (GameMgr.Instance.LocalPlayerInfo.VIPLv >= BattleConfig.Instance.battle_speedup_vip_level)
                    return true;
                else
                    return false;
            }
            else
                return true;
        }
    }

    /// <summary>
    /// 是否特殊关卡；
    /// 特殊关卡血条显示模式不同，如果人数太多，只显示指定区域的怪物血条，减少内存消耗；
    /// </summary>
    public bool EnableBloodMode { get; private set; }

    /// <summary>
    /// 跨平台战力值；
    /// </summary>
    public int LeftForce
    {
        get { return mStartInfo.leftForce; }
    }

    public int RightForce
    {
        get { return mStartInfo.rightForce; }
    }

    public int[][] LeftRelicBuff
    {
        get { return mStartInfo.leftRelicBuff; }
    }

    public int[][] RightRelicBuff
    {
        get { return mStartInfo.rightRelicBuff; }
    }
    #endregion

    #region 战斗逻辑的公开方法
    /// <summary>
    /// 初始化战斗逻辑；
    /// 纯逻辑的逻辑类只需要创建后，随便调用就可以了；
    /// 逻辑控制类需要 Start() 来开始逻辑；
    /// </summary>
    public void Start(int randSeed = 0)
    {
        if (!IsPlayRecord)
        {
            // A seed of zero or less picks a random one from 1 upward; a positive forceRandomValue
            // in the start info overrides both.
            RandSeed = randSeed <= 0 ? UnityEngine.Random.Range(1, int.MaxValue) : randSeed;
            if (mStartInfo.forceRandomValue > 0)
            {
                RandSeed = mStartInfo.forceRandomValue;
            }
        }
        else
        {
            // Replays reuse the recorded seed so the random sequence, and so the battle, repeats.
            RandSeed = Recorder.Seed;
        }

        Log.D("Start battle seed: {0}", RandSeed);

        // Created before the state change below, so anything drawn on entering the Start state
        // already comes from this seed.
        _rand = new NPack.MersenneTwister(RandSeed);

        mFrameCount = 0;

        // Goes through the CurrentState setter, so the old state is left and the change event is
        // sent.
        CurrentState = LogicBattleStateType.Start;
    }

    /// <summary>
    /// 逻辑帧更新；
    /// </summary>
    public void Update(float deltaTime)
    {
        // 如果之前已经失效，返回；
        if (IsDisposed)
            return;

        // 战斗逻辑已暂停，返回；
        if (IsPaused)
            return;

        // 错误情况：战斗逻辑也未开始；
        if (mState == null)
            return;

        // 更新战斗状态；
        if (mState != null) mState.Update(deltaTime);

        // 更新战斗状态后，已无效；
        if (mState == null || IsDisposed)
            return;

        // 更新组合技逻辑：目前限定该系统在单挑副本无效；
        if (ComboMgr != null && FighterMgr.SoloFighter == null)
            ComboMgr.Update(deltaTime);

        // 更新触发事件队列；
        mTriggerEvents.Update(deltaTime);

        // Reached only when the whole frame ran, so paused, disposed or early-exit frames are not
        // counted.
        ++mFrameCount;
    }

    /// <summary>
    /// 切换自动开关；
    /// </summary>
    public void SwitchAutoMode()
    {
        // 受改设置影响的关卡，点击切换自动战斗功能失效；
        if (IsLockAutoMode)
            return;

        // Flipped value is written to PlayerPrefs at once, so it carries over to the next battle
        // for the same player.
        IsAutoCastSkill = !IsAutoCastSkill;

        // 保存自动战斗开关设置；
        SaveAutoMode();

        // 设置通知给表现层的渲染逻辑；
        if (!IsLogicOnly) BattleSystemNew.Instance.OnAutoModeChange();
    }

    /// <summary>
    /// Forces the auto value and blocks SwitchAutoMode until UnlockAutoMode; unlike SwitchAutoMode,
    /// it does not save to PlayerPrefs.
    /// </summary>
    public void LockAutoMode(bool isAutoCastSkill)
    {
        if (IsLockAutoMode && IsAutoCastSkill == isAutoCastSkill)
            return;

        IsLockAutoMode = true;
        IsAutoCastSkill = isAutoCastSkill;

        if (!IsLogicOnly) BattleSystemNew.Instance.OnAutoModeChange();
    }

    /// <summary>
    /// Clears IsLockAutoMode and sets the auto value, so SwitchAutoMode can change it again.
    /// </summary>
    public void UnlockAutoMode(bool isAutoCastSkill)
    {
        if (!IsLockAutoMode && IsAutoCastSkill == isAutoCastSkill)
            return;

        IsLockAutoMode = false;
        IsAutoCastSkill = isAutoCastSkill;

        if (!IsLogicOnly) BattleSystemNew.Instance.OnAutoModeChange();
    }

    /// <summary>
    /// 清除战斗；
    /// </summary>
    public void Clear()
    {
        // Runs first so the active state's OnLeave still sees the fighter manager and scene before
        // they are disposed.
        CurrentState = LogicBattleStateType.None;

        if (FighterMgr != null)
        {
            FighterMgr.Dispose();
            FighterMgr = null;
        }

        if (BattleScene != null)
        {
            BattleScene.Dispose();
            BattleScene = null;
        }

        if (BattleStatistics != null)
            BattleStatistics.Dispose();
        BattlePrecacheManager.Instance.Clear();

        mTriggerEvents.Clear();

        mStartInfo = null;

        // After this, Update returns at once; the object is meant to be discarded.
        IsDisposed = true;
    }

    /// <summary>
    /// 清空战斗，但保留战斗统计内容供表现层使用；
    /// </summary>
    public void ClearKeepStatistics()
    {
        // Same teardown as Clear except BattleStatistics is neither disposed nor released, so the
        // presentation layer can still read it.
        CurrentState = LogicBattleStateType.None;

        if (FighterMgr != null)
        {
            FighterMgr.Dispose();
            FighterMgr = null;
        }

        if (BattleScene != null)
        {
            BattleScene.Dispose();
            BattleScene = null;
        }

        BattlePrecacheManager.Instance.Clear();

        mTriggerEvents.Clear();

        mStartInfo = null;

        IsDisposed = true;
    }

    /// <summary>
    /// 重新开始战斗；
    /// </summary>
    /// <param name="randSeed">可使用特定的随机数种子，默认不指定，使用随机值；</param>
    public void Restart(int randSeed = 0)
    {
        // 重置战斗统计数据；
        if (BattleStatistics != null)
            BattleStatistics.Reset();

        // Leaving replay mode makes Start take a fresh or given seed instead of the recorded one.
        IsPlayRecord = false;
        Start(randSeed);

        if (!IsLogicOnly)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_BATTLE_NEW_RESTART, null));
        }
    }

    /// <summary>
    /// Replays from the existing Recorder; Start then ignores the seed argument and reads
    /// Recorder.Seed, so a recorder must already be set.
    /// </summary>
    public void ReplayRecords()
    {
        IsPlayRecord = true;
        Start(0);
        if (!IsLogicOnly)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_BATTLE_NEW_RESTART, null));
        }
    }

    /// <summary>
    /// 初始化录象信息；
    /// </summary>
    public void InitRecorder()
    {
        if (IsPlayRecord)
        {
            // Replay keeps the loaded recorder and rewinds it; a live battle starts a fresh
            // recording.
            Recorder.ResetToPlayRecord(this);
        }
        else
        {
            Recorder = new LogicBattleRecorder(this);
        }
    }

    /// <summary>
    /// 初始化自动战斗 AI；
    /// </summary>
    public void InitAutoMode()
    {
        // Forced-auto dungeons and replays lock auto casting on; other battles unlock it and
        // restore the saved choice.
        if (IsForceAutoModeDungeon || IsPlayRecord)
        {
            IsLockAutoMode = true;
            IsAutoCastSkill = true;
        }
        else
        {
            IsLockAutoMode = false;
            LoadAutoMode();
        }

        if (!IsLogicOnly) BattleSystemNew.Instance.OnAutoModeChange();
    }

    public void InitSpeedUp()
    {
        if (IsLogicOnly)
            return;

        // A saved speed-up choice applies only if some user name was saved, the dungeon allows
        // speed-up, and the saved name equals the current player's name.
        if (BattleSystemNew.Instance != null && PlayerPrefs.HasKey(player_prefabs_key_last_user_name) && IsAllowSpeedUp)
        {
            var lastUserName = GameMgr.Instance.LocalPlayerInfo == null ? string.Empty : GameMgr.Instance.LocalPlayerInfo.Name;
            if (!string.IsNullOrEmpty(lastUserName) && lastUserName.CompareTo(PlayerPrefs.GetString(player_prefabs_key_last_user_name)) == 0)
            {
                BattleSystemNew.SetSpeedUp(PlayerPrefs.GetInt(player_prefabs_key_speed_up) > 0);
            }
        }
    }

    public void ArrangeTriggerEvent(TriggerEvent ev)
    {
        // The event fires through ProcessTriggerEvent once its delayTime has elapsed in the
        // queue's Update calls.
        mTriggerEvents.Add(ev, ev.delayTime);
    }

    #endregion

    #region 战斗逻辑的非公开方法 - 数据相关
    /// <summary>
    /// 计算战斗评分；
    /// 暂时由战斗结束状态调用；
    /// </summary>
    public void CalculateScore(bool isWin)
    {
        if (isWin)
        {
            // Starts at three stars and loses one for each spawned left-side fighter that is dead
            // or disposed.
            BattleScore = 3;
            foreach (var fighter in FighterMgr.AllFighters)
            {
                if (fighter.TeamSide == (int)TeamSide.LeftSide && fighter.IsSpawned)
                {
                    if (!fighter.IsAlive || fighter.IsDisposed)
                        --BattleScore;
                }

                // Stops at one star, so a win never scores below 1: with three losses the loop
                // breaks after the second.
                if (BattleScore == 1)
                    break;
            }
        }
        else
        {
            BattleScore = 0;
        }
    }

    /// <summary>
    /// 胜利时直接结束；
    /// </summary>
    public void VictoryAtOnce()
    {
        // Ends the fight by making every spawned, living, undisposed right-side fighter kill
        // itself.
        foreach (var fighter in FighterMgr.AllFighters)
        {
            if (fighter.TeamSide == (int)TeamSide.RightSide && fighter.IsSpawned && !fighter.IsDisposed && fighter.IsAlive)
            {
                fighter.ProcessSelfKill();
            }
        }
    }

    /// <summary>
    /// 确定一个 Fighter 是否为有入场介绍的 Boss；
    /// </summary>
    public bool IsContainIntroBoss(Fighter fighter)
    {
        // False when there is no dungeon data or no intro list.
        return Dungeon != null && Dungeon.ShowEnemyBossIntro != null && Dungeon.ShowEnemyBossIntro.Contains(fighter.NpcId);
    }
    #endregion

    #region 自动战斗模式的数据保存/读取方法
    /// <summary>
    /// 保存自动战斗的配置；
    /// </summary>
    void SaveAutoMode()
    {
        // The name is saved only when known, but the flag is saved even without one.
        var userName = GameMgr.Instance.LocalPlayerInfo == null ? string.Empty : GameMgr.Instance.LocalPlayerInfo.Name;
        if (!string.IsNullOrEmpty(userName))
        {
            PlayerPrefs.SetString(player_prefabs_key_last_user_name, userName);
        }
        PlayerPrefs.SetInt(player_prefabs_key_auto_mode, IsAutoCastSkill ? 1 : 0);
    }

    public void SaveSpeedUp()
    {
        var userName = GameMgr.Instance.LocalPlayerInfo == null ? string.Empty : GameMgr.Instance.LocalPlayerInfo.Name;
        if (!string.IsNullOrEmpty(userName))
        {
            PlayerPrefs.SetString(player_prefabs_key_last_user_name, userName);
        }
        PlayerPrefs.SetInt(player_prefabs_key_speed_up, BattleSystemNew.IsSpeedUp ? 1 : 0);
    }

    /// <summary>
    /// 载入自动战斗的配置；
    /// </summary>
    void LoadAutoMode()
    {
        // With a saved name, the stored flag is used only for the same player; another player or
        // an unknown current name gets auto mode off.
        if (PlayerPrefs.HasKey(player_prefabs_key_last_user_name))
        {
            var lastUserName = GameMgr.Instance.LocalPlayerInfo == null ? string.Empty : GameMgr.Instance.LocalPlayerInfo.Name;
            if (!string.IsNullOrEmpty(lastUserName) && lastUserName.CompareTo(PlayerPrefs.GetString(player_prefabs_key_last_user_name)) == 0)
            {
                IsAutoCastSkill = PlayerPrefs.GetInt(player_prefabs_key_auto_mode) > 0;
            }
            else
            {
                IsAutoCastSkill = false;
            }
        }
        else
        {
            // With no saved name, the stored flag is used as is; PlayerPrefs.GetInt returns 0 for
            // a missing key, so auto mode is then off.
            IsAutoCastSkill = PlayerPrefs.GetInt(player_prefabs_key_auto_mode) > 0;
        }
    }
    #endregion

    #region 触发事件队列下一帧触发时的回调方法
    /// <summary>
    /// 处理触发事件；
    /// </summary>
    void ProcessTriggerEvent(TriggerEvent ev)
    {
        // A leave-battle event ends the battle logic here; every other event goes to the
        // presentation layer, and is dropped in logic-only runs.
        if (ev.type == TriggerEventType.TEventType_LeaveBattle)
        {
            CurrentState = LogicBattleStateType.End;
        }
        else
        {
            if (!IsLogicOnly) BattleSystemNew.Instance.ProcessTriggerEvent(ev);
        }
    }
    #endregion

    #region （战斗）成员属性
    /// <summary>
    /// 内存数据：启动战斗需要的数据；
    /// </summary>
    private LogicBattleStartInfo mStartInfo;
    #endregion

    #region （战斗）成员属性
    /// <summary>
    /// 战斗状态；
    /// </summary>
    private LogicBattleState mState;

    /// <summary>
    /// 战斗帧数；
    /// </summary>
    private int mFrameCount;
    #endregion

    #region （战斗）构造方法
    /// <summary>
    /// 初始化战斗逻辑；
    /// </summary>
    public LogicBattle(LogicBattleStartInfo startData, bool logicOnly = false)
    {
        // The queue is bound to ProcessTriggerEvent before anything else, so queued events always
        // come back to this battle.
        mTriggerEvents = new TimeDelayManager<TriggerEvent>(ProcessTriggerEvent);
        IsLogicOnly = logicOnly;
        mStartInfo = startData;
        IsPlayRecord = false;
        IsDisposed = false;
        // Read after mStartInfo is assigned because DungeonType reads from it.
        EnableBloodMode = BattleConfig.Instance.battle_blood_modes.Contains(DungeonType);
    }

    /// <summary>
    /// 根据录象开始战斗；
    /// </summary>
    /// <param name="recorder"></param>
    /// <param name="isLogicOnly"></param>
    public LogicBattle(LogicBattleRecorder recorder, bool isLogicOnly = false)
    {
        mTriggerEvents = new TimeDelayManager<TriggerEvent>(ProcessTriggerEvent);
        IsLogicOnly = isLogicOnly;
        // The start info comes from the recording, so the replay runs the same dungeon.
        mStartInfo = recorder.StartInfo;
        IsPlayRecord = true;
        Recorder = recorder;
        IsDisposed = false;
        EnableBloodMode = BattleConfig.Instance.battle_blood_modes.Contains(DungeonType);
    }
    #endregion

    #region （战斗）触发事件队列 - 成员属性
    /// <summary>
    /// 触发事件队列；
    /// </summary>
    private TimeDelayManager<TriggerEvent> mTriggerEvents;
    #endregion
}
