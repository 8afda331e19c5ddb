/*
 * Explore card page. Creator attaches the page component to the UIManager object and sets its
 * flags and bundle entry. InitializePage reads the local player's explore data and wires the OK
 * and card buttons, and FillContent shows the page. mState starts at 0 and becomes 1 after the
 * card event. While it is still 0, OK runs the card event instead of closing, so the page closes
 * on the following press.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIExploreCardPage : UIBasePage
{
    public UIExploreCardPage() { }

    public static UIBasePage Creator()
    {
        UIBasePage obj = UIManager.Instance.gameObject.AddComponent<UIExploreCardPage>();
        obj.PageID = UIPageIDs.PAGE_ID_EXPLORE_CARD;
        obj.IsLoadFromResource = false;
        obj.IsTop = true;
        obj.IsShow3DBackground = false;
        obj.IsAutoDispose = true;
        obj.PageAnimInType = UIBasePage.ANIM_FADEIN;
        obj.PageAnimOutType = UIBasePage.ANIM_FADEOUT;
        obj.StrAssetBundle = new string[] { "ui/explore:ExploreCardUIPage" };
        return obj;
    }

    ExploreData mExploreData;
    /// <summary>
    /// Holds 0 until OnHappenEvent has run and 1 after. InitializePage resets it to 0.
    /// </summary>
    int mState;

    public override void InitOpenParam()
    {
        base.InitOpenParam();
    }

    public override void Dispose()
    {
        // Makes a second Dispose do nothing.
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

        mState = 0;
        mExploreData = GameMgr.Instance.LocalPlayerInfo.Explore;

        // Close Button
        Button btnClose = FindElement<Button>("ExploreCardUIPage/GrpReward/BtnOK");
        AddButtonEventListener(btnClose, OnClickClose);

        // Card Button
        Button btnCard = FindElement<Button>("ExploreCardUIPage/Card");
        AddButtonEventListener(btnCard, OnHappenEvent);
    }

    public override void  FillContent()
    {
        base.FillContent();
        Show();
    }

    void OnHappenEvent()
    {
        mState = 1;
    }

    void OnClickClose()
    {
        if (mState == 0)
        {
            OnHappenEvent();
        }
        else
        {
            Close();
        }
    }

    void OnMoneyChage(CoreEvent evt)
    {
        // A zero payload means success and nothing is done. Any other value is passed on as a
        // server error code.
        if ((int)evt.Data == 0)
        {
            
        } 
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }
}
