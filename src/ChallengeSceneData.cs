/*
 * Holds the state of one dungeon-challenge scene in plain fields behind get/set properties: the
 * battle dungeon, end-of-battle and first-clear flags, challenge counts and the dungeon the player
 * has reached. Nothing here checks a value or works one value out from another.
 */
using UnityEngine;

// 副本挑战场景相关数据
public class ChallengeSceneData
{
    public const int CHALLENGE_TIMES_MAX = 5;
    public const int CHALLENGE_DUNGEONS_MAX = 40;


    private DungeonItem mBattleDungeon;       // ResultData -- battle
    public DungeonItem BattleDungeon
    {
        get { return mBattleDungeon; }
        set { mBattleDungeon = value; }
    }

    private bool mIsEndBattle = false;
    public bool IsEndBattle { get { return mIsEndBattle; } set { mIsEndBattle = value; } }

    private bool mIsFirstWon = false;           // 玩家首次通关本场景
    public bool IsFirstWon { get { return mIsFirstWon; } set { mIsFirstWon = value; } }

    private bool mIsSceneWon = false;           // 玩家首次通关试炼场景
    public bool IsSceneWon { get { return mIsSceneWon; } set { mIsSceneWon = value; } }

    private int mChallengeTimesMax;
    /// <summary>
    /// ChallengeTimesMax and RestChallengeTime are stored separately. No code here clamps either
    /// one to CHALLENGE_TIMES_MAX, and none keeps the rest count at or below the maximum.
    /// </summary>
    public int ChallengeTimesMax { get { return mChallengeTimesMax; } set { mChallengeTimesMax = value; } }
    private int mRestChallengeTime;
    public int RestChallengeTime { get { return mRestChallengeTime; } set { mRestChallengeTime = value; } }

    private int mHavePassDungeonCount = 0;
    public int HavePassDungeonCount { get { return mHavePassDungeonCount; } set { mHavePassDungeonCount = value; } }

    private int mCurDungeonID;      // (id%100) 玩家当前到达的副本
    public int CurDungeonID { get { return mCurDungeonID; } set { mCurDungeonID = value; } }

    public ChallengeSceneData()
    {
    }

    /// <summary>
    /// The body is empty; the class holds nothing that needs releasing.
    /// </summary>
    public void Dispose()
    {
    }
}
