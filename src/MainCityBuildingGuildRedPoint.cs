/// <summary>
/// The main city guild building's red point: lit while a guild join request or guild news is unseen.
/// </summary>
public class MainCityBuildingGuildRedPoint : BaseRedPoint
{
    public MainCityBuildingGuildRedPoint(int id)
        : base(id)
    {
    }

    public static BaseRedPoint Creator()
    {
        // Creator always builds the point with the fixed guild building id, whatever id the
        // constructor could take.
        MainCityBuildingGuildRedPoint logic = new MainCityBuildingGuildRedPoint(ERedPointIDs.ERD_MAIN_CITY_BUILDING_GUILD);
        return logic;
    }

    public override void Initialize()
    {
        base.Initialize();
        // The point names no child ids.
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
        // The count restarts at zero on every check, so repeated checks never add up.
        mResStateRef = 0;
        // The value is a string: any non-empty value lights the point once, while null or empty
        // leaves the count at 0.
        if (!string.IsNullOrEmpty(GameMgr.Instance.LocalPlayerInfo.HasUnNoticedGuildInfo))
        {
            mResStateRef++;
        }
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
