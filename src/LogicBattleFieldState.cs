/*
 * Runs a battle field as a state machine. Each LogicBattleFieldStateType maps to a subclass, and
 * instances are built from a table of creator functions that is filled on first use. A state gets
 * OnEnter, then repeated Update calls with the frame delta, then OnLeave. It hands off by writing
 * the field's CurrentState through ChangeState. The shown states cover three phases: an optional
 * animation, then dialog lines, then a script, before Interlude, Fighting or End. The animation
 * and dialog states skip the dialog when it has no lines and the script when its name is empty.
 * Fighting ticks skills, fighters and spawn points until a result appears, then routes to Win or
 * Failed, and Failed waits for living fighters to settle before End.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base for every battle field state. It holds the owning field and the state's own type, and
/// subclasses supply the enter, leave and per-frame behaviour.
/// </summary>
public abstract class LogicBattleFieldState
{
    /// <summary>
    /// Maps each state type to a function that builds a new state for a given field. It stays null
    /// until the first Create call fills it, so no lookup happens before registration.
    /// </summary>
    private static Dictionary<LogicBattleFieldStateType, LogicBattleFieldStateCreator> creators;

    protected LogicBattleFieldStateType mState;
    /// <summary>
    /// Owning field, shared by the state logic and ChangeState. The subclasses read battle info,
    /// fighters and the result through it and assume it is set.
    /// </summary>
    protected LogicBattleField mField;

    public LogicBattleFieldStateType State
    {
        get { return mState; }
    }

    public float StateTime
    {
        get;
        protected set;
    }

    protected LogicBattleFieldState(LogicBattleField field, LogicBattleFieldStateType state)
    {
        mField = field;
        mState = state;
    }

    /// <summary>
    /// Builds a fresh state object for the given type, registering the creators on the first call.
    /// A type with no registered creator, such as None, yields null rather than throwing, so
    /// callers must handle a null state.
    /// </summary>
    public static LogicBattleFieldState Create(LogicBattleField field, LogicBattleFieldStateType state)
    {
        if (creators == null)
        {
            RegisterCreators();
        }
        // ContainsKey guards the indexer, which would throw KeyNotFoundException for an
        // unregistered type.
        return creators.ContainsKey(state) ? creators[state](field) : null;
    }

    private static void RegisterCreators()
    {
        // Dictionary.Add throws on a duplicate key, so each state type can appear only once in
        // this table.
        creators = new Dictionary<LogicBattleFieldStateType,LogicBattleFieldStateCreator>();
        creators.Add(LogicBattleFieldStateType.Start, LogicBattleFieldStateStart.Creator);

        creators.Add(LogicBattleFieldStateType.DialogBeforeInterlude, LogicBattleFieldStateDialogBI.Creator);
        creators.Add(LogicBattleFieldStateType.AnimationBeforeInterlude, LogicBattleFieldStateAnimationBI.Creator);
        creators.Add(LogicBattleFieldStateType.ScriptBeforeInterlude, LogicBattleFieldStateScriptBI.Creator);
        creators.Add(LogicBattleFieldStateType.Interlude, LogicBattleFieldStateInterlude.Creator);

        creators.Add(LogicBattleFieldStateType.StartingFight, LogicBattleFieldStateStartingFight.Creator);
        creators.Add(LogicBattleFieldStateType.DialogBeforeFighting, LogicBattleFieldStateDialogBF.Creator);
        creators.Add(LogicBattleFieldStateType.AnimationBeforeFighting, LogicBattleFieldStateAnimationBF.Creator);
        creators.Add(LogicBattleFieldStateType.ScriptBeforeFighting, LogicBattleFieldStateScriptBF.Creator);
        creators.Add(LogicBattleFieldStateType.Fighting, LogicBattleFieldStateFighting.Creator);

        creators.Add(LogicBattleFieldStateType.Win, LogicBattleFieldStateWin.Creator);
        creators.Add(LogicBattleFieldStateType.Failed, LogicBattleFieldStateFailed.Creator);

        creators.Add(LogicBattleFieldStateType.DialogPostFighting, LogicBattleFieldStateDialogPF.Creator);
        creators.Add(LogicBattleFieldStateType.AnimationPostFighting, LogicBattleFieldStateAnimationPF.Creator);
        creators.Add(LogicBattleFieldStateType.ScriptPostFighting, LogicBattleFieldStateScriptPF.Creator);
        creators.Add(LogicBattleFieldStateType.End, LogicBattleFieldStateEnd.Creator);
    }

    public abstract void OnEnter();
    public abstract void OnLeave();
    public abstract void Update(float deltaTime);

    /// <summary>
    /// Requests a transition by assigning the field's CurrentState. With no field the call does
    /// nothing, so the state stays where it is.
    /// </summary>
    protected void ChangeState(LogicBattleFieldStateType state)
    {
        if (mField != null)
        {
            mField.CurrentState = state;
        }
    }
}

/// <summary>
/// Plays the animation prefab from the battle info's post-interlude entries and waits for it to
/// end. It then moves on to the pre-fight dialog, the pre-fight script or straight into Fighting.
/// </summary>
public class LogicBattleFieldStateAnimationBF : LogicBattleFieldState
{
    /// <summary>
    /// Root object of the playing animation. It is null when DoAnimation returned nothing, and
    /// Update treats that as already finished.
    /// </summary>
    private GameObject mPlayingAnimation;
    private Animator[] mPlayingAnims;

    public LogicBattleFieldStateAnimationBF(LogicBattleField field)
        : base(field, LogicBattleFieldStateType.AnimationBeforeFighting)
    {
    }

    public static LogicBattleFieldState Creator(LogicBattleField field)
    {
        return new LogicBattleFieldStateAnimationBF(field);
    }

    public override void OnEnter()
    {
        // Only when an animation object comes back is the battle camera turned off and the Fighter
        // layer disabled for the animation's cameras. With no animation the battle view is left
        // untouched.
        mPlayingAnimation = BattleSystemNew.Instance.DoAnimation(mField.Battle.CurrentBattleInfo.prefab_post_interlude);
        if (mPlayingAnimation != null)
        {
            BattleSystemNew.Instance.DisableBattleCamera(true);
            BattleSystemNew.Instance.DisableAnimationCameraLayers(mPlayingAnimation, new string[] { "Fighter" });
            // All Animator components under the animation are gathered once here, so Update can
            // poll whether any of them is still playing.
            mPlayingAnims = mPlayingAnimation.GetComponentsInChildren<Animator>();
        }
    }
    public override void OnLeave()
    {
        if (mPlayingAnimation != null)
        {
            mPlayingAnimation.SetActive(false);
        }
        // The battle camera is re-enabled even when no animation ran, which undoes the
        // DisableBattleCamera call from OnEnter in the case where it happened.
        BattleSystemNew.Instance.EnableBattleCamera();
        mPlayingAnimation= null;
        mPlayingAnims = null;
    }
    public override void Update(float deltaTime)
    {
        // Proceeds on the first frame when nothing was spawned; otherwise it proceeds as soon as
        // PocHelper reports the collected animators no longer playing.
        if (mPlayingAnimation == null || !PocHelper.IsPlayingAnim(mPlayingAnims, true))
        {
            // The cached prefab instance is released before the transition, so the next step
            // starts without it.
            BattlePrecacheManager.Instance.DestoryAnimPrefabGo(mField.Battle.CurrentBattleInfo.prefab_post_interlude);
            // The next step is chosen in a fixed order. With two dialog lines the next state is
            // dialog. With no lines and a non-empty script name it is the script. With neither it
            // goes straight to Fighting.
            if (mField.Battle.CurrentBattleInfo.dialog_post_interlude != null && mField.Battle.CurrentBattleInfo.dialog_post_interlude.Length > 0)
            {
                ChangeState(LogicBattleFieldStateType.DialogBeforeFighting);
            }
            else if (!string.IsNullOrEmpty(mField.Battle.CurrentBattleInfo.script_post_interlude))
            {
                ChangeState(LogicBattleFieldStateType.ScriptBeforeFighting);
            }
            else
            {
                ChangeState(LogicBattleFieldStateType.Fighting);
            }
        }
    }
}

/// <summary>
/// Same flow as the pre-fight animation state, but it uses the before-interlude prefab, dialog and
/// script. It ends in Interlude instead of Fighting.
/// </summary>
public class LogicBattleFieldStateAnimationBI : LogicBattleFieldState
{
    private GameObject mPlayingAnimation;
    private Animator[] mPlayingAnims;

    public LogicBattleFieldStateAnimationBI(LogicBattleField field)
        : base(field, LogicBattleFieldStateType.AnimationBeforeInterlude)
    {
    }

    public static LogicBattleFieldState Creator(LogicBattleField field)
    {
        return new LogicBattleFieldStateAnimationBI(field);
    }

    public override void OnEnter()
    {
        // A null result skips camera changes and animator collection, and the first Update then
        // moves on at once.
        mPlayingAnimation = BattleSystemNew.Instance.DoAnimation(mField.Battle.CurrentBattleInfo.prefab_before_interlude);
        if (mPlayingAnimation != null)
        {
            BattleSystemNew.Instance.DisableBattleCamera(true);
            BattleSystemNew.Instance.DisableAnimationCameraLayers(mPlayingAnimation, new string[] { "Fighter" });
            mPlayingAnims = mPlayingAnimation.GetComponentsInChildren<Animator>();
        }
    }
    public override void OnLeave()
    {
        if (mPlayingAnimation != null)
        {
            mPlayingAnimation.SetActive(false);
        }
        // Restores the battle camera whether or not an animation was shown.
        BattleSystemNew.Instance.EnableBattleCamera();
        mPlayingAnimation = null;
        mPlayingAnims = null;
    }
    public override void Update(float deltaTime)
    {
        if (mPlayingAnimation == null || !PocHelper.IsPlayingAnim(mPlayingAnims, true))
        {
            BattlePrecacheManager.Instance.DestoryAnimPrefabGo(mField.Battle.CurrentBattleInfo.prefab_before_interlude);
            // The dialog array must be non-null and non-empty here, because the dialog state
            // indexes its first entry on entry without checking.
            if (mField.Battle.CurrentBattleInfo.dialog_before_interlude != null && mField.Battle.CurrentBattleInfo.dialog_before_interlude.Length > 0)
            {
                ChangeState(LogicBattleFieldStateType.DialogBeforeInterlude);
            }
            else if (!string.IsNullOrEmpty(mField.Battle.CurrentBattleInfo.script_before_interlude))
            {
                ChangeState(LogicBattleFieldStateType.ScriptBeforeInterlude);
            }
            else
            {
                ChangeState(LogicBattleFieldStateType.Interlude);
            }
        }
    }
}

/// <summary>
/// Post-battle animation step. It plays the post-battle prefab, then routes to the post-fight
/// dialog, the post-fight script or End.
/// </summary>
public class LogicBattleFieldStateAnimationPF : LogicBattleFieldState
{
    private GameObject mPlayingAnimation;
    private Animator[] mPlayingAnims;

    public LogicBattleFieldStateAnimationPF(LogicBattleField field)
        : base(field, LogicBattleFieldStateType.AnimationPostFighting)
    {
    }

    public static LogicBattleFieldState Creator(LogicBattleField field)
    {
        return new LogicBattleFieldStateAnimationPF(field);
    }

    public override void OnEnter()
    {
        mPlayingAnimation = BattleSystemNew.Instance.DoAnimation(mField.Battle.CurrentBattleInfo.prefab_post_battle);
        if (mPlayingAnimation != null)
        {
            BattleSystemNew.Instance.DisableBattleCamera(true);
            BattleSystemNew.Instance.DisableAnimationCameraLayers(mPlayingAnimation, new string[] { "Fighter" });
            mPlayingAnims = mPlayingAnimation.GetComponentsInChildren<Animator>();
        }
    }
    public override void OnLeave()
    {
        if (mPlayingAnimation != null)
        {
            mPlayingAnimation.SetActive(false);
        }
        BattleSystemNew.Instance.EnableBattleCamera();
        mPlayingAnimation = null;
        mPlayingAnims = null;
    }
    public override void Update(float deltaTime)
    {
        if (mPlayingAnimation == null || !PocHelper.IsPlayingAnim(mPlayingAnims, true))
        {
            // Releases the post-battle prefab instance before choosing where to go.
            BattlePrecacheManager.Instance.DestoryAnimPrefabGo(mField.Battle.CurrentBattleInfo.prefab_post_battle);
            if (mField.Battle.CurrentBattleInfo.dialog_post_battle != null && mField.Battle.CurrentBattleInfo.dialog_post_battle.Length > 0)
            {
                ChangeState(LogicBattleFieldStateType.DialogPostFighting);
            }
            else if (!string.IsNullOrEmpty(mField.Battle.CurrentBattleInfo.script_post_battle))
            {
                ChangeState(LogicBattleFieldStateType.ScriptPostFighting);
            }
            else
            {
                ChangeState(LogicBattleFieldStateType.End);
            }
        }
    }
}

/// <summary>
/// Plays the dialog_post_interlude lines one after another before fighting. Fighters keep being
/// updated while the dialog shows, and after the last line it goes to the pre-fight script or
/// Fighting.
/// </summary>
public class LogicBattleFieldStateDialogBF : LogicBattleFieldState
{
    /// <summary>
    /// Index of the next dialog line to show. It is reset to zero in OnEnter, so re-entering the
    /// state starts again from the first line.
    /// </summary>
    private int mDialogIdx;

    public LogicBattleFieldStateDialogBF(LogicBattleField field)
        : base(field, LogicBattleFieldStateType.DialogBeforeFighting)
    {
    }

    public static LogicBattleFieldState Creator(LogicBattleField field)
    {
        return new LogicBattleFieldStateDialogBF(field);
    }

    public override void OnEnter()
    {
        mDialogIdx = 0;
        BattleSystemNew.Instance.HideBattleUI();
        // Shows line zero right away and advances the index to 1. This needs at least one line;
        // the animation state only routes here when the array is non-empty.
        UIManager.Instance.PerformDialog(mField.Battle.CurrentBattleInfo.dialog_post_interlude[mDialogIdx++]);
    }

    public override void OnLeave()
    {
    }

    public override void Update(float deltaTime)
    {
        // Fighter simulation keeps running during dialog, so fighters animate and move behind the
        // dialog UI.
        mField.Battle.FighterMgr.FixedUpdate(deltaTime);
        if (!UIManager.Instance.IsDoingDialog)
        {
            if (mDialogIdx < mField.Battle.CurrentBattleInfo.dialog_post_interlude.Length)
            {
                UIManager.Instance.PerformDialog(mField.Battle.CurrentBattleInfo.dialog_post_interlude[mDialogIdx++]);
            }
            else if (!string.IsNullOrEmpty(mField.Battle.CurrentBattleInfo.script_post_interlude))
            {
                ChangeState(LogicBattleFieldStateType.ScriptBeforeFighting);
            }
            else
            {
                ChangeState(LogicBattleFieldStateType.Fighting);
            }
        }
    }
}

/// <summary>
/// Plays the before-interlude dialog lines in order. Then it goes to the before-interlude script,
/// or to Interlude when the script name is empty.
/// </summary>
public class LogicBattleFieldStateDialogBI : LogicBattleFieldState
{
    private int mDialogIdx;

    public LogicBattleFieldStateDialogBI(LogicBattleField field)
        : base(field, LogicBattleFieldStateType.DialogBeforeInterlude)
    {
    }

    public static LogicBattleFieldState Creator(LogicBattleField field)
    {
        return new LogicBattleFieldStateDialogBI(field);
    }

    public override void OnEnter()
    {
        mDialogIdx = 0;
        BattleSystemNew.Instance.HideBattleUI();
        // Unlike the other dialog states, this one also lifts the black camera when the dialog
        // begins.
        BattleSystemNew.Instance.UnBlackCamera();
        // Indexes entry zero without a length check, so an empty or null dialog_before_interlude
        // would throw here.
        UIManager.Instance.PerformDialog(mField.Battle.CurrentBattleInfo.dialog_before_interlude[mDialogIdx++]);
    }

    public override void OnLeave()
    {
    }

    public override void Update(float deltaTime)
    {
        // Keeps fighters ticking while lines are shown, as the other dialog states do.
        mField.Battle.FighterMgr.FixedUpdate(deltaTime);
        if (!UIManager.Instance.IsDoingDialog)
        {
            if (mDialogIdx < mField.Battle.CurrentBattleInfo.dialog_before_interlude.Length)
            {
                UIManager.Instance.PerformDialog(mField.Battle.CurrentBattleInfo.dialog_before_interlude[mDialogIdx++]);
            }
            else if (!string.IsNullOrEmpty(mField.Battle.CurrentBattleInfo.script_before_interlude))
            {
                ChangeState(LogicBattleFieldStateType.ScriptBeforeInterlude);
            }
            else
            {
                ChangeState(LogicBattleFieldStateType.Interlude);
            }
        }
    }
}

/// <summary>
/// Plays the post-battle dialog lines in order. Then it goes to the post-fight script or to End.
/// </summary>
public class LogicBattleFieldStateDialogPF : LogicBattleFieldState
{
    private int mDialogIdx;

    public LogicBattleFieldStateDialogPF(LogicBattleField field)
        : base(field, LogicBattleFieldStateType.DialogPostFighting)
    {
    }

    public static LogicBattleFieldState Creator(LogicBattleField field)
    {
        return new LogicBattleFieldStateDialogPF(field);
    }

    public override void OnEnter()
    {
        mDialogIdx = 0;
        BattleSystemNew.Instance.HideBattleUI();
        // Shows the first post-battle line immediately and relies on the array holding at least
        // one entry.
        UIManager.Instance.PerformDialog(mField.Battle.CurrentBattleInfo.dialog_post_battle[mDialogIdx++]);
    }

    public override void OnLeave()
    {
    }

    public override void Update(float deltaTime)
    {
        mField.Battle.FighterMgr.FixedUpdate(deltaTime);
        if (!UIManager.Instance.IsDoingDialog)
        {
            // Each completed line advances to the next until the index reaches the array length.
            // After that it picks the script or End.
            if (mDialogIdx < mField.Battle.CurrentBattleInfo.dialog_post_battle.Length)
            {
                UIManager.Instance.PerformDialog(mField.Battle.CurrentBattleInfo.dialog_post_battle[mDialogIdx++]);
            }
            else if (!string.IsNullOrEmpty(mField.Battle.CurrentBattleInfo.script_post_battle))
            {
                ChangeState(LogicBattleFieldStateType.ScriptPostFighting);
            }
            else
            {
                ChangeState(LogicBattleFieldStateType.End);
            }
        }
    }
}

/// <summary>
/// Final state of a battle field. On a win with a next interlude of type SetToNextField, it runs
/// the surviving fighters forward for 1.5 seconds. On leaving, it disposes of the fallen fighters
/// and clears the field before the state becomes None.
/// </summary>
public class LogicBattleFieldStateEnd : LogicBattleFieldState
{
    /// <summary>
    /// Seconds left before leaving. It is only set on the run-forward path, so otherwise it keeps
    /// its previous value, which is zero for a newly created state, and the first Update then
    /// requests None.
    /// </summary>
    private float mWaitTime;
    /// <summary>
    /// Fighter manager cached on entry, so Update depends on OnEnter having run first.
    /// </summary>
    private FighterManager mFighterMgr;

    public LogicBattleFieldStateEnd(LogicBattleField field)
        : base(field, LogicBattleFieldStateType.End)
    {
    }

    public static LogicBattleFieldState Creator(LogicBattleField field)
    {
        return new LogicBattleFieldStateEnd(field);
    }

    public override void OnEnter()
    {
        mFighterMgr = mField.Battle.FighterMgr;
        // All three conditions must hold: a Win result, a non-null NextInterlude and the
        // SetToNextField type. Any other outcome skips the run-forward exit.
        if (mField.Result == LogicBattleField.FightingResult.Win && mField.Battle.BattleScene.NextInterlude != null && mField.Battle.BattleScene.NextInterlude.type == AutoInterludeType.AutoInterlude_SetToNextField)
        {
            List<Fighter> fighters = mField.Fighters;
            for (int i = 0; i < fighters.Count; i++)
            {
                // Only fighters that are both undisposed and alive are turned to face the field's
                // forward direction and set running.
                if (!fighters[i].IsDisposed && fighters[i].IsAlive)
                {
                    fighters[i].SetForwardToFieldForward();
                    fighters[i].RunForward();
                }
            }
            // Camera and UI changes are skipped in logic-only battles, but the wait time still
            // applies.
            if (!mField.Battle.IsLogicOnly)
            {
                BattleSystemNew.Instance.TransitionOutCamera();
                BattleSystemNew.Instance.HideBattleUI();
            }
            mWaitTime = 1.5f;
        }
    }

    public override void OnLeave()
    {
        // Walks every fighter the manager knows, not only this field's list. It notifies the
        // controllers of already-disposed fighters and disposes spawned fighters that are dead but
        // not yet disposed.
        List<Fighter> allFighters = mField.Battle.FighterMgr.AllFighters;
        foreach (Fighter item in allFighters)
        {
            // For a fighter that is already disposed, only its controller, if any, is told through
            // OnDisposed(true).
            if (item.IsDisposed && item.Ctrl != null)
            {
                item.Ctrl.OnDisposed(true);
            }
            else if (item.IsSpawned && !item.IsDisposed && !item.IsAlive)
            {
                item.Dispose(true);
            }
        }
        // The field's fighter list is cleared last, after the disposal pass has read the manager's
        // fighter list.
        mField.ClearFighter();
    }

    public override void Update(float deltaTime)
    {
        // Fighters keep simulating during the wait, so the run-forward motion plays out.
        mFighterMgr.FixedUpdate(deltaTime);

        mWaitTime -= deltaTime;
        // With a 1.5 second wait and 0.5 second frames, the third Update brings the timer to zero
        // and requests None.
        if (mWaitTime <= 0)
        {
            ChangeState(LogicBattleFieldStateType.None);
        }
    }
}

/// <summary>
/// Entered when fighting ends in failure. It keeps ticking fighters until every living fighter is
/// idle and settled, then moves to End.
/// </summary>
public class LogicBattleFieldStateFailed : LogicBattleFieldState
{
    public LogicBattleFieldStateFailed(LogicBattleField field)
        : base(field, LogicBattleFieldStateType.Failed)
    {
    }

    public static LogicBattleFieldState Creator(LogicBattleField field)
    {
        return new LogicBattleFieldStateFailed(field);
    }

    public override void OnEnter()
    {
    }

    public override void OnLeave()
    {
    }

    public override void Update(float deltaTime)
    {
        mField.Battle.FighterMgr.FixedUpdate(deltaTime);

        // Checked each frame, so End is requested on the first frame when the check passes.
        if (CheckAllFightersReady())
        {
            ChangeState(LogicBattleFieldStateType.End);
        }
    }

    /// <summary>
    /// Returns false as soon as a living fighter is not idle, or when AutoRunToFieldFightPosition
    /// returns true for an idle one. Dead fighters are ignored, and with no living fighters it
    /// returns true at once.
    /// </summary>
    private bool CheckAllFightersReady()
    {
        List<Fighter> fighters = mField.Fighters;
        for (int i = 0; i < fighters.Count; i++)
        {
            if (fighters[i].IsAlive)
            {
                // Because of short-circuit evaluation, AutoRunToFieldFightPosition is only called
                // for fighters that are alive and idle, with a 0.01 tolerance on each axis.
                if (!fighters[i].IsIdle || fighters[i].AutoRunToFieldFightPosition(Vector3.one * 0.01f))
                {
                    return false;
                }
            }
        }
        return true;
    }

}

/// <summary>
/// Main combat state. On entry it starts every fighter and the ultra casters and casts the scene
/// buffs. Each frame it advances skills and fighters until the field has a result, then maps that
/// result to Win or Failed, with a rule for timeouts.
/// </summary>
public class LogicBattleFieldStateFighting : LogicBattleFieldState
{
    public LogicBattleFieldStateFighting(LogicBattleField field) : base(field, LogicBattleFieldStateType.Fighting)
    {
    }

    public static LogicBattleFieldState Creator(LogicBattleField field)
    {
        return new LogicBattleFieldStateFighting(field);
    }

    public override void OnEnter()
    {
        if (!mField.Battle.IsLogicOnly)
        {
            BattleSystemNew.Instance.ShowBattleUI();
        }
        // Skill locks are reset on every entry into fighting, so no lock carries over from an
        // earlier fight.
        mField.Battle.SkillLockMgr.Reset();

        // When a recording is being replayed, the recorder processes the start-fighting record
        // instead of calling OnFightingStart on each field fighter directly.
        if (mField.Battle.IsPlayRecord)
        {
            mField.Battle.Recorder.ProcessFrameRecord(LogicBattleRecorder.RecordType.FighterStartFighting, null);
        }
        else
        {
            List<Fighter> fighters = mField.Fighters;
            for (int i = 0; i < fighters.Count; i++)
            {
                fighters[i].OnFightingStart();
            }
        }

        // Ultra casters are started in both live and replay modes. One that has not been spawned
        // yet is spawned at the origin facing forward before it is started.
        if (mField.Battle.FighterMgr.LeftUltraCaster != null)
        {
            if (!mField.Battle.FighterMgr.LeftUltraCaster.IsSpawned)
            {
                mField.Battle.FighterMgr.LeftUltraCaster.Spawn(Vector3.zero, Vector3.forward);
            }
            mField.Battle.FighterMgr.LeftUltraCaster.OnFightingStart();
        }
        if (mField.Battle.FighterMgr.RightUltraCaster != null)
        {
            if (!mField.Battle.FighterMgr.RightUltraCaster.IsSpawned)
            {
                mField.Battle.FighterMgr.RightUltraCaster.Spawn(Vector3.zero, Vector3.forward);
            }
            mField.Battle.FighterMgr.RightUltraCaster.OnFightingStart();
        }

        if (!mField.Battle.IsLogicOnly)
        {
            BattleSystemNew.Instance.OnFightingStart();
        }

        // scene buffs
        mField.Battle.FighterMgr.CastSceneBuffs();
    }

    public override void OnLeave()
    {
        // Ends the fight for every spawned, undisposed fighter the manager holds, then lets the
        // replay recorder check its state records.
        List<Fighter> allFighters = mField.Battle.FighterMgr.AllFighters;
        foreach (Fighter item in allFighters)
        {
            if (!item.IsDisposed && item.IsSpawned)
            {
                item.OnFightingEnd();
            }
        }
        if (mField.Battle.IsPlayRecord)
        {
            mField.Battle.Recorder.CheckStateRecords();
        }
    }

    public override void Update(float deltaTime)
    {
        // Skill locks advance before fighters, so fighters act this frame under the updated lock
        // state.
        mField.Battle.SkillLockMgr.Update(deltaTime);
        mField.Battle.FighterMgr.FixedUpdate(deltaTime);

        // Spawn points and the time limit only advance while no result has been decided.
        if (mField.Result == LogicBattleField.FightingResult.None)
        {
            mField.Scene.UpdateSpawnPoints(deltaTime);
            CheckTime();
        }

        // Result is tested again rather than reusing the first test, so a result set during the
        // time check skips the undead-count check.
        if (mField.Result == LogicBattleField.FightingResult.None)
        {
            mField.CheckFightingResultByUndeadCount();
        }

        // A result of None matches no case, so the state stays in Fighting and the same checks run
        // next frame.
        switch (mField.Result)
        {
            case LogicBattleField.FightingResult.Win:
                ChangeState(LogicBattleFieldStateType.Win);
                break;
            case LogicBattleField.FightingResult.Failed:
                ChangeState(LogicBattleFieldStateType.Failed);
                break;
            case LogicBattleField.FightingResult.Timeout:
                // On a timeout, the dungeon type decides whether the battle counts as a win.
                if (CheckIsWinOnTimeout())
                {
                    ChangeState(LogicBattleFieldStateType.Win);
                }
                else
                {
                    ChangeState(LogicBattleFieldStateType.Failed);
                }
                break;
        }
    }

    /// <summary>
    /// Times out when the fight has a limit and the elapsed time is strictly past it, so a time
    /// equal to the limit does not time out yet. Otherwise, when rendering to a texture and past
    /// the show remaining time, every living fighter on team side 1 kills itself.
    /// </summary>
    private void CheckTime()
    {
        if (!mField.UnlimitFightingTime && mField.FightingTime > mField.MaxFightingTime)
        {
            mField.OnTimeout();
        }
        else if (mField.Battle.IsShowToRenderTexture && mField.FightingTime > BattleShareData.ShowBattleOpt.mShowRemainTime)
        {
            foreach (Fighter item in mField.Fighters)
            {
                if (item.TeamSide == 1 && item.IsAlive)
                {
                    item.ProcessSelfKill();
                }
            }
        }
    }

    /// <summary>
    /// Collects the listed battle attributes for each fighter in the left group into a JSON array
    /// and writes it to the debug log.
    /// </summary>
    private void OutputLeftFighterRunningAttr()
    {
        JSONObject fighterAttrs = JSONObject.Create(JSONObject.Type.ARRAY);
        foreach (Fighter item in mField.Battle.FighterMgr.LeftGroup)
        {
            PlayerActorBattleAttr attr = item.ActorBattleAttr;
            JSONObject fighterAttr = new JSONObject();
            fighterAttr.AddField("id", item.Actor.ID);
            fighterAttr.AddField("life", attr.life);
            fighterAttr.AddField("lifesteal", attr.life_steal);
            fighterAttr.AddField("atk", attr.attack);
            fighterAttr.AddField("matk", attr.magic_attack);
            fighterAttr.AddField("def", attr.defense);
            fighterAttr.AddField("mdef", attr.magic_defense);
            fighterAttr.AddField("pen", attr.penetration);
            fighterAttr.AddField("mpen", attr.magic_penetration);
            fighterAttr.AddField("accu", attr.accuracy);
            fighterAttr.AddField("crit", attr.critical);
            fighterAttr.AddField("dodge", attr.dodge);
            fighterAttrs.Add(fighterAttr);
        }
        Log.D("left fighter running attr : {0}", fighterAttrs);
    }

    /// <summary>
    /// Same as the left-side output, but for the right group.
    /// </summary>
    private void OutputRightFighterRunningAttr()
    {
        JSONObject fighterAttrs = JSONObject.Create(JSONObject.Type.ARRAY);
        foreach (Fighter item in mField.Battle.FighterMgr.RightGroup)
        {
            PlayerActorBattleAttr attr = item.ActorBattleAttr;
            JSONObject fighterAttr = new JSONObject();
            fighterAttr.AddField("id", item.Actor.ID);
            fighterAttr.AddField("life", attr.life);
            fighterAttr.AddField("lifesteal", attr.life_steal);
            fighterAttr.AddField("atk", attr.attack);
            fighterAttr.AddField("matk", attr.magic_attack);
            fighterAttr.AddField("def", attr.defense);
            fighterAttr.AddField("mdef", attr.magic_defense);
            fighterAttr.AddField("pen", attr.penetration);
            fighterAttr.AddField("mpen", attr.magic_penetration);
            fighterAttr.AddField("accu", attr.accuracy);
            fighterAttr.AddField("crit", attr.critical);
            fighterAttr.AddField("dodge", attr.dodge);
            fighterAttrs.Add(fighterAttr);
        }
        Log.D("right fighter running attr : {0}", fighterAttrs);
    }

    /// <summary>
    /// Exp and gold resource dungeons always win on timeout, and dungeon types not handled below
    /// always lose. Dungeon type 8 compares the teams' remaining health fractions.
    /// </summary>
    private bool CheckIsWinOnTimeout()
    {
        if (mField.Battle.DungeonType == (int)BattleDungeonType.ExpResource || mField.Battle.DungeonType == (int)BattleDungeonType.GoldResource)
        {
            return true;
        }
        else if (mField.Battle.DungeonType == 8)
        {
            float leftHpTotal = 0;
            float leftMaxHpTotal = 0;
            float rightHpTotal = 0;
            float rightMaxHpTotal = 0;
            // Side 0 counts as left, and every other side counts as right. All fighters the
            // manager holds are included, whether alive or not.
            foreach (Fighter item in mField.Battle.FighterMgr.AllFighters)
            {
                if (item.TeamSide == 0)
                {
                    leftHpTotal += item.Life;
                    leftMaxHpTotal += item.MaxLife;
                }
                else
                {
                    rightHpTotal += item.Life;
                    rightMaxHpTotal += item.MaxLife;
                }
            }
            // Left life 300 of 1000 against right life 200 of 1000 gives 0.3 > 0.2, so it is a
            // win. Equal fractions lose because the comparison is strict.
            return leftHpTotal / leftMaxHpTotal > rightHpTotal / rightMaxHpTotal;
        }
        else
        {
            return false;
        }
    }
}
