/*
 * Drives a fighter's Animator and holds the movement data its state behaviours read. Public calls
 * such as Attack, BeHit, RunTo, JumpTo, Victory and ForceIdle write Animator triggers, integers
 * and booleans. RunTo and JumpTo also store a target, speed and path, which FighterRunBehavior and
 * FighterJumpBehavior use while their states run. Position and the direction properties go through
 * the linked Fighter when one is set, and through this object's transform otherwise. FixedUpdate
 * counts down the vertigo and stark timers, whose setters flip Animator booleans as they cross
 * zero, and it fires the Run trigger while a NavMeshAgent still has ground to cover.
 */
using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// 战斗单位控制器
/// </summary>
public class FighterController: MonoBehaviour
{
    /// <summary>
    /// [NoToLua] keeps a member out of the generated Lua bindings. These two speeds are the
    /// defaults for the optional speed arguments of RunTo and JumpTo.
    /// </summary>
    [NoToLua]
    public const float defaultRunSpeed = 6f;
    [NoToLua]
    public const float defaultJumpSpeed = 10f;

    [NoToLua]
    public const float dropGravity = 10f;

    [NoToLua]
    public const float groundDrag = 20f;

    //角色占地
    FighterField fixField;

    /// <summary>
    /// 脚本缓存的transform
    /// </summary>
    Transform rootTransform;

    /// <summary>
    /// 当前移动目标点
    /// </summary>
    Vector3 currentMoveTarget;

    /// <summary>
    /// 当前移动路径对象
    /// </summary>
    MovePath currentMovePath;

    /// <summary>
    /// 当前移动路径偏移值
    /// </summary>
    Vector3 currentPathOffset;

    /// <summary>
    /// 当前移动速度
    /// </summary>
    float currentMoveSpeed;

    /// <summary>
    /// 当前眩晕时长
    /// </summary>
    float currentVertigoTime;

    /// <summary>
    /// 当前强制等待时间
    /// </summary>
    float currentStarkTime;

    /// <summary>
    /// 当前悬浮耗时
    /// </summary>
    float currentHoverTime;

    /// <summary>
    /// 距离上次受击的时长
    /// </summary>
    float timeFromLastBeHit;

    /// <summary>
    /// 当前位置距离地面的高度
    /// </summary>
    float currentPositionHeight;

    /// <summary>
    /// 受击角色振动
    /// </summary>
    Vector3 hitComposeDir;

    /// <summary>
    /// 角色动画控制器
    /// </summary>
    Animator animator;

    /// <summary>
    /// 当前行为
    /// </summary>
    FighterBehavior currentBehavior;

    /// <summary>
    /// 头像角色控制器
    /// </summary>
    AvatarController avatarController;

    /// <summary>
    /// 是否发动攻击
    /// </summary>
    bool isAttacking;

    /// <summary>
    /// 角色振动组件
    /// </summary>
    Shake shake;

    /// <summary>
    /// 角色位移组件
    /// </summary>
    NavMeshAgent navAgent;

    /// <summary>
    /// 移动的停止距离
    /// </summary>
    float stoppingDistance;

    /// <summary>
    /// Not read or written by any code shown here.
    /// </summary>
    float hitFlyTime;

    /// <summary>
    /// Used only by BeHitShake, and kept apart from the shake field that ShakeAvatar creates, so
    /// the two never share settings.
    /// </summary>
    Shake shakeComponent;

    /// <summary>
    /// 关联的战斗单位
    /// </summary>
    public Fighter Fighter
    {
        // When this is null, Position, Forward, Up, Right and IsRealAlive fall back to this
        // GameObject's own transform and flags.
        get;
        set;
    }

    /// <summary>
    /// 角色动画控制器
    /// </summary>
    [NoToLua]
    public AvatarController AvatarController
    {
        get
        {
            // The component is looked up once and then cached. It can still be null, so callers
            // check AvatarController before they use it.
            if (avatarController == null)
            {
                avatarController = GetComponent<AvatarController>();
            }
            return avatarController;
        }
    }

    /// <summary>
    /// 当前行为
    /// </summary>
    [NoToLua]
    public FighterBehavior CurrentBehavior
    {
        get
        {
            return currentBehavior;
        }
        set
        {
            currentBehavior = value;
        }
    }

