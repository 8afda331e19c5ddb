/*
 * Runs a fighter's skill system one logic frame at a time. It counts down per-type and shared
 * cooldowns, starts a skill in OnEnter, steps through the skill's frame events in UpdateFrame and
 * tears the skill down in OnLeave. Attack events go to PerformAttackInfo, which either hands a
 * bullet to the bullet manager or resolves hit targets and queues hits for ProcessHitFighter.
 * TrySelect and PredictTargets share TargetFighter and mPredictHitFighters, and a predicted target
 * list replaces range checks for every later non-bullet attack of the same skill. Update is the
 * per-frame entry point, and an OnLeave requested during Update is deferred until the frame loop
 * has finished.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 技能状态数据，战斗单位通过这个类控制技能系统。
/// </summary>
public class FighterSkillStateData
{
    /// <summary>
    /// 是否已销毁。
    /// </summary>
    public bool IsDisposed { get; private set; }

    /// <summary>
    /// 子弹管理组件。
    /// </summary>
    public BulletManager BulletMgr { get { return mBulletMgr; } }

    /// <summary>
    /// 通用技能cd。
    /// </summary>
    public float CommonCd { get { return mCommonCd; } }

    /// <summary>
    /// 技能是否正常结束。
    /// </summary>
    public bool IsNormalEnd { get { return mIsNormalEnd; } }

    /// <summary>
    /// 当前正在播放的技能。
    /// </summary>
    public BaseSkill Skill { get { return mSkill; } }

    /// <summary>
    /// 技能命中范围。
    /// </summary>
    public SkillHitRange HitRange { get { return mSkillHitRange; } }

    /// <summary>
    /// 当前技能播放帧。
    /// </summary>
    public int Frame { get { return mFrame; } }

    /// <summary>
    /// 各个类型技能的cd。
    /// </summary>
    public float[] SkillCds { get { return mSkillCds; } }

    /// <summary>
    /// 战斗统计。
    /// </summary>
    public FighterStatistics Statistics { get { return mStatistics; } }

    private Fighter mFighter;       // 技能所属的战斗单位。
    /// <summary>
    /// Used only as the random source when a buff forces random target selection.
    /// </summary>
    private LogicBattle mBattle;
    private float mCommonCd;        // 通用技能cd。
    /// <summary>
    /// Indexed by skill type id 0 to 5. Update lowers every slot each frame without clamping, so an
    /// expired cooldown keeps going below zero until OnEnter or a clear resets it.
    /// </summary>
    private float[] mSkillCds = new float[6];  // 各个类型技能的cd。
    private BulletManager mBulletMgr;
    private BaseSkill mSkill;       // 当前正在播放的技能。
    /// <summary>
    /// Cached when the skill starts; PerformAttackInfo reads manaGain and rageGain from it on every
    /// attack.
    /// </summary>
    private SkillAttributeData mAttribute; // 当前正在播放的技能属性。
    private SkillData mSkillInfo;   // 当前正在播放的技能静态数据。
    private bool mIsPlaying;        // 是否正在播放技能。
    private bool mIsNormalEnd;      // 技能是否正常结束。
    private int mFrame;             // 当前技能播放帧。
    /// <summary>
    /// Index of the next frame event not yet processed. It only moves forward during one playback
    /// and is reset to zero in OnEnter.
    /// </summary>
    private int mEventIdx;          // 技能帧事件序号。
    private List<int> mTriggeredEffects;   // 触发的特效实例id。技能结束时需要清掉这些特效。
    /// <summary>
    /// Holds attacks that repeat until their frame delay has passed. It is drained at the start of
    /// each UpdateFrame and emptied in OnLeave, so repeats never carry over into the next skill.
    /// </summary>
    private FrameDelayManager<SkillActionAttackInfo> mDelayAttackInfo;  // 延迟的攻击。
    private FrameDelayManager<SkillHitFighterInfo> mDelayHitFighterInfo;  // 延迟的伤害计算。
    /// <summary>
    /// When non-null, GetBeHitFightersByAttackInfo returns this list for every non-bullet attack of
    /// the current skill. It is set by PredictTargets and cleared in OnEnter, in OnLeave and at the
    /// start of each new prediction.
    /// </summary>
    private List<Fighter> mPredictHitFighters;  // 预判的受击目标。
    /// <summary>
    /// A reused buffer for single-target hit results, so a list returned by one call is overwritten
    /// by the next call.
    /// </summary>
    private List<Fighter> mTempHitFighters;  // 命中判定缓存。

    private SkillMoveProcessor mSkillMoveProcessor; // 技能移动逻辑处理器
    private SkillHitRange mSkillHitRange; // 技能命中范围

    private FighterStatistics mStatistics;    // 战斗统计。

    /// <summary>
    /// Set by an event only when a Ctrl exists. While it is set, it is copied into every hit that
    /// ProcessHitFighter applies.
    /// </summary>
    private SkillActionFrameEvent mFixHurtWordPositionEvt;  // 战斗中技能飘字固定坐标事件。

    /// <summary>
    /// Sum of the rage gained by the current skill in PerformAttackInfo. OnLeave reports it for
    /// skill types above 3.
    /// </summary>
    private int mSkillRageGet;
    /// <summary>
    /// Reset in OnEnter, so the attack buff roll that does not follow the skill happens only on the
    /// first attack event of each skill.
    /// </summary>
    private bool mHasPerformAttackEvent = false;    // 是否已经产生过一次伤害。

    /// <summary>
    /// While Update runs, an OnLeave call only sets mQuiting. Update then completes the leave after
    /// UpdateFrame, so the event loop, the delay queues and mSkill are not cleared in the middle of
    /// an iteration.
    /// </summary>
    private bool mUpdating = false;
    private bool mQuiting = false;

    /// <summary>
    /// Both delay managers call back into this object, so delayed attacks run through
    /// PerformAttackInfo and delayed hits through ProcessHitFighter for this same fighter.
    /// </summary>
    public FighterSkillStateData(Fighter fighter)
    {
        mFighter = fighter;
        mBattle = mFighter.Battle;
        mTriggeredEffects = new List<int>();
        mDelayAttackInfo = new FrameDelayManager<SkillActionAttackInfo>(PerformAttackInfo);
        mDelayHitFighterInfo = new FrameDelayManager<SkillHitFighterInfo>(ProcessHitFighter);
        mSkillMoveProcessor = new SkillMoveProcessor(fighter);
        mSkillHitRange = new SkillHitRange();
        mBulletMgr = new BulletManager();

        // The statistics object is looked up once from the battle and reused for every skill entry
        // and every hit.
        mStatistics = mFighter.Battle.BattleStatistics.GetFighterStatistics(mFighter);
    }

    /// <summary>
    /// 获取指定技能类型的剩余cd。
    /// </summary>
    public float GetCd(int skillTypeId)
    {
        // Types below 4 also wait on the shared cooldown, so the larger of the two wins. For
        // example, with a type-2 cooldown of 1.5 and a shared cooldown of 3, the result is 3. A
        // type-4 or type-5 skill reports only its own slot.
        return skillTypeId >= 4 ? mSkillCds[skillTypeId] : Mathf.Max(mSkillCds[skillTypeId], mCommonCd);
    }
    /// <summary>
    /// 当前技能目标。
    /// </summary>
    public Fighter TargetFighter { get; private set; }

    /// <summary>
    /// 战场开始时调用。
    /// </summary>
    public void OnFightingStart()
    {
        // Only fighters with a positive NpcId get the two NPC buffs, and a buff id of zero or less
        // is skipped.
        if(mFighter.NpcId > 0)
        {
            if (mFighter.Actor.NpcData.buffId0 > 0)
                mFighter.CastBuff(null, mFighter.Actor.NpcData.buffId0);
            if (mFighter.Actor.NpcData.buffId1 > 0)
                mFighter.CastBuff(null, mFighter.Actor.NpcData.buffId1);
        }
        if (mFighter.Actor.Gem != null && mFighter.Actor.Gem.BuffID != null)
        {
            
            // Every gem buff id is cast with no source skill and no filtering of zero ids.
            foreach (var id in mFighter.Actor.Gem.BuffID)
            {
                mFighter.CastBuff(null, id);
            }
        }
        if (mFighter.Actor.BadgeItem != null)
        {
            // The badge's own buff is cast with the badge item as an extra argument, while its
            // enchant buff is cast without it.
            if (mFighter.Actor.BadgeItem.BuffID > 0)
                mFighter.CastBuff(null, mFighter.Actor.BadgeItem.BuffID, mFighter.Actor.BadgeItem);
            if (mFighter.Actor.BadgeItem.EnchantItem != null)
            {
                if (mFighter.Actor.BadgeItem.EnchantItem.BuffID > 0)
                {
                    mFighter.CastBuff(null, mFighter.Actor.BadgeItem.EnchantItem.BuffID);
                }
            }
        }
   
        // Book buffs are cast one by one, in list order.
        if (mFighter.Actor.BookBuff != null)
            foreach (var id in mFighter.Actor.BookBuff)
            {
                mFighter.CastBuff(null, id);
            }

        // 统一处理装备附魔。
        if (mFighter.Actor.EquipmentNew != null)
        {
            // Enchant buff levels are summed across all equipment and each buff id is cast once
            // with the total. For example, buff 101 at level 2 on one item and level 3 on another
            // becomes a single cast at level 5. Key 0 is skipped.
            Dictionary<int, int> buffLevels = new Dictionary<int, int>();
            for (int i = 0; i < mFighter.Actor.EquipmentNew.Count; i++)
            {
                if (mFighter.Actor.EquipmentNew[i] != null && mFighter.Actor.EquipmentNew[i].EnchantData != null
                    && mFighter.Actor.EquipmentNew[i].EnchantData.BuffLevelDic != null)
                {
                    foreach (var kv in mFighter.Actor.EquipmentNew[i].EnchantData.BuffLevelDic)
                    {
                        if (kv.Key == 0)
                            continue;
                        if (!buffLevels.ContainsKey(kv.Key))
                        {
                            buffLevels.Add(kv.Key, kv.Value);
                        }
                        else
                        {
                            buffLevels[kv.Key] += kv.Value;
                        }
                    }
                }
            }
            foreach (var kv in buffLevels)
            {
                mFighter.CastBuff(null, kv.Key, null, kv.Value);
            }
        }

        // The shared cooldown starts at zero, and each enabled slot starts at its initCd. The slot
        // index i is used directly as the cooldown index, so FightSkills is expected to fit the
        // six cooldown slots.
        mCommonCd = 0;
        for (int i = 0; i < mFighter.FightSkills.Length; i++)
        {
            BaseSkill skill = mFighter.FightSkills[i];
            if (skill != null && skill.IsEnabled)
            {
                mSkillCds[i] = skill.SkillAttributeData.initCd;
                if (skill.IsPassiveSkill)
                {
                    // Passive skills start right away through DoSkill, which reaches OnEnter with
                    // a cooldown already set.
                    mFighter.DoSkill(i);
                }
            }
        }
        // A ghost fighter receives its relive buff at battle start.
        if (mFighter.IsGhost)
        {
            mFighter.CastBuff(null, mFighter.GhostReliveBuffId);
        }
        // The loop is inclusive, so a fighter with Star 2 gets the soul buffs of tiers 0, 1 and 2.
        // A tier with no buff array is skipped.
        for (int i = 0; i <= mFighter.Actor.Star; i++)
        {
            int[] buffs = SoulInfo.Instance.GetBuff(mFighter.Actor.ID, i);
            if (buffs != null)
            {
                for (int j = 0; j < buffs.Length; j++)
                {
                    mFighter.CastBuff(null, buffs[j]);
                }
            }
        }
    }

    public void OnRelive()
    {
        // Only a ghost whose ghost skill exists and is enabled is forced idle before that skill
        // starts, which cuts off whatever it was doing before.
        if (mFighter.IsGhost && mFighter.GetSkillByType((int)SkillType.ST_Ghost) != null && mFighter.GetSkillByType((int)SkillType.ST_Ghost).IsEnabled)
        {
            mFighter.ForceIdle();
            mFighter.DoSkill((int)SkillType.ST_Ghost);
        }
    }

    /// <summary>
    /// 清除所有cd。
    /// </summary>
    public void ClearAllCd()
    {
        for (int i = 0; i < mSkillCds.Length; i++)
        {
            mSkillCds[i] = 0;
        }
        mCommonCd = 0;
    }

    /// <summary>
    /// Clears one type's cooldown, and for types below ST_Common it also clears the shared
    /// cooldown.
    /// </summary>
    public void ClearCd(int skillType)
    {
        if (mSkillCds[skillType] > 0)
            mSkillCds[skillType] = 0;
        if (skillType < (int)SkillType.ST_Common)
            mCommonCd = 0;
    }

    public void Dispose()
    {
        // Calling this more than once does nothing after the first call. Once IsDisposed is set,
        // Update returns at once.
        if (IsDisposed)
        { return; }

        IsDisposed = true;

        mBulletMgr.Clear();

        mFighter = null;
        mBattle = null;
        mSkill = null;
        mAttribute = null;
        mSkillInfo = null;
        mTriggeredEffects = null;
        mDelayAttackInfo = null;
        mDelayHitFighterInfo = null;
        mPredictHitFighters = null;
        mTempHitFighters = null;
        mSkillMoveProcessor = null;
        mSkillHitRange = null;
        mStatistics = null;
    }

    /// <summary>
    /// 获得下一个伤害帧事件。
    /// </summary>
    public SkillActionFrameEvent GetNextAttackEvent()
    {
        if (!mIsPlaying)
        { return null; }
        // The scan starts at mEventIdx, so attack events already processed are never returned. It
        // returns null when no skill is playing or no attack event remains.
        for (int i = mEventIdx; i < mSkill.ActionFrameEvents.Length; i++)
        {
            if (mSkill.ActionFrameEvents[i].eventType == SkillActionFrameEventType.FE_Attack)
            {
                return mSkill.ActionFrameEvents[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 开始播放技能。
    /// </summary>
    /// <param name="skill"></param>
    public void OnEnter(BaseSkill skill)
    {
        // A second OnEnter while a skill plays is ignored. OnLeave must finish before a new skill
        // can start.
        if (mIsPlaying)
        { return; }

        // 切换到放技能状态
        mSkill = skill;
        mAttribute = skill.SkillAttributeData;
        mSkillInfo = skill.SkillDataInfo;
        mIsPlaying = true;
        // The type's cooldown restarts from the full cd at the moment of entry, not when the skill
        // ends.
        mSkillCds[skill.SkillTypeID] = skill.SkillAttributeData.cd;

        if (!skill.IsPassiveSkill)
        {
            // 先通用技能CD
            if (mCommonCd < skill.SkillAttributeData.globalCd)
            {
                // The shared cooldown is only ever raised. With a current value of 0.5 and a
                // globalCd of 1, it becomes 1. With a current value of 2, it stays at 2.
                mCommonCd = skill.SkillAttributeData.globalCd;
            }
        }

        mIsNormalEnd = false;
        mFrame = 0;
        mEventIdx = 0;
        mPredictHitFighters = null;
        mFixHurtWordPositionEvt = null;

        mSkillRageGet = 0;

        // For skill type 5 this fighter is set as the solo fighter. Every fighter is snapped back
        // to its fight position, and every other fighter is forced idle before the caster is
        // placed.
        if (mSkill.SkillTypeID == 5)
        {
            mFighter.FighterMgr.SetSoloFighter(mFighter);
            // 如果使用的是大招，则对方留空的站位被顶掉，回到原地。
            List<Fighter> allFighter = mFighter.FighterMgr.Fighters;
            for (int i = 0; i < allFighter.Count; i++)
            {
                allFighter[i].ForceSetFightPosition();
                if (allFighter[i] != mFighter)
                {
                    allFighter[i].ForceIdle();
                }
            }
            mFighter.SetPositionAndForwardBeforeCastUltra();
            // Targets are chosen after the caster is repositioned, and prediction runs after that
            // because hit-range resolution uses TargetFighter.
            ReSelectTarget();
            PredictTargets();

        }
        else
        {
            ReSelectTarget();
        }

        // The caster faces its target, or faces the field's forward direction when no target is
        // chosen, which happens for example with position-type skills.
        if (TargetFighter != null)
        {
            mFighter.LookAt(TargetFighter.Position);
        }
        else
        {
            mFighter.SetForwardToFieldForward();
        }

        if (mFighter.Ctrl != null) mFighter.Ctrl.OnEnterSkill(mSkill);

        if (!skill.IsPassiveSkill)
        {
            // Skill locks are applied per team side, and only for non-passive skills.
            mFighter.Battle.SkillLockMgr.Lock(mFighter.TeamSide, mSkill.SkillLocks);
        }

        // Mana cost is scaled by the consume-mana buff and rounded. For example, a cost of 100
        // with a buff value of -0.2 takes 80 mana.
        mFighter.StateData.Mana -= Mathf.RoundToInt(mSkill.ManaCost * (1f + mFighter.GetBuffPercentValue(Buff_Function_Type.Consume_Mana_Change)));
        mFighter.StateData.Rage -= mSkill.RageCost;

        mHasPerformAttackEvent = false;
        mStatistics.OnEnterSkill(mFighter, skill.SkillTypeID);

        // Recording only happens outside replay playback. Manual skills are recorded per fighter
        // unless the fighter is the ultra caster, and an ultra skill by the ultra caster is
        // recorded per team side instead.
        if (!mFighter.Battle.IsPlayRecord && skill.IsManualSkill && !mFighter.IsUltraCaster)
        {
            mFighter.Battle.Recorder.RecordFighterSkill(mFighter, mSkill.SkillTypeID);
        }
        if (!mFighter.Battle.IsPlayRecord && mFighter.IsUltraCaster && skill.SkillTypeID == (int)SkillType.ST_Ultra)
        {
            mFighter.Battle.Recorder.RecordUltraSkill(mFighter.TeamSide);
        }

        // Buffs are told about the skill last, after costs, locks and recording are done.
        mFighter.BuffMgr.OnStartSkill(mSkill);  // 先通知buff技能开始。
    }

    /// <summary>
    /// 每逻辑帧更新一次技能状态。
    /// </summary>
    public void Update(float deltaTime)
    {
        if (IsDisposed)
        { return; }

        mUpdating = true;

        // 更新冷却
        mCommonCd -= deltaTime * mFighter.AttackCDRate;
        // Cooldowns drop by deltaTime scaled by AttackCDRate. For example, a 0.1-second frame at
        // rate 1.5 removes 0.15 from every slot.
        for (int i = 0; i < mSkillCds.Length; i++)
        {
            mSkillCds[i] -= deltaTime * mFighter.AttackCDRate;
        }

        // Bullets update even when no skill is playing, so bullets in flight keep moving after
        // their skill has ended.
        mBulletMgr.Update(deltaTime);

        if (mIsPlaying)
        {
            // Skill movement advances before the frame events of this frame are processed.
            mSkillMoveProcessor.Update(deltaTime);

            // 帧循环。
            UpdateFrame();
        }

        mUpdating = false;
        // This completes an OnLeave that was requested during the frame loop, after mUpdating has
        // been cleared so the call is not deferred again.
        if (mQuiting)
        {
            OnLeave();
        }
    }

    /// <summary>
    /// 停止播放技能。
    /// </summary>
    public void OnLeave()
    {
        // Leaving when no skill is playing does nothing, so repeated calls are harmless.
        if (!mIsPlaying)
        {
            return;
        }

        if (mUpdating)
        {
            mQuiting = true;
            return;
        }

        mQuiting = false;

        // 清理特效。
        for (int i = 0; i < mTriggeredEffects.Count; i++)
        {
            // Every effect instance started by this skill is removed, including effects that would
            // otherwise keep playing after the skill.
            EffectManager.Instance.RemoveEffectByInstanceID(mTriggeredEffects[i]);
        }
        mTriggeredEffects.Clear();

        // 清理延迟处理队列
        mDelayAttackInfo.Clear();
        // Pending repeated attacks and staggered hits are dropped, so hits that have not come due
        // yet never land.
        mDelayHitFighterInfo.Clear();

        mPredictHitFighters = null;

        // Type 5 undoes its solo mode. Both groups are snapped back to their fight positions, and
        // the ultra caster returns to its idle spot.
        if (mSkill.SkillTypeID == 5)
        {
            mFighter.FighterMgr.SetSoloFighter(null);

            // 如果使用的是大招，则对方留空的站位被顶掉，回到原地。
            foreach (var item in mFighter.FighterMgr.LeftGroup)
            {
                item.ForceSetFightPosition();
            }
            foreach (var item in mFighter.FighterMgr.RightGroup)
            {
                item.ForceSetFightPosition();
            }
            if (mFighter.IsUltraCaster)
            {
                mFighter.SetPosition(mFighter.GetUltraCasterIdlePosition());
            }
        }

        // Called with option 0, which makes every fighter visible again after any HideFighters
        // event.
        ShowFighters();

        if (mFighter.Ctrl != null)
        {
            // Rage gained by the skill is reported only for skill types above 3.
            if (mSkill != null && mSkill.SkillTypeID > 3)
            {
                mFighter.Ctrl.NotifyAddRage(mSkillRageGet, AddRageType.Skill, mSkill.SkillName);
            }
            mFighter.Ctrl.OnLeaveSkill(mSkill);
        }
        // The skill reference is cleared only after OnLeaveSkill, so the controller still receives
        // the finished skill.
        mIsPlaying = false;

        mSkill = null;
        mAttribute = null;
        mSkillInfo = null;
        TargetFighter = null;
        mFixHurtWordPositionEvt = null;
    }

    /// <summary>
    /// 帧循环。
    /// </summary>
    void UpdateFrame()
    {
        // 更新伤害计算队列
        mDelayAttackInfo.Update();
        // Queued attacks and hits that have come due run before this frame's new events.
        mDelayHitFighterInfo.Update();

        if (mSkill == null || mSkill.ActionFrameEvents == null)
        {
            Log.E("fighter {0}, skill id {1}, action frame events null!", mFighter.Id, mSkill != null ? mSkill.Id : 0);
        }
        // Events are expected to be sorted by actionFrame. Every event at or before mFrame runs in
        // order. For example, with events at frames 0, 0 and 3, frame 0 runs the first two and
        // frame 3 runs the third. Once mIsNormalEnd is set, no further events run.
        while (mEventIdx < mSkill.ActionFrameEvents.Length && !mIsNormalEnd)
        {
            if (mSkill.ActionFrameEvents[mEventIdx].actionFrame > mFrame)
            {
                break;
            }
            ProcessEvent(mSkill.ActionFrameEvents[mEventIdx++]);

            // An event can end the skill. If OnLeave has already run, mIsPlaying is false and the
            // loop stops.
            if (!mIsPlaying)
            {
                // ProcessEvent可能导致技能被强制停止，此时不继续执行。
                break;
            }
        }

        // Running out of events counts as a normal end, just like an explicit FE_Skill_End event.
        if (!mIsNormalEnd && mIsPlaying && mEventIdx >= mSkill.ActionFrameEvents.Length)
        {
            mIsNormalEnd = true;
        }

        // The frame counter advances after the events run, so the first update handles frame 0.
        mFrame++;
    }

    /// <summary>
    /// 执行帧事件。
    /// </summary>
    void ProcessEvent(SkillActionFrameEvent frameEv)
    {
        // Sound, effect, camera and scaling events only run when the fighter has a Ctrl. Attacks,
        // moves, buffs and ending events run either way.
        switch (frameEv.eventType)
        {
            case SkillActionFrameEventType.FE_PlaySound:
                if (mFighter.Ctrl != null)
                {
                    // Each string parameter of the event is played as its own sound.
                    for (int i = 0; i < (int)frameEv.ParamCount; i++)
                    {
                        MusicMgr.Instance.PlaySound(frameEv.GetStr(i));
                    }
                }
                break;
            case SkillActionFrameEventType.FE_HideNode:
                if (mFighter.Ctrl != null)
                {
                    mFighter.Ctrl.SwitchNode(frameEv.GetStr("node"), (int)frameEv.GetN("frame"), (frameEv.GetN("show") != 0));
                }
                break;
            case SkillActionFrameEventType.FE_ScaleTime:
                if (mFighter.Ctrl != null)
                {
                    // Scale and fade speeds are stored in ten-thousandths and time in
                    // milliseconds. For example, a scale of 5000 becomes 0.5.
                    BattleSystemNew.Instance.DoScaleTime(frameEv.GetN("scale") / 10000f, frameEv.GetN("time") / 1000f,
                        frameEv.GetN("fadeinspeed") / 10000f, frameEv.GetN("fadeoutspeed") / 10000f);
                }
                break;
            case SkillActionFrameEventType.FE_PlayEffect:
                if (mFighter.Ctrl != null)
                {
                    for (int i = 0; i < (int)frameEv.ParamCount; i++)
                    {
                        // Only non-negative instance ids are stored for cleanup in OnLeave.
                        int insId = EffectManager.Instance.PlayEffect((int)frameEv.GetN(i), mFighter, TargetFighter);
                        if (insId >= 0)
                        {
                            mTriggeredEffects.Add(insId);
                        }
                    }
                }
                break;
            case SkillActionFrameEventType.FE_PlayUnscaleTimeEffect:
                if (mFighter.Ctrl != null)
                {
                    for (int i = 0; i < (int)frameEv.ParamCount; i++)
                    {
                        int insId = EffectManager.Instance.PlayEffect((int)frameEv.GetN(i), mFighter, TargetFighter, null, true);
                        if (insId >= 0)
                        {
                            mTriggeredEffects.Add(insId);
                        }
                    }
                }
                break;
            case SkillActionFrameEventType.FE_PlayEffectEx:
                if (mFighter.Ctrl != null)
                {
                    int insId = EffectManager.Instance.PlayEffect((int)frameEv.GetN("effect"),
                        mFighter,
                        TargetFighter,
                        null,
                        (frameEv.GetN("unscale") != 0),
                        (frameEv.GetN("floor") != 0),
                        (int)frameEv.GetN("looktype"),
                        (frameEv.GetN("unmirror") == 0));
                    if (insId >= 0)
                    {
                        mTriggeredEffects.Add(insId);
                    }
                }
                break;
            // An attack with a repeat count above 1 queues the same attack object repeatCount
            // times at multiples of repeatIntervalFrame. For example, a count of 3 with an
            // interval of 4 gives delays of 0, 4 and 8. A count of 1 or less runs once,
            // immediately.
            case SkillActionFrameEventType.FE_Attack:
                SkillActionAttackInfo attackInfo = frameEv.CreateAttackInfo();
                attackInfo.hasCombo = false;

                if (attackInfo.repeatCount > 1)
                {
                    for (int i = 0; i < attackInfo.repeatCount; i++)
                    {
                        mDelayAttackInfo.Add(attackInfo, attackInfo.repeatIntervalFrame * i);
                    }
                }
                else
                {
                    PerformAttackInfo(attackInfo);
                }
                break;
            case SkillActionFrameEventType.FE_Move:
                // The move follows TargetFighter as it is at the moment of the event.
                mSkillMoveProcessor.Start(frameEv.CreateMoveInfo(), TargetFighter);
                break;
            case SkillActionFrameEventType.FE_Summon:
                break;
            case SkillActionFrameEventType.FE_Buff:
                // Each numeric parameter is a buff id, cast with the current skill as its source.
                for (int i = 0; i < (int)frameEv.ParamCount; i++)
                {
                    mFighter.CastBuff(mSkill, (int)frameEv.GetN(i));
                }
                break;
            // Shake offsets are given in hundredths and time in milliseconds.
            case SkillActionFrameEventType.FE_ShakeCamera:
                // 镜头抖动
                if (mFighter.Ctrl != null && BattleCamera.Instance != null)
                    BattleCamera.Instance.Shake(
                        frameEv.GetN("leftright") / 100f,
                        frameEv.GetN("updown") / 100f,
                        frameEv.GetN("forwardbackward") / 100f,
                        frameEv.GetN("time") / 1000f,
                        frameEv.GetN("cycle"));
                break;
            case SkillActionFrameEventType.FE_EnterSoloMode:
                break;
            case SkillActionFrameEventType.FE_LeaveSoloMode:
                break;
            // Times are in milliseconds and scale is in ten-thousandths.
            case SkillActionFrameEventType.FE_ScaleCaster:
                // 放大或缩小自己
                if (mFighter.Ctrl != null)
                {
                    mFighter.Ctrl.StartScale(
                        frameEv.GetN("intime") / 1000f,
                        frameEv.GetN("scale") / 10000f,
                        frameEv.GetN("time") / 1000f,
                        frameEv.GetN("outtime") / 1000f);
                }
                break;
            case SkillActionFrameEventType.FE_ChangeCamera:
                // 镜头
                if (mFighter.Ctrl != null && BattleCamera.Instance != null)
                    BattleCamera.Instance.PerformSkillCamera(mFighter, TargetFighter, frameEv.CreateCameraInfo());
                break;
            case SkillActionFrameEventType.FE_PlayPrefab:
                // 播放资源全屏特效
                if (mFighter.Ctrl != null)
                {
                    mFighter.Ctrl.PlayFullScreenEffect(
                        frameEv.GetStr("prefabname"),
                        frameEv.GetN("time") / 1000f,
                        (frameEv.GetN("follow") != 0),
                        (frameEv.GetN("hideself") != 0));
                }
                break;
            // The duration is in milliseconds and is converted to seconds.
            case SkillActionFrameEventType.FE_Unbeatable:
                // 设置自己不可被击败时间，刀枪不入
                mFighter.StartUnbeatable(frameEv.GetN(0) / 1000f);
                break;
            case SkillActionFrameEventType.FE_SetDownSpeed:
                break;
            case SkillActionFrameEventType.FE_Change_Face:
                if (mFighter.Ctrl != null)
                {
                    mFighter.Ctrl.SetFaceLook((AvatarFaceLook)(int)frameEv.GetN(0));
                }
                break;
            case SkillActionFrameEventType.FE_Change_Camera_Weight:
                break;
            case SkillActionFrameEventType.FE_PlayRepeatSound:
                if (mFighter.Ctrl != null)
                {
                    MusicMgr.Instance.PlayRepeatBattleSound(frameEv.GetStr("sound"), 0.001f * frameEv.GetN("time"), 0.001f * frameEv.GetN("interval"));
                }
                break;
            case SkillActionFrameEventType.FE_PauseFighters:
                break;
            case SkillActionFrameEventType.FE_ResumeFighters:
                break;
            case SkillActionFrameEventType.FE_HideFighters:
                // The first parameter chooses which fighters to hide, as handled in HideFighters.
                HideFighters((int)frameEv.GetN(0));
                break;
            case SkillActionFrameEventType.FE_ShowFighters:
                ShowFighters();
                break;
            case SkillActionFrameEventType.FE_DisableFighters:
                break;
            case SkillActionFrameEventType.FE_EnableFighters:
                break;
            case SkillActionFrameEventType.FE_HideScene:
                if (mFighter.Ctrl != null && BattleCamera.Instance != null)
                    BattleCamera.Instance.HideScene();
                break;
            case SkillActionFrameEventType.FE_ShowScene:
                if (mFighter.Ctrl != null && BattleCamera.Instance != null)
                    BattleCamera.Instance.ShowScene();
                break;
            case SkillActionFrameEventType.FE_DisableScene:
                if (mFighter.Ctrl != null && BattleCamera.Instance != null)
                    BattleCamera.Instance.DisableScene();
                break;
            case SkillActionFrameEventType.FE_EnableScene:
                if (mFighter.Ctrl != null && BattleCamera.Instance != null)
                    BattleCamera.Instance.EnableScene();
                break;
            case SkillActionFrameEventType.FE_UseCameraAction:
                if (mFighter.Ctrl != null && BattleCamera.Instance != null)
                {
                    // Only camera action type 0, which plays an animation on the caster, is
                    // handled.
                    int type = (int)frameEv.GetN("type");
                    if (type == 0)
                    {
                        BattleCamera.Instance.PlayFbxAnim(mFighter.Ctrl.gameObject,
                            frameEv.GetStr("name"),
                            frameEv.GetN("fov"),
                            frameEv.GetStr("cameranode"),
                            frameEv.GetStr("targetnode"),
                            frameEv.GetN("smoothin") != 0);
                    }
                }
                break;
            case SkillActionFrameEventType.FE_StopCameraAction:
                if (mFighter.Ctrl != null && BattleCamera.Instance != null)
                {
                    BattleCamera.Instance.StopFbxAnim();
                }
                break;
            case SkillActionFrameEventType.FE_Weapon_Rotate_To_Target:
                if (mFighter.Ctrl != null && TargetFighter != null && TargetFighter.Ctrl != null)
                {
                    mFighter.Ctrl.StartRotateObject(frameEv.GetStr("node"),
                        TargetFighter.Ctrl.transform,
                        frameEv.GetN("speed") / 100f,
                        (int)frameEv.GetN("forward"),
                        (int)frameEv.GetN("up"));
                }
                break;
            case SkillActionFrameEventType.FE_Weapon_Restore_Rotation:
                if (mFighter.Ctrl != null)
                {
                    mFighter.Ctrl.StopRotateObject(frameEv.GetStr("node"));
                }
                break;
            case SkillActionFrameEventType.FE_Disable_Attack_Shake:
                break;
            case SkillActionFrameEventType.FE_Focus_Fighter:

                if (mFighter.Ctrl != null && BattleCamera.Instance != null)
                {
                    // A targettype of 0 locks the camera on the caster. Any other value locks it
                    // on the target, but only when that target exists and has a Ctrl.
                    if (frameEv.GetN("targettype") == 0)
                    {
                        BattleCamera.Instance.LockFighter(mFighter, frameEv.GetN("fov"), frameEv.GetN("time"), frameEv.GetN("follow") == 1, true);
                    }
                    else if (TargetFighter != null && TargetFighter.Ctrl != null)
                    {
                        BattleCamera.Instance.LockFighter(TargetFighter, frameEv.GetN("fov"), frameEv.GetN("time"), frameEv.GetN("follow") == 1, true);
                    }
                }
                break;
            case SkillActionFrameEventType.FE_LookAtTarget:
                // 转向对方
                if (TargetFighter != null)
                {
                    // An inverse value of 1 turns the caster to face away from the target.
                    if (frameEv.GetN("inverse") == 1)
                    {
                        mFighter.LookForward((mFighter.Position - TargetFighter.Position).normalized);
                    }
                    else
                    {
                        mFighter.LookAt(TargetFighter.Position);
                    }
                }
                break;
            case SkillActionFrameEventType.FE_Predict_Targets:
                // Target prediction can also be triggered mid-skill, starting from the next
                // unprocessed event.
                PredictTargets();
                break;
            case SkillActionFrameEventType.FE_Skill_End:
                // Ending here stops later events from running in this playback, even if more
                // remain.
                mIsNormalEnd = true;
                break;
            case SkillActionFrameEventType.FE_Fix_HurtWordPosition:
                if (mFighter.Ctrl != null)
                {
                    // The event is only kept when a Ctrl exists. Without one, hits get no fixed
                    // damage-text position.
                    mFixHurtWordPositionEvt = frameEv;
                }
                break;
            case SkillActionFrameEventType.FE_Unfix_HurtWordPosition:
                mFixHurtWordPositionEvt = null;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 执行攻击事件。
    /// </summary>
    void PerformAttackInfo(SkillActionAttackInfo attackInfo)
    {
        // Repeated attacks queue this same instance, so the skill is written again on each run
        // rather than once.
        attackInfo.skill = mSkill;   // 这个对象是共用的，本次调用时需要改变

        // 重选择目标
        if (attackInfo.reselectTarget)
        {
            // When reselection is set, TargetFighter is replaced before this attack resolves its
            // targets, and the new target also applies to later events.
            ReSelectTarget();
        }

        // A bullet attack resolves no hits here, and the bullet manager owns it from this point.
        if (attackInfo.bulletID > 0)
        {
            // 是子弹
            // 飞行子弹入队
            mBulletMgr.Add(mFighter, attackInfo);
        }
        else
        {
            List<Fighter> fighters = GetBeHitFightersByAttackInfo(attackInfo);

            // 受击信息入队
            for (int i = 0; i < fighters.Count; i++)
            {
                // Hits on several targets are staggered by targetInterval. For example, with 3
                // targets and an interval of 2, the delays are 0, 2 and 4.
                mDelayHitFighterInfo.Add(new SkillHitFighterInfo(mFighter, fighters[i], attackInfo), attackInfo.targetInterval * i);
            }
        }

        // The not-follow-skill buff roll happens only on the first attack of the skill, including
        // the first of a repeated set.
        if (!mHasPerformAttackEvent)
        {
            mFighter.RandomAttackTriggerBuffNotFollowSkill();
        }
        mHasPerformAttackEvent = true;

        // 爆气增加
        mFighter.Mana += (int)Mathf.FloorToInt(mAttribute.manaGain * attackInfo.damagePercent * (1f + mFighter.GetBuffPercentValue(Buff_Function_Type.Get_Mana_Change)));
        // Mana gain is manaGain times damagePercent times the get-mana buff, rounded down. For
        // example, 50 × 0.5 × 1.1 gives 27. Rage gain is rageGain times damagePercent, rounded
        // down.
        int addRage = (int)Mathf.FloorToInt(mAttribute.rageGain * attackInfo.damagePercent);
        // Rage is only added and counted while MyCaptainMana is below 3000.
        if (mFighter.MyCaptainMana < 3000) // 助战不涨怒气
        {
            mSkillRageGet += addRage;
            mFighter.AddRage(addRage);
        }
    }

    void PredictTargets()
    {
        // The old prediction is cleared first so that GetBeHitFightersByAttackInfo resolves
        // targets fresh instead of returning the previous list.
        mPredictHitFighters = null;

        for (int i = mEventIdx; i < mSkill.ActionFrameEvents.Length; i++)
        {
            if (mSkill.ActionFrameEvents[i].eventType == SkillActionFrameEventType.FE_Attack)
            {
                var action = mSkill.ActionFrameEvents[i].CreateAttackInfo();

                // Only the first upcoming non-bullet attack is predicted. Its targets are copied
                // into a new list, so the shared hit buffer can be reused safely. If no such
                // attack exists, the prediction stays null.
                if (action.bulletID == 0)
                {
                    action.skill = mSkill;
                    List<Fighter> fighters = GetBeHitFightersByAttackInfo(action);
                    mPredictHitFighters = new List<Fighter>();
                    mPredictHitFighters.AddRange(fighters);

                    return;
                }
            }
        }
    }

    void ReSelectTarget()
    {
        TargetFighter = TrySelect();
    }

    /// <summary>
    /// 尝试选择目标。
    /// </summary>
    Fighter TrySelect()
    {
        // Rules apply in this order. A position-type skill gets no target, and a self-team skill
        // targets the caster. The forced-random, forced-own-team and forced-caster buffs come
        // next, and the filter and compare rules are last.
        List<Fighter> fc = mFighter.FighterMgr.Fighters;

        // 世界坐标参考目标，目标为选中的战士。
        if (mSkillInfo.selectTargetType == Skill_Select_Type.Skill_Select_Position)
        {
            return null;
        }

        Target_Team_Type tt = mSkillInfo.targetTeamType;

        if (tt == Target_Team_Type.Team_Type_Self)
        {
            return mFighter;
        }

        // 指定选择自己战场其他的战士, 随便选
        if (mFighter.HaveBuffFunction(Buff_Function_Type.Force_Target_Random))
        {
            // The search starts at a random index. A negative result from MiddleSearch is treated
            // as no valid target.
            int start = mBattle.RandomValue(0, fc.Count);

            start = PocHelper.MiddleSearch(fc, start, CheckTargetSelectable);

            return start < 0 ? null : fc[start];
        }

        // 指定选择自己战场其他的战士, 只能选队友
        if (mFighter.HaveBuffFunction(Buff_Function_Type.Force_Target_Self_Team))
        {
            int start = mBattle.RandomValue(0, fc.Count);

            // The same random search is used, but only fighters on the caster's side are accepted.
            start = PocHelper.MiddleSearch(fc, start, fx => fx.TeamSide == mFighter.TeamSide && CheckTargetSelectable(fx));

            return start < 0 ? null : fc[start];
        }

        // 指定选择自己战场其他的战士, 只能选施法者
        if (mFighter.HaveBuffFunction(Buff_Function_Type.Force_Target_Caster))
        {
            // If the buff manager gives no forced target, selection falls through to the normal
            // rules.
            Fighter result = mFighter.BuffMgr.GetForceTarget();
            if (result != null)
                return result;
        }

        return SkillSelectHelper.SelectFighterByRules(mFighter, fc,
            mSkill.SkillDataInfo.filterRules,
            mSkill.SkillDataInfo.selectRules,
            OnBeforeFilter, OnAfterCompare);
    }

    /// <summary>
    /// This filter runs before the rule-based comparison and uses the current skill's own
    /// selectability check.
    /// </summary>
    bool OnBeforeFilter(Fighter fighter)
    {
        return SkillSelectHelper.CheckTargetSelectable(mSkill, mFighter, fighter);
    }

    int OnAfterCompare(Fighter fighter1, Fighter fighter2)
    {
        // Fighters are compared using rule 0 only.
        return SkillSelectHelper.CompareFighterByRule(mFighter, fighter1, fighter2, 0);
    }

    bool CheckTargetSelectable(Fighter target)
    {
        // A target must be spawned, not disposed and alive. Passive skills may also pick fighters
        // that are not fighting, and the caster itself is excluded unless the skill can target
        // self.
        return target.IsSpawned && !target.IsDisposed && target.IsAlive &&
            (mSkill.IsPassiveSkill || target.IsFighting) &&
            (SkillSelectHelper.IsSkillCanTargetSelf(mSkill) || !(target == mFighter));
    }

    List<Fighter> GetBeHitFightersByAttackInfo(SkillActionAttackInfo attackInfo)
    {
        // While a prediction exists, range and single-target checks are skipped for every attack
        // that asks for hit targets.
        if (mPredictHitFighters != null)
            return mPredictHitFighters;

        if (mTempHitFighters == null)
        {
            mTempHitFighters = new List<Fighter>();
        }
        else
        {
            mTempHitFighters.Clear();
        }

        int maxTargetNumber = mSkill.SkillDataInfo.maxTargetNumber;
        Skill_Select_Type selectType = mSkill.SkillDataInfo.selectTargetType;
        // 单体攻击类型
        if ((maxTargetNumber == 1 &&
            selectType == Skill_Select_Type.Skill_Select_Fighter)
            || attackInfo.focusTargetOnly)
        {
            // A single-target attack hits only TargetFighter, and only if it is targetable, so the
            // result can be empty.
            if (TargetFighter != null && TargetFighter.IsTargetable)
            {
                mTempHitFighters.Add(TargetFighter);
            }
        }
        else
        {
            // Multi-target attacks use the hit range built from the caster, the target and this
            // attack, and return that range's list rather than the buffer.
            mSkillHitRange.Set(mFighter, TargetFighter, attackInfo, null);
            return mSkillHitRange.GetSkillHitFighters(mFighter, mSkill, mFighter.FighterMgr.AllFighters);
        }
        return mTempHitFighters;
    }

    public Fighter CurrentHitFighter { get; private set; } // 记录当前处理的目标
    public void ProcessHitFighter(SkillHitFighterInfo hitInfo)
    {
        // Hits whose target is null or already disposed are dropped before damage is calculated.
        if (hitInfo.Target == null || hitInfo.Target.IsDisposed)
        {
            return;
        }

        // The target is exposed only while its hit is being applied, so code running inside
        // ProcessBeHit can read it. It is cleared again afterwards.
        CurrentHitFighter = hitInfo.Target;

        // 计算伤害
        hitInfo.CalculateDamage();

        // 飞字事件
        hitInfo.FixHurtWordEvent = mFixHurtWordPositionEvt;

        // 应用伤害
        hitInfo.Target.ProcessBeHit(hitInfo);
        // The follow-skill buff roll needs a hit that was neither dodged nor resisted, and it
        // depends on mHasPerformAttackEvent at the time the hit is processed.
        if (!mHasPerformAttackEvent && (!hitInfo.IsImmunity && !hitInfo.IsDodge))
        {
            mFighter.RandomAttackTriggerBuffFollowSkill();
        }

        CurrentHitFighter = null;

        // Statistics record the hit after it has been applied, so they see the final damage and
        // result flags.
        mStatistics.StatHitInfo(hitInfo);
    }

    /// <summary>
    /// 隐藏部分战斗单位，通常是为了特殊表现需要。
    /// </summary>
    void HideFighters(int hideOption = 0)
    {
        // The caster always stays visible. Option 0 hides everyone else, 1 hides enemies, 2 hides
        // allies, and 3 shows only the predicted targets. Option 3 does nothing when there is no
        // prediction, and other values change nothing.
        List<Fighter> fc = mFighter.FighterMgr.Fighters;
        foreach (Fighter item in fc)
        {
            if (item == mFighter)
            {
                item.IsVisible = true;
            }
            else
            {
                // Options 1 to 3 keep fighters that are already visible, so they can only show
                // more. Option 0 shows every living fighter.
                if (hideOption == 0)
                {
                    // 隐藏所有人
                    item.IsVisible = false;
                }
                else if (hideOption == 1)
                {
                    // 隐藏敌人
                    item.IsVisible = !(item.TeamSide == mFighter.TeamSide);
                }
                else if (hideOption == 2)
                {
                    // 隐藏队友
                    item.IsVisible = item.TeamSide == mFighter.TeamSide;
                }
                else if (hideOption == 3 && mPredictHitFighters != null)
                {
                    // 影藏与伤害预判队列无关的人，即只显示主角和预判到的受击对象
                    item.IsVisible = mPredictHitFighters.Contains(item);
                }
            }
        }
    }

    /// <summary>
    /// 显示战场单位。
    /// </summary>
    void ShowFighters(int hideOption = 0)
    {
        List<Fighter> fc = mFighter.FighterMgr.Fighters;
        foreach (Fighter item in fc)
        {
            if (item == mFighter)
            {
                item.IsVisible = true;
            }
            else
            {
                if (hideOption == 0)
                {
                    // 显示所有人
                    item.IsVisible = true;
                }
                else if (hideOption == 1)
                {
                    // 显示敌人
                    item.IsVisible = item.IsVisible || item.TeamSide == mFighter.TeamSide;
                }
                else if (hideOption == 2)
                {
                    // 显示队友
                    item.IsVisible = item.IsVisible || !(item.TeamSide == mFighter.TeamSide);
                }
                else if (hideOption == 3 && mPredictHitFighters != null)
                {
                    // 显示与伤害预判队列无关的人
                    item.IsVisible = item.IsVisible || !mPredictHitFighters.Contains(item);
                }
            }
        }
        // Fighters on the dead list are also restored, unless they are not really alive or have
        // been disposed.
        foreach (Fighter item in mFighter.FighterMgr.DeadFighters)
        {
            if (!item.IsRealAlive || item.IsDisposed)
            {
                continue;
            }
            if (item == mFighter)
            {
                item.IsVisible = true;
            }
            else
            {
                if (hideOption == 0)
                {
                    // 显示所有人
                    item.IsVisible = true;
                }
                else if (hideOption == 1)
                {
                    // 显示敌人
                    item.IsVisible = item.IsVisible || item.TeamSide == mFighter.TeamSide;
                }
                else if (hideOption == 2)
                {
                    // 显示队友
                    item.IsVisible = item.IsVisible || !(item.TeamSide == mFighter.TeamSide);
                }
                else if (hideOption == 3 && mPredictHitFighters != null)
                {
                    // 显示与伤害预判队列无关的人
                    item.IsVisible = item.IsVisible || !mPredictHitFighters.Contains(item);
                }
            }
        }
    }
}
