/// <summary>
/// The main city pub building's red point: the sum of the draw-card, mystery pub and equipment pub red points.
/// </summary>
public class MainCityBuildingPubRedPoint : BaseRedPoint
{
    public MainCityBuildingPubRedPoint(int id)
        : base(id)
    {
    }

    /// <summary>
    /// Factory that returns this logic bound to the fixed id ERD_MAIN_CITY_BUILDING_PUB.
    /// </summary>
    public static BaseRedPoint Creator()
    {
        MainCityBuildingPubRedPoint logic = new MainCityBuildingPubRedPoint(ERedPointIDs.ERD_MAIN_CITY_BUILDING_PUB);
        return logic;
    }

    public override void Initialize()
    {
        base.Initialize();
        // These three child ids are exactly the three queried in CheckRedPointStatus, so a new
        // source needs adding in both places.
        mChildID = new int[] { ERedPointIDs.EID_MAINSCREEN_DRAWCARD, ERedPointIDs.EID_MAINSCREEN_MYSTERYPUB, ERedPointIDs.EID_MAINSCREEN_EQUIPPUB };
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
        // Zeroed first so each check recounts instead of adding onto the previous total.
        mResStateRef = 0;
        // Each lit child adds one, so the count runs from 0 to 3. For example, draw card and
        // equipment pub lit with mystery pub dark gives 2.
        if (RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.EID_MAINSCREEN_DRAWCARD))
        {
            mResStateRef++;
        }
        if (RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.EID_MAINSCREEN_MYSTERYPUB))
        {
            mResStateRef++;
        }
        if (RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.EID_MAINSCREEN_EQUIPPUB))
        {
            mResStateRef++;
        }
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
