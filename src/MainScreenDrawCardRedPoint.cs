/// <summary>
/// The main screen's draw-card red point: lit while a free gold or diamond draw is left.
/// </summary>
public class MainScreenDrawCardRedPoint : BaseRedPoint
{
    public MainScreenDrawCardRedPoint(int id)
        : base(id)
    {
    }

    public static BaseRedPoint Creator()
    {
        MainScreenDrawCardRedPoint logic = new MainScreenDrawCardRedPoint(ERedPointIDs.EID_MAINSCREEN_DRAWCARD);
        return logic;
    }

    public override void Initialize()
    {
        base.Initialize();
        // The child list is empty because this point's state comes from the player's lottery data,
        // not from other red points.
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
        LotteryData lottery = GameMgr.Instance.LocalPlayerInfo.Lottery;
        // A null lottery leaves the count at 0. Otherwise one positive free count is enough, and
        // two positive counts still add only 1: gold 0 with diamond 2 gives 1, and gold 1 with
        // diamond 3 also gives 1.
        if (lottery != null && (lottery.FreeGoldCount > 0 || lottery.FreeDiamondCount > 0))
        {
            mResStateRef++;
        }
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
