/// <summary>
/// Values read under this name (NpcPlayerActor.cs), numbered in declaration order.
/// </summary>
public enum NpcType
{
    NT_Elite = 0,
    NT_Boss = 1,
    NT_ImmunityHitFly = 2,
    NT_ImmunityHitBack = 3,
    NT_DisableMove = 4,
}
