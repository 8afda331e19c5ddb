/// <summary>
/// The red point RedPointMgr registers under ERedPointIDs.ERD_MAIL_ITEM.
/// </summary>
public class MailRedPoint : BaseRedPoint
{
    public MailRedPoint(int id)
        : base(id)
    {
    }

    public static BaseRedPoint Creator()
    {
        return new MailRedPoint(ERedPointIDs.ERD_MAIL_ITEM);
    }

    public override void Initialize()
    {
        base.Initialize();
        mChildID = new int[0];
    }
}