    /// <summary>
    /// 当前状态
    /// </summary>
    [NoToLua]
    public int CurrentState
    {
        get
        {
            // Returns 0 when no behaviour has been assigned. Otherwise it returns the stateID of
            // the behaviour last stored through CurrentBehavior.
            if (currentBehavior == null)
            {
                return 0;
            }
            return currentBehavior.stateID;
        }
    }

    /// <summary>
    /// 当前状态名
    /// </summary>
    [NoToLua]
    public string CurrentStateName
    {
        get
        {
            // Turns the hash from CurrentState back into a readable name through
            // FighterAnimatorHash.
            return FighterAnimatorHash.HashToName(CurrentState);
        }
    }

    bool isAlive = true;
    /// <summary>
    /// 是否处于存活状态
    /// </summary>
    [NoToLua]
    public bool IsAlive
    {
        get
        {
            return isAlive;
        }
        set
        {
            // Acts only when the value changes. On death it first clears the pending triggers, so
            // a queued Run, Attack or BeHit cannot fire once IsAlive is false. It also disables
            // the NavMeshAgent, which stops any path it is following.
            if (value != isAlive)
            {
                isAlive = value;
                if (!value)
                {
                    ResetAllTriggers();
                }
                Animator.SetBool(FighterAnimatorHash.IsAlive, value);
                if(navAgent != null)
                    navAgent.enabled = value;
            }
        }
    }

    /// <summary>
    /// 是否存活并且在地图里
    /// </summary>
    [NoToLua]
    public bool IsRealAlive
    {
        get
        {
            // Asks Fighter when one is linked, and uses the local isAlive flag otherwise.
            return Fighter != null ? Fighter.IsRealAlive : IsAlive;
        }
    }

    /// <summary>
    /// 是否处于强制等待中
    /// </summary>
    [NoToLua]
    public bool IsStiff
    {
        get
        {
            // There is no backing field: the Animator parameter itself is the only storage.
            return Animator.GetBool(FighterAnimatorHash.IsStiff);
        }
        set
        {
            Animator.SetBool(FighterAnimatorHash.IsStiff, value);
        }
    }

    bool isGround = true;
    /// <summary>
    /// 是否在地面
    /// </summary>
    [NoToLua]
    public bool IsGround
    {
        get
        {
            return isGround;
        }
        set
        {
            // Acts only when the value changes. Landing also resets the stored height to 0.
            if (isGround != value)
            {
                Animator.SetBool(FighterAnimatorHash.IsGround, value);
                isGround = value;
                if (isGround)
                {
                    currentPositionHeight = 0f;
                }
            }
        }
    }

    [NoToLua]
    public float PositionHeight
    {
        get
        {
            return currentPositionHeight;
        }
    }


    [NoToLua]
    public bool IsAttacking
    {
        get
        {
            return isAttacking;
        }
        set
        {
            // Writes the Animator only on a real change, which keeps the parameter and the field
            // equal.
            if (isAttacking != value)
            {
                Animator.SetBool(FighterAnimatorHash.IsAttacking, value);
                isAttacking = value;
            }
        }
    }

    [NoToLua]
    public bool IsDying
    {
        get
        {
            // FighterDieBehavior raises this flag and clears it again.
            return Animator.GetBool(FighterAnimatorHash.IsDying);
        }
    }

    [NoToLua]
    public float DyingTime
    {
        get
        {
            // Returns 0 unless the current behaviour is a FighterDieBehavior. In that case it is
            // the time counted since the death state was entered.
            var db = CurrentBehavior as FighterDieBehavior;
            if (db != null)
            {
                return db.dyingTime;
            }
            return 0;
        }
    }

    [NoToLua]
    public Animator Animator
    {
        get
        {
            // Fetched once and then cached. Every Animator-based member below depends on this
            // getter.
            if (animator == null)
            {
                animator = GetComponent<Animator>();
            }
            return animator;
        }
    }

