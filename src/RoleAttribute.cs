/// <summary>
/// Values read under this name (NpcPlayerActor.cs): the attribute ids of AttribType and
/// PlayerActor.Attr_*, which RoleAttributeData.GetAttr and SoulInfo.GetExtraAttr read.
/// </summary>
public enum RoleAttribute
{
    Power = 1,
    Agility = 2,
    Intelligence = 3,
    Physique = 22,
    Perception = 23,
    Life = 4,
    Attack = 5,
    Defense = 7,
    MagicAttack = 6,
    MagicDefense = 8,
    Crit = 10,
}
