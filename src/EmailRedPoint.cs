/// <summary>
/// The red point RedPointMgr registers under ERedPointIDs.ERD_EMAIL_TOP; it lights when one of its children does.
/// </summary>
public class EmailRedPoint : BaseRedPoint
{
    public EmailRedPoint(int id)
        : base(id)
    {
    }

    public static BaseRedPoint Creator()
    {
        return new EmailRedPoint(ERedPointIDs.ERD_EMAIL_TOP);
    }

    public override void Initialize()
    {
        base.Initialize();
        mChildID = new int[1] { ERedPointIDs.ERD_MAIL_ITEM };
    }
}
