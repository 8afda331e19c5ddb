/*
 * Holds one side's number and its ultimate-energy counter, along with the energy constants shared
 * by both sides.
 */
using UnityEngine;

public class FightTeamInfo
{
    public const int FlyPointThreshold = 100;       // 大招能量值
    public const int FlyPointPerHit = 5;            // 每一发普通攻击增加5点大招能量
    public const float CritFlyPointRate = 4;        // 暴击增加的大招能量是普通攻击的4倍
    public const float AutoFlyHeight = .5f;         // 自动飞大招最低高度

    int mSide;

    public FightTeamInfo(int side)
    {
        mSide = side;
    }

    public int Side { get { return mSide; } }

    int mFlyPoint;
    /// <summary>
    /// The setter stores any value as given, with no clamping to FlyPointThreshold or to zero.
    /// </summary>
    public int FlyPoint
    {
        get { return mFlyPoint; }
        set { mFlyPoint = value; }
    }
}
