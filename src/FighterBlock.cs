/*
 * Holds up to five fighters of one side and one row (front, middle or back) in fixed slots, and
 * turns a slot into a position along the field's forward axis. Slot coordinates come from
 * BattleConfig tables. AddFighter and RemoveFighter update the slots, optionally reassign every
 * slot through Adjust, then RetrieveMinMax refreshes the cached x range and the centering offset
 * that GetFighterPosition and GetFighterPosRange subtract. Callers move the whole row by setting
 * BlockOffset; apart from starting it at zero in the constructor, the block never changes it.
 */
using System.Collections.Generic;
using UnityEngine;

public class FighterBlock
{
    // Configs
    public const int block_slot_count = 5;
    public const float block_interval_distance = 1f;
    public const float block_max_length = 1.5f;
    public const float min_team_distance = 2.5f;

    public const float front_block_attack_distance = 2.5f;
    public const float middle_block_attack_distance = 5f;
    public const float back_block_attack_distance = 7.5f;
    /// <summary>
    /// Cached by RetrieveMinMax and subtracted from each slot coordinate outside resource mode, so
    /// the occupied slots are centered around BlockOffset; it stays as it is until the next add,
    /// remove or Adjust.
    /// </summary>
    private Vector2 mCenterFront = Vector2.zero;
    //end

    private readonly Vector2[] mPositionInBlock;
    /// <summary>
    /// Indexed by slot. Each occupant's SlotIndexOfBlock must equal its index here, because
    /// RemoveFighter and IsFighterInBlock look a fighter up only at that index.
    /// </summary>
    private readonly Fighter[] mSlots;

    // config from outside
    private int mTeamSide;
    private Position_Type mPostionType;
    private bool mUseResourcePositionCfg;
    private bool mAutoAdjust;

    // 运算得到的属性
    private int mFighterCount;
    private float mMinX;
    private float mMaxX;

    public FighterBlock(int side, Position_Type positionType, bool useResourcePostionCfg = false, bool autoAdjust = true) {
        mSlots = new Fighter[block_slot_count];

        mTeamSide = side;
        mUseResourcePositionCfg = useResourcePostionCfg;
        mPostionType = positionType;
        mAutoAdjust = autoAdjust;

        mFighterCount = 0;
        mMinX = 0;
        mMaxX = 0;

        BlockOffset = 0;

        // In resource mode the left side gets a separate table per row, while every right-side row
        // shares the enemy table; otherwise all blocks share the one positionInBlock table.
        if (mUseResourcePositionCfg)
        {
            switch (mPostionType)
            {
                case Position_Type.Position_Front:
                    mPositionInBlock = mTeamSide == (int)Camp_Type.Camp_Left ?
                        BattleConfig.Instance.resourceBattlePosition.front :
                        BattleConfig.Instance.resourceBattlePosition.enemy;
                    break;
                case Position_Type.Position_Middle:
                    mPositionInBlock = mTeamSide == (int)Camp_Type.Camp_Left ?
                        BattleConfig.Instance.resourceBattlePosition.middle :
                        BattleConfig.Instance.resourceBattlePosition.enemy;
                    break;
                case Position_Type.Position_Back:
                    mPositionInBlock = mTeamSide == (int)Camp_Type.Camp_Left ?
                        BattleConfig.Instance.resourceBattlePosition.back :
                        BattleConfig.Instance.resourceBattlePosition.enemy;
                    break;
            }
        }
        else
        {
            mPositionInBlock = BattleConfig.Instance.battlePosition.positionInBlock;
        }
    }

    // 设置属性
    public float BlockAttackDistance
    {
        get
        {
            // Anything other than front or middle, including back, gets the longest reach of 7.5.
            return mPostionType == Position_Type.Position_Front ? front_block_attack_distance :
                mPostionType == Position_Type.Position_Middle ? middle_block_attack_distance :
                back_block_attack_distance;
        }
    }

    public float BlockOffset { get; set; }

    public float Length
    {
        get
        {
            // Spread of the occupied slots' x coordinates, capped at block_max_length: x values 0
            // and 2 give 1.5, while 0.2 and 1.0 give 0.8.
            return mFighterCount > 0 ? Mathf.Min(mMaxX - mMinX, block_max_length) : 0;
        }
    }

    public float MinX { get { return mMinX; } }
    public float MaxX { get { return mMaxX; } }

    public int FighterCount { get { return mFighterCount; } }

    public void AddFighter(Fighter fighter)
    {
        // A full block returns without placing the fighter and without changing its
        // SlotIndexOfBlock.
        if (mFighterCount >= block_slot_count)
        {
            return;
        }
        // Fills the highest free index first, so with autoAdjust off the first fighter lands in
        // slot 4, the next in slot 3, and so on.
        for (int i = mSlots.Length - 1; i >= 0; i--)
        {
            if (mSlots[i] == null)
            {
                mSlots[i] = fighter;
                mSlots[i].SlotIndexOfBlock = i;
                ++mFighterCount;
                break;
            }
        }

        if (mAutoAdjust)
        {
            Adjust();
        }

        // Needed for blocks with autoAdjust off; when autoAdjust is on, Adjust has already
        // refreshed the range.
        RetrieveMinMax();
    }

