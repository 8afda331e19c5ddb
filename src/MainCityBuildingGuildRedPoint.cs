/// <summary>
/// The red point RedPointMgr registers under ERedPointIDs.ERD_MAIN_CITY_BUILDING_GUILD.
/// </summary>
public class MainCityBuildingGuildRedPoint : BaseRedPoint
{
    public MainCityBuildingGuildRedPoint(int id)
        : base(id)
    {
    }

    public static BaseRedPoint Creator()
    {
        return new MainCityBuildingGuildRedPoint(ERedPointIDs.ERD_MAIN_CITY_BUILDING_GUILD);
    }

    public override void Initialize()
    {
        base.Initialize();
        mChildID = new int[0];
    }
}
