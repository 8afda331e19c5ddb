/*
 * Places every fighter of both sides on the battle field. Each side has a front, a middle and a
 * back FighterBlock, and their offsets along the field's forward axis are chosen so the two
 * leading occupied rows stand at the shorter of their attack distances, with later rows stacked
 * 2.5 further back. Adding or removing a fighter routes it to the block matching its side and row,
 * then UpdateBlocks re-spaces the rows and marks the fighters' center as stale. Position queries
 * add the block's position to a floor offset to get field-local coordinates and, where needed,
 * convert them with the field's TransformPoint.
 */
using UnityEngine;

public class FighterBlockManager
{
    // Configs
    private LogicBattleField mField;
    //end

    private FighterBlock[] mLeftBlocks;
    private FighterBlock[] mRightBlocks;

    /// <summary>
    /// Offset from the field origin down by half of Size.y, added to every block position so that
    /// fighters sit at the bottom of the field's height; a Size.y of 4 gives (0, -2, 0).
    /// </summary>
    private Vector3 mFieldFloorCenter;

    /// <summary>
    /// Set by UpdateBlocks whenever offsets change, and checked by GetFighterRelativeOffset before
    /// it uses mFighterLocalCenter. It starts true so that the first query computes the center.
    /// </summary>
    private bool mNeedUpdateFighterCenter = true;

    /// <summary>
    /// Field-local midpoint of the box around all occupied slots, floor offset included.
    /// </summary>
    private Vector3 mFighterLocalCenter;

    public FighterBlockManager(LogicBattleField field)
    {
        mField = field;
        mFieldFloorCenter = Vector3.down * mField.Size.y * 0.5f;
        // Must come after the assignment to mField, because InitBlocks reads the game mode through
        // Battle, which goes through mField.
        InitBlocks();
    }

    public LogicBattle Battle { get { return mField.Battle; } }

    public Vector3 GetFighterPosition(Fighter fighter)
    {
        // Converts the field-local position from GetFighterLocalPos into world space with the
        // field's transform.
        return mField.TransformPoint(GetFighterLocalPos(fighter));
    }

    public Vector3 GetFighterLocalPos(Fighter fighter)
    {
        // Rows are tried in the order front, middle, back, and each check needs both the fighter's
        // row flag and a match in that block. The array index is the Position_Type value minus
        // one, which must come to 0, 1 and 2 for front, middle and back to reach the blocks built
        // in InitBlocks.
        if (fighter.TeamSide == (int)Camp_Type.Camp_Left) // attacker
        {
            if (fighter.IsFront && mLeftBlocks[(int)Position_Type.Position_Front - 1].IsFighterInBlock(fighter))
            {
                return mFieldFloorCenter + mLeftBlocks[(int)Position_Type.Position_Front - 1].GetFighterPosition(fighter);
            }

            if (fighter.IsMiddle && mLeftBlocks[(int)Position_Type.Position_Middle - 1].IsFighterInBlock(fighter))
            {
                return mFieldFloorCenter + mLeftBlocks[(int)Position_Type.Position_Middle - 1].GetFighterPosition(fighter);
            }

            if (fighter.IsBack && mLeftBlocks[(int)Position_Type.Position_Back - 1].IsFighterInBlock(fighter))
            {
                return mFieldFloorCenter + mLeftBlocks[(int)Position_Type.Position_Back - 1].GetFighterPosition(fighter);
            }
            // A fighter found in none of its side's blocks keeps its current spot: its world
            // Position is converted back to field-local coordinates.
            return mField.InverseTransformPoint(fighter.Position);
        }
        else // defender
        {
            // Every side other than Camp_Left is treated as the right side and uses mRightBlocks.
            if (fighter.IsFront && mRightBlocks[(int)Position_Type.Position_Front - 1].IsFighterInBlock(fighter))
            {
                return mFieldFloorCenter + mRightBlocks[(int)Position_Type.Position_Front - 1].GetFighterPosition(fighter);
            }

            if (fighter.IsMiddle && mRightBlocks[(int)Position_Type.Position_Middle - 1].IsFighterInBlock(fighter))
            {
                return mFieldFloorCenter + mRightBlocks[(int)Position_Type.Position_Middle - 1].GetFighterPosition(fighter);
            }

            if (fighter.IsBack && mRightBlocks[(int)Position_Type.Position_Back - 1].IsFighterInBlock(fighter))
            {
                return mFieldFloorCenter + mRightBlocks[(int)Position_Type.Position_Back - 1].GetFighterPosition(fighter);
            }
            return mField.InverseTransformPoint(fighter.Position);
        }
    }

