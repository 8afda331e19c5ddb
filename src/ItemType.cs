/// <summary>
/// Values read under this name (InventoryData.cs, LotteryData.cs, UIChangeGemListPage.cs, UIDrawCardPage.cs ...).
/// HEAD_ITEM_ID is EItemType.PORTRAIT_ITEM, the head item's type, which InventoryData's use reply compares beside the
/// stamina (10) and energy (11) types; the others are numbered in declaration order from 101, clear of the EItemType and
/// EItemID values the same fields are compared with.
/// </summary>
public class ItemType
{
    public const int HEAD_ITEM_ID = (int)EItemType.PORTRAIT_ITEM;
    public const int ACTOR = 101;
    public const int Destiny = 102;
    public const int Destiny_Exp = 103;
    public const int FellowPiece = 104;
    public const int Gift = 105;
    public const int EquipmentPiece = 106;
    public const int TalentBook = 107;
    public const int TalentBookPiece = 108;
    public const int BoxConsumption = 109;
    public const int Joker = 110;
}
