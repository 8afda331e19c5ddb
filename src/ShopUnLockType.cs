/// <summary>
/// The function a shop of the shared shop path (id 101) unlocks with, as UIItemPathFindPage reads it: the
/// ones PathInfo and FunctionOpenData.CheckShopFunction pair with the normal, arena and guild shops.
/// </summary>
public enum ShopUnLockType
{
    Nomal = FunctionID.Shop,
    Shengwang = FunctionID.Arena,
    Guild = FunctionID.Guild,
}