    [NoToLua]
    public bool IsInTransition
    {
        get
        {
            // Checks only layer 0.
            return Animator.IsInTransition(0);
        }
    }
    /// <summary>
    /// 继续移动的目标点
    /// </summary>
    [NoToLua]
    public Vector3 CurrentMoveTarget
    {
        get
        {
            return currentMoveTarget;
        }
    }

    /// <summary>
    /// 当前移动速度
    /// </summary>
    [NoToLua]
    public float CurrentMoveSpeed
    {
        get
        {
            return currentMoveSpeed;
        }
    }

    /// <summary>
    /// 当前移动路径
    /// </summary>
    [NoToLua]
    public MovePath CurrentMovePath
    {
        get
        {
            return currentMovePath;
        }
    }

    [NoToLua]
    public Vector3 MovePathOffset
    {
        get
        {
            return currentPathOffset;
        }
    }

    /// <summary>
    /// 工作坐标
    /// </summary>
    [NoToLua]
    public Vector3 Position
    {
        get
        {
            // The setter goes through Fighter.SetPosition when a Fighter is linked, so the move
            // and jump behaviours move the unit through it.
            return Fighter != null ? Fighter.Position : transform.position;
        }
        set
        {
            if (Fighter != null)
            {
                Fighter.SetPosition(value);
            }
            else
            {
                transform.position = value;
            }
        }
    }


    [NoToLua]
    public Vector3 Forward
    {
        get
        {
            return Fighter != null ? Fighter.Forward : transform.forward;
        }
    }

    [NoToLua]
    public Vector3 Up
    {
        get
        {
            return Fighter != null ? Fighter.Up : transform.up;
        }
    }

    [NoToLua]
    public Vector3 Right
    {
        get
        {
            return Fighter != null ? Fighter.Right : transform.right;
        }
    }

    float StarkTime
    {
        get
        {
            return currentStarkTime;
        }
        set
        {
            // Touches IsStark only when the timer crosses zero. For example, going from 0.01 to
            // -0.01 sets it false, going from 0 to 0.5 sets it true, and going from 0.5 to 0.48
            // leaves the Animator alone.
            if (currentStarkTime > 0f && value <= 0f)
            {
                Animator.SetBool(FighterAnimatorHash.IsStark, false);
            }
            else if (currentStarkTime <= 0f && value > 0f)
            {
                Animator.SetBool(FighterAnimatorHash.IsStark, true);
            }

            currentStarkTime = value;
        }
    }

    float VertigoTime
    {
        get
        {
            return currentVertigoTime;
        }
        set
        {
            // Same zero-crossing rule as StarkTime, but applied to the IsVertigo flag.
            if (currentVertigoTime > 0f && value <= 0f)
            {
                Animator.SetBool(FighterAnimatorHash.IsVertigo, false);
            }
            else if (currentVertigoTime <= 0f && value > 0f)
            {
                Animator.SetBool(FighterAnimatorHash.IsVertigo, true);
            }

            currentVertigoTime = value;
        }
    }

    [NoToLua]
    public NavMeshAgent NavAgent
    {
        get
        {
            return navAgent;
        }
    }

    [NoToLua]
    public float StoppingDistance
    {
        get
        {
            return stoppingDistance;
        }
    }

    [NoToLua]
    public bool IsGroupMoving
    {
        // RunToWithNav sets this flag. FighterRunBehavior reads it to choose obstacle avoidance
        // and clears it on arrival.
        get;
        set;
    }

    [NoToLua]
    public void ResetAllTriggers()
    {
        // Clears every trigger this controller sets, so none of them can still fire after a reset
        // or a death.
        Animator.ResetTrigger(FighterAnimatorHash.Run);
        Animator.ResetTrigger(FighterAnimatorHash.Jump);
        Animator.ResetTrigger(FighterAnimatorHash.Victory);
        Animator.ResetTrigger(FighterAnimatorHash.Attack);
        Animator.ResetTrigger(FighterAnimatorHash.BeHit);
    }

