/// <summary>
/// The red point RedPointMgr registers under ERedPointIDs.ERD_MAIN_CITY_BUILDING_PUB.
/// </summary>
public class MainCityBuildingPubRedPoint : BaseRedPoint
{
    public MainCityBuildingPubRedPoint(int id)
        : base(id)
    {
    }

    public static BaseRedPoint Creator()
    {
        return new MainCityBuildingPubRedPoint(ERedPointIDs.ERD_MAIN_CITY_BUILDING_PUB);
    }

    public override void Initialize()
    {
        base.Initialize();
        mChildID = new int[0];
    }
}
