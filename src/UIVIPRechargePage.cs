/*
 * Runs the VIP screen, which switches between two parts. The recharge part has month cards, charge
 * packs and week cards, chosen by tag toggles. The privilege part pages through VIP levels,
 * showing each level's perks and gift chest. InitOpenParam reads the opening parameters and the
 * sorted charge tables; InitializePage then wires the buttons and six event listeners, builds the
 * per-level lists from the role_vip_level table and fills the header and the opening part.
 * Purchase requests go through the player's VIP and month-card objects, and their results arrive
 * as events whose handlers clear spinners, re-enable buttons and refill the affected views.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// The page is added as a component on the UIManager object. Its state lives in the fields below
/// and is redrawn by the Fill methods on every refresh.
/// </summary>
internal class UIVIPRechargePage : UIBasePage
{
   private GameObject mRechargePart = null;  
   private GameObject mSpecialPart  = null;
   private GameObject mScrollRectContent = null;
   private GameObject mScrollMonthCard = null;
   private GameObject mScrollWeekCard = null;
   private GameObject mGiftPart = null;
   private GameObject mRechargeTitle = null;
   private GameObject mSpecialTitle = null;
   private Button mBtnArrowLeft = null;
   private Button mBtnArrowRight = null;
   public int[] LimitPrice = {600, 3000, 9800, 19800, 32800, 64800, 200000};
   private GameObject mTags = null;
   /// <summary>
   /// Part selector: 2 fills the privilege part at start, OnBtnRecharge sets 1 and OnBtnSpecial
   /// sets 2. OnGetMonthCardInfo refills the recharge part only while this is 1.
   /// </summary>
   private int mVipPart = 0;
   /// <summary>
   /// Recharge tab: 0 shows month cards, 1 charge packs and 2 week cards, matching the TagN toggle
   /// indices wired in InitializePage.
   /// </summary>
   private int mCurrentRechargePage = 0;

   private Image Title = null;

   /// <summary>
   /// Factory that adds the page to the UIManager object and sets its page flags. The asset entry
   /// names the bundle and the VIPUIPage root that InitializePage looks up.
   /// </summary>
   public static UIBasePage Creator()
   {
      UIBasePage page = UIManager.Instance.gameObject.AddComponent<UIVIPRechargePage>();
      page.PageID = UIPageIDs.PAGE_ID_VIP_RECHARGE;
      page.IsLoadFromResource = false;
      page.IsAutoDispose = true;
      page.IsTop = true;
      page.IsShow3DBackground = false;
      page.PageAnimInType = 1;
      page.PageAnimOutType = 2;
      page.StrAssetBundle = new string[]{"ui/vip:VIPUIPage"};
      return page;
   }

   private LocalPlayerInfoData local            = null;
   /// <summary>
   /// VIP level shown in the privilege part. It indexes every per-level list, such as mVipCost,
   /// mVipDetail, mVipGiftID and the gift price lists.
   /// </summary>
   private int  mShowVip = 0;
   /// <summary>
   /// Charge id of the last recharge request. OnBuyRechargeSuccess adds it to VIPPayList when the
   /// result is 0.
   /// </summary>
   private int  mCurrentBuy = 0;
   private List<VipChargeTable> mChargeTables;
   private List<VipChargeTable> mMonthCardTables;
   private List<VipChargeTable> mWeekCardTables;

   private List<int>     mVipCost           = null;
   private List<string>  mVipDetail         = null;
   private List<string>  mEmphasiSprivilege = null;
   private List<int>     mVipGiftID         = null;
   /// <summary>
   /// Per-level cache of description lines split on newlines, filled lazily by FillSpecialPart the
   /// first time a level is viewed.
   /// </summary>
   private Dictionary<int, string[]> mShowVipDetail     = null;
   /// <summary>
   /// Gift chest prices and discounts, appended in mVipGiftID order. A discount is read as parts
   /// per 10000.
   /// </summary>
   private List<int>     mShowVipGiftPrice = null;
   private List<int> mShowVipGiftDiscount = null;

   /// <summary>
   /// Buttons disabled by DoDisenableButtons while a purchase is pending. The field is set to null
   /// once they are re-enabled, so a later re-enable pass finds nothing to do.
   /// </summary>
   private UnityEngine.UI.Button[] mEnableButtons = null;
   /// <summary>
   /// Number of children under the charge pack grid, read again each time tab 1 is filled.
   /// </summary>
   int mGoChargeCount = 0;
   /// <summary>
   /// Reads the opening parameters into fields that InitializePage and the fill methods use. A
   /// missing RechargePage gives tab 0 and a missing showLevel gives the player's own VIP level.
   /// </summary>
   public override void InitOpenParam()
   {
      local = GameMgr.Instance.LocalPlayerInfo;
      if(OpenPara != null && OpenPara.HasField("VIPPart"))
      {
         mVipPart = (int)OpenPara["VIPPart"].n;
      }
      if(OpenPara != null && OpenPara.HasField("RechargePage"))
      {
         mCurrentRechargePage = (int)OpenPara["RechargePage"].n;
      }
      else
      {
         mCurrentRechargePage = 0;
      }
      if(OpenPara != null && OpenPara.HasField("showLevel"))
      { 
         mShowVip = (int)OpenPara["showLevel"].n;
      }
      else
      {
         mShowVip = local.VIPLv;
      }
      // FillRechargePart indexes these lists by position, and OnClickPay maps a 1-based item index
      // back into mChargeTables.
      mChargeTables = local.VipChargeInfo.GetSortedDoubleChargeTables();
      mMonthCardTables = local.VipChargeInfo.GetSortedMonthCardTables();
      mWeekCardTables = local.VipChargeInfo.GetSortedWeekCardTables();
      base.InitOpenParam();
   }
   /// <summary>
   /// The IsDisposed guard makes repeated calls return at once. The six removals mirror the
   /// registrations in InitializePage, so the handlers are meant to stop running once the page is
   /// gone.
   /// </summary>
   public override void Dispose(){
      if(IsDisposed) {
         return;
      }

      EventMgr.Instance.RemoveEventListener(EventIdDefines.EID_RETURN_BUY_VIP_PACKAGE, new CoreEvent.EventCallback(OnBuySuccess));
      EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_BUY_VIP_RECHARGE, new CoreEvent.EventCallback(OnBuyRechargeSuccess));
      EventMgr.Instance.RemoveEventListener(EventIdDefines.EID_RESUM_LOGIN_INTERFACE, new CoreEvent.EventCallback(OnBuyRechargeSuccess));
      EventMgr.Instance.RemoveEventListener(EventIdDefines.EID_REQUEST_LIANTONG_SUCC, new CoreEvent.EventCallback(OnBuyRechargeSuccess));
      EventMgr.Instance.RemoveEventListener((int)EventEnum.MonthCardDataAnswer,new CoreEvent.EventCallback(OnGetMonthCardInfo));
      EventMgr.Instance.RemoveEventListener(EventName.OnMoneyChanged,new CoreEvent.EventCallback(OnBuyTopSuccess));

      mRechargePart = null;
      mSpecialPart  = null;
      mScrollRectContent = null;
      mScrollMonthCard = null;
      mScrollWeekCard = null;
      mGiftPart = null;
      mRechargeTitle = null;
      mSpecialTitle = null;
      mBtnArrowLeft = null;
      mBtnArrowRight = null;
      Title = null;
      if (mVipCost != null)
      {
         mVipCost.Clear();
         mVipCost = null;
      }
      if (mVipDetail != null)
      {
         mVipDetail.Clear();
         mVipDetail = null;
      }
      if (mEmphasiSprivilege != null)
      {
         mEmphasiSprivilege.Clear();
         mEmphasiSprivilege = null;
      }
      if (mVipGiftID != null)
      {
         mVipGiftID.Clear();
         mVipGiftID = null;
      }
      if (mShowVipDetail != null)
      {
         foreach (KeyValuePair<int, string[]> pair in mShowVipDetail)
         {
            if (pair.Value != null)
            {
               string[] value = pair.Value;
               value = null;
            }
         }
         mShowVipDetail.Clear();
         mShowVipDetail = null;
      }
      mShowVipGiftPrice.Clear();
      mShowVipGiftPrice = null;
      mShowVipGiftDiscount.Clear();
      mShowVipGiftDiscount = null;
      // Drops the buttons still held by a pending purchase. The EnableButtons coroutine checks for
      // null, so when it wakes it does nothing.
      if (mEnableButtons != null)
      {
         for (int i = 0; i < mEnableButtons.Length; ++i)
         {
            mEnableButtons[i] = null;
         }
         mEnableButtons = null;
      }

      mRoot = null;
      local = null;

      mChargeTables = null;
      mMonthCardTables = null;
      mWeekCardTables = null;
      base.Dispose();
   }

   private GameObject mRoot = null;

   /// <summary>
   /// Builds the page once. It registers event handlers, finds the part roots and wires their
   /// buttons, loads the per-level data, fills the header and the starting part, then asks for
   /// month-card status.
   /// </summary>
   public override void InitializePage()
   {
      base.InitializePage();
      // Recharge results, resumed-login and the other SDK event all route to OnBuyRechargeSuccess.
      // Chest purchases, month-card answers and money changes each have their own handler.
      EventMgr.Instance.AddEventListener(EventIdDefines.EID_RETURN_BUY_VIP_PACKAGE, new CoreEvent.EventCallback(OnBuySuccess));
      EventMgr.Instance.AddEventListener(GameEventIDs.EID_BUY_VIP_RECHARGE, new CoreEvent.EventCallback(OnBuyRechargeSuccess));
      EventMgr.Instance.AddEventListener(EventIdDefines.EID_RESUM_LOGIN_INTERFACE, new CoreEvent.EventCallback(OnBuyRechargeSuccess));
      EventMgr.Instance.AddEventListener(EventIdDefines.EID_REQUEST_LIANTONG_SUCC, new CoreEvent.EventCallback(OnBuyRechargeSuccess));
      EventMgr.Instance.AddEventListener((int)EventEnum.MonthCardDataAnswer,new CoreEvent.EventCallback(OnGetMonthCardInfo));
      EventMgr.Instance.AddEventListener(EventName.OnMoneyChanged,new CoreEvent.EventCallback(OnBuyTopSuccess));
      mRoot = FindElementGo("VIPUIPage");
      GameObject mTopMenu = FindElementGo(mRoot, "TopMenu");
      InitMenu(mTopMenu);

      // Hides the add-diamond shortcut while this page is open; OnBtnBack shows it again.
      GameObject mBoxAddDiamond = FindElementGo(mTopMenu, "GrpCurrency/GrpDiamond/ButAdd");
      UIBasePage.DisActiveGo(mBoxAddDiamond);

      Button mBtnBack = FindElement<Button>(mRoot, "TopMenu/BtnBack");
      // Clears any listeners already on the back button, so only OnBtnBack runs.
      UIBasePage.RemoveAllButtonListeners(mBtnBack);
      AddButtonEventListener(mBtnBack, OnBtnBack);


      mRechargePart      = FindElementGo(mRoot, "GrpVip/RechargePart");
      mSpecialPart       = FindElementGo(mRoot, "GrpVip/SpecialPart");
      mScrollMonthCard  = FindElementGo(mRechargePart, "ScrollMonthCard");
      mScrollRectContent = FindElementGo(mRechargePart, "ScrollRectContent");
      mScrollWeekCard = FindElementGo(mRechargePart, "ScrollWeekCard");
      mGiftPart          = FindElementGo(mSpecialPart, "GrpGiftBagInfo");
      mRechargeTitle     = FindElementGo(mRoot, "TopMenu/ImgFlag/ImgTitle0");
      mSpecialTitle      = FindElementGo(mRoot, "TopMenu/ImgFlag/ImgTitle1");
      mBtnArrowLeft = FindElement<Button>(mSpecialPart, "BtnArrowLeft");
      AddButtonEventListener(mBtnArrowLeft, OnClickArrowLeft);
      mBtnArrowRight = FindElement<Button>(mSpecialPart, "BtnArrowRight");
      AddButtonEventListener(mBtnArrowRight, OnClickArrowRight);
      mTags = FindElementGo(mRoot, "GrpVip/Tags");
      // Each child index i maps to a toggle named TagN, and that index becomes the recharge tab it
      // selects.
      for (int i = 0; i < mTags.transform.childCount; ++i)
      {
         GameObject tagGo = FindElementGo(mTags, "Tag" + i);
         if (tagGo != null)
         {
            Toggle magToggle = tagGo.GetComponent<Toggle>();
            // isOn is set before the listener is attached, so setting the starting state here does
            // not call OnToggleChanged through it.
            if (mCurrentRechargePage == i)
            {
               magToggle.isOn = true;
            }
            else
            {
               magToggle.isOn = false;
            }
            // Copies i so each lambda keeps its own tab index rather than the loop variable's
            // final value.
            int type = i;
            AddToggleEventListener(magToggle, IsOn => OnToggleChanged(IsOn, type));
         }
      }
      Button btnGift = FindElement<Button>(mSpecialPart, "GrpGiftBag/BtnBuy");
      AddButtonEventListener(btnGift, OnClickShowGift);

      Button btnCloseGift = FindElement<Button>(mGiftPart, "BtnClose");
      AddButtonEventListener(btnCloseGift, OnClickCloseGift);

      Button btnBuyGift = FindElement<Button>(mGiftPart, "BtnBuy");
      AddButtonEventListener(btnBuyGift, OnClickBuyGift);

      mVipCost           = new List<int>();
      mVipDetail         = new List<string>();
      mEmphasiSprivilege = new List<string>();
      mVipGiftID         = new List<int>();
      mShowVipDetail     = new Dictionary<int,string[]>();
      mShowVipGiftPrice = new List<int>();
      mShowVipGiftDiscount = new List<int>();

      // Each row appends to four lists in dictionary enumeration order. List position is then
      // treated as the VIP level everywhere, so mVipCost[3] is the credit total used for level 3.
      Dictionary<int, TableBase> dictVipLevel = DataTableMgr.Instance.GetTableByName("role_vip_level");
      if (dictVipLevel != null)
      {
         foreach (KeyValuePair<int, TableBase> pair in dictVipLevel)
         {
            RoleVipLevelTable table = (RoleVipLevelTable)pair.Value;
            int     cost    = table.Credits;
            string  des     = table.Description;
            string degree = table.EmphasiSprivilege;
            int     chestID = table.ChestID;
            mVipCost.Add(cost);
            mVipDetail.Add(MLManager.GetString(des));
            mEmphasiSprivilege.Add(degree);
            mVipGiftID.Add(chestID);
         }
      }


      // An entry is added only for a chest that has a charge table. The price and discount lists
      // therefore line up with mVipGiftID by level only while every chest ID resolves.
      for (int i = 0; i < mVipGiftID.Count; ++i)
      {
         VipChargeTable table = DataTableMgr.Instance.GetVipChargeTable(mVipGiftID[i]);
         if (table != null)
         {
            mShowVipGiftPrice.Add(table.Price);
            mShowVipGiftDiscount.Add(table.Discount);
         }
      }

      // The header progress is filled here once, and again after each successful recharge.
      FillVipDetail();

      if(mVipPart == 1)
      {
      }
      else if(mVipPart == 2)
      {
         FillSpecialPart();
      }

      Button btnRecharge = FindElement<Button>(mSpecialPart, "BtnRecharge");
      AddButtonEventListener(btnRecharge, OnBtnRecharge);

      Button btnSpecial = FindElement<Button>(mRechargePart, "BtnSpecial");
      AddButtonEventListener(btnSpecial, OnBtnSpecial);

      FillTopMenu();
      // Requests month-card status. A return of 0 shows a spinner, which OnGetMonthCardInfo clears
      // when the answer event arrives.
      int monthcardResult = local.MonthCard.RequestMonthCardStatus();
      if(monthcardResult == 0)
      {
         mAnimActionId = UIManager.Instance.PopupAnimLoading();
      }
      // Reports role data with the pay type through whichever channel SDK path is configured.
      if(ChannelsConfig.QuickSdk)
      {
         GameMgr.Instance.qkSDKUpdateRole(false);
      }
      else{
      GameMgr.Instance.updateRoleInfo(updateRoleDataType.ROLE_PAY,string.Empty);
      }
   }

   /// <summary>
   /// Looks up the top menu again and refills it. Called after purchases and money changes so the
   /// shown balances are current.
   /// </summary>
   private void FillTopMenu()
   {
      GameObject mTopMenu = FindElementGo(mRoot, "TopMenu");
      FillMenu(mTopMenu);
   }
   /// <summary>
   /// Calls with isOn false are ignored, so only the tab being switched on updates
   /// mCurrentRechargePage and refills the recharge part.
   /// </summary>
   private void OnToggleChanged(bool isOn, int type)
   {
      Log.W("IsOn：{0},type:{1}", isOn, type);
      if (isOn)
      {
         mCurrentRechargePage = type;
         FillRechargePart();
      }
   }
   private void OnClickGet()
   {

   }
   /// <summary>
   /// Fills the chest detail popup for the level in mShowVip. It sets the title, rebuilds the
   /// reward grid from the chest contents, sets the price or the free Get state, and sets the
   /// bought state before showing the popup.
   /// </summary>
   private void FillGift()
   {
      BoxData box = new BoxData(mVipGiftID[mShowVip]);
      Text mBagTitle = FindElement<Text>(mGiftPart, "ImgFrame/ImgTitleBG/LblTitle");
      // Level 0 uses the free-bag title key; every other level uses the paid-bag title.
      if(mShowVip==0)
      {
         UIBasePage.FillText(mBagTitle, KeywordsMgr.T("MSG_VIP_FREE_BAG_TITLE"));
      }
      else
      {
         UIBasePage.FillText(mBagTitle, KeywordsMgr.T("MSG_VIP_BAG_TITLE"));
      }

      GameObject grid = FindElementGo(mGiftPart, "ImgFrame/GrpItem/ScrollRectContent/GridContent");
      GameObject oneGo = FindElementGo(grid, "Item");
      oneGo.SetActive(false);
      // The grid's child count includes the template. Every RewordItemN below that count is hidden
      // first, so rows left over from a larger chest stay hidden.
      int childCount = oneGo.transform.parent.childCount;
      for (int i = 0; i < childCount; ++i)
      {
         GameObject go = FindElementGo(grid, string.Format("RewordItem{0}", i));
         if (go != null)
         {
            go.SetActive(false);
         }
      }

      for (int i = 0; i < box.BoxContent.Length; ++i)
      {
         GameObject rewardGo = FindElementGo(grid,string.Format("RewordItem{0}", i));
         // Reuses the row with the same index or clones the hidden template. A clone gets its
         // click handler only once, when it is created.
         if (rewardGo == null)
         {
            rewardGo = GameObject.Instantiate(oneGo) as GameObject;
            rewardGo.transform.SetParent(oneGo.transform.parent);
            rewardGo.transform.localScale = oneGo.transform.localScale;
            rewardGo.name = "RewordItem" + i;
            Button btn = rewardGo.GetComponent<Button>();
            AddButtonEventListener(btn, OnCilckShowItemInfo);
         }

         VirtualItem item = box.BoxContent[i];
         Image tmpIcon = FindElement<Image>(rewardGo, "ImgItem");
         Image tmpIconFrame = FindElement<Image>(rewardGo, "ImgItem/ImgFrame");
         UIUtility.FillIcon(item, tmpIcon);
         UIUtility.FillFrame(item, tmpIconFrame);
         Text amount = FindElement<Text>(rewardGo, "ImgItem/LblAmount");
         GameObject amountGo = FindElementGo(rewardGo, "ImgItem/LblAmount");


         // No count label is shown for these three item types; other items show X plus the
         // formatted count.
         if (item.Type == 7 || item.Type == 3||item.Type == 28)
         {
            UIBasePage.DisActiveGo(amountGo);
         }
         else
         {
            UIBasePage.ActiveGo(amountGo);
            UIBasePage.FillText(amount, "X" + GetNumString(item.Count));
         }

         Text name = FindElement<Text>(rewardGo, "LblName");
         // Quality is 1-based here: quality 1 picks ColorInfo.rank[0] as the colour of the name.
         UIBasePage.FillText(name, string.Format("<color={0}>{1}</color>", ColorInfo.rank[item.Quality - 1], item.Name));

         rewardGo.SetActive(true);
      }
      Button mBtnBuy = FindElement<Button>(mGiftPart, "BtnBuy");
      Text mBtnPrice = FindElement<Text>(mGiftPart, "BtnBuy/LblPrice");
      Image btnImg = FindElement<Image>(mBtnBuy.gameObject, "Image");
      Text btnText = FindElement<Text>(mBtnBuy.gameObject, "Text");
      GameObject mImgGet = FindElementGo(mBtnBuy.gameObject, "Get");
      GameObject mImgDiamond = FindElementGo(mBtnBuy.gameObject, "ImgDiamond");
      // Discounted price is price times discount over 10000. For example, price 1000 with discount
      // 8000 gives 800, shown truncated to int. A result of 0 hides the diamond icon and price
      // label and shows the Get mark.
      float showvip = mShowVipGiftPrice[mShowVip] * (mShowVipGiftDiscount[mShowVip] / 10000.0f);
      UIBasePage.FillText(mBtnPrice, ((int)showvip));
      if(showvip == 0)
      {
         UIBasePage.DisActiveGo(mImgDiamond);
         UIBasePage.DisActiveGo(mBtnPrice.gameObject);
         UIBasePage.ActiveGo(mImgGet);
      }
      else
      {
         UIBasePage.ActiveGo(mImgDiamond);
         UIBasePage.ActiveGo(mBtnPrice.gameObject);
         UIBasePage.DisActiveGo(mImgGet);
      }
      // A chest already in PackageList gets a grey button with its Button component disabled;
      // otherwise the normal button is enabled.
      if (local.PackageList.Contains(mVipGiftID[mShowVip]))
      {
         UIBasePage.FillImage(btnImg, "res/atlas_newcommon", "btn_grey");
         UIBasePage.FillText(btnText, KeywordsMgr.T("MSG_VIP_HAVE_BUY"));
         mBtnBuy.enabled = false;
      }
      else
      {
         UIBasePage.FillImage(btnImg, "res/atlas_newcommon", "btn_normal");
         UIBasePage.FillText(btnText, KeywordsMgr.T("MSG_VIP_CAN_BUY"));
         mBtnBuy.enabled = true;
      }

      UIBasePage.ActiveGo(mGiftPart);
   }

   /// <summary>
   /// Draws the chest preview inside the privilege part for mShowVip. It uses the same hide, reuse
   /// or clone pass as FillGift, but on the GrpBag template, with a number label under each icon.
   /// </summary>
   private void FillShowBox()
   {
      BoxData box = new BoxData(mVipGiftID[mShowVip]);
      Log.d("VIP页面宝箱ID为" + mVipGiftID[mShowVip]);
      GameObject grid = FindElementGo(mSpecialPart, "GrpGiftBag/GrpBag");
      GameObject oneGo = FindElementGo(grid, "ImgEquipment");
      oneGo.SetActive(false);
      int childCount = oneGo.transform.parent.childCount;
      // Hides every earlier RewordItemN, so switching to a level with fewer rewards leaves no
      // stale icons showing.
      for (int i = 0; i < childCount; ++i)
      {
         GameObject go = FindElementGo(grid, string.Format("RewordItem{0}", i));
         if (go != null)
         {
            go.SetActive(false);
         }
      }
      for (int i = 0; i < box.BoxContent.Length; ++i)
      {
         GameObject rewardGo = FindElementGo(grid,string.Format("RewordItem{0}", i));
         if (rewardGo == null)
         {
            rewardGo = GameObject.Instantiate(oneGo) as GameObject;
            rewardGo.transform.SetParent(oneGo.transform.parent);
            rewardGo.transform.localScale = oneGo.transform.localScale;
            rewardGo.name = "RewordItem" + i;
            Button btn = rewardGo.GetComponent<Button>();
            AddButtonEventListener(btn, OnCilckShowItemInfo);
         }

         VirtualItem item = box.BoxContent[i];
         Image tmpIcon = rewardGo.GetComponent<Image>();
         Image tmpIconFrame = FindElement<Image>(rewardGo, "ImgFrame");
         UIUtility.FillIcon(item, tmpIcon);
         UIUtility.FillFrame(item, tmpIconFrame);
         Text amount = FindElement<Text>(rewardGo, "ImgLevelBg/LblNumberLevel");
         GameObject amountGo = FindElementGo(rewardGo, "ImgLevelBg/LblNumberLevel");


         if (item.Type == 7 || item.Type == 3||item.Type == 28)
         {
            UIBasePage.DisActiveGo(amountGo);
         }
         else
         {
            UIBasePage.ActiveGo(amountGo);
            UIBasePage.FillNumber(amount, item.Count);
         }

         UIBasePage.ActiveGo(rewardGo);
      }

   }
   /// <summary>
   /// Takes the reward index from the clicked object's name. RewordItem is 10 characters, so
   /// Substring(10, 1) reads the next character; for example, RewordItem3 gives 3, which indexes
   /// the rebuilt chest's contents.
   /// </summary>
   void OnCilckShowItemInfo(Button btn)
   {
       string name = btn.name.Substring(10, 1);
       int itemIndex;
       BoxData box = new BoxData(mVipGiftID[mShowVip]);
       if (int.TryParse(name, out itemIndex))
       {
           UIMessage.Instance.ShowDetailInfo(box.BoxContent[itemIndex], btn.gameObject.GetComponent<RectTransform>(), 1.0f);
       }
   }

   /// <summary>
   /// Runs two checks before opening the popup. Credit below the discounted price shows a notice; a
   /// viewed level above the player's level offers to open the recharge part through GoRecharge.
   /// </summary>
   private void OnClickShowGift()
   {
      if (local.Credit < mShowVipGiftPrice[mShowVip] * (mShowVipGiftDiscount[mShowVip] / 10000.0f))
      {
         UIManager.Instance.MessagePopUp(KeywordsMgr.T("CURRENCY_CREDIT_NOT_ENOUGH"));
         return;
      }
      if (mShowVip > local.VIPLv)
      {
         UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_VIP_LEVEL_NOT_ENOUGH"), KeywordsMgr.T("MSG_VIP_TO_RECHARGE"), KeywordsMgr.T("BTN_CANCEL"), GoRecharge, true);
         return;
      }
      FillGift();
   }
   private void OnClickCloseGift()
   {
      UIBasePage.DisActiveGo(mGiftPart);
   }
   /// <summary>
   /// Sends the chest purchase for the viewed level. A 0 return shows a spinner that OnBuySuccess
   /// clears.
   /// </summary>
   private void OnClickBuyGift()
   {
      int result = local.VIP.RequestBuyVipPackage(mVipGiftID[mShowVip], 1);
      if (result == 0)
      {
         mAnimActionId = UIManager.Instance.PopupAnimLoading();
      }
   }
   /// <summary>
   /// Dialog callback from OnClickShowGift. On OK it shows the recharge part, leaving mVipPart
   /// unchanged.
   /// </summary>
   private void GoRecharge(int btnCode)
   {
      if(btnCode == (int)GlobeVar.UI_BUTTON_RESULT.OK)
      {
         FillRechargePart();
      }
   }

   /// <summary>
   /// Dialog callback that sends the chest purchase for mShowVip only when OK is pressed.
   /// </summary>
   private void OnClickBuy(int btnCode)
   {
      if(btnCode == (int)GlobeVar.UI_BUTTON_RESULT.OK)
      {
         local.VIP.RequestBuyVipPackage(mVipGiftID[mShowVip],1);
      }
   }


   /// <summary>
   /// Records the part choice before filling, so later month-card answers know the recharge part is
   /// showing.
   /// </summary>
   private void OnBtnRecharge()
   {
      mVipPart = 1;
      FillRechargePart();
   }
   private void OnBtnSpecial()
   {
      mVipPart = 2;
      FillSpecialPart();
   }

   /// <summary>
   /// There is no bounds check here. FillSpecialPart hides the left arrow at level 0 and the right
   /// arrow at the last level, which keeps mShowVip inside the list range.
   /// </summary>
   private void OnClickArrowLeft()
   {
      --mShowVip;
      FillSpecialPart();
   }


   private void OnClickArrowRight()
   {
      ++mShowVip;
      FillSpecialPart();
   }



   /// <summary>
   /// Fills the header with the current level badge and, unless at max, the next badge, the credits
   /// still needed and a progress bar. Progress counts TotalVipExp plus TotalRecharge against the
   /// mVipCost thresholds.
   /// </summary>
   private void FillVipDetail()
   {
      GameObject mThis          = FindElementGo(mRoot, "GrpVip/GrpVipDetail");
      Image mImgNowVip      = FindElement<Image>(mThis, "VipNow");
      Image imgNowVipBG = FindElement<Image>(mThis, "VipNowBG");
      Image mImgNextVip     = FindElement<Image>(mThis, "VipNext");
      Image imgNextVipBG = FindElement<Image>(mThis, "VipNextBG");
      Text mLblNextVip      = FindElement<Text>(mThis, "VipNeed");
      Slider mSliProgress   = FindElement<Slider>(mThis, "Progress");
      Text mLblPregress     = FindElement<Text>(mSliProgress.gameObject, "text");
      // Treated as max when fewer than two levels are loaded or the player is on the last level.
      // The next badge is hidden and the bar is shown full.
      if(mVipCost.Count < 2 || local.VIPLv == mVipCost.Count - 1)
      {
         UIBasePage.DisActiveGo(mImgNextVip.gameObject);
         UIBasePage.DisActiveGo(imgNextVipBG.gameObject);
         UIBasePage.FillText(mLblNextVip, KeywordsMgr.T("MSG_VIP_LEVEL_MAX"));
         UIBasePage.FillText(mLblPregress, KeywordsMgr.T("MSG_VIP_LEVEL_MAX2"));
         UIBasePage.FillSlider(mSliProgress, 1.0f);

         GameObject childGo = FindElementGo(mLblNextVip.gameObject, "Image");
         UIBasePage.DisActiveGo(childGo);
         childGo = FindElementGo(mLblNextVip.gameObject, "lbl");
         UIBasePage.DisActiveGo(childGo);

      }
      else
      {
         // Worked case: oldCost 100, nextCost 300 and exp plus recharge 250 show "50" needed,
         // label "150/200" and slider 0.75.
         int oldCost = mVipCost[(int)local.VIPLv];
         int nextCost = mVipCost[(int)local.VIPLv + 1];
         UIBasePage.FillImage(mImgNextVip, "res/atlas_vip", "vip_" + (local.VIPLv+1));
         UIBasePage.FillText(mLblNextVip, string.Format(KeywordsMgr.T("MSG_VIP_LEVELUP"), nextCost - ((int)local.TotalVipExp + (int)local.TotalRecharge)));
         UIBasePage.FillText(mLblPregress, "" + ((int)local.TotalVipExp + (int)local.TotalRecharge - oldCost) + "/"
            + (nextCost - oldCost));
         UIBasePage.FillSlider(mSliProgress, 1.0f * ((int)local.TotalVipExp + (int)local.TotalRecharge - oldCost) / (nextCost - oldCost));
         UIBasePage.FillImage(imgNextVipBG, "res/atlas_vip", GetVipBgImage(local.VIPLv+1));
         UIBasePage.ActiveGo(imgNextVipBG.gameObject);
      }
      UIBasePage.FillImage(mImgNowVip, "res/atlas_vip", "vip_" + local.VIPLv);
      UIBasePage.FillImage(imgNowVipBG, "res/atlas_vip", GetVipBgImage(local.VIPLv));
   }
   /// <summary>
   /// Maps a VIP level to a background sprite name in four bands: 0–6, 7–9, 10–15 and 16–20. Any
   /// other level returns an empty string.
   /// </summary>
   private string GetVipBgImage(int level)
   {
      if (level >= 0 && level <= 6)
      {
         return "tong";
      }
      else if (level >= 7 && level <= 9)
      {
         return "yin";
      }
      else if (level >= 10 && level <= 15)
      {
         return "jin";
      }
      else if (level >= 16 && level <= 20)
      {
         return "zuan";
      }
      return string.Empty;
   }

   /// <summary>
   /// Shows one recharge tab by mCurrentRechargePage and hides the other two scroll views. It then
   /// switches titles and tags to the recharge part and hides the privilege part.
   /// </summary>
   private void FillRechargePart()
   {
      UIBasePage.DisActiveGo(mScrollMonthCard);
      UIBasePage.DisActiveGo(mScrollRectContent);
      UIBasePage.DisActiveGo(mScrollWeekCard);
      if (mCurrentRechargePage == 0)
      {
         GameObject contentGo = FindElementGo(mScrollMonthCard, "GridContent");
         GameObject oneGo = FindElementGo(contentGo, "Item");
         UIBasePage.DisActiveGo(oneGo);
         // Rows are named item_ plus the table id and reused by that name. Only missing rows are
         // cloned from the hidden template, and each row is re-parented and reset to zero position
         // and unit scale.
         for (int i = 0; i < mMonthCardTables.Count; ++i)
         {
            VipChargeTable temptable = mMonthCardTables[i];
            string goName = "item_" + temptable.id;
            GameObject itemGo = FindElementGo(contentGo, goName);
            if (null == itemGo)
            {
               itemGo = GameObject.Instantiate(oneGo) as GameObject;
            }
            itemGo.transform.SetParent(contentGo.transform);
            itemGo.name = goName;
            itemGo.transform.localPosition = Vector3.zero;
            itemGo.transform.localScale = Vector3.one;

            this.FillMonthCard(itemGo, temptable);
            UIBasePage.ActiveGo(itemGo);
         }
         UIBasePage.ActiveGo(mScrollMonthCard);
         UIBasePage.DisActiveGo(mScrollRectContent);
         UIBasePage.DisActiveGo(mScrollWeekCard);
      }
      else if (mCurrentRechargePage == 1)
      {
         // Tab 1 uses fixed rows Item1..ItemN already in the grid rather than clones. Their count
         // comes from the grid's children.
         GameObject contentGo = FindElementGo(mScrollRectContent, "GridContent");
         if (contentGo != null)
         {
            mGoChargeCount = contentGo.transform.childCount;
         }
         List<int> vipPayList = local.VIPPayList;

         for (int i = 1; i <= mGoChargeCount; ++i)
         {
            GameObject itemGo = FindElementGo(contentGo, "Item" + i);
            int tableIndex = i-1;
            // Rows beyond the table count are hidden. A table entry is shown only when its row
            // exists.
            if (tableIndex >= mChargeTables.Count)
            {
               UIBasePage.DisActiveGo(itemGo);
               continue;
            }
            // The index is 1-based, so Item3 passes 3, and OnClickPay turns it back into
            // mChargeTables[2].
            int index = i;
            if (itemGo == null)
            {
               continue;
            }
            // The chargedBefore flag comes from VIPPayList and decides whether FillChargeItem
            // shows the bonus bar.
            this.FillChargeItem(itemGo, mChargeTables[tableIndex], vipPayList.Contains(mChargeTables[tableIndex].id), index);
         }
         UIBasePage.ActiveGo(mScrollRectContent);
         UIBasePage.DisActiveGo(mScrollMonthCard);
         UIBasePage.DisActiveGo(mScrollWeekCard);

      }
      else if (mCurrentRechargePage == 2)
      {
         GameObject contentGo = FindElementGo(mScrollWeekCard, "GridContent");
         GameObject oneGo = FindElementGo(contentGo, "Item");
         UIBasePage.DisActiveGo(oneGo);
         for (int i = 0; i < mWeekCardTables.Count; ++i)
         {
            VipChargeTable temptable = mWeekCardTables[i];
            string goName = "item_" + temptable.id;
            GameObject itemGo = FindElementGo(contentGo, goName);
            if (null == itemGo)
            {
               itemGo = GameObject.Instantiate(oneGo) as GameObject;
            }
            itemGo.transform.SetParent(contentGo.transform);
            itemGo.name = goName;
            itemGo.transform.localPosition = Vector3.zero;
            itemGo.transform.localScale = Vector3.one;

            this.FillMonthCard(itemGo, temptable);
            UIBasePage.ActiveGo(itemGo);
         }
         UIBasePage.ActiveGo(mScrollWeekCard);
         UIBasePage.DisActiveGo(mScrollRectContent);
         UIBasePage.DisActiveGo(mScrollMonthCard);
      }
      UIBasePage.ActiveGo(mRechargeTitle);
      UIBasePage.DisActiveGo(mSpecialTitle);
      UIBasePage.ActiveGo(mRechargePart);
      UIBasePage.ActiveGo(mTags);
      UIBasePage.DisActiveGo(mSpecialPart);
   }
   /// <summary>
   /// Fills one charge pack row. The bar and extra-credit list are shown only when the pack is not
   /// in the pay list; base and extra credits are filled, and the buy button is rebound to
   /// OnClickPay with the row index.
   /// </summary>
   private void FillChargeItem(GameObject item, VipChargeTable table,bool chargedBefore, int index)
   {
      Text lblName = FindElement<Text>(item, "Name");
      UIBasePage.FillText(lblName, table.ItemName);

      GameObject diamondIcon = FindElementGo(item, "ImgBar");
      GameObject extraDiamond = FindElementGo(item, "List");

      Text lblDiamondValue = FindElement<Text>(item, "Describe/LblAmount");
      if (chargedBefore)
      {
         UIBasePage.DisActiveGo(diamondIcon);
         UIBasePage.DisActiveGo(extraDiamond);
      }
      else
      {
         UIBasePage.ActiveGo(extraDiamond);
         UIBasePage.ActiveGo(diamondIcon);
      }
      UIBasePage.FillText(lblDiamondValue, table.BaseCredits);

      lblDiamondValue = FindElement<Text>(extraDiamond, "LblAmount");
      UIBasePage.FillText(lblDiamondValue, table.ExtraCredits);
      GameObject lockLabel = FindElementGo(item, "LblLcoked");
      UIBasePage.DisActiveGo(lockLabel);
      GameObject buyLabel = FindElementGo(item, "BtnBuy");
      UIBasePage.ActiveGo(buyLabel);
      lblDiamondValue = FindElement<Text>(buyLabel, "Text");
      // Price is stored in hundredths: 600 shows as 6 after the PRICE_PREFIX text, because the
      // format puts argument 1 first.
      UIBasePage.FillText(lblDiamondValue, string.Format("{1}{0}",(table.Price / 100.0f), KeywordsMgr.T("PRICE_PREFIX")));
      Button btnbuy = buyLabel.GetComponent<Button>();
      // Listeners are cleared before rebinding, so a refilled row never calls OnClickPay twice.
      UIBasePage.RemoveAllButtonListeners(btnbuy);
      AddButtonEventListener(btnbuy, OnClickPay, index);
   }

   /// <summary>
   /// Fills one month or week card row from its table and the player's card state. A reward table
   /// for the card id swaps the progress widgets for a reward grid. Card state picks among a buy
   /// button, a claim button and a finished mark.
   /// </summary>
   private void FillMonthCard(GameObject itemGo, VipChargeTable table)
   {
      Text mLblTotal = FindElement<Text>(itemGo, "List/LblAmount");
      UIBasePage.FillText(mLblTotal, table.MonthCredits);
      Text mLblBase = FindElement<Text>(itemGo, "List/Describe/LblAmount");
      UIBasePage.FillText(mLblBase, table.BaseCredits);
      Text mLblTitle = FindElement<Text>(itemGo, "Name");
      UIBasePage.FillText(mLblTitle, table.ItemName);
      Image mImgProgress = FindElement<Image>(itemGo, "List/Image");
      Text mLblInfo = FindElement<Text>(itemGo, "List/Information");
      GameObject mBtnGO = FindElementGo(itemGo, "BtnBuy");
      GameObject mImgGet = FindElementGo(itemGo, "ImgFinishMark");
      GameObject mLblLocked = FindElementGo(itemGo, "LblLcoked");
      UIBasePage.DisActiveGo(mLblLocked);
      GameObject mImgCountDown = FindElementGo(itemGo, "TimeLeft");
      // A null card is handled the same as state 0: not owned, so it is offered for purchase.
      MonthCardItem monthcard = local.MonthCard.GetMonthCard(table.id);
      GameObject mImgGet2 = FindElementGo(itemGo, "ImgBox");
      GameObject mImgProgressBG = FindElementGo(itemGo, "ImgBar");
      GameObject mLblInfoBG = FindElementGo(itemGo, "List/Describe");
      GameObject goScrollContent = FindElementGo(itemGo, "Mask");
      GameObject mVipInfoTwo = FindElementGo(itemGo, "List");
      GameObject mImgVipCard = FindElementGo(itemGo, "Tip");
      Text mVipCardLblTwo = FindElement<Text>(itemGo, "Tip/Text");
      VipXiaowoRewardTable xiaowo = DataTableMgr.Instance.GetVipXiaowoRewardTable((int)table.id);
      if (xiaowo != null)
      {
         UIBasePage.DisActiveGo(mImgGet2);
         UIBasePage.DisActiveGo(mImgProgressBG);
         UIBasePage.DisActiveGo(mLblInfoBG);
         UIBasePage.ActiveGo(goScrollContent);
         GameObject grid = FindElementGo(goScrollContent, "GridContent");
         GameObject oneGo = FindElementGo(grid, "Item");
         UIBasePage.DisActiveGo(oneGo);
         // Reward rows are named ItemN and cloned from the hidden template only when missing;
         // FillReward then fills and shows each one.
         for (int i = 0; i < xiaowo.Reward.Length; ++i)
         {
            ItemData data = xiaowo.Reward[i];
            string goName = "Item" + i;
            GameObject TmpGo = FindElementGo(grid, goName);
            if (TmpGo == null)
            {
               TmpGo = GameObject.Instantiate(oneGo) as GameObject;
               TmpGo.name = goName;
               TmpGo.transform.SetParent(grid.transform);
               TmpGo.transform.localPosition = Vector3.zero;
               TmpGo.transform.localScale = Vector3.one;
            }
            FillReward(TmpGo, data);
         }

      }
      else
      {
         UIBasePage.ActiveGo(mImgGet2);
         UIBasePage.ActiveGo(mImgProgressBG);
         UIBasePage.ActiveGo(mLblInfoBG);
         UIBasePage.DisActiveGo(goScrollContent);
      }

      Button mBtnBuyClick = mBtnGO.GetComponent<Button>();

      // Clears old listeners because the same row is refilled on every refresh and its state may
      // change between buy and claim.
      UIBasePage.RemoveAllButtonListeners(mBtnBuyClick);
      if (monthcard == null || monthcard.ShowMonthCardState == 0)
      {
         UIBasePage.DisActiveGo(mImgCountDown);
         UIBasePage.ActiveGo(mBtnGO);
         Text mBtnPrice = FindElement<Text>(mBtnGO, "Text");
         UIBasePage.FillText(mBtnPrice, string.Format("{1}{0}", (table.Price / 100f), KeywordsMgr.T("PRICE_PREFIX")));

         AddButtonEventListener(mBtnBuyClick, OnClickBuyMonthCard, table.id);
         if (xiaowo != null)
         {
            UIBasePage.DisActiveGo(mLblTotal.gameObject);
            UIBasePage.DisActiveGo(mImgProgress.gameObject);
            UIBasePage.DisActiveGo(mVipInfoTwo);
            UIBasePage.ActiveGo(mImgVipCard);
            // When IsMonth is 10 the week reward text key is used; any other value uses the month
            // text.
            if (table.IsMonth == 10)
            {
               UIBasePage.FillText(mVipCardLblTwo, KeywordsMgr.T("MSG_VIP_WEEK_GET_UP_REWORD_TEXT"));
            }
            else
            {
               UIBasePage.FillText(mVipCardLblTwo, KeywordsMgr.T("MSG_VIP_MONTH_GET_UP_REWORD_TEXT"));
            }
         }
      }
      else
      {
         UIBasePage.DisActiveGo(mImgCountDown);
         Image btnBgImg = FindElement<Image>(mBtnGO, "Image");
         UIBasePage.FillImage(btnBgImg, "res/atlas_newcommon", "btn_yellow");
         UIBasePage.ActiveGo(mBtnGO);
         UIBasePage.DisActiveGo(mLblTotal.gameObject);
         UIBasePage.DisActiveGo(mImgProgress.gameObject);
         UIBasePage.DisActiveGo(mVipInfoTwo);
         UIBasePage.ActiveGo(mImgVipCard);
         // For an owned card, the tip shows the remaining days from the card item.
         UIBasePage.FillText(mVipCardLblTwo, string.Format(KeywordsMgr.T("MSG_VIP_MONTH_CARD_REST_DAY"), monthcard.RestDays));
         Text mBtnPrice = FindElement<Text>(mBtnGO, "Text");
         // State 1 turns the button into a claim button that calls OnOpenRewardPage. Any other
         // owned state hides the button and shows the finished mark.
         if (monthcard.ShowMonthCardState == 1)
         {
            UIBasePage.FillText(mBtnPrice, KeywordsMgr.T("MSG_VIP_MONTH_GET_REWORD"));
            AddButtonEventListener(mBtnBuyClick, OnOpenRewardPage, table);
            UIBasePage.ActiveGo(mBtnGO);
            UIBasePage.DisActiveGo(mImgGet);
         }
         else
         {
            UIBasePage.DisActiveGo(mBtnGO);
            UIBasePage.ActiveGo(mImgGet);
         }
      }
      UIBasePage.ActiveGo(itemGo);

   }
   /// <summary>
   /// Fills one reward icon by item ID. A Button is added to the icon when it has none; an existing
   /// one has its listeners cleared first, so each refill binds exactly one click handler that
   /// passes the item ID.
   /// </summary>
   private void FillReward(GameObject item, ItemData itemData)
   {
      Image tmpIcon = FindElement<Image>(item, "ImgItem");
      Button tmpBtn = tmpIcon.GetComponent<Button>();
      if (tmpBtn == null)
      {
         if (tmpIcon != null)
         {
            tmpIcon.raycastTarget = true;
            tmpBtn = tmpIcon.gameObject.AddComponent<Button>();
         }
      }
      else
      {
         UIBasePage.RemoveAllButtonListeners(tmpBtn);
      }
      AddButtonEventListener(tmpBtn, (btn) =>
      {
          OnCilckShowItemInfo(btn, itemData.ID);
      });
      UIUtility.FillIcon(itemData.ID, tmpIcon);
      tmpIcon = FindElement<Image>(item, "ImgFrame");
      UIUtility.FillFrameByID(itemData.ID, tmpIcon);
      Text amount = FindElement<Text>(item, "LblAmount");
      UIBasePage.FillText(amount, "X" + UIBasePage.GetNumberText(itemData.Count));
      UIBasePage.ActiveGo(item);
   }


   /// <summary>
   /// Fills the privilege part for level mShowVip. It sets the level badge and New marker, arrow
   /// visibility, chest prices and buy state, and the perk lines, then draws the chest preview and
   /// swaps titles to this part.
   /// </summary>
   private void FillSpecialPart()
   {
      GameObject mGrpGift  = FindElementGo(mSpecialPart, "GrpGiftBag");
      Image mImgLevel      = FindElement<Image>(mSpecialPart, "GrpEmphasi/ImgLevel");
      UIBasePage.FillText(FindElement<Text>(mSpecialPart,"GrpEmphasi/Title"),mEmphasiSprivilege[mShowVip]);
      GameObject mImgBagText = FindElementGo(mSpecialPart, "GrpSpecialDetail/ImgBagText_yulan");
      GameObject mGrpBagIcon = FindElementGo(mGrpGift, "GrpLevel/ImgBag");
      GameObject mGrpBagIcon2 = FindElementGo(mGrpGift, "GrpLevel/ImgBagv0");
      UIBasePage.FillImage(mImgLevel, "res/atlas_vip", "vip_" + mShowVip);

      GameObject mImgNew = FindElementGo(mSpecialPart, "GrpEmphasi/New");
      // The New marker shows if the level is still in NoSeeVipList. RemoveNoSeeVip then drops it,
      // so the marker appears only on the first view.
      if (local.VIP.NoSeeVipList.Contains(mShowVip))
      {
         UIBasePage.ActiveGo(mImgNew);
      }
      else
      {
         UIBasePage.DisActiveGo(mImgNew);
      }
      local.VIP.RemoveNoSeeVip(mShowVip);

      if (mShowVip == 0)
      {
         UIBasePage.ActiveGo(mImgBagText);
         UIBasePage.ActiveGo(mGrpBagIcon2);
         UIBasePage.DisActiveGo(mGrpBagIcon);
      }
      else
      {
         UIBasePage.DisActiveGo(mImgBagText);
         UIBasePage.ActiveGo(mGrpBagIcon);
         UIBasePage.DisActiveGo(mGrpBagIcon2);
      }

      // Arrows follow the list ends: left is hidden at level 0, right is hidden at the last index
      // of mVipCost.
      if(mShowVip == 0)
      {
         UIBasePage.DisActiveGo(mBtnArrowLeft.gameObject);
         UIBasePage.ActiveGo(mBtnArrowRight.gameObject);
      }
      else if(mShowVip == mVipCost.Count - 1)
      {
         UIBasePage.DisActiveGo(mBtnArrowRight.gameObject);
         UIBasePage.ActiveGo(mBtnArrowLeft.gameObject);
      }
      else
      {
         UIBasePage.ActiveGo(mBtnArrowRight.gameObject);
         UIBasePage.ActiveGo(mBtnArrowLeft.gameObject);
      }


      Text tmpPriceAfter = FindElement<Text>(mGrpGift, "ImgPriceAfterBG/PriceAmount");
      // The after-discount label shows the truncated discounted price and the before label shows
      // the raw price. For example, 1000 with discount 5000 gives 500 and 1000.
      float showvip = mShowVipGiftPrice[mShowVip] * (mShowVipGiftDiscount[mShowVip] / 10000.0f);
      UIBasePage.FillText(tmpPriceAfter, ((int)showvip));
      Text tmpPriceBefore = FindElement<Text>(mGrpGift, "ImgPriceBeforeBG/PriceAmount");
      Text tmpBefore = tmpPriceBefore;
      int tmpInt = mShowVipGiftPrice[mShowVip];
      UIBasePage.FillText(tmpBefore, tmpInt.ToString());
      Button mBtnBuy = FindElement<Button>(mGrpGift, "BtnBuy");
      Image btnImg = FindElement<Image>(mBtnBuy.gameObject, "Image");
      Text btnText = FindElement<Text>(mBtnBuy.gameObject, "Text");
      // Buy button states: an owned chest is grey and disabled, labelled got if free or bought
      // otherwise. A level above the player's is grey and disabled. Anything else is enabled,
      // labelled get when free or buy when priced.
      if (local.PackageList.Contains(mVipGiftID[mShowVip]))
      {
         UIBasePage.FillImage(btnImg, "res/atlas_newcommon", "btn_grey");
         mBtnBuy.enabled = false;
         if (showvip == 0)
         {
            UIBasePage.FillText(btnText, KeywordsMgr.T("MSG_VIP_MONTH_HAVE_GET"));
         }
         else
         {
            UIBasePage.FillText(btnText, KeywordsMgr.T("MSG_VIP_HAVE_BUY"));
         }
      }
      else
      {
         if (mShowVip > local.VIPLv)
         {
            UIBasePage.FillImage(btnImg, "res/atlas_newcommon", "btn_grey");
            mBtnBuy.enabled = false;
            UIBasePage.FillText(btnText, KeywordsMgr.T("MSG_VIP_CAN_BUY"));
         }
         else
         {
            UIBasePage.FillImage(btnImg, "res/atlas_newcommon", "btn_normal");
            mBtnBuy.enabled = true;
            if (showvip == 0)
            {
               UIBasePage.FillText(btnText, KeywordsMgr.T("MSG_VIP_MONTH_GET"));
            }
            else
            {

               UIBasePage.FillText(btnText, KeywordsMgr.T("MSG_VIP_CAN_BUY"));
            }
         }
      }




      // Splits the level's description on newlines once and reuses it on later visits to the same
      // level.
      if(!mShowVipDetail.ContainsKey(mShowVip))
      {
         string[] detailLines = mVipDetail[mShowVip].Split('\n');
         mShowVipDetail.Add(mShowVip, detailLines);
      }

      GameObject mGrpSpecialDetail = FindElementGo(mSpecialPart, "GrpSpecialDetail/SpecialHad/Item");
      UIBasePage.DisActiveGo(mGrpSpecialDetail);
      int childCount = mGrpSpecialDetail.transform.parent.childCount;
      // Hides all ItemN rows up to the container's child count before showing the lines of this
      // level.
      for (int i = 0; i < childCount; ++i)
      {
         GameObject go = FindElementGo(mSpecialPart, string.Format("GrpSpecialDetail/SpecialHad/Item{0}", i));
         if (go != null)
         {
            UIBasePage.DisActiveGo(go);
         }
      }

      if (mVipDetail[mShowVip] != string.Empty)
      {
         for (int i = 0; i < mShowVipDetail[mShowVip].Length; ++i)
         {
            GameObject tmpGo = FindElementGo(mSpecialPart, string.Format("GrpSpecialDetail/SpecialHad/Item{0}",i));
            if (tmpGo == null)
            {
               tmpGo = GameObject.Instantiate(mGrpSpecialDetail) as GameObject;
               tmpGo.transform.SetParent(mGrpSpecialDetail.transform.parent);
               tmpGo.transform.localScale = mGrpSpecialDetail.transform.localScale;
               tmpGo.name = "Item" + i;
            }

            GameObject mLblTmp = FindElementGo(tmpGo, "LblSpecial");
            
            if(mLblTmp != null)
            {
               Text mLblTmpText = FindElement<Text>(tmpGo, "LblSpecial");
               string mText = mShowVipDetail[mShowVip][i];
   
               UIOutline tmpEffect = mLblTmp.GetComponent<UIOutline>();
               if (tmpEffect==null)
               {
                  tmpEffect = mLblTmp.AddComponent<UIOutline>();
               }
   
               // When the line holds more than one '<', an outline is applied between the first
               // '>' and the second '<'. For "ab<c>de</c>f", StartIndex is 4+1=5 (the d) and
               // EndIndex is 2+4+1=7 (the second '<').
               var closeSplit = mText.Split('>');
               var openSplit = mText.Split('<');
               if (openSplit.Length > 2)
               {
                  tmpEffect.enabled = true;
                  tmpEffect.StartIndex = closeSplit[0].Length + 1;
                  tmpEffect.EndIndex = openSplit[0].Length + openSplit[1].Length + 1;
                  tmpEffect.effectColor = new Color(55f/255f, 25/255f, 14/255f);
               }
               else
               {
                  tmpEffect.enabled = false;
               }

               UIBasePage.FillText(mLblTmpText, mText);
            }
            UIBasePage.ActiveGo(tmpGo);
         }
      }
      // FillShowBox runs last, drawing the chest preview for the same level.
      FillShowBox();
      UIBasePage.DisActiveGo(mRechargeTitle);
      UIBasePage.ActiveGo(mSpecialTitle);
      UIBasePage.DisActiveGo(mRechargePart);
      UIBasePage.DisActiveGo(mTags);
      UIBasePage.ActiveGo(mSpecialPart);
   }


   /// <summary>
   /// Switches to the recharge part only when it is not already active.
   /// </summary>
   private void OnClickAddDiamond()
   {
      if(!mRechargePart.activeSelf)
      {
         FillRechargePart();
      }
   }
   private void OnClickAddGold()
   {
      UITipsMgr.Instance.ShowBuyGoldDlg(true);
   }
   private void OnClickAddStamina()
   {
      UITipsMgr.Instance.ShowBuyStaminaDlg(true);
   }

   /// <summary>
   /// Handles a charge pack click with a 1-based row index, e.g. 3 selects mChargeTables[2]. It
   /// disables the recharge buttons, maps an already-paid pack to another charge id through
   /// GetChargeId, sends the request and starts the delayed spinner.
   /// </summary>
   private void OnClickPay(object param)
   {
      DoDisenableButtons();
      int index = ((int)param) - 1;
      if(index >= 0 && index < mChargeTables.Count)
      {
         mCurrentBuy = mChargeTables[index].id;
         if(local.VIPPayList.Contains(mCurrentBuy))
         {
            mCurrentBuy = local.VipChargeInfo.GetChargeId(mCurrentBuy);
         }
         local.VIP.RequestBuyRecharge(mCurrentBuy,0);
         // mAnimActionId is reset and the spinner is delayed 0.5 s; Update shows it once the
         // countdown goes below zero.
         mAnimActionId = 0;
         mDelayShowCircle = 0.5f;
      }
   }
   /// <summary>
   /// Claim handler for a month-card row. It returns silently for a null table or card; a 0 return
   /// from the claim request shows a spinner.
   /// </summary>
   private void OnOpenRewardPage(object param)
   {
      VipChargeTable table = (VipChargeTable)param;
      if(table == null)
      {
         return;
      }
      MonthCardItem info = GameMgr.Instance.LocalPlayerInfo.MonthCard.GetMonthCard(table.id);
      if(info == null)
      {
         return;
      }
      int result = info.RequestMonthCardReceive();
      if (result == 0)
      {
         mAnimActionId = UIManager.Instance.PopupAnimLoading();
      }
   }

   /// <summary>
   /// Same flow as OnClickPay, but the card's table id is sent directly as the charge id.
   /// </summary>
   private void OnClickBuyMonthCard(object param)
   {
      DoDisenableButtons();
      int id = (int)param;
      local.VIP.RequestBuyRecharge(id,0);
      mAnimActionId = 0;
      mDelayShowCircle = 0.5f;
   }

   /// <summary>
   /// Disables every Button under the recharge part and schedules a re-enable after 5 seconds. A
   /// result event that arrives first re-enables them sooner.
   /// </summary>
   private void DoDisenableButtons()
   {
      if(mRechargePart != null)
      {
         mEnableButtons = mRechargePart.GetComponentsInChildren<UnityEngine.UI.Button>();
         for(int i = 0; mEnableButtons != null && i < mEnableButtons.Length; ++i)
         {
            mEnableButtons[i].enabled = false;
         }
         StartCoroutine(EnableButtons(5.0f));
      }
   }

   /// <summary>
   /// Waits the delay, then re-enables the held buttons and clears the spinner, but only if
   /// OnBuyRechargeSuccess has not already done so and set the field to null.
   /// </summary>
   IEnumerator EnableButtons(float delay)
   {
      yield return new WaitForSeconds(delay);
      if(mEnableButtons != null)
      {
         for(int i = 0; i < mEnableButtons.Length; ++i)
         {
            mEnableButtons[i].enabled = true; 
         }
         mEnableButtons = null;
         UIManager.Instance.CleanAnimLoading(mAnimActionId);
      }
   }
   /// <summary>
   /// Runs the base fill, shows the page, then sets the sorting order of the VIP effect objects
   /// against this page's SortingOrder.
   /// </summary>
   public override void FillContent()
   {
      base.FillContent();
      Show();
      this.SetEffecttLayer();
   }
   /// <summary>
   /// Countdown in seconds before the purchase spinner appears; 0 means idle.
   /// </summary>
   private float mDelayShowCircle = 0.0f;
   /// <summary>
   /// Counts mDelayShowCircle down by frame time. The first frame it drops below zero it resets to
   /// 0 and shows the spinner; for example, 0.5 s lasts about 30 frames at 60 fps. The countdown is
   /// skipped for the one channel ID compared here.
   /// </summary>
   void Update()
   {
      if(GameMgr.Instance.GetChannelId() != "2843")
      {
         if(mDelayShowCircle < 0.0f)
         {
            mDelayShowCircle = 0.0f;
            mAnimActionId = UIManager.Instance.PopupAnimLoading();            
         }
         else if(mDelayShowCircle > 0.0f)
         {
            mDelayShowCircle -= Time.deltaTime;
         }
      }
   }
   /// <summary>
   /// Puts the two effect roots and their named children at this page's SortingOrder with the given
   /// offsets. The second effect is moved to a fixed local position and then hidden.
   /// </summary>
   void SetEffecttLayer()
   {
      GameObject vip02Effect = this.FindElementGo(this.mRoot, "fx_VIP02_perfab");

      EffectUtility.Instance.SetEffectSortingOrder(vip02Effect, SortingOrder,1);

      GameObject vip01Effect = this.FindElementGo(this.mRoot, "fx_VIP01_perfab");
      vip01Effect.transform.localPosition = new Vector3(0f,110f,0f);
      UIBasePage.DisActiveGo(vip01Effect);
      vip02Effect = this.FindElementGo(vip01Effect, "light2");

      EffectUtility.Instance.SetEffectSortingOrder(vip02Effect, SortingOrder,1);
      vip02Effect = this.FindElementGo(vip01Effect, "xingxing");

      EffectUtility.Instance.SetEffectSortingOrder(vip02Effect, SortingOrder,3);
   }

   /// <summary>
   /// Sends the ShowChargeEffect event, restores the add-diamond button hidden in InitializePage
   /// and strips its listeners, then closes the page.
   /// </summary>
   public void OnBtnBack()
   {
      EventMgr.Instance.DispatchEvent(new CoreEvent(EventEnum.ShowChargeEffect, 0));
      GameObject mButAddDiamond = FindElementGo(TopMenu, "GrpCurrency/GrpDiamond/ButAdd");
      UIBasePage.ActiveGo(mButAddDiamond);
      Button btnAdd = mButAddDiamond.GetComponent<Button>();
      UIBasePage.RemoveAllButtonListeners(btnAdd);
      this.Close(null);
   }
   /// <summary>
   /// Result event for a chest purchase. It always clears the spinner. On 1, it records the chest
   /// as owned locally, greys both the popup and inline buy buttons, shows the received items and
   /// refreshes the top menu.
   /// </summary>
   private void OnBuySuccess(CoreEvent evt)
   {
      UIManager.Instance.CleanAnimLoading(mAnimActionId);
      int result = (int)evt.Data;
      if(result == 1)
      {
         local.PackageList.Add(mVipGiftID[mShowVip]);
         Log.d("mShowVip"+mVipGiftID[mShowVip]+" PackageList.Count"+local.PackageList.Count);
         Button mBtnBuy = FindElement<Button>(mGiftPart, "BtnBuy");
         Image btnImg = FindElement<Image>(mBtnBuy.gameObject, "Image");
         Text btnText = FindElement<Text>(mBtnBuy.gameObject, "Text");
         GameObject mImgGet = FindElementGo(mBtnBuy.gameObject, "Get");
         GameObject mImgDiamond = FindElementGo(mBtnBuy.gameObject, "ImgDiamond");
         Text mBtnPrice = FindElement<Text>(mGiftPart, "BtnBuy/LblPrice");
         // Uses the same price formula as FillGift, so the popup keeps the free Get mark or the
         // priced look after purchase.
         float showvip = mShowVipGiftPrice[mShowVip] * (mShowVipGiftDiscount[mShowVip] / 10000.0f);
         if (showvip == 0)
         {
            UIBasePage.DisActiveGo(mImgDiamond);
            UIBasePage.DisActiveGo(mBtnPrice.gameObject);
            UIBasePage.ActiveGo(mImgGet);
         }
         else
         {
            UIBasePage.ActiveGo(mImgDiamond);
            UIBasePage.ActiveGo(mBtnPrice.gameObject);
            UIBasePage.DisActiveGo(mImgGet);
         }
         UIBasePage.FillImage(btnImg, "res/atlas_newcommon", "btn_grey");
         UIBasePage.FillText(btnText, KeywordsMgr.T("MSG_VIP_HAVE_BUY"));
         mBtnBuy.enabled = false;

         Button mGiftBuy = FindElement<Button>(mSpecialPart, "GrpGiftBag/BtnBuy");
         Image giftimg = FindElement<Image>(mGiftBuy.gameObject, "Image");
         Text gifttext = FindElement<Text>(mGiftBuy.gameObject, "Text");
         UIBasePage.FillImage(giftimg, "res/atlas_newcommon", "btn_grey");
         if (showvip == 0)
         {
            UIBasePage.FillText(gifttext, KeywordsMgr.T("MSG_VIP_MONTH_HAVE_GET"));
         }
         else
         {
            UIBasePage.FillText(gifttext, KeywordsMgr.T("MSG_VIP_HAVE_BUY"));
         }
         mGiftBuy.enabled = false;

         BoxData box = new BoxData(mVipGiftID[mShowVip]);
         UIManager.Instance.MessagePopupGet(box.BoxContent);

         FillTopMenu();
      }
   }
   /// <summary>
   /// Handles recharge results and the other events routed here. It first re-enables any held
   /// buttons, clears the spinner and stops the delayed-spinner countdown so it does not appear
   /// after the result.
   /// </summary>
   private void OnBuyRechargeSuccess(CoreEvent evt)
   {
      for(int i = 0; mEnableButtons != null && i < mEnableButtons.Length; ++i)
      {
         mEnableButtons[i].enabled = true; 
      }
      mEnableButtons = null;
      UIManager.Instance.CleanAnimLoading(mAnimActionId);
      mDelayShowCircle = 0.0f;

      // A string payload is an SDK code: while ThirdSDKStatus is 41, each listed code shows its
      // own failure message key. Status 40 and code -10000 show nothing.
      if(evt.Data is string)
      {

         if(GameMgr.Instance.ThirdSDKStatus == 40)
         {

         }
         else if(GameMgr.Instance.ThirdSDKStatus == 41)
         {
         string Para = (string)evt.Data;

         if(Para == "-10000")
         {
         }
         else if(Para == "-10001")
         {
            UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_VIP_RECHARGE_FAIL10001"));
         }
         else if(Para == "-10002")
         {
            UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_VIP_RECHARGE_FAIL10002"));
         }
         else if(Para == "-10003")
         {
            UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_VIP_RECHARGE_FAIL10003"));
         }
         else if(Para == "-10004")
         {
            UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_VIP_RECHARGE_FAIL10004"));
         }
         }

      }
      else
      {
         // An integer payload of 0 is success. It sets the first-pay flag if unset and records the
         // bought id once in VIPPayList, so the refreshed pack row drops its bonus bar. Other
         // values go to the server error handler.
         int result = (int)evt.Data;
         if(result == 0)
         {
            if(GameMgr.Instance.LocalPlayerInfo.FirstPayState == 0)
            {
               GameMgr.Instance.LocalPlayerInfo.FirstPayState = 1;
            }
            if(!local.VIPPayList.Contains(mCurrentBuy))
            {
               local.VIPPayList.Add(mCurrentBuy);
            }
            FillTopMenu();
            FillVipDetail();
            FillRechargePart();
         }
         else
         {
            UIManager.Instance.DealServerErrorMessage(result);
         }
      }
   }
   /// <summary>
   /// Money-change handler: on 0 it refreshes the top menu's balances; otherwise it reports the
   /// server error.
   /// </summary>
   private void OnBuyTopSuccess(CoreEvent evt)
   {
      if((int)evt.Data == 0)
      {
         FillTopMenu();
      }
      else
      {
         UIManager.Instance.DealServerErrorMessage((int)evt.Data);
      }
   }
   /// <summary>
   /// Month-card status answer. It clears every spinner, then refills the recharge part on success
   /// only while mVipPart is 1, so the privilege part is not replaced.
   /// </summary>
   private void OnGetMonthCardInfo(CoreEvent evt)
   {
      UIManager.Instance.CleanAllAnimLoading();
      if((int)evt.Data == 0)
      {
         if(mVipPart == 1)
         {
            FillRechargePart();
         }
      }
      else
      {
         UIManager.Instance.DealServerErrorMessage((int)evt.Data);
      }
   }

}
