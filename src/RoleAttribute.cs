/// <summary>
/// Values read under this name (NpcPlayerActor.cs), numbered in declaration order.
/// </summary>
public enum RoleAttribute
{
    Power = 0,
    Agility = 1,
    Intelligence = 2,
    Physique = 3,
    Perception = 4,
    Life = 5,
    Attack = 6,
    Defense = 7,
    MagicAttack = 8,
    MagicDefense = 9,
    Crit = 10,
}
