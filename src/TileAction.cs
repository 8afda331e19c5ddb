public enum FighterIconState
{
    /// <summary>
    /// Explicit values; Dead is the last state.
    /// </summary>
    Normal = 0,
    Disable = 1,
    LowLife = 2,
    Dead = 3,
}
public enum Damage_Type
{
    /// <summary>
    /// 物理伤害
    /// </summary>
    Attack_Type_Physic = 1,
    /// <summary>
    /// 法术伤害
    /// </summary>
    Attack_Type_Magic = 2,
}
