/// <summary>
/// Tracks skill lock timers per lock level for the left team, for the right team and for both teams
/// at once, in three four-slot arrays indexed by GetLockLevelBySkillType. Lock and LockLevel raise
/// the timers, Update counts them all down each frame, IsLocked treats any positive timer as
/// locked, and ForceUnlock and Reset set them to zero. Team 0 is left, and IsLocked and ForceUnlock
/// treat any other team value as right.
/// </summary>
public class SkillLockManager
{
    public struct SkillMutexLockData
    {
        public int lockType;
        public int lockLevel; // 0 level1, 1 level2, 2 level3
        public float lockTime;
    }
    private readonly float[] leftTeamLevelLockTimes;
    private readonly float[] rightTeamLevelLockTimes;
    private readonly float[] allMemberLevelLockTimes;
    public BaseSkill LeftActiveAdvaceSkill;
    public BaseSkill RightActiveAdvaceSkill;
    private bool mutexTeamManualSkill = true;

    public SkillLockManager()
    {
        leftTeamLevelLockTimes = new float[4];
        rightTeamLevelLockTimes = new float[4];
        allMemberLevelLockTimes = new float[4];
    }

    /// <summary>
    /// Maps skill types to the four slots: 0-1 go to 0, 2-3 to 1, 4 to 2 and anything higher to 3;
    /// negative types also land in slot 0.
    /// </summary>
    public static int GetLockLevelBySkillType(int skillType)
    {
        if (skillType <= 1)
        {
            return 0;
        }
        if (skillType <= 3)
        {
            return 1;
        }
        if (skillType == 4)
        {
            return 2;
        }
        return 3;
    }

    /// <summary>
    /// These properties return the live arrays, so writes by callers change the lock state.
    /// </summary>
    public float[] LeftTeamLocks { get { return leftTeamLevelLockTimes; } }

    public float[] RightTeamLocks { get { return rightTeamLevelLockTimes; } }

    public float[] AllTeamLocks { get { return allMemberLevelLockTimes; } }

    public void Lock(int team, SkillMutexLockData[] locks)
    {
        for (int i = 0; i < locks.Length; i++)
        {
            // lockType 0 locks only the given team; any other lockType locks that level for both
            // teams through the shared slots.
            if (locks[i].lockType == 0)
            {
                LockLevel(locks[i].lockLevel, team, locks[i].lockTime);
            }
            else
            {
                LockLevel(locks[i].lockLevel, 3, locks[i].lockTime);
            }
        }
    }

    /// <summary>
    /// Only ever extends a lock, e.g. a slot at 1.5 stays 1.5 when locked for 1.0. Type 0 is left,
    /// 1 is right and any other value selects the shared slots; a level outside 0-3 throws on the
    /// array access.
    /// </summary>
    public void LockLevel(int level, int type, float time)
    {
        if (type == 0)
        {
            if (leftTeamLevelLockTimes[level] < time)
            {
                leftTeamLevelLockTimes[level] = time;
            }
        }
        else if (type == 1)
        {
            if (rightTeamLevelLockTimes[level] < time)
            {
                rightTeamLevelLockTimes[level] = time;
            }
        }
        else
        {
            if (allMemberLevelLockTimes[level] < time)
            {
                allMemberLevelLockTimes[level] = time;
            }
        }
    }

    public bool IsLocked(int team, int skillType)
    {
        int lockLevel = GetLockLevelBySkillType(skillType);
        // A shared lock blocks both teams, so it is checked before the team's own slot.
        if (allMemberLevelLockTimes[lockLevel] > 0) return true;

        if (team == 0)
        {
            return leftTeamLevelLockTimes[lockLevel] > 0;
        }
        return rightTeamLevelLockTimes[lockLevel] > 0;

    }

    public void ForceUnlock(int team, int skillType)
    {
        int lockLevel = GetLockLevelBySkillType(skillType);
        // The shared slot is cleared as well, so unlocking for one team also frees that level for
        // the other team.
        if (allMemberLevelLockTimes[lockLevel] > 0)
        {
            allMemberLevelLockTimes[lockLevel] = 0;
        }
        if (team == 0)
        {
            if (leftTeamLevelLockTimes[lockLevel] > 0)
            {
                leftTeamLevelLockTimes[lockLevel] = 0;
            }
        }
        else if (rightTeamLevelLockTimes[lockLevel] > 0)
        {
            rightTeamLevelLockTimes[lockLevel] = 0;
        }
    }

    public void Update(float deltaTime)
    {
        if (BattleConfig.Instance != null && BattleConfig.Instance.castSkillOption != null)
        {
            // Refreshed from the config on each update, but only when both the config instance and
            // its skill option exist.
            mutexTeamManualSkill = BattleConfig.Instance.castSkillOption.mutexTeamManualSkill;
        }

        // Timers are decremented with no floor and go negative, e.g. a 1.0 lock after 3 s of
        // updates reads -2.0. That still counts as unlocked, and LockLevel accepts any positive
        // time over it.
        for (int i = 0; i < leftTeamLevelLockTimes.Length; i++)
        {
            leftTeamLevelLockTimes[i] -= deltaTime;
        }

        for (int i = 0; i < rightTeamLevelLockTimes.Length; i++)
        {
            rightTeamLevelLockTimes[i] -= deltaTime;
        }

        for (int i = 0; i < allMemberLevelLockTimes.Length; i++)
        {
            allMemberLevelLockTimes[i] -= deltaTime;
        }
    }

    public void Reset()
    {
        for (int i = 0; i < leftTeamLevelLockTimes.Length; i++)
        {
            leftTeamLevelLockTimes[i] = 0;
        }

        for (int i = 0; i < rightTeamLevelLockTimes.Length; i++)
        {
            rightTeamLevelLockTimes[i] = 0;
        }

        for (int i = 0; i < allMemberLevelLockTimes.Length; i++)
        {
            allMemberLevelLockTimes[i] = 0;
        }

        // Reset also clears the active advance skill for both sides.
        LeftActiveAdvaceSkill = null;
        RightActiveAdvaceSkill = null;
    }


}