    [NoToLua]
    public void ResetAllBooleans()
    {
        // Puts the Animator flags back to alive, grounded and not running or dying. It writes
        // isGround directly, so the field matches the parameter without going through the IsGround
        // setter.
        Animator.SetBool(FighterAnimatorHash.IsAlive, true);
        Animator.SetBool(FighterAnimatorHash.IsRunning, false);
        Animator.SetBool(FighterAnimatorHash.IsGround, true);
        Animator.SetBool(FighterAnimatorHash.IsStark, false);
        Animator.SetBool(FighterAnimatorHash.IsStiff, false);
        Animator.SetBool(FighterAnimatorHash.IsVertigo, false);
        Animator.SetBool(FighterAnimatorHash.IsDying, false);
        isGround = true;
    }

    public void ForceIdle()
    {
        // Without a runtime controller there are no parameters or states to reset, so it returns
        // early.
        if (Animator.runtimeAnimatorController == null)
        {
            return;
        }

        // The order matters: triggers and flags are cleared, the path is dropped and any passive
        // velocity is zeroed before Play forces the Idle state. This way no leftover parameter
        // pulls the fighter back out of Idle.
        ResetAllTriggers();
        ResetAllBooleans();
        ResetMovePath();
        if (Fighter != null && Fighter.PassiveMove != null)
        {
            Fighter.PassiveMove.SetVelocity(Vector3.zero, 0);
        }
        Animator.Play(FighterAnimatorHash.StateIdle);
        
        Animator.Play(FighterAnimatorHash.StateIdle);
    }

    /// <summary>
    /// 强制打断攻击
    /// </summary>
    [NoToLua]
    public void ForceBreakAttack()
    {
        // Does anything only while the current behaviour is an attack behaviour. Every other state
        // is left as it is.
        var attackBehavior = CurrentBehavior as FighterAttackBehavior;
        if (attackBehavior != null)
        {
            Animator.Play(FighterAnimatorHash.StateIdle);
        }
    }

    [NoToLua]
    public void CastSkill(BaseSkill skill)
    {
        if (skill == null)
        {
            return;
        }

        // The attack code is the skill type plus one. For example, SkillTypeID 4 gives attackInt
        // 5.
        int skillTypeID = skill.SkillTypeID;
        int attackInt = skillTypeID + 1;
        Attack(attackInt);
    }

    /// <summary>
    /// 触发攻击
    /// </summary>
    /// <param name="attackInt">>=5</param>
    public void Attack(int attackInt)
    {
        // Reading a trigger with GetBool shows whether it is still pending. If it is, codes below
        // 5 are dropped, and codes of 5 or more replace the pending code only when they are
        // higher. For example, with 5 pending a call with 6 replaces it, while a call with 5 does
        // nothing.
        if (Animator.GetBool(FighterAnimatorHash.Attack))
        {
            if (attackInt < 5)
            {
                return;
            }
            var code = Animator.GetInteger(FighterAnimatorHash.AttackInt);
            if (attackInt <= code)
            {
                return;
            }
        }

        // The integer is set before the trigger, so the transition the trigger starts sees the new
        // code.
        Animator.SetInteger(FighterAnimatorHash.AttackInt, attackInt);
        Animator.SetTrigger(FighterAnimatorHash.Attack);

    }

    [NoToLua]
    public bool CanTriggerAttack(int attackInt)
    {
        // Code 6 is accepted at once. After that come the same pending-trigger checks as in
        // Attack, and then a decision by the current state.
        if (attackInt == 6)
        {
            return true;
        }
        if (Animator.GetBool(FighterAnimatorHash.Attack))
        {
            if (attackInt < 5)
            {
                return false;
            }
            var code = Animator.GetInteger(FighterAnimatorHash.AttackInt);
            if (attackInt <= code)
            {
                return false;
            }
        }

        // Idle accepts any code that got this far.
        if (CurrentState == FighterAnimatorHash.StateIdle)
        {
            return true;
        }
        else if (CurrentState == FighterAnimatorHash.StateBeHit1 || CurrentState == FighterAnimatorHash.StateBeHit2)
        {
            // In either BeHit state, codes below 5 pass only when BeHitLevel is under 3, and code
            // 5 passes when it is under 7. Higher codes always pass. For example, BeHitLevel 4
            // blocks code 3 but allows code 5.
            if (attackInt < 5)
            {
                return Animator.GetInteger(FighterAnimatorHash.BeHitLevel) < 3;
            }
            if (attackInt == 5)
            {
                return Animator.GetInteger(FighterAnimatorHash.BeHitLevel) < 7;
            }
            return true;
        }
        else if (attackInt < 5)
        {
            return false;
        }

        var attackBehavior = CurrentBehavior as FighterAttackBehavior;
        if (attackBehavior == null)
        {
            return false;
        }

        // In an attack state, the new code must be above the attackIdx of the running attack. For
        // example, with attackIdx 7, code 7 is refused and code 8 is accepted.
        if (attackInt <= attackBehavior.attackIdx)
        {
            return false;
        }

        return true;
    }

