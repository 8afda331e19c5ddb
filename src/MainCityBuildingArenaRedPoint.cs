/// <summary>
/// The main city arena building's red point: the sum of its children, registered by the arena pages.
/// </summary>
public class MainCityBuildingArenaRedPoint : BaseRedPoint
{
    public MainCityBuildingArenaRedPoint(int id)
        : base(id)
    {
    }

    public static BaseRedPoint Creator()
    {
        MainCityBuildingArenaRedPoint logic = new MainCityBuildingArenaRedPoint(ERedPointIDs.ERD_MAIN_CITY_BUILDING_ARENA);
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
