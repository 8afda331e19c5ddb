/*
 * Models the field of one battle wave as a positioned, oriented box through the LogicField base,
 * holding the fighters on it and placing them through a FighterBlockManager. Its state object is
 * swapped through CurrentState and advanced by Update, which also counts fighting time, may turn
 * on the blood-bar mode, and, with a FollowCamera, moves the whole field in front of the camera
 * while keeping fighters at the same spot relative to it. The time limit is set once at
 * construction from the game mode and battle data, and results come from OnTimeout or a count of
 * surviving fighters. Start resets the per-wave result, time and blood mode before entering the
 * Start state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LogicBattleField : LogicField
{
    public const float default_size_x = 10;
    public const float default_size_y = 4.5f;
    public const float default_size_z = 20;
    /// <summary>
    /// Heights above this are trimmed by the first constructor.
    /// </summary>
    private const float max_size_y = 5.5f;
    /// <summary>
    /// Time limit in seconds used when no mode or battle data gives one.
    /// </summary>
    private const float default_max_time = 3600;

    public enum FightingResult
    {
        None,
        Win,
        Failed,
        Timeout,
    }

    private LogicBattle mBattle;
    private BattleInfo mBattleInfo;
    private float mHalfHeight;

    private LogicBattleFieldState mState;

    private FighterBlockManager mBlockMgr;

    /// <summary>
    /// Frames spent in the current state, zeroed on each state change.
    /// </summary>
    private int mCurrentStateFrame;

    #region 成员属性
    private List<Fighter> mFighters = new List<Fighter>();
    #endregion

    #region 校正战场
    /// <summary>
    /// Lowers the center by half the trimmed height so the floor stays put: size.y 7.5 trims to
    /// 5.5, moving the center down by 1, and the bottom stays 3.75 below the old center.
    /// </summary>
    public static Vector3 GetLimitedPostion(Vector3 pos, Vector3 size)
    {
        return pos - Vector3.up * 0.5f * (size.y - GetLimitedSize(size).y);
    }

    public static Vector3 GetLimitedSize(Vector3 size)
    {
        // Only the y size is limited; x and z pass through unchanged.
        return size.y > max_size_y ? size.SetY(max_size_y) : size;
    }
    #endregion

    #region 构造函数
    public LogicBattleField(LogicBattle battle, BattleInfo bi, Vector3 pos, Vector3 forward, Vector3 size)
        : base(GetLimitedPostion(pos, size), GetLimitedSize(size), forward)
    {
        Init(battle, bi);
    }

    public LogicBattleField(LogicBattle battle, BattleInfo bi, Vector3 pos, Vector3 forward)
        : base(pos, new Vector3(default_size_x, default_size_y, default_size_z), forward)
    {
        Init(battle, bi);
    }

    public LogicBattleField(LogicBattle battle, BattleInfo bi)
        : base(bi.fieldPosition, bi.fieldSize, bi.fieldForward)
    {
        Init(battle, bi);
    }
    #endregion

    #region 战场信息
    public LogicBattle Battle
    {
        get { return mBattle; }
    }

    /// <summary>
    /// 战场地面中心点；
    /// </summary>
    public Vector3 FloorCenter
    {
        // Base Position is the box center, so the floor center lies half a height below it.
        get { return Position - Vector3.up * mHalfHeight; }
    }

    public bool IsFixLeftFighterPosition { get; private set; }

    public bool IsFixRightFighterPosition { get; private set; }

    public List<Fighter> Fighters
    {
        get { return mFighters; }
    }

    public BattleInfo BattleInfo
    {
        get { return mBattle.BattleScene.CurrentBattleInfo; }
    }

    public LogicBattleScene Scene
    {
        get { return mBattle.BattleScene; }
    }

    public int BattleIdx
    {
        get { return mBattle.BattleIdx; }
    }
    #endregion

    #region 逻辑帧相关
    public void Start()
    {
        // Resets the per-wave result, time and blood mode so a reused field starts clean.
        Result = FightingResult.None;
        FightingTime = 0;
        IsBloodMode = false;

        CurrentState = LogicBattleFieldStateType.Start;
    }

    /// <summary>
    /// Scratch maps reused each camera frame to carry fighter positions and directions across the
    /// field move.
    /// </summary>
    private Dictionary<Fighter, Vector3> fighterLocalPos = new Dictionary<Fighter, Vector3>();
    private Dictionary<Fighter, Vector3> fighterLocalDir = new Dictionary<Fighter, Vector3>();

    public void Update(float deltaTime)
    {
        // Counted before the state update, so the first Update in a new state sees frame 1.
        ++mCurrentStateFrame;

        if (mState != null) mState.Update(deltaTime);

        // Time runs only in the Fighting state and not during solo fights, so the time limit and
        // blood mode pause otherwise.
        if (CurrentState == LogicBattleFieldStateType.Fighting && mBattle.FighterMgr.SoloFighter == null)
            FightingTime += deltaTime;

        UpdateBloodMode();
        if (FollowCamera != null)
        {
            //更加怪物所处的位置设置摄像机的位置，主要用于截图，
            //计算摄像机看向的中心点位置
            // X
            var distanceScale = Size.z * 0.5f / (Mathf.Tan(FollowCamera.fieldOfView * 0.5f * Mathf.Deg2Rad) / ((float)Screen.height / (float)Screen.width));
            float distanceToCamera = distanceScale + Size.x * 0.5f;//屏幕竖直的宽比水平的宽,走过来才能看到垂直的宽，固需要再加上一定的距离
            var cameraCenter = FollowCamera.transform.position + FollowCamera.transform.forward * distanceToCamera;//摄像机的中心点
            //Y
            Vector3 focus = cameraCenter + Size.y * 0.3f * Vector3.up;//整个战场的中心点
                                                        //保存怪物在战场中的位置然后替换成在摄像机下的位置
            Vector3 _right = FollowCamera.transform.right;
            // Each fighter's position and facing are stored in field-local terms before the field
            // moves.
            foreach (var item in mFighters)
            {
                if (fighterLocalPos.ContainsKey(item))
                    fighterLocalPos[item] = InverseTransformPoint(item.Position);
                else
                    fighterLocalPos.Add(item, InverseTransformPoint(item.Position));
                if (fighterLocalDir.ContainsKey(item))
                    fighterLocalDir[item] = InverseTransformDirection(item.Forward);
                else
                    fighterLocalDir.Add(item, InverseTransformDirection(item.Forward));

            }
            // Moves and turns the field to the focus point, aligned with the camera's right axis.
            SetTransform(focus, _right);

            // Writes the stored local values back through the new transform, so fighters move with
            // the field.
            foreach (var item in mFighters)
            {
                item.SetPosition(TransformPoint(fighterLocalPos[item]));
                item.LookForward(TransformDirection(fighterLocalDir[item]), Vector3.zero);
            }
            // The camera then draws only the Fighter and FX layers.
            FollowCamera.cullingMask = LayerMask.GetMask("Fighter", "FX");
        }
    }

    private void UpdateBloodMode()
    {
        if (!mBattle.EnableBloodMode) return;

        // Compares in whole hundredths of a second against two thirds of the limit: a 90-second
        // limit gives 6000, so 60.01 seconds (6001) turns blood mode on, and it stays on until
        // Start.
        if (!IsBloodMode && MaxFightingTime > 0)
        {
            int t = (int)(FightingTime * 100f);
            int maxt = (int)(MaxFightingTime * 2f * 100f / 3f);
            if (t > maxt)
                IsBloodMode = true;
        }
    }
    #endregion

    #region 战场逻辑方法
    public void AddFighter(Fighter fighter)
    {
        // A fighter already on the field is ignored, so it never enters the block manager twice.
        if (!mFighters.Contains(fighter))
        {
            mFighters.Add(fighter);
            mBlockMgr.AddFighterToPositionBlock(fighter);
            fighter.OnEnterField(this);
        }
    }

    public void RemoveFighter(Fighter fighter)
    {
        if (mFighters.Contains(fighter))
        {
            mFighters.Remove(fighter);
            mBlockMgr.RemoveFighterFromPositionBlock(fighter, true);
            fighter.OnLeaveField(this);
        }
    }

    public void ClearFighter()
    {
        // Every fighter is told it left, but unlike RemoveFighter the block manager is not updated
        // here.
        for (var i = 0; i < mFighters.Count; ++i)
        {
            mFighters[i].OnLeaveField(this);
        }
        mFighters.Clear();
    }

    public void OnFighterDie(Fighter fighter)
    {
        // The dead fighter stays in the list but gives up its position block; OnFighterRelive adds
        // it back.
        if (mFighters.Contains(fighter))
        {
            mBlockMgr.RemoveFighterFromPositionBlock(fighter, true);
        }
    }

    /// <summary>
    /// 目前仅供模拟伯爵升级使用
    /// </summary>
    public void OnFighterRelive(Fighter fighter)
    {
        if (mFighters.Contains(fighter))
        {
            mBlockMgr.AddFighterToPositionBlock(fighter);
        }
    }
    #endregion

    #region 逻辑处理辅助函数
    public Vector3 GetFighterPreferPosition(Fighter fighter)
    {
        return mBlockMgr.GetFighterPosition(fighter);
    }

    public Vector3 GetFighterRelativeOffset(Fighter fighter)
    {
        return mBlockMgr.GetFighterRelativeOffset(fighter);
    }

    /// <summary>
    /// Checks each field-local axis on its own: the fighter counts as at pos when every axis
    /// distance is within that axis of fieldLocalDiff, sign ignored, as judged by
    /// PocHelper.CompareUnScrict.
    /// </summary>
    public bool IsFighterAtPosition(Fighter fighter, Vector3 pos, Vector3 fieldLocalDiff)
    {
        var fieldLocalFighterPos = InverseTransformPoint(fighter.Position);
        var fieldLocalTargetPos = InverseTransformPoint(pos);

        return PocHelper.CompareUnScrict(Mathf.Abs(fieldLocalFighterPos.x - fieldLocalTargetPos.x), Mathf.Abs(fieldLocalDiff.x)) <= 0 &&
            PocHelper.CompareUnScrict(Mathf.Abs(fieldLocalFighterPos.y - fieldLocalTargetPos.y), Mathf.Abs(fieldLocalDiff.y)) <= 0 &&
                PocHelper.CompareUnScrict(Mathf.Abs(fieldLocalFighterPos.z - fieldLocalTargetPos.z), Mathf.Abs(fieldLocalDiff.z)) <= 0;
    }

    /// <summary>
    /// Returns the field-local center of a box enclosing all counted fighters, using each hit
    /// radius sideways and hit height upward; with none counted it returns the zero vector.
    /// </summary>
    public Vector3 GetFightersAutoFocusLocal()
    {
        var sizeMax = Vector3.zero;
        var sizeMin = Vector3.zero;
        var hasInit = false;
        foreach (var item in mFighters)
        {
            // Skips fighters that are gone, hidden, dying for over a second or in the DieFly
            // state.
            if (item.IsDisposed || !item.IsVisible || item.DyingTime > 1f || item.CurrentStateId == FighterStateType.DieFly)
                continue;
            var posInCamera = InverseTransformPoint(item.Position);
            // Fighters above the top of the field box are left out.
            if (posInCamera.y > Size.y * 0.5f)
            {
                continue;
            }
            var min = posInCamera - new Vector3(item.HitRadius, 0, item.HitRadius);
            var max = posInCamera + new Vector3(item.HitRadius, item.HitHeight, item.HitRadius);
            if (!hasInit)
            {
                sizeMin = min;
                sizeMax = max;
                hasInit = true;
            }
            else
            {
                sizeMin = Vector3.Min(min, sizeMin);
                sizeMax = Vector3.Max(max, sizeMax);
            }
        }
        return .5f * (sizeMin + sizeMax);
    }
    #endregion

    #region 战局状态
    /// <summary>
    /// 当前战局状态；
    /// </summary>
    public LogicBattleFieldStateType CurrentState
    {
        get { return mState != null ? mState.State : LogicBattleFieldStateType.None; }
        set
        {
            if (CurrentState == value)
                return;

            var oldState = (int)CurrentState;
            if (mState != null) mState.OnLeave();
            mState = LogicBattleFieldState.Create(this, value);
            // Zeroed before OnEnter, so the new state starts counting from zero.
            mCurrentStateFrame = 0;
            if (mState != null) mState.OnEnter();

            if (!mBattle.IsLogicOnly)
                EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_BATTLE_NEW_FIELD_STATE_CHANGE, new int[] { oldState, (int)CurrentState }));
        }
    }
    #endregion

    #region 战斗及时间信息
    /// <summary>
    /// 关卡允许最大战斗时间（单位：秒）
    /// 0 表示不限时；
    /// </summary>
    public float MaxFightingTime { get; private set; }

    /// <summary>
    /// 关卡已战斗时间（单位：秒）
    /// </summary>
    public float FightingTime { get; private set; }

    /// <summary>
    /// 战场结算结果；
    /// </summary>
    public FightingResult Result { get; private set; }

    /// <summary>
    /// 关卡时间到了处理；
    /// </summary>
    public void OnTimeout()
    {
        // Only records the result and notifies the presentation; the state change is left to the
        // caller.
        Result = FightingResult.Timeout;
        if (!mBattle.IsLogicOnly)
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_BATTLE_NEW_TIMEOUT, null));
    }

    /// <summary>
    /// 不通过计时，只读取当前存留单位数；
    /// </summary>
    public void CheckFightingResultByUndeadCount()
    {
        var indexLeftLiveCount = 0;
        var indexRightLiveCount = 0;

        var currentWaveFighters = mBattle.FighterMgr.AllFighters;
        for (var indexFighter = 0; indexFighter < currentWaveFighters.Count; ++indexFighter)
        {
            // Fighters of later waves are not counted yet.
            if (currentWaveFighters[indexFighter].Wave > mBattle.Wave)
                continue;

            // A fighter still to spawn counts as alive, as does a spawned one that is not disposed
            // and really alive; any side other than left counts as right.
            if (!currentWaveFighters[indexFighter].IsSpawned || !currentWaveFighters[indexFighter].IsDisposed && currentWaveFighters[indexFighter].IsRealAlive)
            {
                if (currentWaveFighters[indexFighter].TeamSide == (int)TeamSide.LeftSide)
                    ++indexLeftLiveCount;
                else
                    ++indexRightLiveCount;
            }
        }

        // A wiped left side fails even if the right side is also gone; when both sides survive,
        // Result is left as it was.
        if (indexLeftLiveCount == 0)
            Result = FightingResult.Failed;
        else if (indexRightLiveCount == 0)
            Result = FightingResult.Win;
    }

    /// <summary>
    /// 当前状态经历的帧数；
    /// </summary>
    public int CurrentStateFrame
    {
        get { return mCurrentStateFrame; }
    }
    #endregion

    #region 血条模式
    /// <summary>
    /// 是否使用特殊血条模式；
    /// </summary>
    public bool IsBloodMode { get; private set; }
    #endregion

    #region 决定战斗结束的模式
    /// <summary>
    /// 永不超时：一般用于除了跨服战斗与对战（模拟器）外的所有进攻战斗；
    /// </summary>
    public bool UnlimitFightingTime { get; set; }

    /// <summary>
    /// 在胜利的情况下，不等待所有的Fighter都进入Ready、Idle状态就进入战斗结束状态，组队时切波会用到；
    /// </summary>
    public bool DisableWaitFighterReadyOnWin { get; set; }
    #endregion

    #region 镜头
    /// <summary>
    /// 跟随战场的相机，为空时不调整战场位置；
    /// </summary>
    public Camera FollowCamera { get; set; }
    #endregion

    #region （战场）构造方法
    /// <summary>
    /// 初始化战斗逻辑；
    /// </summary>
    void Init(LogicBattle battle, BattleInfo bi)
    {
        mBattle = battle;
        mBattleInfo = bi;
        mHalfHeight = Size.y * 0.5f;

        // Escape mode gets what remains of the scene's total time after earlier battles; Resource
        // mode gets the full scene total; otherwise a positive battle maxTime, else 3600 seconds.
        if (mBattle.GameMode == GameMode.GameMode_Escape)
        {
            MaxFightingTime = mBattle.BattleScene.MaxTotalTime - mBattle.BattleScene.TotalBattleTimeBefore;
        }
        else if (mBattle.GameMode == GameMode.GameMode_Resource)
        {
            MaxFightingTime = mBattle.BattleScene.MaxTotalTime;
        }
        else if (mBattleInfo != null && mBattleInfo.maxTime > 0)
        {
            MaxFightingTime = mBattleInfo.maxTime;
        }
        else
        {
            MaxFightingTime = default_max_time;
        }

        FightingTime = 0;

        mBlockMgr = new FighterBlockManager(this);

        // RenderTexture battles never time out.
        UnlimitFightingTime = mBattle.IsShowToRenderTexture;
    }
    #endregion
}
