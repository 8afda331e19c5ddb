/// <summary>
/// Top-level treasure red point whose single child is ERD_TREASURE_LIST_COMBINE.
/// CheckRedPointStatus asks RedPointMgr about that child for each gem id in GemMgr.FragmentGem and
/// stores how many are set, so two combinable gems give 2.
/// </summary>
public class TreasureRedPoint : BaseRedPoint
{
    public TreasureRedPoint(int id) : base(id) { }

    static public BaseRedPoint Creator()
    {
        TreasureRedPoint redPoint = new TreasureRedPoint(ERedPointIDs.ERD_TREASURE_TOP);
        return redPoint;
    }

    public override void Initialize()
    {
        base.Initialize();
        mChildID = new int[] { ERedPointIDs.ERD_TREASURE_LIST_COMBINE };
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

        LocalPlayerInfoData localPlayerInfoData = GameMgr.Instance.LocalPlayerInfo;

        int[] gems = localPlayerInfoData.GemMgr.FragmentGem;

        // An empty FragmentGem array gives 0.
        for(int i=0; i<gems.Length; ++i)
        {
            if (RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_TREASURE_LIST_COMBINE, gems[i]))
            {
                mResStateRef++;
            }
        }
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
