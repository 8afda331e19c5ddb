/*
 * Opens the ranking screen, which holds fight, guild and fellow rank panels switched by tabs.
 * InitializePage sets the dirty flag on all three rank data managers, looks up the three panel
 * components and wires the close button. It then sets the tab toggles so that only Tab2 starts on.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UIRankPage : UIBasePage
{
    public const string secondRankImgName = "arena_num_2nd";
    public const string thirdRankImgName = "arena_num_3rd";
    public const string secondBgImgName = "arena_rankbg_2";
    public const string thirdBgImgName = "arena_rankbg_3";
    public const string normalBgImgName = "arena_rankbg_5";
    public const string resAtlasName = "res/atlas_maincity";
    public const string resAtlasList = "res/atlas_arenalist";

    public static UIBasePage Creator()
    {
        UIRankPage oInfo = UIManager.Instance.UIRoot.AddComponent<UIRankPage>();

        oInfo.PageID = UIPageIDs.PAGE_ID_RANK;
        oInfo.PageAnimInType = UIBasePage.ANIM_LEFTIN;
        oInfo.PageAnimOutType = UIBasePage.ANIM_RIGHTOUT;
        oInfo.IsLoadFromResource = false;
        oInfo.IsTop = true;
        oInfo.StrAssetBundle = new string[] { "ui/rank:RankUIPage" };

        return oInfo;
    }

	public override void InitializePage()
	{
		base.InitializePage();
        // Every opening sets all three flags, whichever tab is shown, and does so before the
        // panels are looked up.
        FightRankDataMgr.Instance.dirty = true;
        GuildRankDataMgr.Instance.dirty = true;
        FellowRankDataMgr.Instance.dirty = true;
        UIUtility.GetComponentByPath<FightRank>(PageBody, "RankUIPage/ImgFrame/GrpFightRank", true);
        UIUtility.GetComponentByPath<GuildRank>(PageBody, "RankUIPage/ImgFrame/GrpGuildRank", true);
        UIUtility.GetComponentByPath<FellowRank>(PageBody, "RankUIPage/ImgFrame/GrpFellowRank", true);

        SetButtonEventListener(UIUtility.GetComponentByPath<Button>(PageBody.transform, "RankUIPage/ImgFrame/BtnClose", false), delegate()
        {
            Close();
            return;
        });
        
        GameObject tabAry = FindElementGo("RankUIPage/GrpTap");
        // Children without a Toggle are skipped. Among the rest, only the child named exactly Tab2
        // is switched on: with Tab1, Tab2 and Tab3, the second starts selected and the other two
        // start off.
        foreach (Transform child in tabAry.transform)
        {
            Debug.Log(child.name);
            Toggle comp = child.gameObject.GetComponent<Toggle>();
            if (comp != null)
            {
                if (child.name.Equals("Tab2"))
                    comp.isOn = true;
                else
                    comp.isOn = false;
            }
        }
        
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
