/// <summary>
/// The red point RedPointMgr registers under ERedPointIDs.ERD_MAIN_CITY_BUILDING_SHIPYARD.
/// </summary>
public class MainCityBuildingShipyardRedPoint : BaseRedPoint
{
    public MainCityBuildingShipyardRedPoint(int id)
        : base(id)
    {
    }

    public static BaseRedPoint Creator()
    {
        return new MainCityBuildingShipyardRedPoint(ERedPointIDs.ERD_MAIN_CITY_BUILDING_SHIPYARD);
    }

    public override void Initialize()
    {
        base.Initialize();
        mChildID = new int[0];
    }
}
