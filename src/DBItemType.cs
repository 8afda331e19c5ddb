public class DBItemType
{
    public enum ItemBoxID
    {
        CRYSTAL_PIECE_UPGRADE_STONE = 0,
        ITEM_ID_EXP_BOX = 1,
        HELLO_FUN_CARD_ID = 2,
        STRENGTHEN_SCROLL_ID = 3,
        FELLOW_RANK_ID_MIN = 4,
        FELLOW_RANK_ID_MAX = 5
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
        Fellow = 6,
        SEASILVERPOINT = 7,
        Horn = 8,
        BadgeMaterial = 9,
        CrystalPiece = 10,
        IncreaseHireCount = 11,
        ClimbTower = 12,
        Gift = 13,
        ItemBoxSell = 14,
        BadgeTreasure = 15,
        Gem = 16,
        GemMaterial = 17,
        ShipMaterial = 18,
        Equip = 19,
        Badge = 20
    }
}
