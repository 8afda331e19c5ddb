/// <summary>
/// Values read under this name (UIEquipInfoNewPage.cs), numbered in declaration order.
/// </summary>
public class UIStrengthenEquipPart
{
    public const int REFINE = 0;
}
