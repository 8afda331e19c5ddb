/// <summary>
/// The main screen's equipment pub red point: lit while a free equipment draw is left.
/// </summary>
public class MainScreenEquipPubRedPoint : BaseRedPoint
{
    public MainScreenEquipPubRedPoint(int id)
        : base(id)
    {
    }

    public static BaseRedPoint Creator()
    {
        MainScreenEquipPubRedPoint logic = new MainScreenEquipPubRedPoint(ERedPointIDs.EID_MAINSCREEN_EQUIPPUB);
        return logic;
    }

    public override void Initialize()
    {
        base.Initialize();
        // No children: the state is read straight from EquipLottery.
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
        // Reset so that a free draw used up since the last check turns the point off.
        mResStateRef = 0;
        EquipLotteryData lottery = GameMgr.Instance.LocalPlayerInfo.EquipLottery;
        // Only the free diamond count matters here. Null data or a count of 0 or below gives 0,
        // and any positive count gives 1; even 3 free draws give 1.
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
