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
    /// <summary>
    /// Item qualities (EnumInfo.VirtualItemQuality): quality six is the top step, Red. Nothing fixes which step
    /// gold is, so IQ_GOLD stays.
    /// </summary>
    public enum ItemQuality
    {
        IQ_SIX = EnumInfo.VirtualItemQuality.Red,
        IQ_GOLD = 1
    }
    /// <summary>
    /// Item types (an item row's ItemType, EItemType's values) UIInventoryPage compares item.Type with. Where
    /// another reader handles the same kind under an EItemType value, they take it: the pieces whose
    /// equip_combine_new count UINewShopPage reads, the crystals UIEquipCrystalCombinePage combines, the head
    /// items, and the stamina items whose use InventoryData's reply counts as stamina. No reader fixes the
    /// others, so they hold -1, which no item type has.
    /// </summary>
    public enum ItemType
    {
        Chip = (int)EItemType.EQUIP_CONBINE_SCROLL,
        BadgeCrystal = (int)EItemType.CRYSTAL,
        EquipPackSell = -1,
        FellowHeadpiece = (int)EItemType.PORTRAIT_ITEM,
        GemBox = -1,
        LevelScalingBox = -1,
        SEASILVERPOINT = -1,
        Horn = -1,
        BadgeMaterial = -1,
        CrystalPiece = -1,
        IncreaseHireCount = -1,
        ClimbTower = -1,
        Gift = (int)EItemType.STAMINA_ITEM,
        ItemBoxSell = -1,
        BadgeTreasure = -1,
        GemMaterial = -1,
        ShipMaterial = -1
    }
}