    public bool RemoveFighter(Fighter fighter)
    {
        if (mFighterCount == 0)
        {
            return false;
        }

        // Identity check at the fighter's recorded slot. A fighter that sits in another block, or
        // was never added, returns false and changes nothing. The recorded index must lie in 0..4.
        if (mSlots[fighter.SlotIndexOfBlock] == fighter)
        {
            mSlots[fighter.SlotIndexOfBlock] = null;
            --mFighterCount;
            if (mAutoAdjust)
            {
                Adjust();
            }

            RetrieveMinMax();

            return true;
        }

        return false;
    }

    private void Adjust()
    {
        if (mFighterCount == 0)
        {
            return;
        }
        List<Fighter> fighters = new List<Fighter>();
        for (int i = 0; i < mSlots.Length; i++)
        {
            if (mSlots[i] != null)
            {
                fighters.Add(mSlots[i]);
            }
        }

        // The slot tables below are applied by rank in this sorted list, so PositionValue alone
        // decides which fighter gets which slot.
        Common.SortList(fighters, (Fighter a, Fighter b) => a.PositionValue - b.PositionValue);

        // Slots are emptied before reassignment because the new indices can collide with the old
        // ones.
        for (int i = 0; i < mSlots.Length; i++)
        {
            mSlots[i] = null;
        }

        // Resource mode reads the slot index for each rank from slotSelect1 through slotSelect5,
        // chosen by how many fighters the block holds.
        if (mUseResourcePositionCfg)
        {
            var cfg = BattleConfig.Instance.resourceBattlePosition;
            var count = fighters.Count;
            switch (count)
            {
                case 1:
                    fighters[0].SlotIndexOfBlock = cfg.slotSelect1[0];
                    break;
                case 2:
                    fighters[0].SlotIndexOfBlock = cfg.slotSelect2[0];
                    fighters[1].SlotIndexOfBlock = cfg.slotSelect2[1];
                    break;
                case 3:
                    fighters[0].SlotIndexOfBlock = cfg.slotSelect3[0];
                    fighters[1].SlotIndexOfBlock = cfg.slotSelect3[1];
                    fighters[2].SlotIndexOfBlock = cfg.slotSelect3[2];
                    break;
                case 4:
                    fighters[0].SlotIndexOfBlock = cfg.slotSelect4[0];
                    fighters[1].SlotIndexOfBlock = cfg.slotSelect4[1];
                    fighters[2].SlotIndexOfBlock = cfg.slotSelect4[2];
                    fighters[3].SlotIndexOfBlock = cfg.slotSelect4[3];
                    break;
                case 5:
                    fighters[0].SlotIndexOfBlock = cfg.slotSelect5[0];
                    fighters[1].SlotIndexOfBlock = cfg.slotSelect5[1];
                    fighters[2].SlotIndexOfBlock = cfg.slotSelect5[2];
                    fighters[3].SlotIndexOfBlock = cfg.slotSelect5[3];
                    fighters[4].SlotIndexOfBlock = cfg.slotSelect5[4];
                    break;
                // Counts above five cannot reach here, because AddFighter caps the block at
                // block_slot_count.
                default:
                    break;
            }
        }
        else
        {
            // Fixed layouts by count: one fighter goes to slot 1; two go to 3 and 4; three go to
            // 2, 3, 4 when the first-ranked fighter is a front fighter and to 0, 3, 4 otherwise;
            // four go to 0, 2, 3, 4; five fill every slot.
            switch (fighters.Count)
            {
                case 1:
                    fighters[0].SlotIndexOfBlock = 1;
                    break;
                case 2:
                    fighters[0].SlotIndexOfBlock = 3;
                    fighters[1].SlotIndexOfBlock = 4;
                    break;
                case 3:
                    if (fighters[0].IsFront)
                    {
                        fighters[0].SlotIndexOfBlock = 2;
                        fighters[1].SlotIndexOfBlock = 3;
                        fighters[2].SlotIndexOfBlock = 4;
                    }
                    else
                    {
                        fighters[0].SlotIndexOfBlock = 0;
                        fighters[1].SlotIndexOfBlock = 3;
                        fighters[2].SlotIndexOfBlock = 4;
                    }
                    break;
                case 4:
                    fighters[0].SlotIndexOfBlock = 0;
                    fighters[1].SlotIndexOfBlock = 2;
                    fighters[2].SlotIndexOfBlock = 3;
                    fighters[3].SlotIndexOfBlock = 4;
                    break;
                case 5:
                    fighters[0].SlotIndexOfBlock = 0;
                    fighters[1].SlotIndexOfBlock = 1;
                    fighters[2].SlotIndexOfBlock = 2;
                    fighters[3].SlotIndexOfBlock = 3;
                    fighters[4].SlotIndexOfBlock = 4;
                    break;
                default:
                    break;
            }
        }

        // Rebuilds the slot array from the new indices so that lookups by SlotIndexOfBlock find
        // each fighter again.
        for (int i = 0; i < fighters.Count; i++)
        {
            mSlots[fighters[i].SlotIndexOfBlock] = fighters[i];
        }

        RetrieveMinMax();
    }

