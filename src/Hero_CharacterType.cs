/// <summary>
/// Values read under this name (UIUtility.cs), numbered in declaration order.
/// </summary>
public enum Hero_CharacterType
{
    Character_Tanker = 0,
    Character_Melee = 1,
    Character_Heal = 2,
    Character_Assist = 3,
    Character_MagicDamager = 4,
}
