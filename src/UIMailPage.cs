/*
 * Shows the player's mailbox and keeps it in step with the shared MailData through server events.
 * FillContent hides the list, content and empty-label panels, then requests the mail list.
 * OnMailListEvt, OnMailCheckEvt and OnMailDeleteEvt rebuild mMailList from the non-expired mails
 * and set totalCount on the LoopScrollRect, which draws each visible cell through OnUpdateItemData
 * and FillMail. mCurMail is the selection shared by every handler, and FillMailInfo renders it.
 * Each request pops a loading animation only when no request is in flight, and the matching event
 * handler clears it through mAnimActionId. Listeners added in InitializePage are removed again in
 * Dispose.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;


/* 邮箱界面*/
public class UIMailPage : UIBasePage
{
    /// <summary>
    /// Root of most element lookups; it is set in InitializePage, so every fill method depends on
    /// InitializePage having run first.
    /// </summary>
    private GameObject GrpFrame;

    // 我的邮箱数据
    private MailData mMailData;

    // 邮件列表
    private List<MailItem> mMailList = new List<MailItem>();

    // 当前打开的邮件
    private MailItem mCurMail;

    /// <summary>
    /// The selection mark that is currently active, kept so that selecting another mail can hide
    /// the previous mark.
    /// </summary>
    private GameObject mCurHighLightGo;

    /// <summary>
    /// Recycling list that asks OnUpdateItemData for each cell by index into mMailList, so its
    /// totalCount must match mMailList.Count.
    /// </summary>
    private UnityEngine.UI.LoopScrollRect mScrollRect;
    /// <summary>
    /// Parent of the cell objects, which OnUpdateItemData names "item{index}"; FillMAilList and
    /// OnValueChange look inside it.
    /// </summary>
    private GameObject GrpList;


    /// <summary>
    /// Factory that adds the page component to the shared UI root and sets its page flags; the
    /// bundle entry names the prefab whose "MailUIPage/..." paths the lookups below use.
    /// </summary>
    public static UIBasePage Creator()
    {
      UIMailPage page = UIManager.Instance.UIRoot.AddComponent<UIMailPage>();

      page.PageID = UIPageIDs.PAGE_ID_MAIL;
      page.PageAnimInType = 1;
      page.IsLoadFromResource = false;
      page.IsAutoDispose = true;
      page.IsTop = true;
      page.IsShow3DBackground = false;
      page.StrAssetBundle = new string[]
      {
          "ui/pages:MailUIPage"
      };

        return page;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();
    }

