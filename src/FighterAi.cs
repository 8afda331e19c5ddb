/*
 * Decides what one fighter does in battle, acting at most once per randomized interval. Update
 * gives arranged skills and recorded replay frames first claim on each frame, then counts the
 * timer down. When the timer expires it tries, in order: the auto-cast skills 5 and 4 outside
 * playback, returning to the field fight position, skills 3 and 2, then skills 0 and 1 in
 * alternation. A move or skill from the later steps restarts the timer, but when nothing succeeds
 * the fighter tries again on the next frame.
 */
using UnityEngine;

public class FighterAi
{
    /// <summary>
    /// Shared by every instance and checked after replay frames are processed, so recorded playback
    /// still drives fighters while live decisions are blocked.
    /// </summary>
    public static bool global_ai_disable_by_external = false;

    const float min_ai_interval = 0.1f;
    const float max_ai_interval = 0.3f;

    readonly Fighter mFighter;
    readonly LogicBattle mBattle;
    float mNextActionTime;
    int mNextSelectAttack;
    /// <summary>
    /// Passed to AutoRunToFieldFightPosition as the per-axis tolerance around the fight position.
    /// </summary>
    readonly Vector3 mAllowFightPositionDiff = new Vector3(0.2f, 0.01f, 0.75f);

    /// <summary>
    /// Drawn once per fighter and reused as the wait after each successful move or skill in the
    /// later steps of Update.
    /// </summary>
    float _action_interval;

    int _start_select_attack;

    public FighterAi(Fighter fighter)
    {
        this.mFighter = fighter;
        this.mBattle = this.mFighter.Battle;
        this.Enabled = false;
        this._action_interval = this.mBattle.RandomValue(FighterAi.min_ai_interval, FighterAi.max_ai_interval);
        this._start_select_attack = this.mBattle.RandomValue(0, 1);
        //! 随机AI间隔，确保战斗不同步
        this.mNextActionTime = this._action_interval;
        this.mNextSelectAttack = this._start_select_attack;
    }

    public bool Enabled { get; set; }

    public void Update(float deltaTime)
    {
        if (!this.Enabled)
            return;
        //! AI强制攻击技能处理结束当前帧结束
        if (this.mFighter.ProcessArrangedSkill())
        {
            return;
        }
        bool is_play_record = this.mFighter.Battle.IsPlayRecord;
        if (is_play_record)
        {
            //! 战斗回放必须优先攻击
            if (this.mFighter.IsUltraCaster == false && this.mFighter.Battle.Recorder.ProcessFrameRecord(LogicBattleRecorder.RecordType.FighterSkill, this.mFighter) > 0)
                return;
            if (this.mFighter.IsUltraCaster == true && this.mFighter.Battle.Recorder.ProcessFrameRecord(LogicBattleRecorder.RecordType.UltraSkill, this.mFighter) > 0)
                return;
        }
        if (global_ai_disable_by_external)
            return;
        // The timer counts down only while it is positive and stays at zero or below until an
        // action restarts it.
        if (this.mNextActionTime > 0)
            this.mNextActionTime -= deltaTime;
        if (this.mNextActionTime > 0)
            return;
        this.mFighter.ResetArrangedSkill();
        // Fighters on team side 1 always auto-cast; others do so only in auto-cast or logic-only
        // battles.
        var au_cast_skill = this.mFighter.TeamSide == 1 || this.mFighter.Battle.IsAutoCastSkill || this.mFighter.Battle.IsLogicOnly;
        if (is_play_record == false)
        {
            if (au_cast_skill)
            {
                var logic_delay_ultra_caster = false;
                var logic_delay_caster_skill = false;
                if (BattleConfig.Instance.enable_skill_auto_delay)
                {
                    // An ultra caster holds back skill 5 while any teammate's current skill has
                    // type 4.
                    if (this.mFighter.IsUltraCaster == true)
                    {
                        //! 判断本阵营准备替代技能的怒气
                        var list = this.mFighter.FighterMgr.Fighters;
                        foreach(Fighter one in list)
                        {
                            if (one != this.mFighter && one.TeamSide == this.mFighter.TeamSide)
                            {
                                if (one.CurrentSkill != null && one.CurrentSkill.SkillTypeID == 4)
                                {
                                    logic_delay_ultra_caster = true;
                                    break;
                                }
                            }
                        }
                    }
                    // Any fighter holds back skill 4 while its side's ultra caster can do skill 5;
                    // side 0 uses the left caster, every other side the right.
                    var other_cost = this.mFighter.TeamSide != 0 ? this.mFighter.FighterMgr.RightUltraCaster
                        : this.mFighter.FighterMgr.LeftUltraCaster;
                    if (other_cost != null)
                    {
                        var canDoSkill = other_cost.CanDoSkill(5);
                        if (canDoSkill == true)
                            logic_delay_caster_skill = true;
                    }
                }
                // Skill 5 is tried only when the current skill is absent or not manual and no
                // delay applies; skill 4 is tried if that fails. A success here returns without
                // restarting the timer.
                if (((this.mFighter.CurrentSkill == null || this.mFighter.CurrentSkill.IsManualSkill == false) && logic_delay_ultra_caster == false && this.mFighter.DoSkill(5)) || (logic_delay_caster_skill == false && this.mFighter.DoSkill(4)))
                    return;
            }
        }

        // When this reports true, the fighter skips every remaining skill and waits a full
        // interval.
        if (this.mFighter.AutoRunToFieldFightPosition(this.mAllowFightPositionDiff))
        {
            this.mNextActionTime = _action_interval;
            return;
        }

        if (this.mFighter.DoSkill(3) || this.mFighter.DoSkill(2))
        {
            this.mNextActionTime = _action_interval;
            return;
        }


        // With the flag at 0, skill 0 is tried before skill 1. Any success flips the flag, so the
        // next turn tries 1 first, and if neither succeeds the flag keeps its value.
        if (mNextSelectAttack == 0)
        {
            if (this.mFighter.DoSkill(0))
            {
                this.mNextActionTime = this._action_interval;
                this.mNextSelectAttack = this.mNextSelectAttack != 0 ? 0 : 1;
                return;
            }
            if (this.mFighter.DoSkill(1))
            {
                this.mNextActionTime = this._action_interval;
                this.mNextSelectAttack = this.mNextSelectAttack != 0 ? 0 : 1;
                return;
            }
        }
        else
        {
            if (this.mFighter.DoSkill(1))
            {
                this.mNextActionTime = _action_interval;
                this.mNextSelectAttack = this.mNextSelectAttack != 0 ? 0 : 1;
                return;
            }
            if (this.mFighter.DoSkill(0))
            {
                this.mNextActionTime = this._action_interval;
                this.mNextSelectAttack = this.mNextSelectAttack != 0 ? 0 : 1;
                return;
            }
        }
    }
}