    public Vector3 GetFighterRelativeOffset(Fighter fighter)
    {
        // Recomputes the cached center when UpdateBlocks has flagged it.
        if (mNeedUpdateFighterCenter)
        {
            UpdateFighterCenter();
        }

        Vector3 fighterLocalPos = GetFighterLocalPos(fighter);
        // Both points go through TransformPoint, so the result is a world-space vector from the
        // center of all placed fighters to this fighter and includes any scale or rotation of the
        // field.
        return mField.TransformPoint(fighterLocalPos) - mField.TransformPoint(mFighterLocalCenter);
    }

    public void AddFighterToPositionBlock(Fighter fighter)
    {
        // 需要手动添加位置，因为需要手动移除位置
        if (fighter.TeamSide == (int)Camp_Type.Camp_Left)
        {
            // A fighter that is neither front nor middle goes to the back block. AddFighter leaves
            // a full block unchanged, and UpdateBlocks below still runs.
            if (fighter.IsFront)
            {
                mLeftBlocks[(int)Position_Type.Position_Front - 1].AddFighter(fighter);
            }
            else if (fighter.IsMiddle)
            {
                mLeftBlocks[(int)Position_Type.Position_Middle - 1].AddFighter(fighter);
            }
            else
            {
                mLeftBlocks[(int)Position_Type.Position_Back - 1].AddFighter(fighter);
            }
        }
        else
        {
            if (fighter.IsFront)
            {
                mRightBlocks[(int)Position_Type.Position_Front - 1].AddFighter(fighter);
            }
            else if (fighter.IsMiddle)
            {
                mRightBlocks[(int)Position_Type.Position_Middle - 1].AddFighter(fighter);
            }
            else
            {
                mRightBlocks[(int)Position_Type.Position_Back - 1].AddFighter(fighter);
            }
        }

        // Re-spaces the rows, since a leading row may have just gained its first fighter.
        UpdateBlocks();
    }

    public void RemoveFighterFromPositionBlock(Fighter fighter, bool updatePosition = true)
    {
        // The fighter's side and row flags must be the same as when it was added, because the
        // block is chosen from them and RemoveFighter looks only in that block.
        bool hasFighterRemoved;
        if (fighter.TeamSide == (int)Camp_Type.Camp_Left)
        {
            if (fighter.IsFront)
            {
                hasFighterRemoved = mLeftBlocks[(int)Position_Type.Position_Front - 1].RemoveFighter(fighter);
            }
            else if (fighter.IsMiddle)
            {
                hasFighterRemoved = mLeftBlocks[(int)Position_Type.Position_Middle - 1].RemoveFighter(fighter);
            }
            else
            {
                hasFighterRemoved = mLeftBlocks[(int)Position_Type.Position_Back - 1].RemoveFighter(fighter);
            }
        }
        else
        {
            if (fighter.IsFront)
            {
                hasFighterRemoved = mRightBlocks[(int)Position_Type.Position_Front - 1].RemoveFighter(fighter);
            }
            else if (fighter.IsMiddle)
            {
                hasFighterRemoved = mRightBlocks[(int)Position_Type.Position_Middle - 1].RemoveFighter(fighter);
            }
            else
            {
                hasFighterRemoved = mRightBlocks[(int)Position_Type.Position_Back - 1].RemoveFighter(fighter);
            }
        }

        // Rows are re-spaced only after a real removal; with updatePosition false, the offsets and
        // the center flag stay as they were until the next UpdateBlocks.
        if (hasFighterRemoved)
        {
            if (updatePosition)
            {
                UpdateBlocks();
            }
        }
    }

    /// <summary>
    /// 3*2个块
    /// 左右边
    /// 前中后
    /// </summary>
    private void InitBlocks()
    {
        // 左右两边做对称的，因为长短轴颠倒了

        // left blocks
        mLeftBlocks = new FighterBlock[3];
        // Resource mode switches the blocks to the resource position tables, and escape mode turns
        // off auto adjustment so fighters keep the slot AddFighter first gave them. Every offset
        // starts at 0 until UpdateBlocks runs.
        mLeftBlocks[0] = new FighterBlock((int)Camp_Type.Camp_Left, Position_Type.Position_Front, Battle.GameMode == GameMode.GameMode_Resource, Battle.GameMode != GameMode.GameMode_Escape /*注：逃跑流程关闭自动调整*/) { BlockOffset = 0 };
        mLeftBlocks[1] = new FighterBlock((int)Camp_Type.Camp_Left, Position_Type.Position_Middle, Battle.GameMode == GameMode.GameMode_Resource, Battle.GameMode != GameMode.GameMode_Escape) { BlockOffset = 0 };
        mLeftBlocks[2] = new FighterBlock((int)Camp_Type.Camp_Left, Position_Type.Position_Back, Battle.GameMode == GameMode.GameMode_Resource, Battle.GameMode != GameMode.GameMode_Escape) { BlockOffset = 0 };

        // right blocks
        mRightBlocks = new FighterBlock[3];
        mRightBlocks[0] = new FighterBlock((int)Camp_Type.Camp_Right, Position_Type.Position_Front, Battle.GameMode == GameMode.GameMode_Resource, Battle.GameMode != GameMode.GameMode_Escape) { BlockOffset = 0 };
        mRightBlocks[1] = new FighterBlock((int)Camp_Type.Camp_Right, Position_Type.Position_Middle, Battle.GameMode == GameMode.GameMode_Resource, Battle.GameMode != GameMode.GameMode_Escape) { BlockOffset = 0 };
        mRightBlocks[2] = new FighterBlock((int)Camp_Type.Camp_Right, Position_Type.Position_Back, Battle.GameMode == GameMode.GameMode_Resource, Battle.GameMode != GameMode.GameMode_Escape) { BlockOffset = 0 };
    }

