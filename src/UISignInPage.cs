/*
 * Shows a monthly sign-in calendar page and lets the player sign in or make up a missed day.
 * InitializePage subscribes to two events, takes the shared sign-in manager, wires the close
 * buttons and asks the server for sign-in info. When that reply arrives, FillSignInList clones a
 * hidden template into one item per day and binds each click to its 1-based day number. A click
 * checks the month, then sends a sign or make-up request and remembers the day in mSignDay. The
 * refresh event then redraws only that day's item in FillFresh, and Dispose removes both
 * listeners.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UISignInPage : UIBasePage
{
    #region 成员变量

    private GameObject GOSignIn;                                //玩家点击签到按钮
    private GameObject mIntroduction;                           //签到介绍
    private GameObject mDaysPrize;                              //签到天数的奖励
    private GameObject mPrize;

    private SignInMgr mSignMgr;                                 //签到消息管理器

    private GameObject[] mPrizeArray = new GameObject[3];
    int[] mGetPrizeDays = { 7, 15, 25 };

    private int mSignDayCount;      //本月签到天数
    /// <summary>
    /// 1-based day number of the last item that sent a sign or make-up request; FillFresh uses it
    /// to find the list entry at mSignDay - 1 and the object named "Day" + mSignDay.
    /// </summary>
    private int mSignDay;
    private int mSignPrizeDay;
    private int mFreshNumber;

    private List<GameObject> mFlag;

    /// <summary>
    /// Refers to the manager's SignInList itself and is taken only once, on the first fill; entry i
    /// belongs to the object named Day{i+1}.
    /// </summary>
    private List<SignInItem> mAllSignInItem;
    #endregion
    List<bool> mCanResign;
    #region 成员方法

    public UISignInPage()
    {
    }

    public static UIBasePage Creator()
    {
        // The page is added as a component on the shared UI root, and Creator works as the factory
        // that sets its open and close behaviour.
        UISignInPage page = UIManager.Instance.UIRoot.AddComponent<UISignInPage>();

        page.PageID = UIPageIDs.PAGE_ID_SIGN_IN;
        page.PageAnimInType = 1;
        page.PageAnimOutType = 2;
        page.IsLoadFromResource = false;
        page.IsAutoDispose = true;
        page.IsTop = true;
        page.StrAssetBundle = new string[] { "ui/activity:SignUIPage" };

        return page;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();
    }

    public override void Dispose()
    {
        // Listeners are removed before the fields are nulled, so a late reply cannot reach
        // OnSignInfoGet or OnReFresh after the fields they read are gone.
        EventMgr.Instance.RemoveEventListener((int)GameEvent.UI_LOAD_SIGN_INFO, OnSignInfoGet);
        EventMgr.Instance.RemoveEventListener((int)GameEvent.UI_REQUEST_SIGNIN,OnReFresh);

        GOSignIn = null;
        mIntroduction = null;
        mDaysPrize = null;
        mPrize = null;

        mSignMgr = null;

        mPrizeArray = null;
        mGetPrizeDays = null;

        mFlag = null;
        mAllSignInItem = null;
        mCanResign = null;

        base.Dispose();
    }
     //连接断开
     public override void ConnectionLost(int type)
    {
        base.ConnectionLost(type);
        // Clears the manager's in-flight flag. InitializePage and OnClickSignInItem check that
        // flag before showing the loading animation, so a dropped request would otherwise keep it
        // set.
        GameMgr.Instance.LocalPlayerInfo.SignIn.IsRequesting = false;
    }


    //初始化界面
    public override void InitializePage()
    {
        //关联事件
        EventMgr.Instance.AddEventListener((int)GameEvent.UI_LOAD_SIGN_INFO, OnSignInfoGet);
        // Both handlers are registered before RequestSignInInfo is sent, so its reply event finds
        // a listener.
        EventMgr.Instance.AddEventListener((int)GameEvent.UI_REQUEST_SIGNIN,OnReFresh);

        //签到信息管理器
        mSignMgr = GameMgr.Instance.LocalPlayerInfo.SignIn;

        //返回按钮
        Button BtnClose = FindElement<Button>("SignUIPage/BtnClose");
        // Both close buttons share one handler, which simply closes the page.
        AddButtonEventListener(BtnClose, OnClickClose);

        Button BtnClose1 = FindElement<Button>("SignUIPage/GrpFrame/BtnClose");
        AddButtonEventListener(BtnClose1, OnClickClose);


        //显示动画
        if (!mSignMgr.IsRequesting)
        {
            // The loading animation is shown only when no request is already in flight; its id is
            // kept so either reply handler can clear it.
            mAnimActionId = UIManager.Instance.PopupAnimLoading();
        }

        //发送签到请求
        mSignMgr.RequestSignInInfo();
    }

    //填充界面
    public override void FillContent()
    {
        base.FillContent();
        Show();

        // Runs after Show so the scroll reset happens once the list has been laid out.
        StartCoroutine(ChangeScroll());
    }

    private void OnSignInfoGet(CoreEvent evt)
    {
        UIManager.Instance.CleanAnimLoading(mAnimActionId);

        // The event data is an int error code: 0 means success, and any other value is passed to
        // the shared server-error handler.
        int err = (int)evt.Data;
        if (err == 0)
        {
            FillSignInList();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(err);
        }
    }

    private void OnReFresh(CoreEvent evt)
    {
        UIManager.Instance.CleanAnimLoading(mAnimActionId);

        int err = (int)evt.Data;
        if (err == 0)
        {
            // Only the clicked day is redrawn; the rest of the list keeps what FillSignInList
            // built.
            FillFresh();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(err);
        }
    }

    //返回按钮事件
    private void OnClickClose()
    {
        Close();
    }

    //显示签到列表
    private void FillSignInList()
    {
        if (mAllSignInItem == null)
        {
            mAllSignInItem = GameMgr.Instance.LocalPlayerInfo.SignIn.SignInList;
        }

        mSignDayCount = mSignMgr.Sign_days.Count;

        LocalPlayerInfoData UserInfo = GameMgr.Instance.LocalPlayerInfo;

        GameObject Item = FindElementGo("SignUIPage/GrpFrame/Mask/List/Item");
        // The template stays hidden and each clone starts from it, which is why every clone is
        // activated at the end of the loop.
        DisActiveGo(Item.gameObject);

        for (int i = 0; i < mAllSignInItem.Count; i++)
        {
            SignInItem signInItem = mAllSignInItem[i] as SignInItem;

            GameObject itemGameObject = Instantiate(Item) as GameObject;
            GameObject mImgAlpha = FindElementGo(itemGameObject, "ImgAlpha");
            GameObject mImgUnsigh = FindElementGo(itemGameObject, "ImgUnsigh");

            // For example, i = 0 gives "Day1", which is the name FillFresh later looks up.
            string itemName = string.Format("Day{0}", i + 1);


            itemGameObject.name = itemName;
            // Placed under the template's parent so the clone joins the same list container.
            itemGameObject.transform.SetParent(Item.transform.parent);
            itemGameObject.transform.localPosition = Vector3.zero;
            itemGameObject.transform.localScale = Item.transform.localScale;

            Image nItemImage = FindElement<Image>(itemGameObject, "GrpItem/ImgItem");
            Image mItemBgImage = FindElement<Image>(itemGameObject, "GrpItem/ImgFrame"); ;
            Text nItemNumber = FindElement<Text>(itemGameObject, "GrpItem/Amount");
            GameObject Replenishment = FindElementGo(itemGameObject, "GrpItem/Replenishment");
            UIUtility.FillFrame(signInItem.Item, mItemBgImage);
            UIUtility.FillIcon(signInItem.Item, nItemImage);
            FillText(nItemNumber, string.Empty + signInItem.Item.Count);
            GameObject GrpDouble = FindElementGo(itemGameObject, "GrpDouble");
            // The double badge is turned on only when DoubleNumber is nonzero; its text is the Vip
            // value followed by a localized suffix.
            if (signInItem.DoubleNumber != 0)
            {
                ActiveGo(GrpDouble);
                FillText(FindElement<Text>(GrpDouble, "Double"), signInItem.Vip + KeywordsMgr.T("MSG_SIGNIN_DOUBLE"));
            }

            GameObject Effect = FindElementGo(itemGameObject, "Effect");
            // CanSign shows the effect and the unsigned marker; CanSignAgain also shows the
            // make-up marker; Signed shows only ImgAlpha; any other state hides all four.
            if (signInItem.State == SignInMgr.State_CanSign)
            {
                DisActiveGo(Replenishment);
                ActiveGo(Effect);
                ActiveGo(mImgUnsigh);
                DisActiveGo(mImgAlpha);
            }
            else if (signInItem.State == SignInMgr.State_CanSignAgain)
            {
                ActiveGo(Replenishment);
                ActiveGo(Effect);
                ActiveGo(mImgUnsigh);
                DisActiveGo(mImgAlpha);
            }
            else if (signInItem.State == SignInMgr.State_Signed)
            {
                DisActiveGo(Replenishment);
                DisActiveGo(Effect);
                DisActiveGo(mImgUnsigh);
                ActiveGo(mImgAlpha);
            }
            else
            {
                DisActiveGo(Replenishment);
                DisActiveGo(Effect);
                DisActiveGo(mImgUnsigh);
                DisActiveGo(mImgAlpha);
            }

            int nIndex = i + 1;
            Button button = itemGameObject.GetComponent<Button>();
            // Old listeners are cleared so the button fires exactly one callback carrying its day
            // number.
            RemoveAllButtonListeners(button);
            AddButtonEventListener(button, OnClickSignInItem, nIndex);

            ActiveGo(itemGameObject.gameObject);
        }
    }
    private IEnumerator ChangeScroll() { 
        // A short delay before the ScrollRect is reset; a verticalNormalizedPosition of 1 puts the
        // list at its top.
        yield return new WaitForSeconds(0.1f);
        ScrollRect mScroll = FindElement<ScrollRect>("SignUIPage/GrpFrame/Mask");
        mScroll.verticalNormalizedPosition = 1f;
    }

    private void OnClickSignInItem(object param)
    {
        int month = mSignMgr.GetInfoMonth;
        // Info loaded for a different month than the local clock's is treated as stale: the player
        // sees a message and the page closes without sending anything.
        if (month != TimeSync.LocalDateTime.Month)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_SIGNIN_NEW_MONTH"));
            Close();
            return;
        }
        int nIndex = (int)param;
        // Converts the 1-based day back to a list index; for example, day 3 reads entry 2.
        SignInItem signInItem = mAllSignInItem[nIndex - 1];
        //补签
        if (signInItem.State == SignInMgr.State_CanSignAgain)
        {

            if (!mSignMgr.IsRequesting)
            {
                mAnimActionId = UIManager.Instance.PopupAnimLoading();
            }
            // A make-up request passes the day number, while a normal sign-in passes 0. mSignDay
            // is set in both cases so the reply can redraw the right item.
            mSignMgr.RequestSignIn(nIndex);
            mSignDay = nIndex;
        }
        else if (signInItem.State == SignInMgr.State_Signed)//已经获取过了
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_SIGNIN_HAVEGET"));
        }
        else if (signInItem.State == SignInMgr.State_CanNotSign)//未达成签到天数要求
        {
            // The localized message is formatted with the clicked day number.
            UIManager.Instance.MessagePopUp(string.Format(KeywordsMgr.T("MSG_SIGNIN_NEEDDAYS"), nIndex));
        }
        else if (signInItem.State == SignInMgr.State_CanSign)//发送签到请求
        {
            if (!mSignMgr.IsRequesting)
            {
                mAnimActionId = UIManager.Instance.PopupAnimLoading();
            }
            mSignMgr.RequestSignIn(0);
            mSignDay = nIndex;
        }
    }

    //更新列表
    private void FillFresh()
    {
        // The state is read from the shared list, so the redraw shows whatever state the manager
        // holds when the refresh event fires.
        SignInItem signInItem = mAllSignInItem[mSignDay - 1];
        GameObject Item = FindElementGo("SignUIPage/GrpFrame/Mask/List/Day" + mSignDay);
        GameObject mImgAlpha = FindElementGo(Item, "ImgAlpha");
        GameObject mImgUnsigh = FindElementGo(Item, "ImgUnsigh");
        GameObject Effect = FindElementGo(Item, "Effect");
        GameObject Replenishment = FindElementGo(Item, "GrpItem/Replenishment");
        // The animator under ImgAlpha is enabled only in the Signed branch below, so the stamp
        // animation plays on a fresh sign-in and not on the first fill.
        Animator m_Animator = FindElement<Animator>(mImgAlpha,"ImgSighed");
        if (signInItem.State == SignInMgr.State_CanSign)
        {
            DisActiveGo(Replenishment);
            ActiveGo(Effect);
            ActiveGo(mImgUnsigh);
            DisActiveGo(mImgAlpha);
        }
        else if (signInItem.State == SignInMgr.State_CanSignAgain)
        {
            ActiveGo(Replenishment);
            ActiveGo(Effect);
            ActiveGo(mImgUnsigh);
            DisActiveGo(mImgAlpha);
        }
        else if (signInItem.State == SignInMgr.State_Signed)
        {
            DisActiveGo(Replenishment);
            DisActiveGo(Effect);
            DisActiveGo(mImgUnsigh);
            ActiveGo(mImgAlpha);
            m_Animator.enabled = true;
        }
        else
        {
            DisActiveGo(Replenishment);
            DisActiveGo(Effect);
            DisActiveGo(mImgUnsigh);
            DisActiveGo(mImgAlpha);
        }
        Button button = Item.GetComponent<Button>();
        RemoveAllButtonListeners(button);
        // Rebinds the same day number, so a second click on this item follows its new state.
        AddButtonEventListener(button, OnClickSignInItem, mSignDay);
    }

    private void OnItemEffectLoad(GameObject effect, GameObject parent)
    {
        // Does nothing when either object is null. Otherwise it attaches the effect at the
        // parent's origin with unit scale and sorts it relative to the page's SortingOrder with an
        // offset of 1.
        if (parent != null && effect != null)
        {
            effect.transform.SetParent(parent.transform);
            effect.transform.localPosition = Vector3.zero;
            effect.transform.localScale = Vector3.one;
            EffectUtility.Instance.SetEffectSortingOrder(effect, SortingOrder, 1);
        }
    }
    #endregion
}
