public partial class EquipReqInfo
{
    public enum Camp
    {
        CAMP_FIRE,
        CAMP_MAX
    }
    public enum EquipPos
    {
        EP_WEAPON,
        EP_ARMOR
    }
}