    private float GetNeedTeamDistance()
    {
        // Starts at the back reach of 7.5 and takes the smaller reach of each side's first
        // occupied block, in front, middle, back order: a left front row (2.5) against a right
        // team with only a back row (7.5) gives 2.5.
        float teamDistance = FighterBlock.back_block_attack_distance;
        for (int i = 0; i < mLeftBlocks.Length; i++)
        {
            if (mLeftBlocks[i].FighterCount > 0)
            {
                teamDistance = Mathf.Min(mLeftBlocks[i].BlockAttackDistance, teamDistance);
                break;
            }
        }
        for (int i = 0; i < mRightBlocks.Length; i++)
        {
            if (mRightBlocks[i].FighterCount > 0)
            {
                teamDistance = Mathf.Min(mRightBlocks[i].BlockAttackDistance, teamDistance);
                break;
            }
        }

        return teamDistance;
    }

    private void UpdateBlocks(bool updatePositionCfg = false)
    {
        // Resource mode keeps every offset at its initial 0 and does not flag the center for
        // recomputation.
        if (Battle.GameMode == GameMode.GameMode_Resource)
        {
            return;
        }

        // Outside the fighting state the rows are laid out from scratch; during fighting the
        // existing offsets are only nudged.
        if (mField.CurrentState != LogicBattleFieldStateType.Fighting)
        {
            // Index of the first occupied row in front, middle, back order, or -1 when the side is
            // empty.
            int leftIndex = mLeftBlocks[(int)Position_Type.Position_Front - 1].FighterCount <= 0 ? mLeftBlocks[(int)Position_Type.Position_Middle - 1].FighterCount <= 0 ? (mLeftBlocks[(int)Position_Type.Position_Back - 1].FighterCount <= 0 ? -1 : (int)Position_Type.Position_Back - 1) : (int)Position_Type.Position_Middle - 1 : (int)Position_Type.Position_Front - 1;
            int rightIndex = mRightBlocks[(int)Position_Type.Position_Front - 1].FighterCount <= 0 ? mRightBlocks[(int)Position_Type.Position_Middle - 1].FighterCount <= 0 ? (mRightBlocks[(int)Position_Type.Position_Back - 1].FighterCount <= 0 ? -1 : (int)Position_Type.Position_Back - 1) : (int)Position_Type.Position_Middle - 1 : (int)Position_Type.Position_Front - 1;

            // An empty side counts as the back reach of 7.5, so the gap is set by the other side's
            // leading row alone, capped at 7.5.
            float needDistance = Mathf.Min(rightIndex < 0 ? FighterBlock.back_block_attack_distance : mRightBlocks[rightIndex].BlockAttackDistance, leftIndex < 0 ? FighterBlock.back_block_attack_distance : mLeftBlocks[leftIndex].BlockAttackDistance);

            if (leftIndex >= 0)
            {
                // The leading rows sit symmetrically around 0, and each later row is 2.5 further
                // out. Example: with left leading at front and right leading at middle, need is
                // min(5, 2.5) = 2.5, so left front is -1.25, middle -3.75, back -6.25, and right
                // middle is 1.25, back 3.75. Rows ahead of the leading index keep their old
                // offsets.
                float leftOffset = -needDistance * 0.5f; // 0.5 是中点摆设
                for (int i = leftIndex; i < mLeftBlocks.Length; i++)
                {
                    mLeftBlocks[i].BlockOffset = leftOffset;
                    leftOffset -= FighterBlock.min_team_distance;
                }
            }

            if (rightIndex >= 0)
            {
                float rightOffset = needDistance * 0.5f; // 0.5 是中点摆设
                for (int i = rightIndex; i < mRightBlocks.Length; i++)
                {
                    mRightBlocks[i].BlockOffset = rightOffset;
                    rightOffset += FighterBlock.min_team_distance;
                }
            }
        }
        else
        {
            int leftIndex = mLeftBlocks[(int)Position_Type.Position_Front - 1].FighterCount <= 0 ? mLeftBlocks[(int)Position_Type.Position_Middle - 1].FighterCount <= 0 ? (mLeftBlocks[(int)Position_Type.Position_Back - 1].FighterCount <= 0 ? -1 : (int)Position_Type.Position_Back - 1) : (int)Position_Type.Position_Middle - 1 : (int)Position_Type.Position_Front - 1;
            int rightIndex = mRightBlocks[(int)Position_Type.Position_Front - 1].FighterCount <= 0 ? mRightBlocks[(int)Position_Type.Position_Middle - 1].FighterCount <= 0 ? (mRightBlocks[(int)Position_Type.Position_Back - 1].FighterCount <= 0 ? -1 : (int)Position_Type.Position_Back - 1) : (int)Position_Type.Position_Middle - 1 : (int)Position_Type.Position_Front - 1;

            // During fighting nothing moves while either side has no fighters, and the center flag
            // is not set.
            if (leftIndex < 0 || rightIndex < 0)
            {
                return;
            }

            float currentDistance = mRightBlocks[rightIndex].BlockOffset - mLeftBlocks[leftIndex].BlockOffset;
            float needDistance = Mathf.Min(mRightBlocks[rightIndex].BlockAttackDistance, mLeftBlocks[leftIndex].BlockAttackDistance);

            // When the rows are too far apart, the side whose leading row has the shorter reach
            // advances by the whole excess, or both advance by half when the reaches are equal.
            // Example: left -3.75 and right 3.75 with both front rows leading give a gap of 7.5
            // against a need of 2.5, so each moves 2.5, to -1.25 and 1.25.
            if (currentDistance > needDistance)
            {
                if (mRightBlocks[rightIndex].BlockAttackDistance < mLeftBlocks[leftIndex].BlockAttackDistance)
                {
                    mRightBlocks[rightIndex].BlockOffset -= (currentDistance - needDistance);
                }
                else if (mRightBlocks[rightIndex].BlockAttackDistance > mLeftBlocks[leftIndex].BlockAttackDistance)
                {
                    mLeftBlocks[leftIndex].BlockOffset += (currentDistance - needDistance);
                }
                else
                {
                    mRightBlocks[rightIndex].BlockOffset -= (currentDistance - needDistance) * 0.5f;
                    mLeftBlocks[leftIndex].BlockOffset += (currentDistance - needDistance) * 0.5f;
                }
            }
            else if (currentDistance < FighterBlock.min_team_distance)
            {
                // When the rows are closer than 2.5, both move apart equally until the gap is
                // exactly 2.5; gaps between 2.5 and the needed distance are left alone.
                mRightBlocks[rightIndex].BlockOffset += (FighterBlock.min_team_distance - currentDistance) * 0.5f;
                mLeftBlocks[leftIndex].BlockOffset -= (FighterBlock.min_team_distance - currentDistance) * 0.5f;
            }

            // adjust back stuffs
            float leftOffset = mLeftBlocks[leftIndex].BlockOffset;
            float rightOffset = mRightBlocks[rightIndex].BlockOffset;


            // Restacks the rows behind each leading row from its new offset, so they follow it at
            // 2.5 spacing.
            for (int i = leftIndex; i < mLeftBlocks.Length; i++)
            {
                mLeftBlocks[i].BlockOffset = leftOffset;
                leftOffset -= FighterBlock.min_team_distance;
            }

            for (int i = rightIndex; i < mRightBlocks.Length; i++)
            {
                mRightBlocks[i].BlockOffset = rightOffset;
                rightOffset += FighterBlock.min_team_distance;
            }
        }

        // Any offset change moves the fighters, so the cached center must be rebuilt on the next
        // relative-offset query.
        mNeedUpdateFighterCenter = true;
    }

    private void UpdateFighterCenter()
    {
        // The infinite seeds let the first occupied slot in any block set both bounds.
        Vector3 min = new Vector3(float.PositiveInfinity, float.PositiveInfinity, float.PositiveInfinity);
        Vector3 max = new Vector3(float.NegativeInfinity, float.NegativeInfinity, float.NegativeInfinity);

        for (int i = 0; i < mLeftBlocks.Length; i++)
        {
            mLeftBlocks[i].GetFighterPosRange(ref min, ref max);
        }

        for (int i = 0; i < mRightBlocks.Length; i++)
        {
            mRightBlocks[i].GetFighterPosRange(ref min, ref max);
        }

        // Midpoint of the box around every occupied slot on both sides, shifted by the floor
        // offset to match GetFighterLocalPos.
        mFighterLocalCenter = 0.5f * (min + max) + mFieldFloorCenter;
    }
}
