/*
 * A confirmation dialog for buying another elite dungeon reset. Creator sets the page flags and
 * asset bundle. InitializePage wires Cancel and OK under PopupFresh/GrpFrame and fills the text
 * from VIP data and the current dungeon's PurchaseNumber. OK sends RequestBuyEliteCnt and closes
 * straight away without waiting for a reply; Cancel just closes.
 */
using System;

using UnityEngine;
using UnityEngine.UI;


public class UIBuyDungeonTimesPage : UIDialogPage
{
    public static UIBasePage Creator()
    {
        UIBuyDungeonTimesPage page = UIManager.Instance.gameObject.AddComponent<UIBuyDungeonTimesPage>();
        page.PageID = UIPageIDs.PAGE_ID_BUY_DUNGEON_TIMES;
        page.IsAutoDispose = true;
        page.IsLoadFromResource = false;

        page.PageAnimInType = UIBasePage.ANIM_SCALEIN;
        page.PageAnimOutType = UIPageAnimType.LEFT_TO_RIGHT;
        page.StrAssetBundle = new string[] { "ui/commprefab:PopupFresh" };
        return page;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();
    }

    public override void Dispose()
    {
        base.Dispose();
    }

    #region page control
    public override void InitializePage()
    {
        base.InitializePage();

        GameObject grpframeObj = FindElementGo("PopupFresh/GrpFrame");

        Button btnCancel = this.FindElement<Button>(grpframeObj, "BtnCancel");
        AddButtonEventListener(btnCancel, OnClickCancelFreshPage);

        Button btnConfirm = this.FindElement<Button>(grpframeObj, "BtnOK");
        AddButtonEventListener(btnConfirm, OnClickConfirmBuyCnt);

        FillFreshPage(grpframeObj);
    }

    private void FillFreshPage(GameObject parent)
    {
        VipData vip = GameMgr.Instance.LocalPlayerInfo.VIP;

        SceneItem curSceneItem = GameMgr.Instance.LocalPlayerInfo.SceneMgr.CurSceneItem;
        // With no current scene or dungeon the method returns early and both labels keep their
        // prefab text.
        if (curSceneItem == null)
            return;

        DungeonItem curDungeon = curSceneItem.CurrentDungeon;
        if (curDungeon == null)
            return;

        Text lblContent = this.FindElement<Text>(parent, "LblContent");
        // The cost comes from the purchases already made on this dungeon. The color string is
        // passed as the second format argument.
        string strTxt = string.Format(KeywordsMgr.T("MSG_MAX_BUY_RESET_TIME"), vip.GetFreshEliteCost(curDungeon.PurchaseNumber), "#a8ee39");
       
        FillText(lblContent, strTxt );

        Text lblLeft = this.FindElement<Text>(parent, "LblLeft");
        // Remaining buys equal the VIP RefreshEliteCnt minus PurchaseNumber. For example, 3
        // allowed with 1 bought shows 2.
        FillText(lblLeft, string.Format(KeywordsMgr.T("MSG_MAX_BUY_RESET_REST_TIME"),
            vip.CurVipItem.RefreshEliteCnt - curDungeon.PurchaseNumber));

        UIOutline outline = this.FindElement<UIOutline>(parent, "LblContent");
        // The outline covers the text from the first '<' through the last '>'. For "ab<c>d" the
        // split gives ["ab","c","d"], so StartIndex is 2 and EndIndex is 6-1=5, spanning "<c>".
        // With no tags there is one piece, so StartIndex equals the length and EndIndex is 0.
        string[] contents = strTxt.Split(new char[]{'<','>'});
        if (outline!=null)
        {
            outline.enabled = true;
            outline.StartIndex = contents[0].Length;
            outline.EndIndex = strTxt.Length - contents[contents.Length-1].Length;
        }
            
    }
              
    private void OnClickCancelFreshPage()
    {
        Close();
    }

    private void OnClickConfirmBuyCnt()
    {
        GameMgr.Instance.LocalPlayerInfo.VIP.RequestBuyEliteCnt();
        Close();
    }

    #endregion

    public override void FillContent()
    {
        base.FillContent();
        Show();
    }
}
