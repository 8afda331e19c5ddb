/// <summary>
/// Shop types FunctionOpenData.CheckShopFunction gives their own unlock function: ShopData's arena, box
/// (宝箱) and guild shops, the arguments PathInfo pairs with the arena, gem and guild functions.
/// </summary>
public enum SHOP_TYPE
{
    SHOP_TYPE_COIN = ShopData.TypeArena,
    SHOP_TYPE_GEM = ShopData.TypeBox,
    SHOP_TYPE_GUILD = ShopData.TypeGuild,
}
