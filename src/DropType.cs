public enum DropType
{
    EQUIP = 0
}
