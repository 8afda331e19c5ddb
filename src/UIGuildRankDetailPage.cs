/*
 * Shows the detail panel for the guild selected in GuildRankDataMgr, with a close button.
 * InitializePage links GuildRankDetail back to this page and gives it SelectDetail before Show.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIGuildRankDetailPage : UIBasePage
{
    public static UIBasePage Creator()
    {
        UIGuildRankDetailPage oInfo = UIManager.Instance.UIRoot.AddComponent<UIGuildRankDetailPage>();

        oInfo.PageID = UIPageIDs.PAGE_ID_RANK_GUILD_DETAIL;
        oInfo.PageAnimInType = UIBasePage.ANIM_LEFTIN;
        oInfo.PageAnimOutType = UIBasePage.ANIM_RIGHTOUT;
        oInfo.IsLoadFromResource = false;
        oInfo.IsTop = true;
        oInfo.StrAssetBundle = new string[] { "ui/rank:GuildRankUIPage" };

        return oInfo;
    }

	public override void InitializePage()
	{
		base.InitializePage();

        GuildRankDetail comp = UIUtility.GetComponentByPath<GuildRankDetail>(PageBody, "GuildRankUIPage/GrpFrame", true);
        comp.BelongPage = this;
        // Read once at initialization, so the selection must be set in the manager before this
        // page opens.
        comp.DetailData = GuildRankDataMgr.Instance.SelectDetail;

        SetButtonEventListener(UIUtility.GetComponentByPath<Button>(PageBody.transform, "GuildRankUIPage/GrpFrame/BtnClose", false), delegate()
        {
            Close();
            return;
        });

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
