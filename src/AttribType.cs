/// <summary>
/// The attribute ids of fellows and equipment, 1 to 23, as GetAttr and GetOwnAttr number them.
/// </summary>
public enum AttribType
{
    AT_POWER = 1,
    AT_AGILITY = 2,
    AT_INTELLIGENCE = 3,
    AT_MAXHP = 4,
    AT_PHYATK = 5,
    AT_MAGATK = 6,
    AT_PHYDEF = 7,
    AT_MAGDEF = 8,
    AT_PHY_REDUCE_DEF = 9,
    AT_PHY_CRIRATE = 10,
    AT_MAG_CRIRATE = 11,
    AT_PHY_CRIRESIST = 12,
    AT_PHY_DODGE = 13,
    AT_PHY_HIT = 14,
    AT_LIFESTEAL = 15,
    AT_HEAL_INCR = 16,
    AT_COUNTER = 17,
    AT_MPADD = 18,
    AT_RPADD = 19,
    AT_SKILLLVUP = 20,
    AT_MAG_REDUCE_DEF = 21,
    AT_PHYSIQUE = 22,
    AT_PERCEPTION = 23,
}
