/// <summary>
/// The values are explicit and have gaps, and GEM (9) is declared out of numeric order.
/// </summary>
public enum EInventoryType
{
    BASE = 1,
    CONSUMABLE = 2,
    SCROLL = 3,
    SCROLL_FRAGMENT = 4,
    BADGE = 5,
    SOUL = 6,
    EQUIP = 7,
    EQUIP_FRAGMENT = 8,
    SHIPPING = 15,
    SHIP_UP_FRAGMENT = 21,
    LEVEL_BOX = 30, //闯关奖励
    GEM = 9,
    BROAD = 40,
}