    public override void Dispose()
    {
        // Makes repeated Dispose calls no-ops, so listeners are not removed twice and base.Dispose
        // runs only once.
        if (IsDisposed == true)
        {
            return;
        }

        // 窗口资源自动销毁
        GrpFrame = null;

        // 邮箱数据
        mMailData = null;
        mCurMail = null;
        mCurHighLightGo = null;
        mScrollRect = null;

        // 邮箱列表
        if (mMailList != null)
        {
            // The entries belong to MailData; this list only references them, so clearing it drops
            // nothing from the mailbox itself.
            for (int i = 0; i < mMailList.Count; ++i)
            {
                mMailList[i] = null;
            }
            mMailList.Clear();
            mMailList = null;
        }

        // 移除监听事件
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_ON_GET_MAIL_LIST, OnMailListEvt);
        // Removing these stops the shared EventMgr from calling handlers on a page whose fields
        // are now null.
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_CHECK_MAIL, OnMailCheckEvt);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_UI_REFRESH, OnUIEvt);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_NEW_MAIL_ARRIVE, OnMailArriveEvt);
        // 删除单个邮件的监听
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_MAIL_DELETE, OnMailDeleteEvt);
        base.Dispose();
    }

    /// <summary>
    /// Clears the in-flight flags of the mailbox and of the selected mail, so the next request
    /// handler sees no request running and pops the loading animation again.
    /// </summary>
    public override void ConnectionLost(int type)
    {
        base.ConnectionLost(type);

        GameMgr.Instance.LocalPlayerInfo.Mail.IsRequesting = false;
        if (mCurMail != null)
        {
            mCurMail.IsRequesting = false;
        }
    }

    public override void InitializePage()
    {
        // 事件监听
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_ON_GET_MAIL_LIST, OnMailListEvt);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_CHECK_MAIL, OnMailCheckEvt);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_UI_REFRESH, OnUIEvt);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_NEW_MAIL_ARRIVE, OnMailArriveEvt);
        // 删除单个邮件的监听
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_MAIL_DELETE, OnMailDeleteEvt);

        // The same object as GameMgr.Instance.LocalPlayerInfo.Mail, which OnClickDeleteMail and
        // ConnectionLost reach directly.
        mMailData = GameMgr.Instance.LocalPlayerInfo.Mail;

        GrpFrame = FindElementGo("MailUIPage/AnimeMidRect");

        // 顶部菜单
        GameObject Menu = FindElementGo("MailUIPage/TopMenu");
        InitMenu(Menu);

        var BtnBack = FindElement<Button>(Menu, "BtnBack");
        // BtnBack is reused below as a plain holder for each button found in turn.
        AddButtonEventListener(BtnBack, OnClickClose);

        // 右边Content
        GameObject Content = FindElementGo(GrpFrame, "GrpContent");

        // 一键领取
        BtnBack = FindElement<Button>(Content, "BtnGet");
        AddButtonEventListener(BtnBack, OnClickGetReward);

        // 一键删除
        BtnBack = FindElement<Button>(Content, "BtnDelete");
        AddButtonEventListener(BtnBack, OnClickDeleteMail);

        // 底部菜单
        GameObject Bottom = FindElementGo(GrpFrame, "GrpBottom");

        // 全部领取
        BtnBack = FindElement<Button>(Bottom, "BtnAllGet");
        AddButtonEventListener(BtnBack, OnClickGetAllReward);

        // 全部删除
        BtnBack = FindElement<Button>(Bottom, "BtnAllDelete");
        AddButtonEventListener(BtnBack, OnClickDeleteAllMail);

        GrpList = FindElementGo(GrpFrame, "MaskMail/List");
        mScrollRect = FindElement<LoopScrollRect>(GrpFrame, "MaskMail");

        // 手动添加数据
        mScrollRect.CellCallback = OnUpdateItemData;

        mScrollRect.onValueChanged.AddListener(OnValueChange);
    }

    /// <summary>
    /// Names each cell after its data index, so FillMAilList can find "item0/ImgSelectMark"; for
    /// example the cell showing mMailList[3] becomes "item3".
    /// </summary>
    private void OnUpdateItemData(GameObject item, int dataIndex)
    {
        item.name = String.Format("item{0}", dataIndex);
        FillMail(item, dataIndex);
    }

    /// <summary>
    /// Fires once: when the vertical position reaches 1 or more while GrpList holds more than 15
    /// cells, it rebuilds the list and then removes every value-changed listener, this one
    /// included.
    /// </summary>
    private void OnValueChange(Vector2 v)
    {
        //超出滑动界面
        if (v.y >= 1 && GrpList.transform.childCount > 15)
        {
            Log.d("on value change");
            FillMAilList(2);
            mScrollRect.onValueChanged.RemoveAllListeners();
        }
    }

    // 一键领取
    private void OnClickGetAllReward()
    {
        // The popup is shown only when no request is in flight, so repeated clicks do not stack
        // loading animations.
        if (!mMailData.IsRequesting)
        {
            mAnimActionId = UIManager.Instance.PopupAnimLoading();
        }

        int ret = mMailData.RequestCheckAllMail();
        // A result of -1 means there is nothing to collect, so the animation is cleared at once
        // and a message shown; any other result leaves it for an event handler to clear.
        if (ret == -1)
        {
            UIManager.Instance.CleanAnimLoading(mAnimActionId);
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_MAIL_NO_REWARD"));
        }
    }

    // 一键删除
    private void OnClickDeleteAllMail()
    {
        if (!mMailData.IsRequesting)
        {
            mAnimActionId = UIManager.Instance.PopupAnimLoading();
        }

        // As with collecting, -1 means nothing can be deleted; other results leave the animation
        // for an event handler such as OnMailDeleteEvt to clear.
        int ret = mMailData.RequestDeleteAllMail();
        if (ret == -1)
        {
            UIManager.Instance.CleanAnimLoading(mAnimActionId);
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_MAIL_NO_DELETE"));
        }
    }

    // 删除邮件
    private void OnClickDeleteMail()
    {
        // Nothing is sent without a selected mail.
        if (mCurMail != null)
        {
            if (!GameMgr.Instance.LocalPlayerInfo.Mail.IsRequesting)
            {
                mAnimActionId = UIManager.Instance.PopupAnimLoading();
            }

            int ret = GameMgr.Instance.LocalPlayerInfo.Mail.RequestDeleteMail(mCurMail.ID);
            if (ret == -1)
            {
                UIManager.Instance.CleanAnimLoading(mAnimActionId);
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_MAIL_NO_DELETE"));
            }
        }
    }

    // 领取奖励
    private void OnClickGetReward()
    {
        // The return value is not checked here, so the loading animation stays until an event
        // handler calls CleanAnimLoading.
        if (mCurMail != null)
        {
            if (!mCurMail.IsRequesting)
            {
                mAnimActionId = UIManager.Instance.PopupAnimLoading();
            }

            mCurMail.RequestGetMailReward();
        }
    }

    /// <summary>
    /// The three panels are hidden first so nothing stale shows before the list arrives; the list
    /// itself is filled later by OnMailListEvt.
    /// </summary>
    public override void FillContent()
    {
        GameObject List = FindElementGo(GrpFrame, "MaskMail");
        UIBasePage.DisActiveGo(List);

        GameObject Content = FindElementGo(GrpFrame, "GrpContent");
        UIBasePage.DisActiveGo(Content);

        GameObject NoItems = FindElementGo(GrpFrame, "LblNothing");
        UIBasePage.DisActiveGo(NoItems);

        FillTopMenu();

        if (!mMailData.IsRequesting)
        {
            mAnimActionId = UIManager.Instance.PopupAnimLoading();
        }
        mMailData.RequestMailList();

        // Runs once rather than repeatedly: after 60 seconds it redraws the selected mail and the
        // bottom bar, so a mail that has expired in the meantime hides the content panel.
        StartCoroutine(TimeToFresh());

        Show();
    }

    private void FillTopMenu()
    {
        GameObject Menu = FindElementGo("MailUIPage/TopMenu");
        FillMenu(Menu);
    }

    /// <summary>
    /// The counter counts non-expired mails only, over a fixed 50; with 7 mails it reads "7/50".
    /// The collect-all button is shown only while HaveReward is true.
    /// </summary>
    private void FillBottom()
    {
        Text Number = FindElement<Text>(GrpFrame, "GrpBottom/LblNumber");
        UIBasePage.FillText(Number, String.Format("{0}/{1}", mMailList.Count, 50));

        GameObject BtnAllGet = FindElementGo(GrpFrame, "GrpBottom/BtnAllGet");
        if (mMailData.HaveReward)
        {
            UIBasePage.ActiveGo(BtnAllGet);
        }
        else
        {
            UIBasePage.DisActiveGo(BtnAllGet);
        }
    }

    /// <summary>
    /// evt.Data carries an int result. On 0 the list is rebuilt, because read states have changed,
    /// and any collected rewards are popped up; other codes go to the generic server error handler.
    /// </summary>
    private void OnMailCheckEvt(CoreEvent evt)
    {
        UIManager.Instance.CleanAnimLoading(mAnimActionId);
        int ret = (int)evt.Data;
        if (ret == 0)
        {
            FillMAilList(3);
            FillTopMenu();

            if (mMailData.RewardsGet.Count > 0)
            {
                UIManager.Instance.MessagePopupGet(mMailData.RewardsGet);
            }
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(ret);
        }
    }

    /// <summary>
    /// Any positive result counts as success. The selection is dropped only if the mail had been
    /// read, so FillMAilList then selects the first remaining mail. Zero or negative results only
    /// close the loading animation and show no message.
    /// </summary>
    private void OnMailDeleteEvt(CoreEvent evt)
    {
        UIManager.Instance.CleanAnimLoading(mAnimActionId);
        int ret = (int)evt.Data;

        if (ret > 0)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_DELETE_SUCCESS"));

            if (mCurMail.HasRead)
            {
                mCurMail = null;
            }
            FillMAilList();
            FillBottom();
        }
    }

    /// <summary>
    /// New mail triggers a full list request; the list is redrawn when OnMailListEvt fires.
    /// </summary>
    private void OnMailArriveEvt(CoreEvent evt)
    {
        if (!mMailData.IsRequesting)
        {
            mAnimActionId = UIManager.Instance.PopupAnimLoading();
        }
        mMailData.RequestMailList();
    }

    /// <summary>
    /// Rebuilds mMailList from the non-expired mails; for example 5 mails with 2 expired give 3
    /// cells. With none left it shows LblNothing, hides the other panels and returns before
    /// touching the scroll rect. Otherwise it selects the first mail if none is selected, resizes
    /// and refreshes the cells, and redraws the content panel.
    /// </summary>
    private void FillMAilList(int type=0)
    {
        // Cleared first so that repeated calls do not duplicate entries.
        mMailList.Clear();

        List<MailItem> allMails = mMailData.MAilList;
        if (allMails != null)
        {
            for (int i=0; i < allMails.Count; i++)
            {
                MailItem item = allMails[i];
                if (!item.OutOfDate)
                {
                    mMailList.Add(item);
                }
            }
        }

        GameObject List = FindElementGo(GrpFrame, "MaskMail");
        GameObject Content = FindElementGo(GrpFrame, "GrpContent");
        GameObject Bottom = FindElementGo(GrpFrame, "GrpBottom");
        GameObject NoItems = FindElementGo(GrpFrame, "LblNothing");

        if (mMailList.Count == 0)
        {
            ActiveGo(NoItems);
            DisActiveGo(List);
            DisActiveGo(Content);
            DisActiveGo(Bottom);
            return;
        }
        else
        {
            ActiveGo(List);
            ActiveGo(Content);
            ActiveGo(Bottom);
        }

        if (mCurMail == null)
        {
            // FillMail also re-activates the mark of mCurMail when RefreshCells redraws that cell,
            // which keeps mCurHighLightGo pointing at the live mark.
            mCurMail = mMailList[0];
            GameObject highlight = FindElementGo(GrpList, "item0/ImgSelectMark");

            UIBasePage.ActiveGo(highlight);
            UIBasePage.DisActiveGo(mCurHighLightGo);
            mCurHighLightGo = highlight;
        }

        // Must be set before RefreshCells, so the scroll rect requests exactly one cell per
        // filtered mail.
        mScrollRect.totalCount = mMailList.Count;
        mScrollRect.RefreshCells();

        // 信息
        FillMailInfo();
    }

    // 信件
    private void FillMail(GameObject item, int dataIdx)
    {
        // dataIdx indexes the filtered mMailList, so the list must already match the scroll rect's
        // totalCount.
        MailItem data = mMailList[dataIdx];

        GameObject ImgIcon0 = FindElementGo(item, "ImgIco0");
        GameObject ImgIcon0Open= FindElementGo(item, "ImgIco0_open");
        GameObject ImgIcon1 = FindElementGo(item, "ImgIco1");
        GameObject ImgIcon1Open = FindElementGo(item, "ImgIco1_open");

        Text LblName = FindElement<Text>(item, "LblName");

        // Cells are recycled and may still show the previous mail's icon, so all four are hidden
        // before one is chosen by attachment and read state; for example an unread mail with an
        // attachment shows ImgIco1.
        DisActiveGo(ImgIcon0);
        DisActiveGo(ImgIcon1);
        DisActiveGo(ImgIcon0Open);
        DisActiveGo(ImgIcon1Open);
        if (data.HasAttachment)
        {
            if (data.HasRead)
            {
                UIBasePage.ActiveGo(ImgIcon1Open);
                if (LblName != null)
                {
                    // Read mails get one name colour and unread mails another; both attachment
                    // branches use the same pair.
                    LblName.color = new Color(136f / 255, 107f / 255, 82f / 255);
                }
            }
            else
            {
                UIBasePage.ActiveGo(ImgIcon1);
                if (LblName != null)
                {
                    LblName.color = new Color(1f, 159f / 255, 64f / 255);
                }
            }
        }
        else
        {
            if (data.HasRead)
            {
                UIBasePage.ActiveGo(ImgIcon0Open);
                if (LblName != null)
                {
                    LblName.color = new Color(136f / 255, 107f / 255, 82f / 255);
                }
            }
            else
            {
                UIBasePage.ActiveGo(ImgIcon0);
                if (LblName != null)
                {
                    LblName.color = new Color(1f, 159f / 255, 64f / 255);
                }
            }
        }

        // 有数据，背景色
        GameObject ImgBg0 = FindElementGo(item, "ImgBg0");
        GameObject ImgBg1 = FindElementGo(item, "ImgBg1");
        // The background is toggled on read state for the same recycling reason as the icons.
        if (data.HasRead)
        {
            DisActiveGo(ImgBg0);
            ActiveGo(ImgBg1);
        }
        else
        {
            DisActiveGo(ImgBg1);
            ActiveGo(ImgBg0);
        }

        // 邮件标题
        var LblTitle = FindElement<Text>(item, "LblName");
        UIBasePage.FillText(LblTitle, data.Title);

        // 邮件来源
        LblTitle = FindElement<Text>(item, "LblSource");
        // The sender is wrapped in brackets; a sender named "Admin" shows as "【Admin】".
        UIBasePage.FillText(LblTitle, "【" + data.SenderName + "】");

        // 邮件日期
        LblTitle = FindElement<Text>(item, "LblAging");
        UIBasePage.FillText(LblTitle, data.MailTime);

        // 红点
        RectTransform rectHighlight = FindElement<RectTransform>(item, "ImgSelectMark");
        // The red point is keyed by the mail's ID, so it follows the mail rather than the recycled
        // cell.
        RedPointMgr.Instance.AddRedPoint(item, rectHighlight, ERedPointIDs.ERD_MAIL_ITEM, data.ID);

        // 选中
        if (mCurMail != data)
        {
            // Compared by reference. A recycled cell that now shows the selected mail takes over
            // mCurHighLightGo.
            UIBasePage.DisActiveGo(rectHighlight.gameObject);
        }
        else
        {
            UIBasePage.ActiveGo(rectHighlight.gameObject);
            mCurHighLightGo = rectHighlight.gameObject;
        }

        Button btn_mail_item = item.GetComponent<Button>();
        // Old listeners are removed because a recycled cell would otherwise keep click handlers
        // with previous data indices.
        UIUtility.RemoveButtonAllListsners(btn_mail_item);
        AddButtonEventListener(btn_mail_item, OnClickMail, dataIdx);
    }

    // 邮件奖励附件
    private void FillMailItemState(GameObject item, bool state)
    {
        // 道具图片
        Image[] coms = item.GetComponentsInChildren<Image>();
        // A true state, which the caller passes for read mails, sets every child Image and Text to
        // white at half alpha; false restores opaque white. Either way it replaces any earlier
        // tint.
        for (int i = 0; i < coms.Length; ++i)
        {
            if (state)
            {
                coms[i].color = new Color(1f, 1f, 1f, 0.5f);
            }
            else
            {
                coms[i].color = new Color(1f, 1f, 1f, 1f);
            }
        }

        // 道具信息
        Text[] texts = item.GetComponentsInChildren<Text>();
        for (int i = 0; i < texts.Length; ++i)
        {
            if (state)
            {
                texts[i].color = new Color(1f, 1f, 1f, 0.5f);
            }
            else
            {
                texts[i].color = new Color(1f, 1f, 1f, 1f);
            }
        }
    }

    // 选中显示邮件信息
    private void FillMailInfo()
    {
        // 读取邮件信息
        GameObject Content = FindElementGo(GrpFrame, "GrpContent");

        // The content is hidden when nothing is selected or the selection has expired, for example
        // at the 60-second refresh.
        if(mCurMail == null || mCurMail.OutOfDate)
        {
            UIBasePage.DisActiveGo(Content);
            return;
        }

        UIBasePage.ActiveGo(Content);

        // 标题
        Text info = FindElement<Text>(Content, "LblName");
        UIBasePage.FillText(info, mCurMail.Title);

        // 没有奖励
        GameObject NoReward = FindElementGo(Content, "GrpNoItem");
        GameObject HaveReward= FindElementGo(Content, "GrpHaveItem");

        if (mCurMail.HasAttachment)
        {
            UIBasePage.ActiveGo(HaveReward);
            UIBasePage.DisActiveGo(NoReward);

            info = FindElement<Text>(HaveReward, "MaskContent/List/Item/LblContent");
            // Spaces become non-breaking spaces so the Text does not wrap lines at them; the
            // no-attachment branch shows the raw text.
            string content = mCurMail.Info.Replace(" ", "\u00A0");
            UIBasePage.FillText(info, content);

            GameObject accessoryList = FindElementGo(HaveReward, "MaskAccessory/List");
            GameObject item = FindElementGo(accessoryList, "Item");

            // 全部隐藏
            UIBasePage.HideChild(accessoryList);

            // Reward slots are reused by name "reward{i}" and cloned from the "Item" template only
            // when missing. HideChild first hides every slot, so with 2 rewards after a mail that
            // had 4, reward2 and reward3 stay hidden.
            for (int i = 0; i < mCurMail.Reward.Length; ++i)
            {
                if (accessoryList == null || item == null)
                {
                    break;
                }

                GameObject rewardGo = FindElementGo(accessoryList, "reward" + i);
                if (rewardGo == null)
                {
                    rewardGo = GameObject.Instantiate(item);
                    // The clone's scale is copied from the template after it is parented under the
                    // list.
                    rewardGo.transform.SetParent(accessoryList.transform);
                    rewardGo.name = "reward" + i;
                    rewardGo.transform.localScale = item.transform.localScale;
                }

                UIBasePage.ActiveGo(rewardGo);

                Image icon = FindElement<Image>(rewardGo, "ImgIcon");
                UIUtility.FillIcon(mCurMail.Reward[i], icon);

                icon = FindElement<Image>(rewardGo, "ImgFrame"); ;
                UIUtility.FillFrame(mCurMail.Reward[i], icon);

                Button ibtn = rewardGo.GetComponent<Button>();
                if (ibtn == null)
                {
                    ibtn = rewardGo.AddComponent<Button>();
                }
                else
                {
                    // A reused slot's old listeners are cleared so the click opens only the
                    // current reward.
                    RemoveAllButtonListeners(ibtn);
                }

                // Copied into a local on each pass so each lambda captures that pass's item ID.
                int itemID = mCurMail.Reward[i].ID;
                AddButtonEventListener(ibtn, (Button b) =>
                {
                    OnCilckShowItemInfo(b, itemID);
                });

                info = FindElement<Text>(rewardGo, "LblNumber");
                UIBasePage.FillNumber(info, mCurMail.Reward[i].Count);
            }

            // 底部按钮
            GameObject Reward = FindElementGo(Content, "BtnGet");
            GameObject Delete = FindElementGo(Content, "BtnDelete");

            // An attachment mail that has been read offers delete; an unread one offers collect.
            if(mCurMail.HasRead)
            {
                UIBasePage.ActiveGo(Delete);
                UIBasePage.DisActiveGo(Reward);
            }
            else
            {
                UIBasePage.DisActiveGo(Delete);
                UIBasePage.ActiveGo(Reward);
            }

            // Greys out the attachments once the mail has been read.
            FillMailItemState(accessoryList, mCurMail.HasRead);
        }
        else
        {
            UIBasePage.DisActiveGo(HaveReward);
            UIBasePage.ActiveGo(NoReward);

            info = FindElement<Text>(NoReward, "MaskContent/List/Item/LblContent");
            UIBasePage.FillText(info, mCurMail.Info);

            GameObject Reward = FindElementGo(Content, "BtnGet");
            GameObject Delete = FindElementGo(Content, "BtnDelete");

            // A mail with no attachment always offers delete.
            UIBasePage.ActiveGo(Delete);
            UIBasePage.DisActiveGo(Reward);
        }

        // 邮件读信状态自动更新
        if (mCurMail != null && mCurMail.State == 0)
        {
            // A State of 0 sends a read-state update every time the mail is shown; the popup
            // appears only when that mail has no request in flight.
            if (!mCurMail.IsRequesting)
            {
                mAnimActionId = UIManager.Instance.PopupAnimLoading();
            }

            mCurMail.RequestUpdataMailState();
        }
    }

    /// <summary>
    /// data is the index boxed by FillMail. Comparing IDs makes a click on the mail already
    /// selected do nothing; otherwise the mark moves from the previous cell to this one and the
    /// content is redrawn.
    /// </summary>
    private void OnClickMail(Button btn, object data)
    {
        int dataIndex = (int)data;
        if (mMailList[dataIndex].ID != mCurMail.ID)
        {
            mCurMail = mMailList[dataIndex];

            GameObject highlight = FindElementGo(btn.gameObject, "ImgSelectMark");

            UIBasePage.ActiveGo(highlight);
            UIBasePage.DisActiveGo(mCurHighLightGo);
            mCurHighLightGo = highlight;

            FillMailInfo();
        }
    }

    private IEnumerator TimeToFresh()
    {
        // 60s后更新界面
        yield return new WaitForSeconds(60f);

        FillMailInfo();
        FillBottom();
    }

    private void OnClickClose()
    {
        if (mScrollRect != null)
        {
            // Cells are destroyed before closing, and the shared mail data is sorted before the
            // page goes.
            mScrollRect.DestroyCells();
        }
        mMailData.SortMail();

        Close(null);
    }

    /// <summary>
    /// Clears the loading animation, then rebuilds the list and the bottom bar from the data just
    /// received.
    /// </summary>
    private void OnMailListEvt(CoreEvent evt)
    {
        UIManager.Instance.CleanAnimLoading(mAnimActionId);
        FillMAilList(1);
        FillBottom();
    }

    /// <summary>
    /// A general UI refresh redraws only the top menu.
    /// </summary>
    private void OnUIEvt(CoreEvent evt)
    {
        FillTopMenu();
    }
}
