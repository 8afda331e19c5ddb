/// <summary>
/// The main city shop building's red point: the month card's.
/// </summary>
public class MainCityBuildingShopRedPoint : BaseRedPoint
{
    public MainCityBuildingShopRedPoint(int id)
        : base(id)
    {
    }

    public static BaseRedPoint Creator()
    {
        // The shop building's point uses ERD_MAIN_CITY_BUILDING_SHOP, and MonthCardRedPoint's
        // Creator supplies the ERD_MONTH_CARD_TOP child listed below.
        MainCityBuildingShopRedPoint logic = new MainCityBuildingShopRedPoint(ERedPointIDs.ERD_MAIN_CITY_BUILDING_SHOP);
        return logic;
    }

    public override void Initialize()
    {
        base.Initialize();
        mChildID = new int[] { ERedPointIDs.ERD_MONTH_CARD_TOP };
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
        // Reset before the single query, so the count is 1 while the month card point is lit and 0
        // otherwise, never building up across checks.
        mResStateRef = 0;
        if (RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_MONTH_CARD_TOP))
        {
            mResStateRef++;
        }
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
