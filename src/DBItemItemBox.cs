public class DBItemItemBox
{
    public const int IDENTITY_RESET_CARD_ID = 0;
    public const int UPGRADE_POSITION_STONE_ID = 1;
    public const int MATERIAL_EQUIP_GEM1_ID = 2;
    public const int MATERIAL_EQUIP_GEM2_ID = 3;
    public const int ITEM_MATERIAL_WHITE_ID = 4;
    public const int ITEM_ID_EQUIP_MAIN_BRONZE_STRENGTH_ID = 5;
    public const int ITEM_ID_EQUIP_MAIN_GOLD_STRENGTH_ID = 6;
    public const int ITEM_ENCHANT_PREMIUM_STAR_ID_MIN = 7;
    public const int ITEM_ENCHANT_PREMIUM_STAR_ID_MAX = 8;
    public const int ITEM_ID_EQUIP_ESSENSECRYSTAL_MIN = 9;
    public const int ITEM_ID_EQUIP_ESSENSECRYSTAL_MAX = 10;
    public const int ITEM_MATERIAL_HEROEXP_ID = 11;
    public const int TOP_UP_CARD_ID = 12;
    public const int ITEM_ID_EQUIP_STONE_ADD_CONSUMPTION = 13;
}