    public Vector3 GetFighterPosition(Fighter fighter)
    {
		// Outside resource mode the slot coordinate is first shifted by mCenterFront. The 2D x
		// then becomes the forward (z) axis and y becomes world x: the left side gives (y, 0,
		// BlockOffset - x) and the right side gives (y, 0, BlockOffset + x), so the two sides
		// mirror along z. Example: slot (1, 0.5), center (0.25, 0) and BlockOffset -2.5 on the
		// left give (0.5, 0, -3.25).
		Vector2 _localPos = mPositionInBlock[fighter.SlotIndexOfBlock];

        if (!mUseResourcePositionCfg)
        {
            _localPos -= mCenterFront;

            if (mTeamSide == (int)Camp_Type.Camp_Left)
            {
                return Vector3.forward * BlockOffset - new Vector3(-_localPos.y, 0, _localPos.x);
            }
            else
            {
                return Vector3.forward * BlockOffset + new Vector3(_localPos.y, 0, _localPos.x);
            }
        }
        else
        {
            // 走集中坐标 好像左右边都一样了
            return Vector3.forward * BlockOffset + new Vector3(_localPos.y, 0, _localPos.x);
        }
    }

    /// <summary>
    /// Grows min and max by the position of each occupied slot, using the same transform as
    /// GetFighterPosition; the two must be changed together. Callers seed min with +infinity and
    /// max with -infinity so that any occupied slot replaces them, and an empty block leaves both
    /// untouched.
    /// </summary>
    public void GetFighterPosRange(ref Vector3 min, ref Vector3 max)
    {
        for (int i = 0; i < mSlots.Length; i++)
        {
            if (mSlots[i] == null)
            {
                continue;
            }
			Vector2 _localPos = mPositionInBlock[i];

            Vector3 pos;

            if (!mUseResourcePositionCfg)
            {
                _localPos -= mCenterFront;

                if (mTeamSide == (int)Camp_Type.Camp_Left)
                {
                    pos = Vector3.forward * BlockOffset - new Vector3(-_localPos.y, 0, _localPos.x);
                }
                else
                {
                    pos = Vector3.forward * BlockOffset + new Vector3(_localPos.y, 0, _localPos.x);
                }
            }
            else
            {
                // 走集中坐标 好像左右边都一样了
                pos = Vector3.forward * BlockOffset + new Vector3(_localPos.y, 0, _localPos.x);
            }

            min = Vector3.Min(min, pos);
            max = Vector3.Max(max, pos);
        }
    }

    /// <summary>
    /// True only when this exact fighter sits at its recorded slot, which is how the manager tells
    /// whether a fighter belongs to this block.
    /// </summary>
    public bool IsFighterInBlock(Fighter fighter)
    {
        return mSlots[fighter.SlotIndexOfBlock] == fighter;
    }

    private void RetrieveMinMax()
    {
        // With no fighters, or before BattleConfig exists, the range collapses to zero.
        if (mFighterCount == 0 || BattleConfig.Instance == null)
        {
            mMinX = 0;
            mMaxX = 0;
        }
        else
        {
            // Because the seeds are 100 and 0, mMaxX never drops below 0 and mMinX never rises
            // above 100. Slots at x 0.5 and 1.5 give 0.5 and 1.5, but a single slot at x -1 gives
            // a min of -1 and a max of 0.
            mMinX = 100;
            mMaxX = 0;

            for (int i = 0; i < mSlots.Length; i++)
            {
                if (mSlots[i] != null)
                {
                    float x = mPositionInBlock[i].x;
                    mMinX = Mathf.Min(x, mMinX);
                    mMaxX = Mathf.Max(x, mMaxX);
                }
            }
        }

        // Runs after the range update because GetCenterFront reads mMinX; an empty block yields
        // (0, 0).
        mCenterFront = GetCenterFront();
    }

    public void Clear()
    {
        // Empties the slots and the cached values, but leaves BlockOffset and each former
        // occupant's SlotIndexOfBlock as they were, and does not run Adjust.
        for (int i = 0; i < mSlots.Length; i++)
        {
            mSlots[i] = null;
        }
        mMinX = 0;
        mMaxX = 0;
        mCenterFront = Vector2.zero;
        mFighterCount = 0;
    }

    private Vector2 GetCenterFront()
    {
        // Both z bounds start at 0, so the span always includes 0: occupied y values 0.5 and 1.5
        // give frontZ 0, backZ 1.5 and a center z of 0.75.
        float frontZ = 0;
        float backZ = 0;

        for (int i = 0; i < mSlots.Length; i++)
        {
            if (mSlots[i] != null)
            {
                float z = mPositionInBlock[i].y;
                frontZ = Mathf.Min(z, frontZ);
                backZ = Mathf.Max(z, backZ);
            }
        }

        // The x part is half of mMinX alone: mMinX 0.5 with mMaxX 1.5 gives 0.25.
        return new Vector2(0.5f * mMinX, 0.5f * (frontZ + backZ));
    }
}
