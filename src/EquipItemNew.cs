/// <summary>
/// An equipment item of the player (EquipDataNew keeps them; EquipItemNewWrap lists its members). Only the class stands so far; its members are not written yet.
/// </summary>
public class EquipItemNew : VirtualItem
{
}
