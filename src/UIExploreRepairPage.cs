/*
 * Explore repair confirmation page. InitializePage wires the cancel and repair buttons, writes the
 * cost, and shows remaining/total repair counts. It greys the repair button when no repairs are
 * left. OnClickRepair checks the remaining count first, then the player's credit against mCost,
 * and shows a popup for the first check that fails.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIExploreRepairPage : UIBasePage
{
    public UIExploreRepairPage() { }

    public static UIBasePage Creator()
    {
        UIBasePage obj = UIManager.Instance.gameObject.AddComponent<UIExploreRepairPage>();
        obj.PageID = UIPageIDs.PAGE_ID_EXPLORE_REPAIR;
        obj.IsLoadFromResource = false;
        obj.IsTop = true;
        obj.IsShow3DBackground = false;
        obj.IsAutoDispose = true;
        obj.PageAnimInType = UIBasePage.ANIM_FADEIN;
        obj.PageAnimOutType = UIBasePage.ANIM_FADEOUT;
        obj.StrAssetBundle = new string[] { "ui/explore:ExploreRepairUIPage" };
        return obj;
    }

    ExploreData mExploreData;
    /// <summary>
    /// Shown in Cost/LblNum and compared with the player's Credit in OnClickRepair.
    /// </summary>
    int mCost;

    public override void InitOpenParam()
    {
        base.InitOpenParam();
    }

    public override void Dispose()
    {
        if (IsDisposed)
        {
            return;
        }

        mExploreData = null;

        base.Dispose();
    }

    public override void InitializePage()
    {
        base.InitializePage();

        mExploreData = GameMgr.Instance.LocalPlayerInfo.Explore;

        // Close Button
        Button btnCancel = FindElement<Button>("ExploreRepairUIPage/BtnCancel");
        AddButtonEventListener(btnCancel, OnClickClose);

        // Repair Button
        Button btnRepair = FindElement<Button>("ExploreRepairUIPage/BtnRepair");
        AddButtonEventListener(btnRepair, OnClickRepair);

        // Cost
        FillText(FindElement<Text>("ExploreRepairUIPage/Cost/LblNum"), mCost);

        Text titleText = FindElement<Text>("ExploreRepairUIPage/LeftTime/Amount");
        Image img = FindElement<Image>("ExploreRepairUIPage/BtnRepair/Image");

        // A count of 0 or less shows the counter in red, e.g. "0/3", and swaps in the grey button
        // sprite. The button keeps its listener, so OnClickRepair checks the count again.
        if (mExploreData.CurRepairCount <= 0)
        {
            FillText(titleText, string.Format("<color={0}>{1}</color>", ColorInfo.red, mExploreData.CurRepairCount + "/" + mExploreData.TotalRepairCount));

            FillImage(img, "res/atlas_newcommon", "btn_grey");
        }
        else
        {
            FillText(titleText, mExploreData.CurRepairCount + "/" + mExploreData.TotalRepairCount);

            FillImage(img, "res/atlas_newcommon", "btn_normal");
        }
    }

    public override void  FillContent()
    {
        base.FillContent();
        Show();
    }

    void OnClickRepair()
    {
        // The no-repairs message takes precedence. Credit is only checked when at least one repair
        // remains, e.g. credit 0 against any cost with 0 repairs left still shows the no-repairs
        // text.
        if (mExploreData.CurRepairCount <= 0)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_EXPLORE_NO_REPAIR_TIME"));
        }
        else if (GameMgr.Instance.LocalPlayerInfo.Credit < mCost)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("CURRENCY_CREDIT_NOT_ENOUGH"));
        }
    }

    void OnClickClose()
    {
        Close();
    }

    void OnMoneyChage(CoreEvent evt)
    {
        // A zero payload is treated as success. Any other value is handed to the server error
        // display.
        if ((int)evt.Data == 0)
        {
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }
}
