using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 战船战斗者
/// </summary>
public class SeaBattleShipFighter
{
    /// <summary>
    /// Life and MaxLife start at 0; whoever adds the fighter must set them.
    /// </summary>
    public PlayerActor actor;
    public SeaBattleShipFighter(PlayerActor actor)
    {
        this.actor = actor;
    }

    /// <summary>
    /// 最大生命
    /// </summary>
    public int MaxLife { get; set; }
    /// <summary>
    /// 当前生命
    /// </summary>
    public int Life { get; set; }
}

/// <summary>
/// 战船炮弹
/// </summary>
public class SeaBattleShipBomb
{
    public int type;
    /// <summary>
    /// The time this shell was fired, which the ship's update compares against its own clock.
    /// </summary>
    public float startTime;

    public SeaBattleShipBomb(int type, float startTime)
    {
        this.type = type;
        this.startTime = startTime;
    }
}
