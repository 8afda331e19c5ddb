/*
 * Shows up to two month cards side by side, using the card tables fetched once in InitOpenParam.
 * InitializePage subscribes to the month card info event and Dispose unsubscribes, so each open
 * pairs one add with one remove. FillPage runs on every Show and again whenever that event reports
 * success, placing the first table in the Left slot and the second in Right. Each slot's look
 * follows its card's ShowMonthCardState: 0 offers the recharge button and base credits, 1 shows
 * remaining days with a claim button, and any other value shows the finish mark. A claim request
 * pops a loading animation that the event handler later clears.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;


internal class UIMonthCardPage : UIBasePage
{
  private GameObject mRoot;

  private List<VipChargeTable> mMonthCardTables;

  public new static UIBasePage Creator()
  {
    UIBasePage page = UIManager.Instance.gameObject.AddComponent<UIMonthCardPage>();

    page.PageID = UIPageIDs.PAGE_ID_MONTH_CARD;
    page.IsLoadFromResource = false;
    page.IsAutoDispose = true;
    page.IsTop = true;
    page.PageAnimInType = 1;
    page.PageAnimOutType = 2;
    page.StrAssetBundle = new string[] { "ui/activity:MonthCardUIPage" };

    return page;
  }

  public override void InitOpenParam()
  {
    base.InitOpenParam();
    // The sorted list is read once per open; later refills from Show or the info event reuse this
    // same list and only re-read each card's live state.
    mMonthCardTables = GameMgr.Instance.LocalPlayerInfo.VipChargeInfo.GetSortedMonthCardTables();
  }

  public override void Dispose()
  {
    // Guard makes repeated Dispose calls do nothing, so the listener removal and base disposal run
    // at most once.
    if (IsDisposed)
    {
      return;
    }

    EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_MONTH_CARD_INFO, OnGetMonthCardInfo);

    mRoot = null;
    mMonthCardTables = null;
    base.Dispose();
  }

  #region Init UI

  public override void InitializePage()
  {
    base.InitializePage();

    EventMgr.Instance.AddEventListener(GameEventIDs.EID_MONTH_CARD_INFO, OnGetMonthCardInfo);

    mRoot = FindElementGo("MonthCardUIPage/GameObject/Image/Image");

    Button btnClose = FindElement<Button>(mRoot, "BtnBack");
    AddButtonEventListener(btnClose, OnClickClose);
  }

  public override void FillContent()
  {
    base.FillContent();
    Show();
  }

  public override void Show()
  {
    base.Show();

    FillPage();
  }

  private void FillPage()
  {
    GameObject leftItemGo = FindElementGo(mRoot, "Left");
    GameObject rightItemGo = FindElementGo(mRoot, "Right");
    // With no tables both slots are hidden; with exactly one the Right slot is hidden; tables
    // beyond the second are never shown.
    if (mMonthCardTables.Count > 0)
    {
      FillMonthCard(leftItemGo, mMonthCardTables[0]);
      Button btn = FindElement<Button>(leftItemGo, "BtnGo");
      RemoveAllButtonListeners(btn);
      AddButtonEventListener(btn, OnGoRecharge);
      Button btnHave = FindElement<Button>(leftItemGo, "BtnHave");
      // FillPage runs on every Show and every info event; clearing first keeps the buttons
      // from collecting one extra listener per refill.
      RemoveAllButtonListeners(btnHave);
      // The table is bound as the callback argument, so OnGetReward knows which card's reward to
      // request.
      AddButtonEventListener(btnHave, OnGetReward, mMonthCardTables[0]);

      if (mMonthCardTables.Count > 1)
      {
        FillMonthCard(rightItemGo, mMonthCardTables[1]);
        btn = FindElement<Button>(rightItemGo, "BtnGo");
        RemoveAllButtonListeners(btn);
        AddButtonEventListener(btn, OnGoRecharge);
        btnHave = FindElement<Button>(rightItemGo, "BtnHave");
        RemoveAllButtonListeners(btnHave);
        AddButtonEventListener(btnHave, OnGetReward, mMonthCardTables[1]);
      }
      else
      {
        DisActiveGo(rightItemGo);
      }
    }
    else
    {
      DisActiveGo(leftItemGo);
      DisActiveGo(rightItemGo);
    }
  }

  private void FillMonthCard(GameObject itemGo, VipChargeTable table)
  {
    //数值1
    GameObject getGo = FindElementGo(itemGo, "Get");
    //前往Go
    GameObject goGo = FindElementGo(itemGo, "BtnGo");
    //未激活Go
    GameObject inactiveGo = FindElementGo(itemGo, "Inactivated");
    //更改状态后的剩余天数
    GameObject restTimeGo = FindElementGo(itemGo, "TimeLeft");
    //激活按钮
    GameObject activeGo = FindElementGo(itemGo, "Activation");
    //已完成印章
    GameObject finishGo = FindElementGo(itemGo, "ImgFinishMark");
    //领取按钮
    GameObject btnGetGo = FindElementGo(itemGo, "BtnHave");

    //同步月卡信息
    MonthCardItem item = GameMgr.Instance.LocalPlayerInfo.MonthCard.GetMonthCard(table.id);
    // With no matching card item the slot keeps whatever objects were active before, since nothing
    // gets toggled.
    if (item == null)
    {
      return;
    }
    if (item.ShowMonthCardState == 0)
    {
      //还没有激活
      ActiveGo(goGo);
      ActiveGo(getGo);
      ActiveGo(inactiveGo);
      Text numberText = FindElement<Text>(getGo, "Number");
      FillText(numberText, table.BaseCredits);

      DisActiveGo(restTimeGo);
      DisActiveGo(activeGo);
      DisActiveGo(finishGo);
      DisActiveGo(btnGetGo);
    }
    else
    {
      DisActiveGo(goGo);
      DisActiveGo(getGo);
      DisActiveGo(inactiveGo);
      ActiveGo(restTimeGo);
      ActiveGo(activeGo);
      // The remaining-days text lives on the TimeLeft object itself, so the lookup starts from the
      // slot root.
      Text restTimeText = FindElement<Text>(itemGo, "TimeLeft");
      FillText(restTimeText, string.Format(KeywordsMgr.T("MSG_VIP_MONTH_CARD_REST_DAY"),item.RestDays));

      // State 1 activates the claim button; any other nonzero state hides it and shows the finish
      // mark instead.
      if (item.ShowMonthCardState == 1)
      {
        ActiveGo(btnGetGo);
        DisActiveGo(finishGo);
      }
      else
      {
        DisActiveGo(btnGetGo);
        ActiveGo(finishGo);
      }
    }
  }

  /// <summary>
  /// 前往充值
  /// </summary>
  private void OnGoRecharge()
  {
    JSONObject openPara = new JSONObject();
    openPara.AddBoolField("overlap", true);
    openPara.AddField("VIPPart", 1);
    UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_VIP_RECHARGE, openPara);
  }

  /// <summary>
  /// 领取月卡奖励
  /// </summary>
  /// <param name="param"></param>
  private void OnGetReward(object param)
  {
    VipChargeTable table = (VipChargeTable)param;
    if (table == null)
    {
      return;
    }
    MonthCardItem item = GameMgr.Instance.LocalPlayerInfo.MonthCard.GetMonthCard(table.id);
    if (item == null)
    {
      return;
    }
    // The loading popup only appears when the request call returns success; its id is kept in
    // mAnimActionId, and OnGetMonthCardInfo clears all loading animations when the reply arrives.
    int ret = item.RequestMonthCardReceive();
    if (ret == ErrorCodeTable.EC_SUCCESS)
    {
      mAnimActionId = UIManager.Instance.PopupAnimLoading();
    }
  }

  private void OnClickClose()
  {
    Close();
  }
  #endregion

  #region  Event

  private void OnGetMonthCardInfo(CoreEvent evt)
  {
    // Loading is cleared before the code is checked, so the spinner started in OnGetReward also
    // closes on errors.
    UIManager.Instance.CleanAllAnimLoading();
    //返回错误码处理
    int ret = (int)evt.Data;
    if (ret == 0)
    {
      FillPage();
    }
    else
    {
      UIManager.Instance.DealServerErrorMessage(ret);
    }
  }

  #endregion
}
