/// <summary>
/// The main city shipyard's red point: the sum of its children, registered by the ship pages.
/// </summary>
public class MainCityBuildingShipyardRedPoint : BaseRedPoint
{
    public MainCityBuildingShipyardRedPoint(int id)
        : base(id)
    {
    }

    public static BaseRedPoint Creator()
    {
        MainCityBuildingShipyardRedPoint logic = new MainCityBuildingShipyardRedPoint(ERedPointIDs.ERD_MAIN_CITY_BUILDING_SHIPYARD);
        return logic;
    }

    public override void Initialize()
    {
        base.Initialize();
        mChildID = new int[] {  };
    }

    protected override void RegisterEventListner()
    {
        base.RegisterEventListner();
    }

    public override void InitRedPointStatus()
    {
        base.InitRedPointStatus();
    }

    public override void CheckRedPointStatus()
    {
        base.CheckRedPointStatus();
        mResStateRef = 0;

    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
