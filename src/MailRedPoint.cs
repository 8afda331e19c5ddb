/// <summary>
/// One mail's red point (host: the mail id): lit while it is unread or its reward is not taken.
/// </summary>
public class MailRedPoint : BaseRedPoint
{
    public MailRedPoint(int id)
        : base(id)
    {
    }

    public static BaseRedPoint Creator()
    {
        MailRedPoint logic = new MailRedPoint(ERedPointIDs.ERD_MAIL_ITEM);
        return logic;
    }

    public override void Initialize()
    {
        base.Initialize();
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
        MailItem item = GameMgr.Instance.LocalPlayerInfo.Mail.GetMail(mRedHostID);
        if (item != null && !item.OutOfDate && (!item.HasRead || (item.HasAttachment && item.State != MailItem.GotReward)))
        {
            mResStateRef++;
        }
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
