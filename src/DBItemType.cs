public class DBItemType
{
    /// <summary>
    /// Item ids UIInventoryPage compares item.ID with. The fellow quality stones and the crystals take the ranges
    /// EItemID fixes; no table or reader fixes the others, so they hold -1, which no item has.
    /// </summary>
    public enum ItemBoxID
    {
        CRYSTAL_PIECE_UPGRADE_STONE = -1,
        ITEM_ID_EXP_BOX = -1,
        HELLO_FUN_CARD_ID = -1,
        STRENGTHEN_SCROLL_ID = -1,
        FELLOW_RANK_ID_MIN = (int)EItemID.QualityPotionIdMin,
        FELLOW_RANK_ID_MAX = (int)EItemID.QualityPotionIdMax
    }
    public enum ItemQuality
    {
        IQ_SIX = 0,
        IQ_GOLD = 1
    }
    public enum ItemType
    {
        Chip = 0,
        BadgeCrystal = 1,
        EquipPackSell = 2,
        FellowHeadpiece = 3,
        GemBox = 4,
        LevelScalingBox = 5,
        SEASILVERPOINT = 6,
        Horn = 7,
        BadgeMaterial = 8,
        CrystalPiece = 9,
        IncreaseHireCount = 10,
        ClimbTower = 11,
        Gift = 12,
        ItemBoxSell = 13,
        BadgeTreasure = 14,
        GemMaterial = 15,
        ShipMaterial = 16
    }
}
