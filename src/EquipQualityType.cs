/// <summary>
/// Equipment quality tiers as integer values, numbered 0 to 2.
/// </summary>
public enum EquipQualityType
{
    Comp = 0,
    Rare = 1,
    Epic = 2
}
