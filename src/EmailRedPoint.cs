/*
 * Keeps the mail button's red point count in mResStateRef and recomputes it from scratch on each
 * check. It adds one for a new-mail flag on the mail data or on the player. It adds one more for
 * each listed mail whose own ERD_MAIL_ITEM point is lit, asked with that mail's ID as host.
 * Creator builds it under ERD_EMAIL_TOP, and Initialize names the mail item point as its only
 * child.
 */
using System.Collections.Generic;

/// <summary>
/// The mail button's red point: lit while a new mail waits or a listed mail is unread or holds an unclaimed reward.
/// </summary>
public class EmailRedPoint : BaseRedPoint
{
    public EmailRedPoint(int id)
        : base(id)
    {
    }

    public static BaseRedPoint Creator()
    {
        EmailRedPoint logic = new EmailRedPoint(ERedPointIDs.ERD_EMAIL_TOP);
        return logic;
    }

    public override void Initialize()
    {
        base.Initialize();
        mChildID = new int[] { ERedPointIDs.ERD_MAIL_ITEM };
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
        // Reset before counting, so repeated checks never add onto an earlier result.
        mResStateRef = 0;
        MailData mail = GameMgr.Instance.LocalPlayerInfo.Mail;
        if (mail.HasNewMail || GameMgr.Instance.LocalPlayerInfo.HasUnNoticedNewMail)
        {
            mResStateRef++;
        }
        List<MailItem> list = mail.MAilList;
        // A null list adds nothing; one new mail and two lit mail items give 3.
        for (int i = 0; list != null && i < list.Count; i++)
        {
            if (RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_MAIL_ITEM, list[i].ID))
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
