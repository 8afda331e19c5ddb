/*
 * Tracks the fighters of one battle and which of them are alive, dead, and on the left or right
 * side. Fighters enter the master list when created through AddFighter or
 * InitializeCurrentSceneFighters. They join the alive and side lists only once OnFighterSpawned
 * reports them, and later move between lists through OnFighterDie, OnFighterRelive and
 * OnFighterDisposed. Initialization also creates the two ultra casters, which this class keeps out
 * of its lists, and loads the dungeon's scene and ship buff ids that CastSceneBuffs later applies
 * to alive fighters. FixedUpdate ticks fighters and their AI, and Dispose tears the roster down
 * once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FighterManager
{
    /// <summary>
    /// Binds the manager to one battle; Dispose sets that reference back to null.
    /// </summary>
    public FighterManager(LogicBattle battle)
    {
        mBattle = battle;
        IsDisposed = false;
    }

    /// <summary>
    /// An instance built this way has a null mBattle, so InitializeCurrentSceneFighters returns at
    /// once on it.
    /// </summary>
    private FighterManager()
    {
        HasInitializedFighters = false;
    }

    public LogicBattle Battle
    {
        get { return mBattle; }
    }

    public bool IsDisposed { get; private set; }

    /// <summary>
    /// Returns the list itself, not a copy. It holds created fighters in any state, and only
    /// InitializeCurrentSceneFighters sorts it.
    /// </summary>
    public List<Fighter> AllFighters
    {
        get { return mAllFighters; }
    }

    public List<Fighter> Fighters
    {
        get { return mAliveFighters; }
    }

    public List<Fighter> DeadFighters
    {
        get { return mDeadFighters; }
    }
    
    /// <summary>
    /// Builds a new list on every read: all alive fighters first, then dead fighters whose
    /// IsRealAlive is still set and that are not disposed. Changing the result leaves the manager's
    /// lists untouched.
    /// </summary>
    public List<Fighter> RealAliveFighters
    {
        get
        {
            var result = new List<Fighter>();
            result.AddRange(mAliveFighters);
            result.AddRange(mDeadFighters.FindAll(a => a.IsRealAlive && !a.IsDisposed));
            return result;
        }
    }

    public List<Fighter> LeftGroup
    {
        get { return mLeftAliveFighters; }
    }

    public List<Fighter> RightGroup
    {
        get { return mRightAliveFighters; }
    }

    public bool HasInitializedFighters { get; private set; }

    /// <summary>
    /// True when no fighter in the master list is still unloaded, which includes an empty list.
    /// </summary>
    public bool IsAllFighterLoaded
    {
        get { return mAllFighters.Find(a => !a.IsLoaded) == null; }
    }

    public Fighter LeftCaptain { get; private set; }

    public Fighter RightCaptain { get; private set; }

    public PlayerActor[] AssistActors { get; private set; }
    public int AssistValue { get; private set; }

    /// <summary>
    /// Returns the centre of the box enclosing the group's spawned, undisposed and visible
    /// fighters, raised one unit. For example, positions (0,0,0) and (4,0,2) give min (0,0,0) and
    /// max (4,0,2), so the result is (2,1,1).
    /// </summary>
    public Vector3 LeftFighterFocus
    {
        get
        {
            // In a replay played with sides swapped, the right group is measured in place of the
            // left.
            if (mBattle.IsPlayRecord && mBattle.Recorder.SwapReplay)
            {
                if (RightGroup.Count == 0)
                {
                    return Vector3.zero;
                }

                // If the group is not empty but no fighter passes the filter, min and max stay
                // zero and the result is (0,1,0).
                Vector3 min = Vector3.zero;
                Vector3 max = Vector3.zero;
                bool minmaxInited = false;
                foreach (var fighter in RightGroup)
                {
                    if (!fighter.IsSpawned || fighter.IsDisposed || !fighter.IsVisible)
                    {
                        continue;
                    }

                    if (!minmaxInited)
                    {
                        min = fighter.Ctrl.transform.position;
                        max = fighter.Ctrl.transform.position;
                        minmaxInited = true;
                    }
                    else
                    {
                        // Vector3.Min and Max work per component, so the box corners need not be
                        // positions of actual fighters.
                        min = Vector3.Min(fighter.Ctrl.transform.position, min);
                        max = Vector3.Max(fighter.Ctrl.transform.position, max);
                    }
                }

                return (min + max) * 0.5f + Vector3.up * 1.0f;
            }
            else
            {
                if (LeftGroup.Count == 0)
                {
                    return Vector3.zero;
                }

                Vector3 min = Vector3.zero;
                Vector3 max = Vector3.zero;
                bool minmaxInited = false;
                foreach (var fighter in LeftGroup)
                {
                    if (!fighter.IsSpawned || fighter.IsDisposed || !fighter.IsVisible)
                    {
                        continue;
                    }

                    if (!minmaxInited)
                    {
                        min = fighter.Ctrl.transform.position;
                        max = fighter.Ctrl.transform.position;
                        minmaxInited = true;
                    }
                    else
                    {
                        min = Vector3.Min(fighter.Ctrl.transform.position, min);
                        max = Vector3.Max(fighter.Ctrl.transform.position, max);
                    }
                }

                return (min + max) * 0.5f + Vector3.up * 1.0f;
            }
        }
    }

    /// <summary>
    /// Uses the first fighter of the group, with the same swap rule as LeftFighterFocus; an empty
    /// group yields Vector3.forward.
    /// </summary>
    public Vector3 LeftFighterForward
    {
        get
        {
            if (mBattle.IsPlayRecord && mBattle.Recorder.SwapReplay)
            {
                if (RightGroup.Count == 0)
                {
                    return Vector3.forward;
                }

                // Falls back to the fighter's own Forward value when it has no Ctrl.
                return RightGroup[0].Ctrl != null
                    ? RightGroup[0].Ctrl.transform.forward
                    : RightGroup[0].Forward;
            }
            else
            {
                if (LeftGroup.Count == 0)
                {
                    return Vector3.forward;
                }

                return LeftGroup[0].Ctrl != null ? LeftGroup[0].Ctrl.transform.forward : LeftGroup[0].Forward;
            }
        }
    }

    public Fighter SoloFighter { get; private set; }


    public List<int> SceneLeftBuffs { get; private set; }

    public List<int> SceneRightBuffs { get; private set; }


    public List<int> ShipLeftBuffs { get; private set; }

    public List<int> ShipRightBuffs { get; private set; }

    /// <summary>
    /// These counters only gate DamageOnTeamShield: a value of zero or less skips that team's
    /// shield pass entirely.
    /// </summary>
    public int LeftTeamShieldCnt { get; set; }
    public int RightTeamShieldCnt { get; set; }


    /// <summary>
    /// Runs only once per manager: it creates fighters from both sides' start lists, then the ultra
    /// casters, then loads buff ids by dungeon type, and finally sorts the roster. Fighters are
    /// only created here; they enter the alive lists once they spawn.
    /// </summary>
    public void InitializeCurrentSceneFighters()
    {
        if (mBattle == null || HasInitializedFighters)
            return;

        var lefts = mBattle.LeftStartFighters;
        for (var i = 0; i < lefts.Count; ++i)
        {
            if (lefts[i].startLife == 0) // 跳过尸体
                continue;
            // Left start fighters get side 0 and right ones side 1, the same values that TeamSide
            // is compared against elsewhere.
            AddFighter(lefts[i], 0);
        }

        var rights = mBattle.RightStartFighters;
        for (var i = 0; i < rights.Count; ++i)
        {
            if (rights[i].startLife == 0) // 跳过尸体
                continue;
            AddFighter(rights[i], 1);
        }

        // An ultra caster is made only when both its actor id and level are positive and the
        // created actor has an UltraSkill.
        if (mBattle.StartInfo.leftUltraActorID > 0 && mBattle.StartInfo.leftUltraLevel > 0)
        {
            var startInfo = new LogicBattleFighterStartInfo(
                PlayerActor.CreatePlayerActor(mBattle.StartInfo.leftUltraActorID));

            if (startInfo.actor.UltraSkill != null)
            {
                startInfo.actor.UltraSkill.Level = mBattle.StartInfo.leftUltraLevel;
                startInfo.isCaptain = true;
                // The caster is marked as captain but is never added to mAllFighters, so
                // FixedUpdate ticks it separately.
                LeftUltraCaster = Fighter.CreateFighter(this, startInfo, 0);
                if (LeftUltraCaster.Statistics != null)
                    LeftUltraCaster.Statistics.isUltraCaster = true;
            }
        }

        if (mBattle.StartInfo.rightUltraActorID > 0 && mBattle.StartInfo.rightUltraLevel > 0)
        {
            var startInfo = new LogicBattleFighterStartInfo(
                PlayerActor.CreatePlayerActor(mBattle.StartInfo.rightUltraActorID));

            if (startInfo.actor.UltraSkill != null)
            {
                startInfo.actor.UltraSkill.Level = mBattle.StartInfo.rightUltraLevel;
                startInfo.isCaptain = true;
                RightUltraCaster = Fighter.CreateFighter(this, startInfo, 1);
                if (RightUltraCaster.Statistics != null)
                    RightUltraCaster.Statistics.isUltraCaster = true;
            }
        }

        // Clearing all four lists first means a dungeon type with no table below leaves
        // CastSceneBuffs nothing to apply.
        mSceneLeftBuffs = null;
        mSceneRightBuffs = null;
        mShipLeftBuffs = null;
        mShipRightBuffs = null;
        
        int[][] buffList;


        if (Battle != null && Battle.DungeonType == 18)
        {
            try
            {
                var r = DataTableMgr.Instance.GetYuanZhengBuffDungeonId(Battle.DungeonId);
                if (r != null && r.Count > 0)
                {
                    // A table with a single entry gives no right scene buffs. Any exception is
                    // logged by the catch below, and the buffs set so far are kept.
                    mSceneLeftBuffs = r[0];
                    mSceneRightBuffs = r.Count > 1 ? r[1] : null;
                }

                // Ship buffs come from the first start fighter of each side, even one skipped
                // above for having zero start life.
                if (mBattle.LeftStartFighters != null && mBattle.LeftStartFighters.Count > 0)
                {
                    var ship = mBattle.LeftStartFighters[0].actor.GetExpeditionShip();
                    if (ship != null)
                    {
                        mShipLeftBuffs = DataTableMgr.Instance.GetYuanZhengShipBuff(ship.ID, ship.ShipLevel);
                    }
                }

                if (mBattle.RightStartFighters != null && mBattle.RightStartFighters.Count > 0)
                {
                    var ship = mBattle.RightStartFighters[0].actor.GetExpeditionShip();
                    if (ship != null)
                    {
                        mShipRightBuffs = DataTableMgr.Instance.GetYuanZhengShipBuff(ship.ID, ship.ShipLevel);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.E("{0}, {1}", ex.Message, ex.StackTrace);
            }
        }
        else if (Battle != null && (Battle.DungeonType == 16 || Battle.DungeonType == 17))
        {
            try
            {
                // Alliance dungeons look up scene buffs by both scene id and dungeon id; the
                // arrays are copied into new lists.
                buffList = DataTableMgr.Instance.GetSceneAllianceBuffList(Battle.SceneId, Battle.DungeonId);
                if (buffList != null && buffList.Length > 0)
                {
                    // A list with a single entry gives no right scene buffs.
                    mSceneLeftBuffs = new List<int>(buffList[0]);
                    mSceneRightBuffs = buffList.Length > 1 ? new List<int>(buffList[1]) : null;
                }
            }
            catch (Exception ex)
            {
                Log.E("{0}, {1}", ex.Message, ex.StackTrace);
            }
        }
        else if (Battle != null && Battle.DungeonType == 22)
        {
            try
            {
                // Unlike the other branches, a single entry here gives the right side an empty
                // list rather than null.
                buffList = DataTableMgr.Instance.GetBaseBossBuffList(Battle.DungeonId);
                if (buffList != null && buffList.Length > 0)
                {
                    mSceneLeftBuffs = new List<int>(buffList[0]);
                    if (buffList.Length > 1)
                    {
                        mSceneRightBuffs = new List<int>(buffList[1]);
                    }
                    else
                    {
                        mSceneRightBuffs = new List<int>();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.E("{0}, {1}", ex.Message, ex.StackTrace);
            }
        }

        // Sorting happens after every start fighter is added; fighters added later through
        // AddFighter stay unsorted.
        SortAllFighter();
        HasInitializedFighters = true;
    }

    /// <summary>
    /// Applies the ids loaded by InitializeCurrentSceneFighters at level 1, in this order: left
    /// scene, right scene, left ship, right ship. Only fighters already in the alive list receive
    /// them, so it should run after spawning.
    /// </summary>
    public void CastSceneBuffs()
    {
        if (mSceneLeftBuffs != null)
        {
            for (int i = 0; i < mSceneLeftBuffs.Count; i++)
            {
                CastSceneBuff(mSceneLeftBuffs[i], 0);
            }
        }

        if (mSceneRightBuffs != null)
        {
            for (int i = 0; i < mSceneRightBuffs.Count; i++)
            {
                CastSceneBuff(mSceneRightBuffs[i], 1);
            }
        }

        if (mShipLeftBuffs != null)
        {
            for (int i = 0; i < mShipLeftBuffs.Count; i++)
            {
                CastSceneBuff(mShipLeftBuffs[i], 0);
            }
        }

        if (mShipRightBuffs != null)
        {
            for (int i = 0; i < mShipRightBuffs.Count; i++)
            {
                CastSceneBuff(mShipRightBuffs[i], 1);
            }
        }
    }

    /// <summary>
    /// Each relic entry is a pair of buff id and level, cast on the left side as team 0 and the
    /// right as team 1.
    /// </summary>
    public void CastRelicBuffs()
    {
        if (mBattle.LeftRelicBuff != null)
        {
            for (int i = 0; i < mBattle.LeftRelicBuff.Length; i++)
            {
                CastSceneBuff(mBattle.LeftRelicBuff[i][0], 0, mBattle.LeftRelicBuff[i][1]);
            }
        }

        if (mBattle.RightRelicBuff != null)
        {
            for (int i = 0; i < mBattle.RightRelicBuff.Length; i++)
            {
                CastSceneBuff(mBattle.RightRelicBuff[i][0], 1, mBattle.RightRelicBuff[i][1]);
            }
        }
    }


    /// <summary>
    /// Applies one buff to every alive fighter that passes the scene target rules for the given
    /// team. It returns early when no buff data exists or the buff id is zero.
    /// </summary>
    void CastSceneBuff(int buffid, int ownTeam, int sceneBuffLevel = 1)
    {
        var buff = BattlePrecacheManager.Instance.PopBuffData(buffid);
        if (buff == null || buff.buffID == 0)
            return;
        bool cast = false;
        foreach(Fighter fighter in mAliveFighters)
        {
            if (BattleBuff.PreCheckSceneBuffTargetRules(buff, ownTeam, fighter))
            {
                fighter.BuffMgr.AddBuff(null, null, buffid, null, 0, sceneBuffLevel);
                cast = true;
            }
        }

        // The new-scene-buff event goes out only for the left team, and only when at least one
        // fighter received the buff.
        if (ownTeam == 0)
        {
            if (cast)
                EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_BATTLE_NEW_SCENE_BUFF, buff));
        }
    }

    /// <summary>
    /// Sorts by descending PositionValue by swapping in place. For example, values 1,3,2 become
    /// 3,1,2 after the first pass and 3,2,1 after the second.
    /// </summary>
    void SortAllFighter()
    {
        if (mAllFighters == null)
            return;
        // 这里面最多2*4个, 随便了
        for (var i = 0; i < mAllFighters.Count - 1; ++i)
        {
            for (var j = i + 1; j < mAllFighters.Count; ++j)
            {
                var lhs = mAllFighters[i];
                var rhs = mAllFighters[j];
                if (lhs.PositionValue < rhs.PositionValue)
                {
                    var temp = lhs;
                    mAllFighters[i] = rhs;
                    mAllFighters[j] = temp;
                }
            }
        }
    }

    /// <summary>
    /// Only records the fighter in the master list; the alive and side lists learn of it through
    /// OnFighterSpawned.
    /// </summary>
    public Fighter AddFighter(LogicBattleFighterStartInfo startInfo, int side)
    {
        var fighter = Fighter.CreateFighter(this, startInfo, side);
        mAllFighters.Add(fighter);
        return fighter;
    }

    /// <summary>
    /// 添加战斗对象
    /// </summary>
    /// <param name="actor">角色的Actor</param>
    /// <param name="side">阵营，0为左方，1为右方</param>
    /// <param name="wave">波数，第几波出现（不填或者填0的话则在开场时创建）</param>
    /// <returns>Fighter</returns>
    public Fighter AddFighter(PlayerActor actor, int side, int wave = 0)
    {
        var fighter = Fighter.CreateFighter(this, actor, wave, side);
        mAllFighters.Add(fighter);
        return fighter;
    }

    /// <summary>
    /// Adds the actors in array order, all on the same side and wave.
    /// </summary>
    public void AddFighters(PlayerActor[] actors, int side, int wave = 0)
    {
        for (var i = 0; i < actors.Length; ++i)
            AddFighter(actors[i], side, wave);
    }

    /// <summary>
    /// First ticks every spawned, undisposed fighter, then runs AI only while the battle field is
    /// in the Fighting state. The index loops re-read Count, so fighters appended during the tick
    /// are reached in the same pass.
    /// </summary>
    public void FixedUpdate(float deltaTime)
    {
        // update fighters.
        for (int i = 0; i < mAllFighters.Count; ++i)
        {
            if (mAllFighters[i].IsSpawned && !mAllFighters[i].IsDisposed)
            {
                mAllFighters[i].FixedUpdate(deltaTime);
            }
        }

        // update AIs.
        if (mBattle.CurrentBattleField != null)
        {
            if (mBattle.CurrentBattleField.CurrentState == LogicBattleFieldStateType.Fighting)
            {
                for (int i = 0; i < mAllFighters.Count; ++i)
                {
                    if (mAllFighters[i].IsSpawned && !mAllFighters[i].IsDisposed)
                    {
                        // AI runs only for fighters that are alive, have AI enabled and whose
                        // actor is not disposed.
                        if (mAllFighters[i].IsAlive && mAllFighters[i].AIEnable && !mAllFighters[i].Actor.IsDisposed)
                        {
                            mAllFighters[i].AI.Update(deltaTime);
                        }
                    }
                }
            }
        }

        // Ultra casters are ticked on their own because they are not in mAllFighters. Their AI
        // runs whatever the battle field state is.
        if (LeftUltraCaster != null)
        {
            LeftUltraCaster.FixedUpdate(deltaTime);
            if (LeftUltraCaster.AI != null)
                LeftUltraCaster.AI.Update(deltaTime);
        }

        if (RightUltraCaster != null)
        {
            RightUltraCaster.FixedUpdate(deltaTime);
            if (RightUltraCaster.AI != null)
                RightUltraCaster.AI.Update(deltaTime);
        }
    }


    /// <summary>
    /// Calling it a second time does nothing. Undisposed fighters are disposed, and fighters
    /// disposed earlier have their Ctrl told again, before all lists, captains and the battle
    /// reference are cleared.
    /// </summary>
    public void Dispose()
    {
        if (IsDisposed)
            return;
        
        try
        {
            for (int i = 0; i < mAllFighters.Count; ++i)
            {
                var fighter = mAllFighters[i];
                if (fighter != null)
                {
                    if (!fighter.IsDisposed)
                        fighter.Dispose(true);
                    else if (fighter.Ctrl)
                        fighter.Ctrl.OnDisposed(true);
                    
                    if (fighter.Actor != null)
                    {
                        fighter.Actor.ClearSkillRunningBattleData();
                    }
                }
            }
            mAllFighters.Clear();
            mAliveFighters.Clear();
            mLeftAliveFighters.Clear();
            mRightAliveFighters.Clear();
            mDeadFighters.Clear();
            LeftCaptain = null;
            RightCaptain = null;
            HasInitializedFighters = false;
            mBattle = null;

        }
        catch (Exception ex)
        {
            // An exception stops the teardown partway, but it is logged and the manager is still
            // marked disposed below.
            Log.E("error: {0}: {1}", ex.Message, ex.StackTrace);
        }

        IsDisposed = true;
    }

    /// <summary>
    /// Ultra casters are ignored. Other fighters join their side's list and the alive list, and a
    /// start-info captain takes over the captain slot for that side. Nothing stops the same fighter
    /// from being added twice.
    /// </summary>
    public void OnFighterSpawned(Fighter fighter)
    {
        if (fighter.IsUltraCaster)
            return;
        
        if (fighter.TeamSide == 0)
        {
            mLeftAliveFighters.Add(fighter);
            if (fighter.StartInfo != null && fighter.StartInfo.isCaptain)
            {
                ChangeCaptain(fighter);
            }
        }
        else
        {
            mRightAliveFighters.Add(fighter);
            if (fighter.StartInfo != null && fighter.StartInfo.isCaptain)
            {
                ChangeCaptain(fighter);
            }
        }

        mAliveFighters.Add(fighter);
    }

    /// <summary>
    /// TeamSide 0 means left and any other value means right. The fighter enters the dead list at
    /// most once, even if it was not alive.
    /// </summary>
    public void OnFighterDie(Fighter fighter)
    {
        if (mAliveFighters.Contains(fighter))
        {
            mAliveFighters.Remove(fighter);
            if (fighter.TeamSide == 0)
            {
                mLeftAliveFighters.Remove(fighter);
            }
            else
            {
                mRightAliveFighters.Remove(fighter);
            }
        }

        if (!mDeadFighters.Contains(fighter))
        {
            mDeadFighters.Add(fighter);
        }
    }

    /// <summary>
    /// Removes the fighter from the alive, side and dead lists, logging a debug message when it was
    /// still counted as alive. It stays in mAllFighters.
    /// </summary>
    public void OnFighterDisposed(Fighter fighter)
    {
        var belive = mAliveFighters.Contains(fighter);
        if (belive)
        {
            Log.d("fighter dispose but in alive set!");
            mAliveFighters.Remove(fighter);
        }

        var beLeft = mLeftAliveFighters.Contains(fighter);
        if (beLeft)
        {
            Log.d("fighter dispose but in left alive set!");
            mLeftAliveFighters.Remove(fighter);
        }

        var beRight = mRightAliveFighters.Contains(fighter);
        if (beRight)
        {
            Log.d("fighter dispose but in right alive set!");
            mRightAliveFighters.Remove(fighter);
        }

        if (mDeadFighters.Contains(fighter))
        {
            mDeadFighters.Remove(fighter);
        }
    }


    /// <summary>
    /// Moves the fighter back to the alive lists without checking whether it is already there.
    /// </summary>
    public void OnFighterRelive(Fighter fighter)
    {
        mDeadFighters.Remove(fighter);
        if (fighter.TeamSide == 0)
        {
            mLeftAliveFighters.Add(fighter);
        }
        else
        {
            mRightAliveFighters.Add(fighter);
        }

        mAliveFighters.Add(fighter);
    }

    /// <summary>
    /// Filters the master list by spawn state, wave and side, comparing the SpawnTeam value to
    /// TeamSide as an int.
    /// </summary>
    public List<Fighter> GetUnSpawnedFighters(int wave, SpawnTeam team)
    {
        return mAllFighters.FindAll(a => !a.IsSpawned && a.Wave == wave && a.TeamSide == (int) team);
    }


    /// <summary>
    /// Returns a new list of left fighters in any state, ordered by a comparison that returns rhs
    /// minus lhs PositionValue.
    /// </summary>
    public List<Fighter> GetAllLeftSortedFighters()
    {
        var list = mAllFighters.FindAll(a => a.TeamSide == 0);
        Common.SortList(list, (lhs, rhs) => rhs.PositionValue - lhs.PositionValue);
        return list;
    }

    /// <summary>
    /// Returns the idx-th match, counting from zero, among fighters on the given team with this id.
    /// With fewer matches, it returns the last one, and with none it returns null. For example,
    /// three matches and idx 5 return the third.
    /// </summary>
    public Fighter GetFighterByID(int id, int teamid, int idx = 0)
    {
        int curr = -1;
        Fighter r = null;
        for (int i = 0; i < mAllFighters.Count; ++i)
        {
            if (mAllFighters[i].TeamSide != teamid)
                continue;
            
            if (mAllFighters[i].Id == id)
            {
                r = mAllFighters[i];
                ++curr;
                if (curr >= idx)
                    break;
            }
        }

        return r;
    }


    /// <summary>
    /// Finds the first fighter in the master list with this instance id; ultra casters are not
    /// searched.
    /// </summary>
    public Fighter GetFighterByInstanceID(int instanceid)
    {
        for (int i = 0; i < mAllFighters.Count; ++i)
        {
            if (mAllFighters[i].InstanceId == instanceid)
                return mAllFighters[i];
        }
        return null;
    }

    /// <summary>
    /// Setting the same fighter again does nothing. A non-null fighter resets the assist info, and
    /// outside logic-only battles the battle system is told to enter or leave solo mode.
    /// </summary>
    public void SetSoloFighter(Fighter fighter)
    {
        if (SoloFighter == fighter)
            return;
        SoloFighter = fighter;

        if (fighter != null)
        {
            UpdateAssistInfo(fighter);
        }

        if (!Battle.IsLogicOnly)
        {
            if (SoloFighter != null)
            {
                BattleSystemNew.Instance.OnEnterSoloMode();
            }
            else
            {
                BattleSystemNew.Instance.OnLeaveSoloMode();
            }
        }
    }

    /// <summary>
    /// The parameter is not read; the assist value becomes zero and the assist actors an empty
    /// array.
    /// </summary>
    private void UpdateAssistInfo(Fighter exceptFighter)
    {
        AssistValue = 0;
        AssistActors = new PlayerActor[0];
    }

    /// <summary>
    /// The new captain inherits rage from the side's previous captain, if there was one, before
    /// replacing it.
    /// </summary>
    private void ChangeCaptain(Fighter fighter)
    {
        if (fighter.TeamSide == 0)
        {
            if (LeftCaptain != null)
                fighter.InheritRage(LeftCaptain);
            LeftCaptain = fighter;
        }
        else
        {
            if (RightCaptain != null)
                fighter.InheritRage(RightCaptain);
            RightCaptain = fighter;
        }
    }

    /// <summary>
    /// Passes the damage through the buff managers of the team's alive fighters in list order, each
    /// returning what remains, and stops once nothing is left. For example, if the first manager
    /// turns 100 into 40, the next receives 40.
    /// </summary>
    public int DamageOnTeamShield(int damage, int teamSide)
    {
        if (teamSide == 0 && LeftTeamShieldCnt <= 0)
        {
            return damage;
        }

        if (teamSide == 1 && RightTeamShieldCnt <= 0)
        {
            return damage;
        }
        
        foreach (var f in mAliveFighters)
        {
            if (f.TeamSide != teamSide)
                continue;
            damage = f.BuffMgr.DamageOnTeamShield(damage);
            if (damage <= 0)
                break;
        }
        
        return damage;
    }

    public Fighter LeftUltraCaster { get; private set; }

    public Fighter RightUltraCaster { get; private set; }

    private LogicBattle mBattle;
    /// <summary>
    /// These four lists are filled by InitializeCurrentSceneFighters and read by CastSceneBuffs; a
    /// null list means no buffs for that slot.
    /// </summary>
    private List<int> mSceneLeftBuffs;
    private List<int> mSceneRightBuffs;
    private List<int> mShipLeftBuffs;
    private List<int> mShipRightBuffs;
    /// <summary>
    /// The master list keeps disposed and dead fighters until Dispose clears it.
    /// </summary>
    private List<Fighter> mAllFighters = new List<Fighter>();
    /// <summary>
    /// Holds spawned fighters that have not died, and is the union of the left and right alive
    /// lists.
    /// </summary>
    private List<Fighter> mAliveFighters = new List<Fighter>();
    private List<Fighter> mLeftAliveFighters = new List<Fighter>();
    private List<Fighter> mRightAliveFighters = new List<Fighter>();

    /// <summary>
    /// Fighters leave this list when they relive or are disposed.
    /// </summary>
    private List<Fighter> mDeadFighters = new List<Fighter>();
}
