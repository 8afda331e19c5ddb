/*
 * Holds fixed coefficients for converting role star, quality, level, skill, equipment and enchant
 * values into power, as public static fields; Equip is a six-row, two-column float table.
 */
using UnityEngine;

public static class FactorInfo
{
    /// <summary>
    ///  角色战力与血量换算关系
    /// </summary>
    public static float FactorPowerToLife()
    {
        float factor = 0;

        return factor;
    }

    // 角色品级强化换算系数
    public static float[] Star = { 1.00f, 1.20f, 1.75f, 2.35f, 3.50f };
    // 角色星级强化换算系数
    public static float[] Quality = { 0, 12, 48, 104, 192, 330, 526, 802, 1170, 1636, 2206, 2892, 3716 };
    // 角色等级强化换算系数
    public static float Level = 9.8f;
    // 角色技能强化换算系数
    public static float[] Skill = { 12, 4, 6, 31 };

    // 装备说明换算系数
    public static float[,] Equip = { { 1f, 1f }, { 18f, 2.59f }, { 55f, 4.06f }, { 113f, 10.50f }, { 263f, 22.12f }, { 579f, 78.17f } };

    // 垄断精炼强化换算系数:10级
    public static float[] Enchant = { 0, 0, 37f, 55f, 114.5f, 244f };
}
