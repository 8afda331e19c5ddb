/// <summary>
/// Groups three enums: equipment percent-add properties, the four main camps numbered 0 to 3, and a
/// pack page id.
/// </summary>
public class EnumDef
{
    public enum EQUIP_ATTR_PROPERTY
    {
        STR_PERCENT_ADD = 0,
        MAX_PERCENT_ADD = 1,
        FATE_PERCENT_ADD = 2,
        COURAGE_PERCENT_ADD = 3
    }
    public enum MAIN_CAMP_ID
    {
        CARIBBEAN = 0,
        NAVY = 1,
        SEA_MONSTER = 2,
        OTHER = 3
    }
    public enum UIPackerPageId
    {
        Pack_Equip_ItemId = 0
    }
}
