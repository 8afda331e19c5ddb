public enum DungeonSceneType
{
    Normal = 0,
    Resource = 1,
    Equip = 2,
    MetalCity = 3,
    SellGoods = 4,
    GoldHideout = 5,
    ChallangeResource = 6,
    Elite = 7
}
