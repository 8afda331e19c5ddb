/*
 * Shows fight-rank detail either for the rank list's current selection or for a guild member
 * chosen by ID. InitOpenParam copies the optional memberID, canKick and hideChat open parameters
 * into fields. InitializePage then picks the data source from mMemberID and sets up the
 * FightRankDetail panel before Show.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIFightRankDetailPage : UIBasePage
{
    /// <summary>
    /// Zero, the default when memberID is absent, selects FightRankDataMgr's SelectDetail instead
    /// of a guild member.
    /// </summary>
    private int mMemberID;
    private bool mIsCanKick;
    private bool mIsHideChat;

    public static UIBasePage Creator()
    {
        UIFightRankDetailPage oInfo = UIManager.Instance.UIRoot.AddComponent<UIFightRankDetailPage>();

        oInfo.PageID = UIPageIDs.PAGE_ID_RANK_FIGHT_DETAIL;
        oInfo.PageAnimInType = UIBasePage.ANIM_LEFTIN;
        oInfo.PageAnimOutType = UIBasePage.ANIM_RIGHTOUT;
        oInfo.IsLoadFromResource = false;
        oInfo.IsTop = true;
        oInfo.StrAssetBundle = new string[] { "ui/rank:FightRankUIPage" };

        return oInfo;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();
        // Each parameter is optional; a missing one leaves its field at 0 or false.
        if (OpenPara.HasField("memberID"))
        {
            mMemberID = (int)OpenPara["memberID"].n;
        }
        if (OpenPara.HasField("canKick"))
        {
            mIsCanKick = OpenPara["canKick"].b;
        }
        if (OpenPara.HasField("hideChat"))
        {
            mIsHideChat = OpenPara["hideChat"].b;
        }
    }

	public override void InitializePage()
	{
		base.InitializePage();

        FightRankDetail comp = UIUtility.GetComponentByPath<FightRankDetail>(PageBody, "FightRankUIPage/GrpFrame", true);
        comp.BelongPage = this;
        if (mMemberID == 0)
        {
            comp.DetailData = FightRankDataMgr.Instance.SelectDetail;
        }
        else
        {
            // The member comes from the local player's current guild; for example, canKick true
            // and hideChat false give a detail showing both kick and chat.
            GuildMemberData member = GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem.GetMember(mMemberID);
            FightRankDetailData data = new FightRankDetailData(member);
            data.isShowKick = mIsCanKick;
            data.isShowChat = !mIsHideChat;
            comp.DetailData = data;
        }

        SetButtonEventListener(UIUtility.GetComponentByPath<Button>(PageBody.transform, "FightRankUIPage/GrpFrame/BtnClose", false), delegate()
        {
            Close();
            return;
        });

        // The friend button is hidden for both data sources.
        DisActiveGo(FindElementGo("FightRankUIPage/GrpFrame/BtnFriend"));

		Show();
	}

    public override void Dispose()
    {
        if (!IsDisposed)
        {
            base.Dispose();
        }
    }
}