    void BeHitShake()
    {
        // Reuses any Shake already on the object and sets its values only when it has to add one.
        // An existing Shake keeps its own settings.
        if (shakeComponent == null)
        {
            shakeComponent = gameObject.GetComponent<Shake>();
            if (shakeComponent == null)
            {
                shakeComponent = gameObject.AddComponent<Shake>();
                shakeComponent.positionShake = new Vector3(0f, 0, -0.15f);
                shakeComponent.cycleCount = 1;
                shakeComponent.cycleTime = 0.15f;
                shakeComponent.bothDir = false;
                shakeComponent.autoDisable = true;
            }
        }

        if (shakeComponent != null)
        {
            // Disabling and then enabling runs Unity's OnDisable and OnEnable even when the
            // component is already on, so every hit starts the shake again.
            shakeComponent.enabled = false;
            shakeComponent.enabled = true;
        }
    }

    [NoToLua]
    public void BeHit(int hitLevel)
    {
        // The level is written before the trigger so that the transition can read it. The fighter
        // is also marked stiff.
        Animator.SetInteger(FighterAnimatorHash.BeHitLevel, hitLevel);
        Animator.SetTrigger(FighterAnimatorHash.BeHit);
        IsStiff = true;

        BeHitShake();
    }

    [NoToLua]
    public void Vertigo(float vertigoTime)
    {
        // Can only lengthen the stun. With 1.0 s left, a call with 0.5 keeps 1.0, while a call
        // with 2.0 sets 2.0 and raises IsVertigo if it was at zero.
        if (VertigoTime < vertigoTime)
        {
            VertigoTime = vertigoTime;
        }
    }

    [NoToLua]
    public void StopVertigo()
    {
        VertigoTime = 0f;
    }

    [NoToLua]
    public bool JumpTo(Vector3 targetPosition, float speed = defaultJumpSpeed)
    {
        // The target and speed are stored even when the call returns false. FighterJumpBehavior
        // reads the target on every update, so a jump already in flight heads for the new point.
        currentMoveTarget = targetPosition;
        currentMoveSpeed = speed;

        // Returns true only when this call set the trigger. Returns false when one is pending or
        // the state already matches.
        if ((CurrentState != FighterAnimatorHash.Jump) && !Animator.GetBool(FighterAnimatorHash.Jump))
        {
            Animator.SetTrigger(FighterAnimatorHash.Jump);
            return true;
        }
        else
        {
            return false;
        }
    }

    public bool RunTo(Vector3 targetPosition, float speed = defaultRunSpeed, MovePath movePath = null, Vector3 pathOffset = default(Vector3))
    {
        // A null movePath keeps the previous path instead of clearing it. Speed and offset are
        // always overwritten.
        currentMoveTarget = targetPosition;
        if(movePath != null)
            currentMovePath = movePath;
        currentMoveSpeed = speed;
        currentPathOffset = pathOffset;

        // Returns true only when it fired the Run trigger. It returns false while running or while
        // a Run trigger is pending, but the new target, speed and offset still apply.
        if ((CurrentState != FighterAnimatorHash.StateRun) && !Animator.GetBool(FighterAnimatorHash.Run))
        {
            Animator.SetTrigger(FighterAnimatorHash.Run);
            return true;
        }
        else
        {
            return false;
        }
    }

    [NoToLua]
    public void RunToWithNav(Vector3 targetPosition, float stopDistance = 0f, bool isGroupMove = false)
    {
        // Looks the agent up lazily and does nothing if the object has none. FixedUpdate then
        // fires Run once the agent has a computed path.
        if(navAgent == null)
        {
            navAgent = GetComponent<NavMeshAgent>();
        }

        if (navAgent == null)
        {
            return;
        }

        navAgent.SetDestination(targetPosition);
        navAgent.stoppingDistance = stopDistance;
        IsGroupMoving = isGroupMove;
    }

