/*
 * Brings the fighters of one team side into the battle at a rotating set of spawn transforms. One
 * constructor uses a scene SpawnPoint's children, or the point itself, as positions; the other
 * lays out a fixed five-slot formation at one end of a battle field. Update counts down the spawn
 * interval and calls SpawnOne, which places the first undisposed, unspawned fighter of this side
 * whose wave has been reached. It respects an optional alive cap. SpawnOne and
 * SetSpawnedFighterPosition share mNextSelectTransformIdx and advance it round-robin.
 */
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// 阵营位置
/// </summary>
public class LogicSpawnPoint
{
    const float min_spawn_interval = 0f;

    LogicBattle mBattle;
    LogicTransform[] mSpawnTransforms;

    int mTeamSide;
    int mMaxAliveNum;
    float mSpawnInterval;
    float mCurrentInterval;

    int mNextSelectTransformIdx;

    /// <summary>
    /// 地图信息
    /// </summary>
    public LogicSpawnPoint(LogicBattle battle, SpawnPoint sp)
    {
        mBattle = battle;
        mSpawnTransforms = new LogicTransform[sp.transform.childCount];
        for (int i = 0; i < mSpawnTransforms.Length; i++)
        {
            Transform tr = sp.transform.GetChild(i);
            mSpawnTransforms[i] = new LogicTransform(PocHelper.RoundV3(tr.position, 100),
                PocHelper.RoundV3(tr.forward, 100).normalized, LogicTransformHitType.Sphere, default(Vector3));
        }
        // A SpawnPoint with no children supplies its own transform as the single slot.
        if (mSpawnTransforms.Length == 0)
        {
            mSpawnTransforms = new LogicTransform[1];
            mSpawnTransforms[0] = new LogicTransform(PocHelper.RoundV3(sp.transform.position, 100),
                PocHelper.RoundV3(sp.transform.forward, 100).normalized, LogicTransformHitType.Box, default(Vector3));
        }

        this.mMaxAliveNum = sp.maxAliveNum;
        this.mSpawnInterval = sp.spawnInterval;
        this.mTeamSide = (int)sp.spawnTeam;
        // A negative interval is clamped to 0, which makes Update spawn every eligible fighter in
        // one call.
        if (mSpawnInterval < 0)
        {
            mSpawnInterval = 0;
        }

        this.mCurrentInterval = 0;

        this.Enabled = true;
    }

    /// <summary>
    /// 古战场
    /// </summary>
    public LogicSpawnPoint(LogicBattleField bf, int teamSide)
    {
        mBattle = bf.Battle;
        mSpawnTransforms = new LogicTransform[5];
        for (int i = 0; i < mSpawnTransforms.Length; i++) {
            Vector3 pos = bf.FloorCenter;
            if (teamSide == 0) {
                // Offsets by index i: rows back are 0, 0.7, 0.7, 1.4, 1.4 and sideways 0, 0, +0.7,
                // -0.7, +1.4; side 1 mirrors this on the far edge and faces -Forward.
                pos = pos - (0.5f * bf.Size.z + 0.7f * ((i + 1) / 2)) * bf.Forward;
                pos = pos + (i / 2) * (i % 2 != 0 ? -0.7f : 0.7f) * bf.Right;
                mSpawnTransforms[i] = new LogicTransform(pos, bf.Forward, LogicTransformHitType.Sphere, default(Vector3));
            } else {
                pos = pos + (0.5f * bf.Size.z + 0.7f * ((i + 1) / 2)) * bf.Forward;
                pos = pos - (i / 2) * (i % 2 != 0 ? -0.7f : 0.7f) * bf.Right;
                mSpawnTransforms[i] = new LogicTransform(pos, -bf.Forward, LogicTransformHitType.Box, default(Vector3));
            }
        }
        // A cap of 0 turns off the alive limit in SpawnOne.
        this.mMaxAliveNum = 0;
        this.mSpawnInterval = 0f;
        this.mTeamSide = teamSide;
        this.mCurrentInterval = 0f;
        this.Enabled = true;
    }

    public bool Enabled {
        get;
        private set;
    }

    public int TeamSide {
        get {
            return this.mTeamSide;
        }
    }

    public void Update(float deltaTime)
    {
        if (!Enabled)
        {
            return;
        }

        mCurrentInterval -= deltaTime;

        // With a positive interval the loop spawns at most one fighter per pass; with 0 it repeats
        // until SpawnOne fails.
        while (mCurrentInterval <= 0)
        {
            mCurrentInterval = mSpawnInterval;
            if (!SpawnOne())
            {
                break;
            }
        }
    }

    /// <summary>
    /// Moves the already spawned, undisposed fighters of this side onto the slots, carrying on from
    /// the current slot index.
    /// </summary>
    public void SetSpawnedFighterPosition() {
        List<Fighter> allFighters = mBattle.FighterMgr.AllFighters;
        for (int i = 0; i < allFighters.Count; ++i) {
            if (allFighters[i].TeamSide == this.mTeamSide && allFighters[i].IsSpawned && allFighters[i].IsDisposed == false) {
                allFighters[i].SetPosition(this.mSpawnTransforms[this.mNextSelectTransformIdx].Position);
                allFighters[i].LookForward(this.mSpawnTransforms[this.mNextSelectTransformIdx].Forward, default(Vector3));
                this.mNextSelectTransformIdx = (this.mNextSelectTransformIdx+1) % mSpawnTransforms.Length;
            }
        }
    }

    bool SpawnOne()
    {
        if (mMaxAliveNum > 0)
        {
            // Only sides 0 and 1 are capped.
            if (mTeamSide == 0 && mBattle.FighterMgr.LeftGroup.Count >= mMaxAliveNum) {
                return false;
            }

            if (mTeamSide == 1 && mBattle.FighterMgr.RightGroup.Count >= mMaxAliveNum) {
                return false;
            }
        }
        List<Fighter> allFighters = mBattle.FighterMgr.AllFighters;
        for (int i = 0; i < allFighters.Count; ++i) {
            if (allFighters[i].TeamSide == mTeamSide && !allFighters[i].IsSpawned && !allFighters[i].IsDisposed && allFighters[i].Wave <= this.mBattle.Wave) {
                allFighters[i].Spawn(mSpawnTransforms[mNextSelectTransformIdx].Position,
                    mSpawnTransforms[mNextSelectTransformIdx].Forward);

                mNextSelectTransformIdx = (mNextSelectTransformIdx + 1) % mSpawnTransforms.Length;
                return true;
            }
        }
        
        // Enabled is only set true in the constructors, so once no candidate is left, this point
        // spawns nothing more, even when a later wave begins.
        Enabled = false;
        return false;
    }
}
