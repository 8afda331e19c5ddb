public partial class EquipReqInfo
{
    // Camps and crystal attack types as InventoryData keeps its crystal lists (camps 1..4, attack
    // types 1..2) and UIUtility.FillMainCampShortText names the camps.
    public enum Camp
    {
        CAMP_FIRE = 1,
        CAMP_MAX = 5
    }
    public enum EquipPos
    {
        EP_WEAPON = 1,
        EP_ARMOR = 2
    }
}
