/*
 * Drives a fighter's position during a skill move. Start picks one mode from the first nonzero
 * offset pair: follow a target at an offset, move to a fixed point near the target, or move to a
 * fixed point relative to the fighter itself. Update then steps toward that point at a fixed speed
 * each frame. It ends when the move time runs out or, for fixed points, when the point is reached.
 */
using UnityEngine;
using System;
public class SkillMoveProcessor
{
    private readonly Fighter mFighter;

    //目标角色 
    private Fighter mTargetFighter;

    //时间
    private float mTime;

    //速度
    private float mSpeed;

    //当前计时
    private float mCurrentTime;

    //是否跟随的
    private bool mIsFollow;

    //跟随的位置偏移
    private Vector3 mFollowOffset;

    //目标位置
    private Vector3 mTargetPosition;

    //是否移动结束了
    private bool mMoveEnd = true;


    public SkillMoveProcessor(Fighter fighter)
    {
        this.mFighter = fighter;
    }

    /// <summary>
    /// 技能移动开始
    /// </summary>
    public void Start(SkillActionMoveInfo moveInfo, Fighter targetFighter)
    {
        // Resetting first means a Start that returns early leaves no move running.
        this.Stop();
        this.mTargetFighter = targetFighter;     
        if (Math.Abs(moveInfo.followOffsetX) > Mathf.Epsilon ||
            Math.Abs(moveInfo.followOffsetY) > Mathf.Epsilon)
        {
            if (null != this.mTargetFighter)
            {
                //跟随
                this.mIsFollow = true;

                Vector3 MoveDir = (mTargetFighter.Position - mFighter.Position).normalized;

                // The approach direction is fixed at Start: followOffsetX 2 keeps the fighter 2
                // units short of the target along that line, and followOffsetY raises it.
                this.mFollowOffset = -MoveDir * moveInfo.followOffsetX + Vector3.up * moveInfo.followOffsetY;  
            }
            else
            {
                return;
            }
        } else if (Math.Abs(moveInfo.targetOffsetX) > Mathf.Epsilon || Math.Abs(moveInfo.targetOffsetY) > Mathf.Epsilon)
        {
            //目标移动
            if (null != this.mTargetFighter)
            {
                this.mIsFollow = false;

                // Steps back from the target along the mover's own facing, not along the line
                // between the two fighters.
                this.mTargetPosition = this.mTargetFighter.Position +
                                       (-this.mFighter.Forward * moveInfo.targetOffsetX +
                                       Vector3.up * moveInfo.targetOffsetY);
            }
            else {
                return;
            }
        }
        else if (Math.Abs(moveInfo.selfOffsetX) > Mathf.Epsilon || Math.Abs(moveInfo.selfOffsetY) > Mathf.Epsilon)
        {
            //自己移动
            this.mIsFollow = false;

            this.mTargetPosition = this.mFighter.TransformPoint(new Vector3(0, moveInfo.selfOffsetY, moveInfo.selfOffsetX));

            
        }
        else
        {
            return;
        }

        // Reached only after a mode has set a destination; mTime caps the move even if this speed
        // cannot reach the point in time.
        this.mTime = moveInfo.time;
        this.mSpeed = moveInfo.speed;
        this.mMoveEnd = false;
    }

    //停止技能移动
    private void Stop()
    {
        this.mCurrentTime = 0f;
        this.mIsFollow = false;
        this.mMoveEnd = true;
    }

    //更新
    public void Update(float deltaTime)
    {
        if (!this.mMoveEnd)
        {
            if (this.mIsFollow)
            {
                // A follow move ends at once if its target vanishes or stops being targetable.
                if (null == this.mTargetFighter || (!this.mTargetFighter.IsTargetable))
                {
                    this.Stop();
                    return;
                }

                // Recomputed every frame so the destination tracks the target as it moves.
                this.mTargetPosition = this.mTargetFighter.Position + this.mFollowOffset;
            }

            //每帧移动
            this.mFighter.SetPosition(Vector3.MoveTowards(this.mFighter.Position, mTargetPosition, this.mSpeed * deltaTime));

            //增加时间
            this.mCurrentTime = this.mCurrentTime + deltaTime;

            //到达时间或者已经达到目标位置的结束时间
            if (this.mCurrentTime >= this.mTime || ((!this.mIsFollow) && PocHelper.FEqual(this.mFighter.Position, this.mTargetPosition, 1e-05f)))
            {
                // MoveTowards never overshoots. Follow moves end only by time or target loss;
                // fixed points also end once within 1e-05.
                this.Stop();
            }
        }
    }
}