    [NoToLua]
    public void Run()
    {
        if (CurrentState != FighterAnimatorHash.StateRun)
        {
            Animator.SetTrigger(FighterAnimatorHash.Run);
        }
    }

    [NoToLua]
    public void ResetMovePath()
    {
        currentMovePath = null;
    }

    [NoToLua]
    public void StopRun()
    {
        // While running, this drops the path and clears IsRunning so the Animator can leave Run.
        // While a Run trigger is only pending, it cancels that trigger. In any other state it does
        // nothing.
        if (CurrentState == FighterAnimatorHash.StateRun)
        {
            currentMovePath = null;
            Animator.SetBool(FighterAnimatorHash.IsRunning, false);
        }
        else if (Animator.GetBool(FighterAnimatorHash.Run))
        {
            Animator.ResetTrigger(FighterAnimatorHash.Run);
        }
    }

    [NoToLua]
    public void Victory()
    {
        if (CurrentState != FighterAnimatorHash.Victory)
        {
            Animator.SetTrigger(FighterAnimatorHash.Victory);
        }
    }

    void Awake()
    {
        // Sets up the hash table before anything in this component reads FighterAnimatorHash.
        FighterAnimatorHash.Init();
    }

    void Start()
    {
        // Caches the agent. The result can be null, and the nav-based code checks for that.
        navAgent = GetComponent<NavMeshAgent>();
    }

    void OnDisable()
    {
    }

    void FixedUpdate()
    {
        // A paused fighter skips every timer and the nav run check.
        if (Fighter != null && Fighter.IsPaused)
        {
            return;
        }
        float fixedTime = Time.fixedDeltaTime;
        // The timers tick only when a BattleSystem exists and its FighterMgr has no SoloFighter.
        // Otherwise vertigo and stark stay frozen.
        if (BattleSystem.Instance != null && BattleSystem.Instance.FighterMgr.SoloFighter == null)
        {
            if (VertigoTime > 0f)
            {
                // The timer can go below zero. For example, 0.01 minus a step of 0.02 gives -0.01,
                // and the setter then clears IsVertigo.
                VertigoTime -= fixedTime;
            }
            if (StarkTime > 0f)
            {
                StarkTime -= fixedTime;
            }

            timeFromLastBeHit += fixedTime;
        }

        // Fires Run when the agent has a computed path, more than stoppingDistance + 0.1 of it is
        // left, the fighter is not in Run and no Run trigger is pending. For example, with
        // stoppingDistance 1, a remaining distance of 1.05 does not trigger it, but 1.2 does.
        if (navAgent != null && CurrentState != FighterAnimatorHash.StateRun && !navAgent.pathPending && navAgent.hasPath && navAgent.remainingDistance > navAgent.stoppingDistance + 0.1f
            && !Animator.GetBool(FighterAnimatorHash.Run))
        {
            Animator.SetTrigger(FighterAnimatorHash.Run);
        }
    }

    /// <summary>
    /// 产生震动效果 positionShake/cycleNum/count=速度
    /// </summary>
    /// <param name="positionShake">Position shake.</param>
    /// <param name="cycleTime">Cycle number.</param>
    /// <param name="cycleCount">Count.</param>
    /// <param name="bothDir">是否双向(双向是慢速起来快速回去；单向反之)</param>
    [NoToLua]
    public void ShakeAvatar(Vector3 positionShake, float cycleTime, int cycleCount, bool bothDir)
    {
        // Creates its own Shake with AddComponent on first use and never looks for an existing
        // one. Each call overwrites all four settings and then restarts the shake by toggling
        // enabled.
        if (shake == null)
        {
            shake = gameObject.AddComponent<Shake>();
        }
        shake.positionShake = positionShake;
        shake.cycleTime = cycleTime;
        shake.cycleCount = cycleCount;
        shake.bothDir = bothDir;
        shake.enabled = false;
        shake.enabled = true;
    }
}
