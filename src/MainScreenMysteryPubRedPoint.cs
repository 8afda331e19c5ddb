/// <summary>
/// The main screen's mystery pub red point: lit while a free activity draw is left.
/// </summary>
public class MainScreenMysteryPubRedPoint : BaseRedPoint
{
    public MainScreenMysteryPubRedPoint(int id)
        : base(id)
    {
    }

    public static BaseRedPoint Creator()
    {
        MainScreenMysteryPubRedPoint logic = new MainScreenMysteryPubRedPoint(ERedPointIDs.EID_MAINSCREEN_MYSTERYPUB);
        return logic;
    }

    public override void Initialize()
    {
        base.Initialize();
        // Leaf point with no children; its input is the player's ActivityLottery.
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
        // Cleared before the test so a used-up free draw switches the point off on the next check.
        mResStateRef = 0;
        ActivityLotteryData lottery = GameMgr.Instance.LocalPlayerInfo.ActivityLottery;
        // The count is 0 or 1: a null ActivityLottery or a FreeDiamondCount of 0 gives 0, while a
        // FreeDiamondCount of 2 gives 1 rather than 2.
        if (lottery != null && lottery.FreeDiamondCount > 0)
        {
            mResStateRef++;
        }
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
