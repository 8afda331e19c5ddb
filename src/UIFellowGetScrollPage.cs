/*
 * Plays a scroll-style reveal for an obtained fellow. Open parameters give the fellow ID, which
 * selects the fellow from the local inventory, and an optional sorting order. FillContent fills
 * the paint, name and SAB image from that fellow, shows the page, then starts the root animator on
 * "GetHeroScrollA". The back button dispatches a close event and closes the page, and Dispose
 * drops the cached element references.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class UIFellowGetScrollPage : UIBasePage
{
    int mFellowID;
    /// <summary>
    /// Looked up in the local inventory by mFellowID. FillFellowInfo reads its Name directly, so
    /// the fellow is expected to be in the inventory when the page opens.
    /// </summary>
    PlayerActor mCurFellow;
    GameObject mGoRoot;
    GameObject mGoImgFrame;
    Image mImgHeroPaint;
    Text mTxtName;
    Image mImgSAB;
    Button mBtnBack;
    /// <summary>
    /// Optional order from the "sortingOrder" open parameter. It applies in Show only when
    /// positive.
    /// </summary>
    int sortingOrder;

    public UIFellowGetScrollPage()
    {

    }

    public static UIBasePage Creator()
    {
        UIFellowGetScrollPage mUIPage = UIManager.Instance.gameObject.AddComponent<UIFellowGetScrollPage>();
        mUIPage.PageID = UIPageIDs.PAGE_ID_FELLOW_GET_SCROLL;
        mUIPage.IsLoadFromResource = false;
        mUIPage.IsAutoDispose = true;
        mUIPage.IsTop = true;

        mUIPage.PageAnimInType = 1;
        mUIPage.PageAnimOutType = 2;
        mUIPage.StrAssetBundle = new string[1] { "ui/fellow:GetHeroScrollUIPage" };
        return mUIPage;
    }

    public override void ConnectionLost(int type)
    {
        base.ConnectionLost(type);
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();
        if (OpenPara.HasField("fellowID"))
        {
            mFellowID = (int)OpenPara["fellowID"].n;
            mCurFellow = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFellow(mFellowID);
        }
        if(OpenPara.HasField("sortingOrder"))
        {
            sortingOrder = (int)OpenPara["sortingOrder"].n;
        }

        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_FELLOW_GET_SCROLL_OPEN, 0));
    }

    /// <summary>
    /// Caches every element once, found under the "GetHeroScrollUIPage" root. FillFellowInfo and
    /// Dispose rely on these references.
    /// </summary>
    public override void InitializePage()
    {
        base.InitializePage();
        mGoRoot = FindElementGo("GetHeroScrollUIPage");
        mGoImgFrame = FindElementGo(mGoRoot, "ImgFrame");
        mImgHeroPaint = FindElement<Image>(mGoImgFrame, "HeroPaint");
        mTxtName = FindElement<Text>(mGoImgFrame, "Name");
        mImgSAB = FindElement<Image>(mGoImgFrame, "SAB");
        mBtnBack = FindElement<Button>(mGoRoot, "BtnBack");
        AddButtonEventListener(mBtnBack, OnCloseButtonClick);
    }

    public override void FillContent()
    {
        base.FillContent();
        FillFellowInfo();
        Show();
        // The animator sits on the same root node that InitializePage caches as mGoRoot. It is
        // started after the content is filled and Show has run.
        Animator animator = FindElement<Animator>("GetHeroScrollUIPage");
        animator.Play("GetHeroScrollA");
    }

    public override void Show()
    {
        base.Show();
        // Zero, the value when no parameter was passed, leaves the page's own SortingOrder in
        // place.
        if(sortingOrder > 0)
        {
        SortingOrder = sortingOrder;
        }
    }

    public override void Dispose()
    {
        if (IsDisposed)
        {
            return;
        }
        mGoRoot = null;
        mGoImgFrame = null;
        mImgHeroPaint = null;
        mTxtName = null;
        mImgSAB = null;
        mBtnBack = null;
        mCurFellow = null;
        base.Dispose();
    }

    IEnumerator DoEffect()
    {
        yield return new WaitForSeconds(0.5f);
        EffectUtility.Instance.ShowEffectNewSync(mGoRoot, EffectCfg, "EFX_getheroscroll_prefab", SortingOrder, true);
        yield return new WaitForSeconds(0.333333333f);
        EffectUtility.Instance.ShowEffectNewSync(mGoRoot, EffectCfg, "EFX_getheroscroll_1_prefab", SortingOrder, true);
    }

    void OnCloseButtonClick()
    {
        // The close event is dispatched before Close is called.
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_FELLOW_GET_SCROLL_CLOSE, 0));
        Close(null);
    }

    void FillFellowInfo()
    {
        // Paint, name and SAB image all come from the same inventory fellow.
        UIUtility.FillGetFellowScrollPaintByFellow(mImgHeroPaint, mCurFellow);
        FillText(mTxtName, mCurFellow.Name);
        UIUtility.FillGetFellowSABByFellow(mImgSAB, mCurFellow);
    }
}
