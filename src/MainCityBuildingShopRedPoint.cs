/// <summary>
/// The red point RedPointMgr registers under ERedPointIDs.ERD_MAIN_CITY_BUILDING_SHOP.
/// </summary>
public class MainCityBuildingShopRedPoint : BaseRedPoint
{
    public MainCityBuildingShopRedPoint(int id)
        : base(id)
    {
    }

    public static BaseRedPoint Creator()
    {
        return new MainCityBuildingShopRedPoint(ERedPointIDs.ERD_MAIN_CITY_BUILDING_SHOP);
    }

    public override void Initialize()
    {
        base.Initialize();
        mChildID = new int[0];
    }
}
