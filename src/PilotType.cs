/// <summary>
/// Values read under this name (Adjutant.cs): the item type of a level-up cost, where money is EItemType.BASE.
/// </summary>
public enum PilotType
{
    PT_MONEY = (int)EItemType.BASE,
}
