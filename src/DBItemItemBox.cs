/// <summary>
/// Item ids UIInventoryPage compares item.ID with. The essence crystals take the crystal range EItemID fixes; no
/// table or reader fixes the others, so they hold -1, which no item has.
/// </summary>
public class DBItemItemBox
{
    public const int IDENTITY_RESET_CARD_ID = -1;
    public const int UPGRADE_POSITION_STONE_ID = -1;
    public const int MATERIAL_EQUIP_GEM1_ID = -1;
    public const int MATERIAL_EQUIP_GEM2_ID = -1;
    public const int ITEM_MATERIAL_WHITE_ID = -1;
    public const int ITEM_ID_EQUIP_MAIN_BRONZE_STRENGTH_ID = -1;
    public const int ITEM_ID_EQUIP_MAIN_GOLD_STRENGTH_ID = -1;
    public const int ITEM_ENCHANT_PREMIUM_STAR_ID_MIN = -1;
    public const int ITEM_ENCHANT_PREMIUM_STAR_ID_MAX = -1;
    public const int ITEM_ID_EQUIP_ESSENSECRYSTAL_MIN = (int)EItemID.CrystalMinID;
    public const int ITEM_ID_EQUIP_ESSENSECRYSTAL_MAX = (int)EItemID.CrystalMaxID;
    public const int ITEM_MATERIAL_HEROEXP_ID = -1;
    public const int TOP_UP_CARD_ID = -1;
    public const int ITEM_ID_EQUIP_STONE_ADD_CONSUMPTION = -1;
}
