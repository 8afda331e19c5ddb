/// <summary>
/// A single operation kind, OneKeyEnchant, with value 0, the enum default.
/// </summary>
public enum EBadgeEnchant
{
    OneKeyEnchant = 0
}
