/*
 * Runs one sea battle scene as a state machine. It walks from ship loading through the intro
 * animations, a dialog and the timed fight, and ends in victory, failure or a hand-off to regular
 * combat through SeaBattleManager. Setting CurrentState starts the coroutine for that state, and
 * each coroutine calls GotoNextState when it finishes, so the phases chain in a fixed order.
 * FixedUpdate drives the fight clock, steps both SeaBattleShipCtrl instances and checks their
 * Life, and also ages a list of timed effect objects every step. BattleData must be assigned
 * before Start runs, because the loading state reads it without a null check.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 海战控制类
/// </summary>
public class SeaBattleCtrl : MonoBehaviour 
{
    /// <summary>
    /// Set in Awake and cleared by OnDispose. Ships reach the controller, its config and its effect
    /// templates through this.
    /// </summary>
    private static SeaBattleCtrl mInstance;

    [SerializeField]
    private SeaBattleConfig config;
    /// <summary>
    /// Changed only through the CurrentState setter, which launches the matching state handler.
    /// FixedUpdate and GotoNextState read the field directly.
    /// </summary>
    private SeaBattleState state;
    /// <summary>
    /// Seconds accumulated in FixedUpdate while Fighting. Ships compare their own fire, hit and
    /// bomb timestamps against this clock.
    /// </summary>
    private float fightingTime;

    // 战船控制器
    private SeaBattleShipCtrl leftShip;
    private SeaBattleShipCtrl rightShip;

    // 各种效果
    private Transform hitEffect;
    private Transform fireEffect;
    private Transform missEffect;
    private Transform bulletEffect;

    // 动画控制
    private Animator animCtrl;

    public static SeaBattleCtrl Instance
    {
        get
        {
            return mInstance;
        }
    }

    /// <summary>
    /// 退出海战,退到主城
    /// </summary>
    public static void QuitToMaincity(int delayOpenPageId = 0, JSONObject openParam = null)
    {
        // Does nothing outside a sea battle. The page id and parameter are kept on the local
        // player info instead of being passed to the opened screen.
        if (SeaBattleCtrl.Instance == null) return;
        GameMgr.Instance.LocalPlayerInfo.EndBattlePopPage = delayOpenPageId;
        GameMgr.Instance.LocalPlayerInfo.EndBattlePopPageParam = openParam;
        var jso = new JSONObject();
        jso.AddField("to", 1);
        jso.AddField("from", 14);
        jso.AddField("music", "Music_Maincity");
        UIManager.Instance.OpenScreen(603, jso);
    }

    /// <summary>
    /// 设置数据
    /// </summary>
    public static SeaBattleData BattleData { get; set; }
    /// <summary>
    /// Builds one PlayerActor per id, in order. Ids above 10000 are read as NPC entries:
    /// NpcBaseData is loaded and the actor is created from its fellowId with that data attached.
    /// Ids of 10000 and below create a plain actor. For example, {3, 10007} gives a plain actor for
    /// 3 and an NPC-backed actor for 10007.
    /// </summary>
    private static PlayerActor[] CreateActors(int[] ids)
    {
        PlayerActor[] ps = new PlayerActor[ids.Length];
        for (int i = 0; i < ids.Length; ++i)
        {
            if (ids[i] > 10000)
            {
                var data = new NpcBaseData(ids[i]);
                ps[i] = PlayerActor.CreatePlayerActor(data.fellowId, data);
            }
            else
            {
                ps[i] = PlayerActor.CreatePlayerActor(ids[i]);
            }
        }
        return ps;
    }

    #region Public Props
    /// <summary>
    /// 取得配置
    /// </summary>
    public SeaBattleConfig Config
    {
        get
        {
            return this.config;
        }
    }

    /// <summary>
    /// 左边的战船
    /// </summary>
    public SeaBattleShipCtrl LeftShip
    {
        get { return leftShip; }
    }

    /// <summary>
    /// 右边的战船
    /// </summary>
    public SeaBattleShipCtrl RightShip
    {
        get { return rightShip; }
    }

    /// <summary>
    /// 战斗UI
    /// </summary>
    public UISeaBattleScreen UIScreen { get; private set; }

    public Transform HitEffect { get { return hitEffect; } }
    public Transform FireEffect { get { return fireEffect; } }
    public Transform MissEffect { get { return missEffect; } }
    public Transform BulletEffect { get { return bulletEffect; } }

    // 获取海战剩余时间
    public float LeftSeaBattleTime
    {
        get 
        {
            // Counts down only during Fighting and reads 0 in every other state. With
            // seabattleTime 60 and 15 seconds fought, it returns 45.
            if (this.CurrentState == SeaBattleState.Fighting)
            {
                return config.seabattleTime - fightingTime;
            }
            else
            {
                return 0;
            }
        }
    }
    public float FightingTime
    {
        get { return fightingTime; }
    }
    #endregion Public Props

    /// <summary>
    /// 暂停
    /// </summary>
    public bool IsPaused { get; set; }

    public void FixedUpdate()
    {
        // While paused, neither the fight clock, the ships nor the timed effect objects advance.
        if (IsPaused)
        {
            return;
        }

        float deltaTime = Time.fixedDeltaTime;

        if (this.state == SeaBattleState.Fighting)
        {
            fightingTime += deltaTime;
            // The time limit is checked before the ships update. Once it is reached, the step ends
            // in StartingCombat without a final ship update or life check, and that state hands
            // over with result 0.
            if (fightingTime >= config.seabattleTime)
            {
                this.CurrentState = SeaBattleState.StartingCombat;
            }
            else
            {
                // 更新左右船只
                leftShip.UpdateFighting(deltaTime);
                rightShip.UpdateFighting(deltaTime);

                // 更新ui
                if (UIScreen != null)
                {
                    UIScreen.UpdateTime(LeftSeaBattleTime);
                }

                // A positive result means the right ship is out of life; a negative one means the
                // left ship is.
                int result = this.CheckBattleResult();
                if (result > 0)
                {
                    this.CurrentState = SeaBattleState.Victory;
                }
                else if (result < 0)
                {
                    this.CurrentState = SeaBattleState.Failed;
                }
            }
        }

        // Timed effect objects age only here. They stop counting down while paused but keep
        // counting outside the Fighting state.
        this.UpdateAutoDestroyObjects(deltaTime);
    }

    /// <summary>
    /// Looks up both ships and the effect templates by child path, then enters Start. Start
    /// synchronously advances to LoadingShip, which begins loading, so BattleData must already be
    /// set.
    /// </summary>
    void Start()
    {
        SeaBattleManager.Instance.IsLoadingToBattle = false;

        // 初始化
        leftShip = transform.Find("left/battleship").GetComponent<SeaBattleShipCtrl>(true);
        rightShip = transform.Find("right/battleship").GetComponent<SeaBattleShipCtrl>(true);
        animCtrl = GetComponent<Animator>();
        hitEffect = transform.Find("effects/hit");
        fireEffect = transform.Find("effects/fire");
        bulletEffect = transform.Find("effects/bullet");
        missEffect = transform.Find("effects/miss");

        // 开始
        this.CurrentState = SeaBattleState.Start;
        this.IsPaused = false;

        if (GameMgr.Instance != null
            && GameMgr.Instance.LocalPlayerInfo != null
            && BattleConfig.Instance != null
            && BattleConfig.Instance.seabattle_speedup_level > 0
            && BattleConfig.Instance.seabattle_speedup_level <= GameMgr.Instance.LocalPlayerInfo.Level)
        {
            // Halves the fight length for players at or above the configured speed-up level, for
            // example 60 s becomes 30 s. The halving writes into config itself, so
            // LeftSeaBattleTime and the timeout in FixedUpdate both use the shortened value.
            config.seabattleTime = config.seabattleTime / 2;
        }
    }

    void Awake()
    {
        mInstance = this;
    }

    /// <summary>
    /// Clears the static battle data and instance. Afterwards QuitToMaincity returns at once, and a
    /// later battle needs BattleData set again.
    /// </summary>
    void OnDispose()
    {
        BattleData = null;
        mInstance = null;
    }

    #region State Handling
    /// <summary>
    /// 当前战斗状态
    /// </summary>
    public SeaBattleState CurrentState
    {
        get
        {
            return state;
        }
        private set
        {
            // Assigning the current state again is ignored, so the same value never restarts a
            // state handler.
            if (state == value)
            {
                return;
            }
            state = value;
            switch (state)
            {
                case SeaBattleState.Start:
                    {
                        // Start has no coroutine. It moves on to LoadingShip from inside this
                        // setter, so the two transitions happen as one nested call.
                        this.GotoNextState();
                        break;
                    }
                case SeaBattleState.LoadingShip:
                    {
                        StartCoroutine(DoLoadingShipState());
                        break;
                    }
                case SeaBattleState.LeftShow:
                    {
                        StartCoroutine(DoLeftShowState());
                        break;
                    }
                case SeaBattleState.Dialog:
                    {
                        StartCoroutine(DoDialogState());
                        break;
                    }
                case SeaBattleState.EncounterEnemy:
                    {
                        StartCoroutine(DoEncounterEnemyState());
                        break;
                    }
                case SeaBattleState.RightShow:
                    {
                        StartCoroutine(DoRightShowState());
                        break;
                    }
                case SeaBattleState.BattleStartShow:
                    {
                        StartCoroutine(DoBattleStartShowState());
                        break;
                    }
                case SeaBattleState.Fighting:
                    {
                        // Fighting has no coroutine. FixedUpdate drives it and leaves it by
                        // setting StartingCombat, Victory or Failed directly.
                        this.OnStartFighting();
                        break;
                    }
                case SeaBattleState.StartingCombat:
                    {
                        StartCoroutine(DoStartingCombatState());
                        break;
                    }
                case SeaBattleState.Victory:
                    {
                        StartCoroutine(DoVictoryState());
                        break;
                    }
                case SeaBattleState.Failed:
                    {
                        StartCoroutine(DoFailedState());
                        break;
                    }
            }
        }
    }

    /// <summary>
    /// If the battle screen cannot be opened, the handler stops at the null check, so the enemy
    /// does not sink and OnBattleEnd is not called. Otherwise the right ship sinks, and result 1 is
    /// reported after 3 seconds.
    /// </summary>
    IEnumerator DoVictoryState()
    {
        yield return StartCoroutine(CheckOpenUI());
        if (UIScreen == null)
        {
            yield break;
        }

        this.RightShip.Sink();
        yield return new WaitForSeconds(3f);
        OnBattleEnd(1);
    }

    /// <summary>
    /// Mirrors DoVictoryState: the left ship sinks and -1 is reported after 3 seconds.
    /// </summary>
    IEnumerator DoFailedState()
    {
        yield return StartCoroutine(CheckOpenUI());
        if (UIScreen == null)
        {
            yield break;
        }

        this.LeftShip.Sink();
        
        yield return new WaitForSeconds(3f);
        OnBattleEnd(-1);
    }

    /// <summary>
    /// 开始加载战船
    /// </summary>
    IEnumerator DoLoadingShipState()
    {
        // 设置base
        leftShip.Side = 0;
        // Side must be set before StartLoading, because OnShipAssetLoaded picks the gun and hurt
        // point groups by it.
        rightShip.Side = 1;
        // 战船激活
        leftShip.enabled = true;
        rightShip.enabled = true;
        // 战船信息
        if (BattleData.LeftShipId == 0)
        {
            // An id of 0 falls back to ship 501 for either side, and the value is written back
            // into BattleData.
            BattleData.LeftShipId = 501;
        }
        if (BattleData.RightShipId == 0)
        {
            BattleData.RightShipId = 501;
        }
        leftShip.Id = BattleData.LeftShipId;
        leftShip.Level = BattleData.LeftShipLevel;
        leftShip.TeamName = BattleData.LeftTeamName;
        rightShip.Id = BattleData.RightShipId;
        rightShip.Level = BattleData.RightShipLevel;
        rightShip.TeamName = BattleData.RightTeamName;

        // 设置fighter
        for (int i = 0; i < BattleData.LeftActors.Length; ++i)
        {
            // Each AddFighter recomputes the ship's attack and life from all fighters added so
            // far.
            leftShip.AddFighter(BattleData.LeftActors[i]);
        }
        for (int i = 0; i < BattleData.RightActors.Length; ++i)
        {
            rightShip.AddFighter(BattleData.RightActors[i]);
        }

        // 开始加载
        leftShip.StartLoading();
        rightShip.StartLoading();

        // 等待船只加载完毕
        while (!leftShip.IsLoaded || !rightShip.IsLoaded)
        {
            yield return 1;
        }

        // Reached only once both ships report IsLoaded, which is set when the lit model asset
        // arrives. The loop above yields one frame per check.
        GotoNextState();
    }

    /// <summary>
    /// 左边船进场
    /// </summary>
    IEnumerator DoLeftShowState()
    {
        // No null check follows, so this intro plays even when the battle screen failed to open.
        yield return StartCoroutine(CheckOpenUI());

        // 播放背景音乐
        MusicMgr.Instance.PlayBGMusic("Music_Chuan");

        // 激活左船
        leftShip.gameObject.SetActive(true);

        //左船进场动画
        animCtrl.enabled = true;
        animCtrl.SetTrigger("left_show");

        // 等待移动开始
        yield return new WaitForSeconds(0.2f);

        // 等待动画结束
        Animator[] anims = animCtrl.gameObject.GetComponentsInChildren<Animator>();
        // The 0.2 s wait lets the triggered clip start before the animators are polled, so the
        // loop does not see them idle and advance early.
        while (PocHelper.IsPlayingAnim(anims, true))
        {
            yield return 1;
        }

        GotoNextState();
    }

    /// <summary>
    /// 开始播放对话框
    /// </summary>
    IEnumerator DoDialogState()
    {
        // A DialogId of 0 or less skips the dialog and the UI and advances at once.
        if (BattleData.DialogId > 0)
        {
            yield return StartCoroutine(CheckOpenUI());
            if (UIScreen == null)
            {
                yield break;
            }

            UIScreen.PlayDialog(BattleData.DialogId);

            // 等待对话框结束
            while (UIScreen.IsPlayingDialog)
            {
                yield return 1;
            }
        }
        GotoNextState();
    }

    /// <summary>
    /// 开始遭遇敌船
    /// </summary>
    IEnumerator DoEncounterEnemyState()
    {
        yield return StartCoroutine(CheckOpenUI());
        if (UIScreen == null)
        {
            yield break;
        }

        // The encounter plays on the screen, and the state advances after a fixed 0.8 s instead of
        // waiting for it to finish.
        UIScreen.EncounterEnemy();
        
        // 等待遭遇结束
        yield return new WaitForSeconds(0.8f);

        GotoNextState();
    }

    /// <summary>
    /// 右边船进场
    /// </summary>
    IEnumerator DoRightShowState()
    {
        // 激活右船
        rightShip.gameObject.SetActive(true);

        //右船进场动画
        animCtrl.enabled = true;
        // Unlike the left intro, no UI is opened and no music changes here. The same
        // wait-then-poll pattern ends the state.
        animCtrl.SetTrigger("right_show");

        // 等待移动开始
        yield return new WaitForSeconds(0.2f);

        // 等待动画结束
        Animator[] anims = animCtrl.gameObject.GetComponentsInChildren<Animator>();
        while (PocHelper.IsPlayingAnim(anims, true))
        {
            yield return 1;
        }

        GotoNextState();
    }

    /// <summary>
    /// 战斗开始显示
    /// </summary>
    IEnumerator DoBattleStartShowState()
    {
        yield return StartCoroutine(CheckOpenUI());
        if (UIScreen != null)
        {
            UIScreen.ShowBattleStart();
        }

        animCtrl.enabled = true;
        animCtrl.SetTrigger("start_battle");

        // 船只加速
        yield return new WaitForSeconds(0.2f);
        float time = 0;
        // Each frame moves speedDiff * deltaTime / 0.3, which closes the full gap in about 0.3 s.
        // For example, going from 2 to 8 runs at 20 units per second. The loop still lasts about 1
        // s, and the value is then set exactly.
        float speedDiff = Mathf.Abs(SeaBattleField.Instance.moveSpeed - config.fieldFightingMoveSpeed);
        while (time < 1f)
        {
            SeaBattleField.Instance.moveSpeed = Mathf.MoveTowards(SeaBattleField.Instance.moveSpeed, config.fieldFightingMoveSpeed, speedDiff * Time.deltaTime / 0.3f);

            yield return 1;
            time += Time.deltaTime;
        }
        SeaBattleField.Instance.moveSpeed = config.fieldFightingMoveSpeed;

        // 等待动画结束
        Animator[] anims = animCtrl.gameObject.GetComponentsInChildren<Animator>();
        while (PocHelper.IsPlayingAnim(anims, true))
        {
            yield return 1;
        }

        // The animator is switched off only after all child animations end. Each state handler
        // switches it back on before setting its trigger.
        animCtrl.enabled = false;

        GotoNextState();
    }

    /// <summary>
    /// 开始战斗
    /// </summary>
    IEnumerator DoStartingCombatState()
    {
        yield return StartCoroutine(CheckOpenUI());
        // Result 0 is reported first, which stops the field and the ship effects. The combat
        // banner and animation then play for 3 seconds before SeaBattleManager starts the combat.
        this.OnBattleEnd(0);
        if (UIScreen != null)
        {
            UIScreen.ShowCombatStart();
        }

        animCtrl.enabled = true;
        animCtrl.SetTrigger("combat");

        yield return new WaitForSeconds(3f);
        SeaBattleManager.Instance.StartCombat();
    }

    /// <summary>
    /// 战斗结束
    /// </summary>
    void OnBattleEnd(int result)
    {
        // Stops the scrolling field, hides each ship's FX child when present, and forwards the
        // result: 1 for victory, -1 for defeat and 0 when time ran out.
        SeaBattleField.Instance.moveSpeed = 0f;
        SeaBattleField.Instance.rotateSpeed = 0f;

        Transform fx = leftShip.transform.Find("FX");
        if (fx != null)
        {
            fx.gameObject.SetActive(false);
        }
        fx = rightShip.transform.Find("FX");
        if (fx != null)
        {
            fx.gameObject.SetActive(false);
        }

        SeaBattleManager.Instance.OnSeaBattleEnd(result);
    }

    void OnStartFighting()
    {
        // Only the screen and music change here. FixedUpdate starts stepping the ships as soon as
        // the state is Fighting.
        if (UIScreen != null)
        {
            UIScreen.ShowFighting();
        }

        MusicMgr.Instance.PlayBGMusic("Music_Opening_1");
    }
    #endregion

    #region utils
    /// <summary>
    /// Opens the battle screen on first use and waits frame by frame until it is shown. If opening
    /// fails, it logs and ends with UIScreen still null, which the callers that need the screen
    /// check. An existing but hidden screen is shown without waiting.
    /// </summary>
    IEnumerator CheckOpenUI()
    {
        // 打开界面
        if (UIScreen == null)
        {
            UIScreen = UIManager.Instance.OpenScreen(UIPageIDs.PAGE_ID_SEA_BATTLE, null) as UISeaBattleScreen;
            if (UIScreen == null)
            {
                Log.E("open ui seabattlescreen failed!");
                yield break;
            }
            while (!UIScreen.IsShow)
            {
                yield return 1;
            }
        }
        else
        {
            if (!UIScreen.IsShow)
            {
                UIScreen.Show();
            }
        }
    }

    /// <summary>
    /// Advances along the fixed intro order: Start, LoadingShip, LeftShow, Dialog, EncounterEnemy,
    /// RightShow, BattleStartShow, Fighting. From Fighting, the ship lives choose the outcome, and
    /// no loser means StartingCombat. StartingCombat, Victory and Failed have no case, so they are
    /// final.
    /// </summary>
    void GotoNextState()
    {
        switch (state)
        {
            case SeaBattleState.Start:
                {
                    this.CurrentState = SeaBattleState.LoadingShip;
                    break;
                }
            case SeaBattleState.LoadingShip:
                {
                    this.CurrentState = SeaBattleState.LeftShow;
                    break;
                }
            case SeaBattleState.LeftShow:
                {
                    this.CurrentState = SeaBattleState.Dialog;
                    break;
                }
            case SeaBattleState.Dialog:
                {
                    this.CurrentState = SeaBattleState.EncounterEnemy;
                    break;
                }
            case SeaBattleState.EncounterEnemy:
                {
                    this.CurrentState = SeaBattleState.RightShow;
                    break;
                }
            case SeaBattleState.RightShow:
                {
                    this.CurrentState = SeaBattleState.BattleStartShow;
                    break;
                }
            case SeaBattleState.BattleStartShow:
                {
                    this.CurrentState = SeaBattleState.Fighting;
                    break;
                }
            case SeaBattleState.Fighting:
                {
                    int result = this.CheckBattleResult();
                    if (result == 0)
                    {
                        this.CurrentState = SeaBattleState.StartingCombat;
                    }
                    else if (result > 0)
                    {
                        this.CurrentState = SeaBattleState.Victory;
                    }
                    else
                    {
                        this.CurrentState = SeaBattleState.Failed;
                    }
                    break;
                }
        }
    }
    /// <summary>
    /// Returns -1 when the left ship has no life, 1 when the right ship has none, and 0 otherwise.
    /// The left ship is checked first, so a double knock-out counts as a loss.
    /// </summary>
    private int CheckBattleResult()
    {
        if (leftShip.Life <= 0)
        {
            return -1;
        }
        if (rightShip.Life <= 0)
        {
            return 1;
        }
        return 0;
    }
    #endregion

    #region AutoDestory obj
    /// <summary>
    /// Effect objects with a lifetime. Each fixed step ages them and drops the ones no longer
    /// valid.
    /// </summary>
    List<AutoDestroyObject> autoDestroyObjects = new List<AutoDestroyObject>();
    private void UpdateAutoDestroyObjects(float deltaTime)
    {
        // Walking backwards lets RemoveAt drop an entry without skipping the next one.
        for (int i = autoDestroyObjects.Count - 1; i >= 0; --i)
        {
            autoDestroyObjects[i].Update(deltaTime);
            if (!autoDestroyObjects[i].IsValid)
            {
                autoDestroyObjects.RemoveAt(i);
            }
        }
    }

    /// <summary>
    /// 添加自动消失对象
    /// </summary>
    public AutoDestroyObject AddAutoDestroyObject(GameObject go,
        float time,
        Transform parent,
        Vector3 position = new Vector3(),
        Vector3 angles = new Vector3(),
        Vector3 scale = new Vector3())
    {
        if (go == null)
        {
            return null;
        }
        // A zero scale, which is also the default argument, is taken as unit scale. Callers that
        // omit scale get normal size, and an explicit zero scale cannot be requested.
        if (scale == Vector3.zero)
        {
            scale = Vector3.one;
        }
        Log.D("AddAutoDestroyObject {0}, {1}", go.name, time.ToString());
        AutoDestroyObject autoDestroyObject = new AutoDestroyObject(go, time);
        autoDestroyObject.SetTransform(parent, position, angles, scale);
        autoDestroyObjects.Add(autoDestroyObject);
        return autoDestroyObject;
    }

    /// <summary>
    /// 实例化并添加自动消失对象
    /// </summary>
    public AutoDestroyObject InstAutoDestroyObject(GameObject go,
        float time,
        Transform parent,
        Vector3 position = new Vector3(),
        Vector3 angles = new Vector3(),
        Vector3 scale = new Vector3(),
        bool autoActive = true)
    {
        if (go == null)
        {
            return null;
        }

        // Clones the template before registering it, so the template itself stays untouched. The
        // clone is activated if autoActive is set and it is inactive in the hierarchy.
        var autoObj = AddAutoDestroyObject(GameObject.Instantiate(go) as GameObject, time,
            parent, position, angles, scale);
        if (autoActive && !autoObj.gameObject.activeInHierarchy)
        {
            autoObj.gameObject.SetActive(true);
        }
        return autoObj;
    }
    /// <summary>
    /// Same as the GameObject overload, but clones the transform's game object.
    /// </summary>
    public AutoDestroyObject InstAutoDestroyObject(Transform trans,
        float time,
        Transform parent,
        Vector3 position = new Vector3(),
        Vector3 angles = new Vector3(),
        Vector3 scale = new Vector3(),
        bool autoActive = true)
    {
        if (trans == null)
        {
            return null;
        }

        var autoObj = AddAutoDestroyObject(GameObject.Instantiate(trans.gameObject) as GameObject, time,
            parent, position, angles, scale);
        if (autoActive && !autoObj.gameObject.activeInHierarchy)
        {
            autoObj.gameObject.SetActive(true);
        }
        return autoObj;
    }
    #endregion
}
