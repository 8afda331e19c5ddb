/// <summary>
/// Values read under this name (InventoryData.cs, LotteryData.cs, UIChangeGemListPage.cs, UIDrawCardPage.cs ...), numbered in declaration order.
/// </summary>
public class ItemType
{
    public const int ITEM_ID_COIN = 0;
    public const int ITEM_ID_STAMINA = 1;
    public const int ITEM_ID_ENERGY = 2;
    public const int HEAD_ITEM_ID = 3;
    public const int ACTOR = 4;
    public const int FELLOW = 5;
    public const int ITEM_TYPE_GEM = 6;
    public const int Equipment = 7;
    public const int SHIP = 8;
    public const int GEM = 9;
    public const int Destiny = 10;
    public const int Destiny_Exp = 11;
    public const int Ship = 12;
    public const int Fellow = 13;
    public const int FellowPiece = 14;
    public const int Gift = 15;
    public const int EquipmentPiece = 16;
    public const int TalentBook = 17;
    public const int TalentBookPiece = 18;
    public const int Box = 19;
    public const int BoxConsumption = 20;
    public const int Joker = 21;
    public const int GOLD = 22;
}
