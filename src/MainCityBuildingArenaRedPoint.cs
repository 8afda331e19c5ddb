/// <summary>
/// The red point RedPointMgr registers under ERedPointIDs.ERD_MAIN_CITY_BUILDING_ARENA.
/// </summary>
public class MainCityBuildingArenaRedPoint : BaseRedPoint
{
    public MainCityBuildingArenaRedPoint(int id)
        : base(id)
    {
    }

    public static BaseRedPoint Creator()
    {
        return new MainCityBuildingArenaRedPoint(ERedPointIDs.ERD_MAIN_CITY_BUILDING_ARENA);
    }

    public override void Initialize()
    {
        base.Initialize();
        mChildID = new int[0];
    }
}
