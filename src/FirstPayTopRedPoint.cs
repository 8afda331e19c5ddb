/// <summary>
/// Sets a count of one when the local player's FirstPayState equals PERSE_TO_GET and zero
/// otherwise; it has no child points.
/// </summary>
public class FirstPayTopRedPoint : BaseRedPoint
{
	public FirstPayTopRedPoint(int id)
		: base(id)
	{ }

	public static BaseRedPoint Creator()
	{
		FirstPayTopRedPoint redpoint = new FirstPayTopRedPoint(ERedPointIDs.ERD_FIRST_PAY_TOP);

		return redpoint;
	}


	public override void Initialize()
	{
		base.Initialize();
		mChildID = new int[]
        {
        };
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
        // Reset so that any other state leaves the count at zero.
        mResStateRef = 0;
        if (GameMgr.Instance.LocalPlayerInfo.FirstPayState == (int)EFirstChargeOperateType.PERSE_TO_GET)  //首冲可以领取
        {
            mResStateRef++;
        }
	}

    public override void Dispose()
    {
        base.Dispose();
    }
}
