/*
 * Lazily created singleton that owns exactly two FightTeamInfo objects, one per side.
 */
using UnityEngine;

/// <summary>
/// 用于管理左右阵营的大招能量值
/// </summary>
public class FightTeamMgr
{
    static FightTeamMgr mInstance;

    FightTeamInfo leftTeam;
    FightTeamInfo rightTeam;

    /// <summary>
    /// Private, so Instance is the only way in; side 1 is left and side 2 is right, and both
    /// objects last as long as the singleton does.
    /// </summary>
    FightTeamMgr()
    {
        leftTeam = new FightTeamInfo(1);
        rightTeam = new FightTeamInfo(2);
    }

    public static FightTeamMgr Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new FightTeamMgr();
            }

            return mInstance;
        }
    }

    public FightTeamInfo Left
    {
        get
        {
            return leftTeam;
        }
    }

    public FightTeamInfo Right
    {
        get
        {
            return rightTeam;
        }
    }
}
