/*
 * Holds general enums and serializable structs: reward sources, scene setting events, shader
 * parameter name/value pairs, trigger events with a delay and string arguments, unlock kinds,
 * vertex move directions and alliance positions. UnityEngine is imported for the Color field in
 * ShaderColorArg. The [System.Serializable] structs let Unity store their public fields in
 * serialized data.
 */
using UnityEngine;

public enum RewardFrom
{
    /// <summary>
    /// Unknown is 0, so an unset reward source reads as Unknown.
    /// </summary>
    Unknown = 0,
    SevenDays = 1,
    ShippingTrade = 2,
    GuildTraining = 3,
    VipGift = 4,
    FundGift = 5,
    TreasureLottery = 6,
    Lottery = 7,
    Buy = 8,
    BalanceActiveScene = 9,
    EndChallengeDungeon = 10,
    EndDungeon = 11,
    SweepChallengeDungeon = 12,
    SweepDungeon = 13,
    ActiveSuperChallenge = 14,
    Task = 15,
    TaskAll = 16,
    SevenDaysBuy = 17,
    SceneReward = 18,
    LevelBox = 19,
    TreasureShipGame = 20,
    TheWorldOfAdventure = 21,
    TreasureMelt = 22,
    BadgeCombine = 23,
    CrystalCombine = 24,
    ExpeditionQuick = 25,
}

public enum SceneSettingEventType
{
    SceneSettingEventEx_Audio = 0,
}

[System.Serializable]
public struct ShaderColorArg
{
    public string name;
    public Color v;
}

[System.Serializable]
public struct ShaderFloatArg
{
    public string name;
    public float v;
}

public enum State
{
    Clear = 0,
    Open = 1,
    Close = 2,
}

/// <summary>
/// type selects the event kind, delayTime is a float and deactive is a flag. args is a string array
/// that can be null or empty, so check it before indexing.
/// </summary>
[System.Serializable]
public struct TriggerEvent
{
    public TriggerEventType type;
    public float delayTime;
    public bool deactive;
    public string[] args;
}

public enum TriggerEventType
{
    TEventType_SceneAnim = 0,
    TEventType_SceneObject = 1,
    TEventType_Effect = 2,
    TEventType_Prefab = 3,
    TEventType_Lua = 4,
    TEventType_LeaveBattle = 5,
    TEventType_SetCamera = 6,
    TEventType_SetCameraFollow = 7,
}

public enum UnLockType
{
    unconditionalType = 0,
    normalType = 1,
    consumeType = 2,
    invalidType = 3,
}

public enum VertexMoveMode
{
    MoveDirBoth = 0,
    MoveDirPositive = 1,
    MoveDirNegative = 2,
}

/// <summary>
/// internal limits this enum to its own assembly.
/// </summary>
internal enum eAllianceTitle
{
    ALLIANCE_POSITION_NONE = 0,
    ALLIANCE_POSITION_LEADER = 1,
    ALLIANCE_POSITION_VICE = 2,
    ALLIANCE_POSITION_MANAGER = 3,
    ALLIANCE_POSITION_NORMAL = 4,
}
