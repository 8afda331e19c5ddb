/*
 * Drives a dice duel against up to four opponents. InitializePage wires the buttons, pooled result
 * rows and event listeners, and Dispose removes the same listeners. FillContent starts the
 * per-frame work in Update and asks TreasureShipGameData for game info. A dice button sends a
 * request through DispathDiecOperator; when the dice-over event arrives, the Spine skeleton plays
 * its start animation, and the player shakes the device or taps the background to loop and end it.
 * OnAnimationEnd then reads gameInfo.winResult: one result runs an Animator reveal and the single
 * reward page, while ten results fill the ten-row page one row at a time. Shared state includes
 * TriggerType, the speech-bubble timers, the free-dice flag and the isLoading flag, which lets
 * only one of the view and boss pages load at a time.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Collections;

/// <summary>
/// Page component added to UIRoot by Creator. Every UI reference is looked up by a path under
/// PageBody, so each path string here must match the DiceUIPage prefab hierarchy.
/// </summary>
public class UITreasureShipGame : UIBasePage
{
    /// <summary>
    /// Builds the page: adds the component to the UI root and sets its ID, a right-to-left entry
    /// animation with no exit animation, the top-most flag, and the asset bundle path to load from
    /// instead of Resources.
    /// </summary>
    public static UIBasePage Creator()
    {
        UITreasureShipGame page = UIManager.Instance.UIRoot.AddComponent<UITreasureShipGame>();
        page.PageID = UIPageIDs.PAGE_ID_TREASURE_SHIP_GAME;
        page.PageAnimInType = UIAnimMotionType.RightToLeft;
        page.PageAnimOutType = UIBasePage.ANIM_NO;
        page.IsLoadFromResource = false;
        page.IsTop = true;
        page.StrAssetBundle = new string[1] { "ui/dice:DiceUIPage" };

        return page;
    }

    public UITreasureShipGame()
    {
    }

    /// <summary>
    /// How the current dice animation was started. Zero is the idle default, so DealShake ignores
    /// input until OnAnimCompleteDelegate sets Invalid after the start animation. Shake and Click
    /// then record which input began the looping animation.
    /// </summary>
    private enum AnimationTriggerType 
    { 
        Zero,
        Shake,
        Click,
        Invalid 
    }

    /// <summary>
    /// Last roll mode chosen. It is kept in currentOperator so that DispathDiecOperator and the
    /// play-again button repeat the same request.
    /// </summary>
    private enum OperatorType 
    {
        ONCE = 1,
        TEN = 2,
        ONCEBOSS = 3,
        TENBOSS = 4,
    }

    /// <summary>
    /// Undoes InitializePage. The six listeners removed here must match the six added there, by
    /// event ID and handler. The IsDisposed check makes repeat calls return early.
    /// </summary>
    public override void Dispose()
    {
        if (IsDisposed)
            return;

        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_UI_REFRESH, OnMoneyChage);                      //監聽貨幣改變
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_TREASURE_SHIP_GAME_INFO_CHANGED, RefreshUI);                           //刷新寶船
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_TREASURE_SHIP_GAME_DICE_OVER, OnDiceOver);                     //骰子結束
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_TREASURE_SHIP_GAME_SWITCH_OPPONENT, OnSwitchOpponent);         //改變當前對手
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_TREASURE_SHIP_GAME_GET_DAILY_DICE_SUCCESS, OnGetDailyDiceSuccess);         //領取每日骰子成功
        EventMgr.Instance.RemoveEventListener(GlobalEvent.DICE_SHOW_ANIMATION_COMPLETED, OnDiceShowAnimationCompleted);

        if (SpeakContent != null)
        {
            SpeakContent.Clear();
            SpeakContent = null;
        }
        MainPage = null;
        RewardPage = null;
        TenRewardPage = null;
        ViewPage = null;
        BuyDicePage = null;
        RedPoint = null;
        ShadowPage = null;
        FreeDiceButton = null;
        FreeDiceInfoText = null;
        BossComingPage = null;
        CountCaptainRewardsItemPage = null;
        if (ResultList != null)
        {
            ResultList.Clear();
            ResultList = null;
        }
        if (SpecialItemList != null)
        {
            SpecialItemList.Clear();
            SpecialItemList = null;
        }
        if (NormalItemList != null)
        {
            NormalItemList.Clear();
            NormalItemList = null;
        }
        if (OppoGoList != null)
        {
            OppoGoList.Clear();
            OppoGoList = null;
        }
        if (OppoResultGoList != null)
        {
            OppoResultGoList.Clear();
            OppoResultGoList = null;
        }
        if (OppoOriginalImageSize != null)
        {
            OppoOriginalImageSize.Clear();
            OppoOriginalImageSize = null;
        }
        if (OppoNewImageSize != null)
        {
            OppoNewImageSize.Clear();
            OppoNewImageSize = null;
        }
        TenRewardScroll = null;
        // Pooled tip and captain icons are destroyed one by one before their lists are cleared;
        // the other lists are only cleared and dropped.
        if (TipItemGoList != null)
        {
            for (int i = 0; i < TipItemGoList.Count; i++)
            {
                if (TipItemGoList[i])
                {
                    TipItemGoList[i].Destroy();
                    TipItemGoList[i] = null;
                }
            }
            TipItemGoList.Clear();
            TipItemGoList = null;
        }
        if(CaptainRewardsItemGoList != null)
        {
            for (int i = 0; i < CaptainRewardsItemGoList.Count; i++)
            {
                if (CaptainRewardsItemGoList[i])
                {
                    CaptainRewardsItemGoList[i].Destroy();
                    CaptainRewardsItemGoList[i] = null;
                }
            }
            CaptainRewardsItemGoList.Clear();
            CaptainRewardsItemGoList = null;
        }
        DiceSkeletonAnimation = null;
        animState = null;
        OwnResultGo = null;
        AnimBgButton = null;
        EffectCfg = null;
        DiceShowAnimator = null;
        DiceButton = null;
        DiceTenButton = null;
        CloseTenRewardPageButton = null;
        TryOnceMoreButton = null;
        mCommonInfoObj = null;
        mObjInfo = null;

        // The base Dispose runs last, after this page's own references are released.
        base.Dispose();
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();
    }

    /// <summary>
    /// A missing core node or table (the DiceUIPage root, ImgFrame, ImgAlpha, the common info table
    /// or the Spine node) returns early and skips everything after it, including the event
    /// subscriptions at the end.
    /// </summary>
    public override void InitializePage()
    {
        base.InitializePage();
        // Resets the last accelerometer sample, so Update's first delta is measured from zero.
        oldAcceX = 0.0f;
        oldAcceY = 0.0f;
        oldAcceZ = 0.0f;
        Transform trans_DiceUIPage = PageBody.transform.Find("DiceUIPage");
        if (trans_DiceUIPage == null)
            return;

        Button backButton = FindElement<Button>(trans_DiceUIPage.gameObject, "TopMenu/BtnBack");
        if (backButton != null)
        {
            AddButtonEventListener(backButton, OnClickClose);
        }

        MainPage = FindElementGo("DiceUIPage/ImgFrame");
        if (MainPage == null)
            return;

        EffectCfg = FindElement<UIEffectCfg>("DiceUIPage");
        
        ShadowPage = FindElementGo("DiceUIPage/ImgAlpha");
        if (ShadowPage == null)
            return;

        // Both result pages start hidden with their show flags cleared; NotifyDeviceBackClicked
        // reads those flags to decide what the back key closes.
        RewardPage = FindElementGo("DiceUIPage/GrpGet");
        if (RewardPage != null)
        {
            DisActiveGo(RewardPage);
            ShowRewardPage = false;
            Button button = FindElement<Button>(RewardPage, "ImgBackground");
            if (button != null)
            {
                AddButtonEventListener(button, OnClickCloseRewardPage);
            }
        } 

        TenRewardPage = FindElementGo("DiceUIPage/GrpGetTen");
        if (TenRewardPage != null)
        {
            DisActiveGo(TenRewardPage);
            ShowRewardTenPage = false;
            CloseTenRewardPageButton = FindElement<Button>(TenRewardPage, "ImgFrame/BtnOK");
            if (CloseTenRewardPageButton != null)
            {
                AddButtonEventListener(CloseTenRewardPageButton, OnClickCloseTenRewardPage);
            }

            TryOnceMoreButton = FindElement<Button>(TenRewardPage, "ImgFrame/BtnPlayAgain");
            if (TryOnceMoreButton != null)
            {
                AddButtonEventListener(TryOnceMoreButton, OnClickTryOnceMoreButton);
            }

            TenRewardScroll = FindElement<ScrollRect>(TenRewardPage, "ImgFrame/Mask");
            CountCaptainRewardsItemPage = FindElementGo(TenRewardPage, "GrpGetBossTwo");
            if(CountCaptainRewardsItemPage != null)
            {
                Button button = FindElement<Button>(CountCaptainRewardsItemPage, "ImgBlack");
                if(button != null)
                {
                    AddButtonEventListener(button, OnClickCloseCountCaptainRewardsItemPage);
                }
            }
        }

        //初始化不同的page
        Button viewButton = FindElement<Button>(MainPage, "BtnView");
        if (viewButton != null)
        {
            AddButtonEventListener(viewButton, OnClickViewButton);
        }

        Button shopButton = FindElement<Button>(MainPage, "BtnShop");
        if (shopButton != null)
        {
            AddButtonEventListener(shopButton, OnClickShopButton);
        }

        DiceButton = FindElement<Button>(MainPage, "GrpLeft/BtnOne");
        if (DiceButton != null)
        {
            AddButtonEventListener(DiceButton, OnClickDiceButton);
        }

        Text OneCostNumber = FindElement<Text>(MainPage, "GrpLeft/BtnOne/OneCost/Dice");
        if(OneCostNumber != null)
        {
            // Cost labels: one roll costs one dice, ten rolls cost ten.
            FillText(OneCostNumber, "x" + 1);
        }

        DiceTenButton = FindElement<Button>(MainPage, "GrpLeft/BtnTen");
        if (DiceTenButton != null)
        {
            AddButtonEventListener(DiceTenButton, OnClickDiceTenButton);
        }

        Text TenCostNumber = FindElement<Text>(MainPage, "GrpLeft/BtnTen/TenCost/Dice");
        if (TenCostNumber != null)
        {
            FillText(TenCostNumber, "x" + 10);
        }

        TreasureShipGameCommonInfoTable commonInfo = DataTableMgr.Instance.GetTreasureShipGameCommonInfoTable();
        if (commonInfo == null)
            return;

        // Minimum number of captain wins out of ten that CountCaptainRewardsItems needs before it
        // shows its summary.
        CountCaptainRewardsWinMin = commonInfo.CountCaptainRewardsWinMin;

        Button DiceWithBossButton = FindElement<Button>(MainPage, "GrpRight/BtnOne");
        if (DiceWithBossButton != null)
        {
            AddButtonEventListener(DiceWithBossButton, OnClickDiceWithBossButton);
        }

        Text BossCost = FindElement<Text>(MainPage, "GrpRight/OneCost/Diamond");
        if (BossCost != null)
        {
            FillText(BossCost, commonInfo.BossCost.ToString());
        }

        Button DiceTenWithBossButton = FindElement<Button>(MainPage, "GrpRight/BtnTen");
        if (DiceTenWithBossButton != null)
        {
            AddButtonEventListener(DiceTenWithBossButton, OnClickDiceTenWithBossButton);
        }

        Text TenBossCost = FindElement<Text>(MainPage, "GrpRight/TenCost/Diamond");
        if (TenBossCost != null)
        {
            // Ten rolls with the captain cost ten times the single BossCost, so 50 becomes 500;
            // CheckCredit uses the same product.
            FillText(TenBossCost, (10 * commonInfo.BossCost).ToString());
        }

        //呼叫船長按鈕
        Button CallCaptainButton = FindElement<Button>(MainPage, "BtnCaptain");
        if (CallCaptainButton != null)
        {
            AddButtonEventListener(CallCaptainButton, OnClickCallCaptainButton);
        }

        FreeDiceButton = FindElement<Button>(MainPage, "BtnGet");
        FreeDiceInfoText = FindElement<Text>(MainPage, "BtnGet/Ranking");
        if (FreeDiceButton != null)
        {
            AddButtonEventListener(FreeDiceButton, OnClickFreeDiceButton);
        }

        Button GetMinimumRewardsButton = FindElement<Button>(MainPage, "GrpBox");
        if (GetMinimumRewardsButton != null)
        {
            AddButtonEventListener(GetMinimumRewardsButton, OnClickGetMinimumRewardsButton);
        }

        Button BadgeCombineButton = FindElement<Button>(MainPage, "BtnCombine");
        if (BadgeCombineButton != null)
        {
            AddButtonEventListener(BadgeCombineButton, OnClickBadgeCombineButton);
        }

        //生成對手4個按鈕
        for (int i = 0; i < OppoNumber; i++)
        {
            // Builds the four opponent slots. Hero nodes are 0-based (Hero0 to Hero3), while
            // opponent ids, config rows and the EnemyResult01 to 04 nodes are 1-based, so slot i
            // pairs with id i + 1. The parallel lists filled here are indexed by slot everywhere
            // else. A missing Hero node ends InitializePage at once.
            GameObject oppo = FindElementGo(MainPage, string.Format("GrpHeroPaint/Hero{0}", i));
            if (oppo == null)
                return;
            OppoGoList.Add(oppo);
            Button oppo_icon = FindElement<Button>(oppo, "GrpItem/Icon");
            // The button passes the 1-based opponent id to OnClickShowQuestionMarkInfo, which uses
            // it to build the TREASURE_TIP text key.
            AddButtonEventListener(oppo_icon, OnClickShowQuestionMarkInfo, (Int32)(i + 1));
            TreasureShipGameOppoConfigTable oppoConfig = DataTableMgr.Instance.GetTreasureShipGameOppoConfigTable(i + 1);
            SpeakContent.Add(oppoConfig == null ? string.Empty : oppoConfig.SpeakContent);
            GameObject oppo_image = FindElementGo(oppo, "ImgHero");
            RectTransform rect = oppo_image.GetComponent<RectTransform>();
            OppoOriginalImageSize.Add(rect.sizeDelta);
            // Highlighted portrait size, scaled by the config's percent rates: 200x300 with
            // WidthRate 120 and HeightRate 110 gives 240x330. SwitchOpponent swaps between this
            // size and the original one.
            OppoNewImageSize.Add(new Vector2(rect.sizeDelta.x * oppoConfig.WidthRate / 100.0f, rect.sizeDelta.y * oppoConfig.HeightRate / 100.0f));

            GameObject oppoResultGo = FindElementGo(MainPage, string.Format("GrpResult/EnemyResult0{0}", i + 1));
            DisActiveGo(oppoResultGo);
            OppoResultGoList.Add(oppoResultGo);
        }

        OwnResultGo = FindElementGo("DiceUIPage/ImgFrame/OwnResult");
        ActiveGo(OwnResultGo);

        // Red dot template found by name under GameUIRoot; CountDownFreeDice clones it onto the
        // free-dice button.
        RedPoint = GameObject.Find("GameUIRoot").transform.Find("PointUIPage").gameObject;

        GameObject spine_bgGO = FindElementGo("DiceUIPage/SpineBG");
        DiceSkeletonAnimation = FindElement<Spine.Unity.SkeletonAnimation>(spine_bgGO, "Spine");
        if (DiceSkeletonAnimation == null)
        {
            return;
        }
        // The Spine background itself is the tap target for a tap-started roll. It stays
        // non-interactable until the start animation finishes.
        AnimBgButton = spine_bgGO.GetComponent<Button>();
        AddButtonEventListener(AnimBgButton, OnClickAnimationBG);
        AnimBgButton.interactable = false;


        DiceShowAnimator = FindElement<Animator>("DiceUIPage/ImgFrame");

        TreasureShipGameData.Instance.UITreasureShipGame = this;

        // When the debug args table exists, its tuning replaces the field defaults: shake
        // threshold 1.0, max shake 5 s, valid interval 0.5 s and two tap loops.
        DiceDebugArgsTable tableData = DataTableMgr.Instance.GetDiceDebugArgsTable();
        if (tableData != null)
        {
            ShakeMaxValidInterval = tableData.ShakeMaxValidInterval;
            MaxShakeTime = tableData.MaxShakeTime;
            ShakeThreshold = tableData.ShakeThreshold;
            ClickTypePlayAnimationTimes = tableData.ClickTypePlayAnimationTimes;
        }

        EventMgr.Instance.AddEventListener(GameEventIDs.EID_UI_REFRESH, OnMoneyChage);                      //監聽貨幣改變
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_TREASURE_SHIP_GAME_INFO_CHANGED, RefreshUI);                              //刷新寶船
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_TREASURE_SHIP_GAME_DICE_OVER, OnDiceOver);                        //骰子結束
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_TREASURE_SHIP_GAME_SWITCH_OPPONENT, OnSwitchOpponent);            //改變對手
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_TREASURE_SHIP_GAME_GET_DAILY_DICE_SUCCESS, OnGetDailyDiceSuccess);        //領取每日骰子成功
        EventMgr.Instance.AddEventListener(GlobalEvent.DICE_SHOW_ANIMATION_COMPLETED, OnDiceShowAnimationCompleted);
    }

    /// <summary>
    /// InitCompleted is set first so Update begins its shake, speech and free-dice work. The game
    /// info request then answers through the listeners InitializePage registered.
    /// </summary>
    public override void FillContent()
    {
        InitCompleted = true;
        base.FillContent();
        FillTopMenu();
        Show();
        TreasureShipGameData.Instance.RequestTreasureShipGameInfo();
    }

    /// <summary>
    /// The Spine skeleton renders through a MeshRenderer rather than a UI graphic. Its sorting
    /// order is therefore copied from the page's SortingOrder so it draws within this page's layer.
    /// </summary>
    public override void Show()
    {
        base.Show();
        if (DiceSkeletonAnimation != null)
        {
            var renderer = DiceSkeletonAnimation.GetComponent<MeshRenderer>();
            renderer.sortingOrder = SortingOrder;
        }
    }

    void FillTopMenu()
    {
        GameObject rootGo = FindElementGo("DiceUIPage/TopMenu");
        if (rootGo != null)
        {
            FillMenu(rootGo);
        }
    }

    void OnClickClose()
    {
        Close();
    }

    void DoDice(int times)
    {
    }

    /// <summary>
    /// Closes the single-roll result: resets the reveal Animator with the End trigger and redraws
    /// the opponent highlight. It also resumes the speech bubbles, re-enables both dice buttons and
    /// shows the top menu that OnDiceOver hid.
    /// </summary>
    void OnClickCloseRewardPage()
    {
        if (RewardPage != null)
        {
            DisActiveGo(RewardPage);
            ShowRewardPage = false;
            ResetDiceShowAnimation();
            SwitchOpponent(0);
            StartSpeak();
            EnableButton(DiceButton);
            EnableButton(DiceTenButton);
        }
        ActiveGo(FindElementGo("DiceUIPage/TopMenu"));
    }

    /// <summary>
    /// Ten-roll counterpart of OnClickCloseRewardPage. There is no Animator reset here because the
    /// ten-roll path never fires the On trigger.
    /// </summary>
    void OnClickCloseTenRewardPage()
    {
        if (TenRewardPage != null)
        {
            DisActiveGo(TenRewardPage);
            ShowRewardTenPage = false;
            SwitchOpponent(0);
            StartSpeak();
            EnableButton(DiceButton);
            EnableButton(DiceTenButton);
        }
        ActiveGo(FindElementGo("DiceUIPage/TopMenu"));
    }

    /// <summary>
    /// Confirmation dialog callback; only button 1 (OK) sends the boss request already chosen in
    /// currentOperator.
    /// </summary>
    void CallBoss(int btn)
    {
        if (1 == btn)
        {
            DispathDiecOperator();
        }
    }

    void OnClickViewButton()
    {
        StopSpeak();
        ShowView();
    }

    void OnClickShopButton()
    {
        StopSpeak();
        ShowShop();
    }

    /// <summary>
    /// A single roll needs at least one dice; CheckDice shows the shortage message itself.
    /// </summary>
    void OnClickDiceButton()
    {
        if(!CheckDice(1))
        {
            return;
        }
        currentOperator = OperatorType.ONCE;
        DispathDiecOperator();
    }

    /// <summary>
    /// Ten rolls first check the extra play-ten conditions held by TreasureShipGameData, showing
    /// their description when unmet, and then check the dice count.
    /// </summary>
    void OnClickDiceTenButton()
    {
        if (!TreasureShipGameData.Instance.CheckPlayTenTimesConditions())
        {
            UIManager.Instance.MessagePopUp(TreasureShipGameData.Instance.GetPlayTenTimesConditionsDes());
            return;
        }
        if(!CheckDice(10))
        {
            return;
        }
        currentOperator = OperatorType.TEN;
        DispathDiecOperator();
    }

    /// <summary>
    /// A boss roll checks dice and credit, hides the previous opponent's dice row, then waits for
    /// confirmation; the request goes out only from CallBoss. Without the common info table no
    /// dialog appears and nothing is sent.
    /// </summary>
    void OnClickDiceWithBossButton()
    {
        if (!CheckDice(1))
        {
            return;
        }
        if(!CheckCredit(1))
        {
            return;
        }
        DisActiveGo(FindLastOppoResultGo());
        currentOperator = OperatorType.ONCEBOSS;
        TreasureShipGameCommonInfoTable commonInfo =  DataTableMgr.Instance.GetTreasureShipGameCommonInfoTable();
        if(commonInfo != null)
        {
            int cost = commonInfo.BossCost;
            string msg = string.Format(KeywordsMgr.T("TREASURE_SHIP_GAME_PLAY_WITH_CAPTAIN"), cost);
            UIManager.Instance.MessageDialog(msg, KeywordsMgr.T("BTN_OK"), KeywordsMgr.T("BTN_CANCEL"), CallBoss, true);
        }
    }

    /// <summary>
    /// Same flow as the single boss roll, with ten times the dice and credit.
    /// </summary>
    void OnClickDiceTenWithBossButton()
    {
        if (!CheckDice(10))
        {
            return;
        }
        if(!CheckCredit(10))
        {
            return;
        }
        DisActiveGo(FindLastOppoResultGo());
        currentOperator = OperatorType.TENBOSS;
        TreasureShipGameCommonInfoTable commonInfo = DataTableMgr.Instance.GetTreasureShipGameCommonInfoTable();
        if (commonInfo != null)
        {
            int cost = commonInfo.BossCost * 10;
            string msg = string.Format(KeywordsMgr.T("TREASURE_SHIP_GAME_PLAY_WITH_CAPTAIN"), cost);
            UIManager.Instance.MessageDialog(msg, KeywordsMgr.T("BTN_OK"), KeywordsMgr.T("BTN_CANCEL"), CallBoss, true);
        }
    }

    /// <summary>
    /// Marks a roll in progress, which makes the back key open the quit dialog instead of closing
    /// the page. It resets the old opponent index to 0 before sending the request; only ONCEBOSS
    /// sets it to the boss id.
    /// </summary>
    void DispathDiecOperator()
    {
        DicingNow = true;
        TreasureShipGameData.Instance.setOldOppoIndex(0);
        switch (currentOperator)
        {
            case OperatorType.ONCE:
                TreasureShipGameData.Instance.RequestTreasureShipGameDoDice(1);
                break;
            case OperatorType.TEN:
                TreasureShipGameData.Instance.RequestTreasureShipGameDoDice(10);
                break;
            case OperatorType.ONCEBOSS:
                TreasureShipGameData.Instance.setOldOppoIndex((int)GameConstant.OpponentId.BOSS);
                TreasureShipGameData.Instance.RequestTreasureShipGameDoDiceWithBoss(1);
                break;
            case OperatorType.TENBOSS:
                TreasureShipGameData.Instance.RequestTreasureShipGameDoDiceWithBoss(10);
                break;
        }
    }

    /// <summary>
    /// CountDownFreeDice refreshes FreeDiceFlag once per second. When free dice are not ready, the
    /// buy-dice dialog opens instead.
    /// </summary>
    void OnClickFreeDiceButton()
    {
        if(FreeDiceFlag)
            TreasureShipGameData.Instance.RequestTreasureShipGameGetDailyDice();
        else
            UITipsMgr.Instance.ShowBuyDiceDlg(true);
    }

    /// <summary>
    /// The minimum reward is claimed only once progress reaches 100 percent; below that the click
    /// does nothing.
    /// </summary>
    void OnClickGetMinimumRewardsButton()
    {
        if(TreasureShipGameData.Instance.gameInfo.minimumPercent >= 100)
        {
            TreasureShipGameData.Instance.RequestTreasureShipGameGetMinimumRewards();
        }
    }
    
    void OnClickBadgeCombineButton()
    {
        JSONObject param = new JSONObject();
        param.AddField("overlap", true);
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_BADGE_COMBINE, param);
    }
    //call captain
    void OnClickCallCaptainButton()
    {
        // Checks, in order, the call conditions, that the captain is not already the opponent, and
        // that calls remain. Each failure shows its own message and sends nothing.
        if (!TreasureShipGameData.Instance.CheckCallCaptainConditions())
        {
            UIManager.Instance.MessagePopUp(TreasureShipGameData.Instance.GetCallCaptainConditionsDes());
            return;
        }
        if (TreasureShipGameData.Instance.gameInfo.currentOppoIndex == (Int32)GameConstant.OpponentId.BOSS)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("TREASURE_SHIP_GAME_OPPO_ALREADY_CAPTAIN"));
            return;
        }
        Int32 remainTimes = TreasureShipGameData.Instance.GetCallCaptainRemainTimes();
        if (remainTimes == 0)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("TREASURE_SHIP_GAME_CALL_CAPTAIN_TIMES_USE_UP"));
            return;
        }
        TreasureShipGameData.Instance.RequestTreasureShipGameCallCaptain();
    }

    /// <summary>
    /// Dialog-style callback: button 1 sends the call-captain request.
    /// </summary>
    void CallCaptain(int btn)
    {
        if(btn == 1)
        {
            TreasureShipGameData.Instance.RequestTreasureShipGameCallCaptain();
        }
    }

    /// <summary>
    /// The event data carries the flag passed to SwitchOpponent.
    /// </summary>
    void OnSwitchOpponent(CoreEvent evt)
    {
        SwitchOpponent((Int32)evt.Data);
    }

    /// <summary>
    /// Redraws the opponent highlight from gameInfo.currentOppoIndex. Flag 0 asks for the
    /// boss-coming page only when a single roll moved from a non-boss opponent to the boss; flag 1
    /// always asks for it; any other flag skips it. The highlight sound plays from the second call
    /// onward, so the first draw is silent.
    /// </summary>
    void SwitchOpponent(Int32 flag = 0)
    {
        SwitchOpponentTimes++;
        if (SwitchOpponentTimes > 1)
        {
            MusicMgr.Instance.PlayUISound("Hero_light", false);
        }
        Int32 currentOppoIndex = TreasureShipGameData.Instance.gameInfo.currentOppoIndex;
        if (flag == 0)
        {
            Int32 oldOppoIndex = TreasureShipGameData.Instance.getOldOppoIndex();
            Int32 winNumber = TreasureShipGameData.Instance.gameInfo.winResult == null ? 0 : TreasureShipGameData.Instance.gameInfo.winResult.Count;
            if (oldOppoIndex != (Int32)GameConstant.OpponentId.BOSS &&
                currentOppoIndex == (Int32)GameConstant.OpponentId.BOSS &&
                winNumber == 1)
            {
                ShowBossComingPage();
            }
        }
        else if (flag == 1)
        {
            ShowBossComingPage();
        }
        GameObject heroGrp = FindElementGo(MainPage, "GrpHeroPaint");
        {
            // Opponent ids are 1-based and Hero nodes 0-based, so id 3 highlights Hero2.
            string oppoPageName = string.Format("Hero{0}", currentOppoIndex - 1);
            for (Int32 i = 0; i < OppoNumber; i++)
            {
                string heroName = string.Format("Hero{0}", i);
                GameObject heroGo = FindElementGo(heroGrp, heroName);

                Image bg_image = FindElement<Image>(heroGo, "Image");
                Image hero_image = FindElement<Image>(heroGo, "ImgHero");
                GameObject item_icon_Grp = FindElementGo(heroGo, "GrpItem");

                if (hero_image != null)
                {
                    // The current opponent gets full colour, the enlarged portrait, and its item
                    // icon, background and dice row. The others are dimmed, restored to their
                    // original size and have those parts hidden.
                    if (heroName == oppoPageName)
                    {
                        hero_image.color = new Color(1.0f, 1.0f, 1.0f);
                        hero_image.GetComponent<RectTransform>().sizeDelta = OppoNewImageSize[i];
                        if (item_icon_Grp != null)
                        {
                            ActiveGo(item_icon_Grp);
                        }
                        if (bg_image != null)
                        {
                            ActiveGo(bg_image.gameObject);
                        }

                        ActiveGo(OppoResultGoList[i]);
                    }
                    else
                    {
                        DisActiveGo(OppoResultGoList[i]);
                        hero_image.color = new Color(0.3764706f, 0.3764706f, 0.3764706f);
                        hero_image.GetComponent<RectTransform>().sizeDelta = OppoOriginalImageSize[i];
                        if (item_icon_Grp != null)
                        {
                            DisActiveGo(item_icon_Grp);
                        }
                        if (bg_image != null)
                        {
                            DisActiveGo(bg_image.gameObject);
                        }
                    }
                }
            }
            TreasureShipGameData.Instance.setSpeakOppoIndex();
        }
    }

    /// <summary>
    /// Pops up the gained dice as a virtual item, with the count taken from gameInfo.GetDiceNumber.
    /// </summary>
    void OnGetDailyDiceSuccess(CoreEvent evt)
    {
        VirtualItem virtualItem = VirtualItem.Creator((Int32)EItemID.Dice, (Int32)VirtualItemType.VIRTUAL_ITEM, TreasureShipGameData.Instance.gameInfo.GetDiceNumber);
        UIMessage.Instance.MessagePopUp(virtualItem);
    }

    /// <summary>
    /// The remaining-calls badge on the captain button is shown only when the call conditions are
    /// met.
    /// </summary>
    void RefreshUI(CoreEvent evt)
    {
        if (!TreasureShipGameData.Instance.CheckCallCaptainConditions())
        {
            DisActiveGo(FindElementGo(MainPage, "BtnCaptain/Image (1)"));
        }
        else
        {
            GameObject ccImage = FindElementGo(MainPage, "BtnCaptain/Image (1)");
            Text ccNumber = FindElement<Text>(ccImage, "Number");
            if(ccNumber != null)
            {
                FillText(ccNumber, TreasureShipGameData.Instance.GetCallCaptainRemainTimes());
            }
            ActiveGo(ccImage);
        }
    }

    /// <summary>
    /// Called every frame from Update but refreshes only once a second has accumulated. The timer
    /// is reset to 0 rather than reduced by one, so leftover time is dropped.
    /// </summary>
    void CountDownFreeDice()
    {
        FreeDiceTimeDelta += Time.deltaTime;
        if (FreeDiceTimeDelta >= 1.0f)
        {
            FreeDiceTimeDelta = 0;
            TreasureShipGameData.Instance.GetFreeDiceInfo();
            Int64 remainSeconds = TreasureShipGameData.Instance.RemainingSeconds;
            Int32 remainTimes = TreasureShipGameData.Instance.RemainingTimes;
            Int32 maxTimes = TreasureShipGameData.Instance.MaxTimes;
            DateTime remainTime = TreasureShipGameData.Instance.TakeTime;
            Boolean nextDay = TreasureShipGameData.Instance.NextDay;
            // Zero seconds left means free dice can be collected: the label shows remaining and
            // max times and FreeDiceFlag turns on. Otherwise the label shows the wait as the hours
            // and minutes of TakeTime, or is hidden when NextDay is set.
            if (remainSeconds == 0)
            {
                if (FreeDiceInfoText != null)
                {
                    FillText(FreeDiceInfoText, string.Format(KeywordsMgr.T("TREASURE_SHIP_GAME_FREE_GET"), remainTimes, maxTimes));
                }
                FreeDiceFlag = true;
            }
            else
            {
                if (FreeDiceInfoText != null)
                {
                    if (nextDay)
                    {
                        DisActiveGo(FreeDiceInfoText.gameObject);
                    }
                    else
                    {
                        ActiveGo(FreeDiceInfoText.gameObject);
                        FillText(FreeDiceInfoText, string.Format(KeywordsMgr.T("TREASURE_SHIP_GAME_WAIT_FREE_GET"), remainTime.Hour, remainTime.Minute));
                    }
                }
                FreeDiceFlag = false;
            }

            if (FreeDiceButton != null)
            {
                Image btn_image = FindElement<Image>(FreeDiceButton.gameObject, "Image");
                GameObject redPoint = FindElementGo(FreeDiceButton.gameObject, "redpoint");
                // The red dot is cloned once from the RedPoint template and found again by its
                // name on later ticks.
                if (redPoint == null)
                {
                    redPoint = UIGameObjectPool.FetchGameObject(RedPoint, FreeDiceButton.transform);
                    redPoint.name = "redpoint";
                }
                RectTransform backRT = btn_image.gameObject.GetComponent<RectTransform>();
                RectTransform rt = redPoint.transform.GetComponent<RectTransform>();
                rt.localScale = Vector3.one;
                // Places the dot at half the button image's width and height, such as (50, 30) for
                // a 100 by 60 image, plus the offset RedPointMgr returns for ERD_SHIP_UNLOCK.
                rt.localPosition = new Vector3(backRT.rect.width / 2.0f, backRT.rect.height / 2.0f) + RedPointMgr.Instance.GetRedPointPositon(ERedPointIDs.ERD_SHIP_UNLOCK);

                if (FreeDiceFlag)
                {
                    ActiveGo(redPoint);
                }
                else
                {
                    DisActiveGo(redPoint);
                }
            }
        }
    }

    /// <summary>
    /// Starts the timed dice flicker run by Magic: shows the shadow, zeroes the timer and plays the
    /// dice sound.
    /// </summary>
    void StartMagic()
    {
        if (ShadowPage != null)
        {
            ActiveGo(ShadowPage);
        }

        deltaTime = 0.0f;
        startMagic = true;

        MusicMgr.Instance.PlayUISound("Audio_Dice", false);
    }

    /// <summary>
    /// Ends the flicker: hides the shadow, fills in the generated result, then starts the
    /// ShowRewards coroutine.
    /// </summary>
    void EndMagic()
    {
        if (ShadowPage != null)
        {
            DisActiveGo(ShadowPage);
        }

        deltaTime = 0.0f;
        startMagic = false;
        ShowResult();
        StartCoroutine(ShowRewards());
    }

    /// <summary>
    /// Fills the player's dice row and the last opponent's dice row with random faces. Magic calls
    /// this on each tick within durationOfMagic, which produces the flicker.
    /// </summary>
    void ShowMagic()
    {
        List<Int32> ownDice = new List<int>();
        List<Int32> oppoDice = new List<int>();
        for (int i = 0; i < 3; i++)
        {
            ownDice.Add(UnityEngine.Random.Range(1, 6));
            oppoDice.Add(UnityEngine.Random.Range(1, 6));
        }
        for (int i = 0; i < ownDice.Count; i++)
        {
            Int32 number = ownDice[i];
            Sprite sprite = ResMgr.Instance.LoadSprite("res/atlas_dice", string.Format("treasure_dicenum_{0}", number));
            FindElement<Image>(OwnResultGo, string.Format("Item{0}", i)).sprite = sprite;
        }

        GameObject lastOppoResultGo = FindLastOppoResultGo();
        if (lastOppoResultGo == null)
            return;
        ActiveGo(lastOppoResultGo);
        for (int i = 0; i < oppoDice.Count; i++)
        {
            Int32 number = oppoDice[i];
            Sprite sprite = ResMgr.Instance.LoadSprite("res/atlas_dice", string.Format("treasure_dicenum_{0}", number));
            FindElement<Image>(lastOppoResultGo, string.Format("Item{0}", i)).sprite = sprite;
        }
    }

    /// <summary>
    /// Runs after the Spine end animation. Both dice buttons stay disabled until a result page is
    /// closed. A single result plays the Animator reveal and waits for
    /// DICE_SHOW_ANIMATION_COMPLETED; ten results go straight to the ShowRewards coroutine.
    /// </summary>
    public void OnAnimationEnd()
    {
        BitArray winResult = TreasureShipGameData.Instance.gameInfo.winResult;
        if (winResult.Count == 1)
        {
            DisenableButton(DiceButton);
            DisenableButton(DiceTenButton);
            StartDiceShowAnimation();
        }
        else
        {
            DisenableButton(DiceButton);
            DisenableButton(DiceTenButton);
            StartCoroutine(ShowRewards());
        }
    }
    /// <summary>
    /// Enables the Animator, fires On, and fills the dice faces at once so they are already set
    /// while the reveal plays.
    /// </summary>
    public void StartDiceShowAnimation()
    {
        DiceShowAnimator.enabled = true;
        DiceShowAnimator.SetTrigger("On");
        ShowResult();
    }
    /// <summary>
    /// Handles the global completion event only when its data names this page's DiceUIPage. A win
    /// adds the effect, then the rewards open after one second.
    /// </summary>
    public void OnDiceShowAnimationCompleted(CoreEvent ev)
    {
        if ((String)ev.Data == "DiceUIPage")
        {
            //只有win才显示光效
            if (TreasureShipGameData.Instance.gameInfo.winResult[0])
            {
                AddFantasticEffect();
            }
            StartCoroutine(DelayShowRewards(1.0f));
        }
    }
    public void ResetDiceShowAnimation()
    {
        DiceShowAnimator.SetTrigger("End");
    }
    /// <summary>
    /// Waits the given seconds, then starts ShowRewards as its own coroutine.
    /// </summary>
    public IEnumerator DelayShowRewards(float delay)
    {
        yield return new WaitForSeconds(delay);
        StartCoroutine(ShowRewards());
    }
    /// <summary>
    /// Acts only for single rolls. GenerateDice draws a larger target total for its first list, so
    /// the winner's row gets ret[0] and the loser's ret[1]. On a win the player's row shows ret[0];
    /// on a loss that list goes to the row found by FindLastOppoResultGo.
    /// </summary>
    public void ShowResult()
    {
        BitArray winResult = TreasureShipGameData.Instance.gameInfo.winResult;
        if (winResult.Count == 1)
        {
            List<List<Int32>> ret = GenerateDice();

            List<Int32> ownResult = !winResult[0] ? ret[1] : ret[0];
            List<Int32> oppoResult = !winResult[0] ? ret[0] : ret[1];

            for (int i = 0; i < ownResult.Count; i++)
            {
                Int32 number = ownResult[i];
                Sprite sprite = ResMgr.Instance.LoadSprite("res/atlas_dice", string.Format("treasure_dicenum_{0}", number));
                GameObject g = FindElementGo(OwnResultGo, string.Format("GrpDice/Item{0}", i));
                g.GetComponent<Image>().sprite = sprite;
            }

            GameObject lastOppoResultGo = FindLastOppoResultGo();
            for (int i = 0; i < oppoResult.Count; i++)
            {
                Int32 number = oppoResult[i];
                Sprite sprite = ResMgr.Instance.LoadSprite("res/atlas_dice", string.Format("treasure_dicenum_{0}", number));
                FindElement<Image>(lastOppoResultGo, string.Format("GrpDice/Item{0}", i)).sprite = sprite;
            }
        }
    }

    /// <summary>
    /// Attaches the effect prefab to each of the three own dice, one sorting step above the page.
    /// </summary>
    public void AddFantasticEffect()
    {
        for (int i = 0; i < 3; i++)
        {
            GameObject g = FindElementGo(OwnResultGo, string.Format("GrpDice/Item{0}", i));
            //添加华丽特效
            EffectCfg.ShowEffect("EFX_DiceUIPage_1_prefab", g.transform, SortingOrder + 1);
        }
    }

    /// <summary>
    /// Transition None keeps the button from animating into its disabled look; EnableButton
    /// restores the Animation transition together with interactability.
    /// </summary>
    public void DisenableButton(Button button)
    {
        button.transition = Selectable.Transition.None;
        button.interactable = false;
    }

    public void EnableButton(Button button)
    {
        button.transition = Selectable.Transition.Animation;
        button.interactable = true;
    }
    //显示正式骰子结果
    public IEnumerator ShowRewards()
    {
        // Clearing DicingNow first lets the back key close the result pages. The winResult length
        // picks the layout: 1 fills the single page and 10 fills the list. Any other length shows
        // neither but still reaches the button and speech steps at the end.
        DicingNow = false;
        BitArray result = TreasureShipGameData.Instance.gameInfo.winResult;
        if (result.Count == 1)
        {
            if (RewardPage != null)
            {
                ActiveGo(RewardPage);
                ShowRewardPage = true;
                if (ShadowPage != null)
                {
                    DisActiveGo(ShadowPage);
                }
                // items gives the reward's id and type and itemEveryTime its count; index 0 is the
                // only entry for one roll.
                ProtoItemInfo itemWithNumber = TreasureShipGameData.Instance.gameInfo.itemEveryTime[0];
                ProtoItemInfo item = TreasureShipGameData.Instance.gameInfo.items[0];
                VirtualItem virtualItem = VirtualItem.Creator(item.item_id);
                Image icon_image = FindElement<Image>(RewardPage, "ImgFrame/Item/ImgIcon");
                UIUtility.FillIcon(virtualItem, icon_image);
                Image border_image = FindElement<Image>(RewardPage, "ImgFrame/Item/ImgFrame");
                UIUtility.FillFrame(virtualItem, border_image);
                Text numberText = FindElement<Text>(RewardPage, "ImgFrame/Item/LblNumber");
                FillText(numberText, itemWithNumber.item_num.ToString());
                Text nameText = FindElement<Text>(RewardPage, "ImgFrame/LblName");
                // Quality is 1-based: quality 3 takes ColorInfo.rank[2] for the name colour.
                FillText(nameText, string.Format("<color={0}>{1}</color>", ColorInfo.rank[virtualItem.Quality - 1], virtualItem.Name));
                GameObject starGrp = FindElementGo(RewardPage, "ImgFrame/Item/Star");
                Text detailNameText = FindElement<Text>(RewardPage, "ImgFrame/LblNameDescription");
                if ((Int32)EItemType.BADGE_ITEM == virtualItem.Type)
                {
                    BadgeItem badgeItem = new BadgeItem(item.item_id, item.UID, item.BadgeLevel);
                    // Six star slots: a badge with Star 3 shows Star0 to Star2 and hides the rest.
                    for (int i = 0; i < 6; i++)
                    {
                        UIUtility.SetVisible(starGrp.transform, string.Format("Star{0}", i), i < badgeItem.Star);
                    }
                    FillText(detailNameText, badgeItem.DetailString);
                    ActiveGo(detailNameText.gameObject);
                }
                else
                {
                    for (int i = 0; i < 6; i++)
                    {
                        UIUtility.SetVisible(starGrp.transform, string.Format("Star{0}", i), false);
                    }
                    FillText(detailNameText, virtualItem.Description);
                    ActiveGo(detailNameText.gameObject);
                }
                // The win or loss result picks the message key, the result image and the banner
                // sprite; the same colour argument fills either message.
                String description = !result[0] ? string.Format(KeywordsMgr.T("MSG_DICE_LOSE_STR"), "#7B4D25FF") : string.Format(KeywordsMgr.T("MSG_DICE_WIN_STR"), "#7B4D25FF");
                Text descriptionText = FindElement<Text>(RewardPage, "ImgFrame/LblContent");
                FillText(descriptionText, description);
                MLManager.SetImage(FindElement<Image>(RewardPage, "ImgFrame/Result"), !result[0] ? "treasure_text_shibai" : "treasure_text_shengli");

                Image bgLeftImage = FindElement<Image>(RewardPage, "ImgFrame/ImgBGLeft/Image");
                Image bgRightImage = FindElement<Image>(RewardPage, "ImgFrame/ImgBGRight/Image");
                Sprite bg = ResMgr.Instance.LoadSprite("res/atlas_dice", !result[0] ? "dice_title_lose" : "dice_title_victory");
                if(bgLeftImage != null && bgRightImage != null && bg != null)
                {
                    bgLeftImage.sprite = bg;
                    bgRightImage.sprite = bg;
                }
            }
        }
        else if (result.Count == 10)
        {
            if (TenRewardPage != null)
            {

                // Play-again and OK stay hidden while rows appear and are shown after the loop, so
                // neither can be pressed mid-sequence.
                DisActiveGo(TryOnceMoreButton.gameObject);
                DisActiveGo(CloseTenRewardPageButton.gameObject);

                // The captain summary stays hidden until CountCaptainRewardsItems decides to show
                // it.
                DisActiveGo(CountCaptainRewardsItemPage);
                ActiveGo(TenRewardPage);
                ShowRewardTenPage = true;
                if (ShadowPage != null)
                {
                    DisActiveGo(ShadowPage);
                }
                GameObject resultGo = FindElementGo(TenRewardPage, "ImgFrame/Mask/List/GrpItem");
                DisActiveGo(resultGo);
                if (resultGo != null)
                {
                    // The pools grow once to ten clones of each template (result row, tip icon and
                    // captain icon) and are reused on later rounds. Every clone is hidden before
                    // filling, and the templates themselves stay hidden.
                    while (ResultList.Count < 10)
                    {
                        ResultList.Add(UIGameObjectPool.FetchGameObject(resultGo));
                    }
                    foreach (GameObject go in ResultList)
                    {
                        DisActiveGo(go);
                    }
                    if(TipItemGoList.Count < 10)
                    {
                        GameObject tipItem = FindElementGo(TenRewardPage, "GrpCaptainOut/Mask/List/Icon");
                        if(tipItem != null)
                        {
                            DisActiveGo(tipItem);
                            while (TipItemGoList.Count < 10)
                            {
                                TipItemGoList.Add(UIGameObjectPool.FetchGameObject(tipItem));
                            }
                        }
                    }
                    foreach(GameObject go in TipItemGoList)
                    {
                        DisActiveGo(go);
                    }
                    if(CaptainRewardsItemGoList.Count < 10)
                    {
                        GameObject CaptainRewardsItem = FindElementGo(CountCaptainRewardsItemPage, "BG/Mask/List/Icon");
                        if(CaptainRewardsItem != null)
                        {
                            DisActiveGo(CaptainRewardsItem);
                            while (CaptainRewardsItemGoList.Count < 10)
                            {
                                CaptainRewardsItemGoList.Add(UIGameObjectPool.FetchGameObject(CaptainRewardsItem));
                            }
                        }
                    }
                    foreach (GameObject go in CaptainRewardsItemGoList)
                    {
                        DisActiveGo(go);
                    }

                    // ItemCount picks the tip icon for each row and equals i in this loop.
                    Int32 ItemCount = 0;
                    List<VirtualItem> CaptainRewardsItemList = new List<VirtualItem>();
                    for (int i = 0; i < 10; i++)
                    {
                        GameObject itemGo = ResultList[i];
                        // oppoEveryTime[i] is the opponent id of roll i. The boss id marks a
                        // captain round, and the id also picks the treasure_head0{id} portrait.
                        Boolean IsCaptain = TreasureShipGameData.Instance.gameInfo.oppoEveryTime[i] == (Int32)GameConstant.OpponentId.BOSS;
                        Boolean Win = result[i];
                        FillText(FindElement<Text>(itemGo, "GrpAnim/ImgTitleBG/LblTitle"), string.Format(KeywordsMgr.T("MSG_SHIP_TRADE_LOG_TIMES"), KeywordsMgr.T("MSG_NUMBER_" + (i + 1))));
                        Image captain_image = FindElement<Image>(itemGo, "GrpAnim/ImgRewardBG/Hero (1)");
                        captain_image.sprite = ResMgr.Instance.LoadSprite("res/atlas_dice", string.Format("treasure_head0{0}", TreasureShipGameData.Instance.gameInfo.oppoEveryTime[i]));
                        Image player_image = FindElement<Image>(itemGo, "GrpAnim/ImgRewardBG/Hero");
                        player_image.sprite = PortraitData.Instance.LoadIcon(GameMgr.Instance.LocalPlayerInfo.PortraitIconID);
                        UIUtility.SetVisible(itemGo.transform, "GrpAnim/ImgRewardBG/Boss", IsCaptain);
                        MLManager.SetImage(FindElement<Image>(itemGo, "GrpAnim/ImgRewardBG/Result"), !Win ? "treasure_text_shibai" : "treasure_text_shengli");
                        Image resultBG = FindElement<Image>(itemGo, "GrpAnim/ImgRewardBG/ResultBG");
                        resultBG.sprite = ResMgr.Instance.LoadSprite("res/atlas_dice", !Win ? "dice_loseBG" : "dice_winBG");
                        // A captain win swaps the title's normal image for the boss one.
                        UIUtility.SetVisible(itemGo.transform, "GrpAnim/ImgTitleBG/Image", !(IsCaptain && Win));
                        UIUtility.SetVisible(itemGo.transform, "GrpAnim/ImgTitleBG/Boss", IsCaptain && Win);
                        ProtoItemInfo itemWithNumber = TreasureShipGameData.Instance.gameInfo.itemEveryTime[i];
                        ProtoItemInfo item = TreasureShipGameData.Instance.gameInfo.items[i];
                        VirtualItem virtualItem = null;
                        // Badges become BadgeItem so their stars and details can be read; other
                        // items carry their count from itemEveryTime.
                        if (item.item_type == (Int32)EItemType.BADGE_ITEM)
                        {
                            virtualItem = new BadgeItem(item.item_id, item.UID, item.BadgeLevel);
                        }
                        else
                        {
                            virtualItem = VirtualItem.Creator(item.item_id, item.item_type, itemWithNumber.item_num);
                        }
                        // Captain wins are gathered into this list for the summary shown after
                        // the loop.
                        if (IsCaptain)
                        {
                            if (Win){
                                CaptainRewardsItemList.Add(virtualItem);
                            }
                        }

                        // Each row gets its own generated dice; the three-count check matches the
                        // three fixed image slots.
                        List<List<Int32>> ret = GenerateDice();
                        List<Int32> ownResult = !result[i] ? ret[1] : ret[0];
                        List<Int32> oppoResult = !result[i] ? ret[0] : ret[1];
                        if (ownResult.Count == 3 && oppoResult.Count == 3)
                        {
                            GameObject ownRet = FindElementGo(itemGo, "GrpAnim/resultL");
                            GameObject oppoRet = FindElementGo(itemGo, "GrpAnim/resultR");
                            for (int j = 0; j < 3; j++)
                            {
                                FindElement<Image>(ownRet, string.Format("Image{0}", j + 1)).sprite = ResMgr.Instance.LoadSprite("res/atlas_dice", string.Format("treasure_dicenum_{0}", ownResult[j]));
                                FindElement<Image>(oppoRet, string.Format("Image{0}", j + 1)).sprite = ResMgr.Instance.LoadSprite("res/atlas_dice", string.Format("treasure_dicenum_{0}", oppoResult[j]));
                            }
                        }
                        ActiveGo(itemGo);
                        FillRewardTip(virtualItem, ItemCount, IsCaptain);
                        ItemCount++;
                        // Scrolls to the bottom 0.2 s after the row appears, then waits 0.4 s
                        // before the next row, so ten rows take about four seconds.
                        Invoke("SetPos", 0.2f);
                        yield return new WaitForSeconds(0.4f);
                    }
                    // After all ten rows, the captain wins gathered above go to the summary.
                    CountCaptainRewardsItems(CaptainRewardsItemList);
                }
            }
        }

        // Reached for every result length; these buttons belong to the ten-roll page.
        ActiveGo(TryOnceMoreButton.gameObject);
        ActiveGo(CloseTenRewardPageButton.gameObject);

        StopSpeak();
    }

    /// <summary>
    /// Fills the tip icon at position count. Badges hide the number and show their stars; other
    /// items show their count and hide all six stars. The click listener is replaced each time
    /// through AddItemInfoClickEvent.
    /// </summary>
    void FillRewardTip(VirtualItem Item, Int32 count, Boolean IsCaptain)
    {
        GameObject tipItem = TipItemGoList[count];
        UIUtility.FillIcon(Item, tipItem.GetComponent<Image>());
        UIUtility.FillFrame(Item, FindElement<Image>(tipItem, "border"));
        UIUtility.SetVisible(tipItem.transform, "Captain", IsCaptain);
        AddItemInfoClickEvent(tipItem.GetComponent<Image>(), Item);
        Text numberText = FindElement<Text>(tipItem, "LblNumber");
        if (Item.Type == (Int32)EItemType.BADGE_ITEM)
        {
            if (numberText != null)
            {
                DisActiveGo(numberText.gameObject);
            }
            BadgeItem badgeItem = (BadgeItem)Item;
            GameObject starGrp = FindElementGo(tipItem, "Star");
            for (int i = 0; i < 6; i++)
            {
                UIUtility.SetVisible(starGrp.transform, string.Format("Star{0}", i), i < badgeItem.Star);
            }
        }
        else
        {
            if (numberText != null)
            {
                FillText(numberText, Item.Count);
                ActiveGo(numberText.gameObject);
            }
            GameObject starGrp = FindElementGo(tipItem, "Star");
            for (int i = 0; i < 6; i++)
            {
                UIUtility.SetVisible(starGrp.transform, string.Format("Star{0}", i), false);
            }
        }
        ActiveGo(tipItem);
    }

    /// <summary>
    /// Shows the captain summary only when the number of captain wins reaches
    /// CountCaptainRewardsWinMin. With a minimum of 3, four wins show the count 4 and four icons,
    /// while two wins show nothing. There are at most ten wins, matching the ten pooled icons.
    /// </summary>
    void CountCaptainRewardsItems(List<VirtualItem> ItemList)
    {
        if(CountCaptainRewardsItemPage == null || ItemList == null || ItemList.Count == 0)
        {
            return;
        }
        Int32 len = ItemList.Count;
        if(len >= CountCaptainRewardsWinMin) 
        {
            Text countText = FindElement<Text>(CountCaptainRewardsItemPage, "BG/Text");
            if(countText != null)
            {
                FillText(countText, len);
            }
            for(int i = 0; i < ItemList.Count; i++)
            {
                GameObject itemGo = CaptainRewardsItemGoList[i];
                VirtualItem item = ItemList[i];
                UIUtility.FillIcon(item, itemGo.GetComponent<Image>());
                UIUtility.FillFrame(item, FindElement<Image>(itemGo, "border"));
                AddItemInfoClickEvent(itemGo.GetComponent<Image>(), item);
                if (item.Type == (Int32)EItemType.BADGE_ITEM)
                {
                    BadgeItem badgeItem = (BadgeItem)item;
                    GameObject starGrp = FindElementGo(itemGo, "Star");
                    for (int j = 0; j < 6; j++)
                    {
                        UIUtility.SetVisible(starGrp.transform, string.Format("Star{0}", j), j < badgeItem.Star);
                    }
                }
                else
                {
                    GameObject starGrp = FindElementGo(itemGo, "Star");
                    for (int j = 0; j < 6; j++)
                    {
                        UIUtility.SetVisible(starGrp.transform, string.Format("Star{0}", j), false);
                    }
                }
                ActiveGo(itemGo);
            }
            ActiveGo(CountCaptainRewardsItemPage);
        }
    }

    void OnClickCloseCountCaptainRewardsItemPage()
    {
        DisActiveGo(CountCaptainRewardsItemPage);
    }

    /// <summary>
    /// Invoked by name from ShowRewards; 0 is the bottom of the vertical scroll.
    /// </summary>
    void SetPos()
    {
        TenRewardScroll.verticalNormalizedPosition = 0.0f;
    }

    /// <summary>
    /// Starts the roll animation: hides the top menu, shows the Spine background and sets the start
    /// animation. bAddAnimCompleted keeps the Complete handler from being added twice;
    /// OnAnimCompleteDelegate removes it at the end.
    /// </summary>
    void OnDiceOver(CoreEvent evt)
    {
        DisActiveGo(FindElementGo("DiceUIPage/TopMenu"));
        MusicMgr.Instance.PlayUISound("Audio_star", false);
        ActiveGo(FindElementGo("DiceUIPage/SpineBG"));
        DiceSkeletonAnimation.AnimationName = "start";
        animState = DiceSkeletonAnimation.AnimationState;

        if (animState != null)
        {
            if (!bAddAnimCompleted)
            {
                animState.Complete += OnAnimCompleteDelegate;
                bAddAnimCompleted = true;
            }
        }
    }

    /// <summary>
    /// State machine on Spine Complete events. When start ends, the timers clear, tapping is
    /// enabled and TriggerType becomes Invalid so a shake or tap can begin. Each yao loop: a tap
    /// run ends once loopCount reaches ClickTypePlayAnimationTimes, a shake run once ShakeOver is
    /// set, any other type at once. When jieshu ends: back to Zero, handler removed, background
    /// hidden, results shown.
    /// </summary>
    void OnAnimCompleteDelegate(Spine.AnimationState state, Int32 trackIndex, Int32 loopCount)
    {
        String curAnimName = state.GetCurrent(trackIndex).Animation.name;
        if (curAnimName == "start")
        {
            ShakeTime = 0.0f;
            ShakeInterval = 0.0f;
            AnimBgButton.interactable = true;
            TriggerType = AnimationTriggerType.Invalid;
            ShakeOver = false;
        }
        else if (curAnimName == "yao")
        {
            if (TriggerType == AnimationTriggerType.Click)
            {
                if (loopCount >= ClickTypePlayAnimationTimes)
                {
                    animState.SetAnimation(0, "jieshu", false);
                }
            }
            else if (TriggerType == AnimationTriggerType.Shake)
            {
                if (ShakeOver)
                {
                    animState.SetAnimation(0, "jieshu", false);
                }
            }
            else
            {
                animState.SetAnimation(0, "jieshu", false);
            }
        }
        else if (curAnimName == "jieshu")
        {
            TriggerType = AnimationTriggerType.Zero;
            state.Complete -= OnAnimCompleteDelegate;
            bAddAnimCompleted = false;
            DisActiveGo(FindElementGo("DiceUIPage/SpineBG"));
            OnAnimationEnd();
        }
    }

    /// <summary>
    /// Acts only while waiting (Invalid) or already shaking. The first true call starts the yao
    /// loop; later true calls add frame time to ShakeTime and set ShakeOver after MaxShakeTime (5 s
    /// by default). A false call, sent after quiet time, sets ShakeOver at once, so the loop ends
    /// at its next completion.
    /// </summary>
    void DealShake(Boolean triggerShake)
    {
        if (TriggerType == AnimationTriggerType.Invalid || TriggerType == AnimationTriggerType.Shake)
        {
            if (triggerShake)
            {
                if (TriggerType == AnimationTriggerType.Invalid)
                {
                    TriggerType = AnimationTriggerType.Shake;
                    MusicMgr.Instance.PlayUISound("Audio_yao", false);
                    if (ShadowPage != null)
                    {
                        ActiveGo(ShadowPage);
                    }
                    animState.SetAnimation(0, "yao", true);
                }
                ShakeTime += Time.deltaTime;
                if (ShakeTime >= MaxShakeTime)
                {
                    // Also clears the debug flag, which otherwise forces a shake on every frame.
                    DebugShake = false;
                    ShakeOver = true;
                }
                else
                {
                    ShakeOver = false;
                }
            }
            else
            {
                ShakeOver = true;
            }
        }
    }

    /// <summary>
    /// Tap alternative to shaking, accepted only while waiting. The button is disabled so only one
    /// tap counts.
    /// </summary>
    void OnClickAnimationBG()
    {
        if (TriggerType == AnimationTriggerType.Invalid)
        {
            AnimBgButton.interactable = false;
            TriggerType = AnimationTriggerType.Click;
            MusicMgr.Instance.PlayUISound("Audio_yao", false);
            if (ShadowPage != null)
            {
                ActiveGo(ShadowPage);
            }
            animState.SetAnimation(0, "yao", true);
        }
    }

    /// <summary>
    /// Repeats currentOperator. Dice are checked for ten whatever the mode; credit is checked only
    /// for the boss modes.
    /// </summary>
    void OnClickTryOnceMoreButton()
    {
        if (!CheckDice(10))
        {
            return;
        }
        if (currentOperator == OperatorType.ONCEBOSS)
        {
            if(!CheckCredit(1))
            {
                return;
            }
        }else if(currentOperator == OperatorType.TENBOSS)
        {
            if (!CheckCredit(10))
            {
                return;
            }
        }
        if (TenRewardPage != null)
        {
            DisActiveGo(TenRewardPage);
            ShowRewardTenPage = false;
        }
        DispathDiecOperator();
    }

    /// <summary>
    /// Expects getOldOppoIndex to return a 1-based opponent id from 1 to 4; id 2 returns the
    /// EnemyResult02 node.
    /// </summary>
    GameObject FindLastOppoResultGo()
    {
        return OppoResultGoList[TreasureShipGameData.Instance.getOldOppoIndex() - 1];
    }

    /// <summary>
    /// Returns two lists of three faces: the first with a drawn total of 4 to 17, the second with a
    /// lower total. Each die comes from the range that leaves enough for the dice still to come.
    /// With total 10: the first die is from 1 to 5, say 4, leaving 6; the second is from 1 up to an
    /// exclusive 5, say 3, leaving 3; the last die's min and max are both 3. That gives 4, 3, 3.
    /// </summary>
    List<List<Int32>> GenerateDice()
    {
        List<List<Int32>> ret = new List<List<Int32>>(2);
        Int32 maxDot = 3;
        Int32 currentDot = 0;
        Int32 ownTotalPoint = UnityEngine.Random.Range(4, 18);
        Int32 oppoTotalPoint = UnityEngine.Random.Range(3, ownTotalPoint - 1);

        List<Int32> ownDice = new List<Int32>();

        for (int i = 0; i < maxDot; i++)
        {
            currentDot++;
            // min keeps enough points for the remaining dice at six each; max leaves at least one
            // point for each remaining die and is capped at 6.
            Int32 min = Mathf.Max(ownTotalPoint - (maxDot - currentDot) * 6, 1);
            Int32 max = Mathf.Min(ownTotalPoint - (maxDot - currentDot), 6);
            Int32 number = UnityEngine.Random.Range(min, max);
            ownTotalPoint -= number;
            ownDice.Add(number);
        }

        currentDot = 0;

        List<Int32> oppoDice = new List<Int32>();
        for (int i = 0; i < maxDot; i++)
        {
            currentDot++;
            Int32 min = Mathf.Max(oppoTotalPoint - (maxDot - currentDot) * 6, 1);
            Int32 max = Mathf.Min(oppoTotalPoint - (maxDot - currentDot), 6);
            Int32 number = UnityEngine.Random.Range(min, max);
            oppoTotalPoint -= number;
            oppoDice.Add(number);
        }
        ret.Add(ownDice);
        ret.Add(oppoDice);
        return ret;
    }

    /// <summary>
    /// Compares against the dice count in gameInfo and shows the shortage message on failure.
    /// </summary>
    Boolean CheckDice(Int32 times)
    {
        if (TreasureShipGameData.Instance.gameInfo.currentDiceCount < times)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("TREASURE_SHIP_GAME_DICE_NOT_ENOUTH"));
            return false;
        }
        return true;
    }

    /// <summary>
    /// Boss rolls cost BossCost credit each. A missing table fails the check without a message.
    /// </summary>
    Boolean CheckCredit(Int32 times)
    {
        TreasureShipGameCommonInfoTable commonInfo = DataTableMgr.Instance.GetTreasureShipGameCommonInfoTable();
        if (commonInfo == null)
            return false;
        if(GameMgr.Instance.LocalPlayerInfo.Credit < commonInfo.BossCost * times)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("CURRENCY_CREDIT_NOT_ENOUGH"));
            return false;
        }
        return true;
    }

    /// <summary>
    /// Lazy-loads the boss page once and then reuses it. isLoading is shared with ShowView, so a
    /// call while either page is loading is dropped.
    /// </summary>
    void ShowBossComingPage()
    {
        if (isLoading)
        {
            return;
        }
        if (BossComingPage == null)
        {
            isLoading = true;
            ResMgr.Instance.LoadGameObjectAsset("ui/dice", "DiceBossComingUIPage", OnLoadBossComingPageCompleted);
        }
        else
        {
            FillBossComingPage();
        }
    }

    /// <summary>
    /// Stretches the loaded page over PageBody by zeroing both offsets, then wires its close area.
    /// </summary>
    void OnLoadBossComingPageCompleted(GameObject go)
    {
        isLoading = false;
        if (go)
        {
            BossComingPage = go;
            go.transform.SetParent(PageBody.transform);
            RectTransform rect = go.GetComponent<RectTransform>();
            rect.offsetMin = Vector2.zero;
            rect.offsetMax = Vector2.zero;
            go.transform.localScale = Vector3.one;

            Button button = FindElement<Button>(go, "ImgBlack");
            AddButtonEventListener(button, OnClickCloseBossComingPageButton);
            FillBossComingPage();
        }
    }

    void FillBossComingPage()
    {
        ActiveGo(BossComingPage);
    }

    void OnClickCloseBossComingPageButton()
    {
        DisActiveGo(BossComingPage);
    }

    /// <summary>
    /// Same lazy load and reuse as the boss page, under the same shared isLoading flag.
    /// </summary>
    void ShowView()
    {
        if (isLoading)
        {
            return;
        }
        if (ViewPage == null)
        {
            isLoading = true;
            ResMgr.Instance.LoadGameObjectAsset("ui/dice", "DiceViewUIPage", OnLoadViewPageCompleted);
        }
        else
        {
            FillViewPage();
        }
    }

    void OnLoadViewPageCompleted(GameObject go)
    {
        isLoading = false;
        if (go)
        {
            ViewPage = go;
            go.transform.SetParent(PageBody.transform);
            RectTransform rect = go.GetComponent<RectTransform>();
            rect.offsetMin = Vector2.zero;
            rect.offsetMax = Vector2.zero;
            go.transform.localScale = Vector3.one;

            Button button = FindElement<Button>(go, "ImgFrame/BtnClose");
            AddButtonEventListener(button, OnClickCloseViewPageButton);
            FillViewPage();
        }
    }

    /// <summary>
    /// Each show rebuilds both lists from the common info table's BossItem and NormalItem ids. It
    /// grows each pooled list to the id count and fills one item per id.
    /// </summary>
    void FillViewPage()
    {
        ActiveGo(ViewPage);
        TreasureShipGameCommonInfoTable commonInfo = DataTableMgr.Instance.GetTreasureShipGameCommonInfoTable();
        if (commonInfo == null)
            return;

        List<Int32> specialItemList = new List<int>(commonInfo.BossItem);
        GameObject sourceSpecialItemGo = FindElementGo(ViewPage, "ImgFrame/Mask/List/GrpSpecial/ItemList/Item");
        DisActiveGo(sourceSpecialItemGo);
        if (SpecialItemList == null)
        {
            SpecialItemList = new List<GameObject>();
        }

        while (SpecialItemList.Count < specialItemList.Count)
        {
            SpecialItemList.Add(UIGameObjectPool.FetchGameObject(sourceSpecialItemGo));
        }

        for (int i = 0; i < specialItemList.Count; i++)
        {
            GameObject specialItemGo = SpecialItemList[i];
            VirtualItem item = VirtualItem.Creator(specialItemList[i]);
            UIUtility.FillIcon(item, FindElement<Image>(specialItemGo, "GrpEquip/ImgEquip"));
            UIUtility.FillFrame(item, FindElement<Image>(specialItemGo, "GrpEquip/ImgFrame"));
            DisActiveGo(FindElementGo(specialItemGo, "GrpFellow"));
            ActiveGo(FindElementGo(specialItemGo, "GrpEquip"));
            ActiveGo(specialItemGo);
        }

        List<Int32> normalItemList = new List<int>(commonInfo.NormalItem);
        GameObject sourceNormalItemGo = FindElementGo(ViewPage, "ImgFrame/Mask/List/GrpNormal/ItemList/Item");
        DisActiveGo(sourceNormalItemGo);
        if (NormalItemList == null)
        {
            NormalItemList = new List<GameObject>();
        }

        while (NormalItemList.Count < normalItemList.Count)
        {
            NormalItemList.Add(UIGameObjectPool.FetchGameObject(sourceNormalItemGo));
        }


        for (int i = 0; i < normalItemList.Count; i++)
        {
            GameObject normalItemGo = NormalItemList[i];
            VirtualItem item = VirtualItem.Creator(normalItemList[i]);
            UIUtility.FillIcon(item, FindElement<Image>(normalItemGo, "GrpEquip/ImgEquip"));
            UIUtility.FillFrame(item, FindElement<Image>(normalItemGo, "GrpEquip/ImgFrame"));
            DisActiveGo(FindElementGo(normalItemGo, "GrpFellow"));
            ActiveGo(FindElementGo(normalItemGo, "GrpEquip"));
            ActiveGo(normalItemGo);
        }
    }

    /// <summary>
    /// Resumes the speech bubbles paused by OnClickViewButton.
    /// </summary>
    void OnClickCloseViewPageButton()
    {
        StartSpeak();
        if (ViewPage != null)
        {
            DisActiveGo(ViewPage);
        }
    }

    /// <summary>
    /// Makes the image clickable. An existing Button has its listeners removed first, so pooled
    /// icons reused across rounds open details only for their current item.
    /// </summary>
    void AddItemInfoClickEvent(Image image, VirtualItem item)
    {
        if (image != null)
        {
            image.raycastTarget = true;
            Button button = image.GetComponent<Button>();
            if (button == null)
            { 
                button = image.gameObject.AddComponent<Button>();
            }
            else
            {
                RemoveAllButtonListeners(button);
            }
            AddButtonEventListener(button, (btn) =>
            {
                OnCilckShowItemInfoButton(btn, item);
            });
        }
    }

    void OnCilckShowItemInfoButton(Button btn, VirtualItem item)
    {
        UIMessage.Instance.ShowDetailInfo(item, btn.gameObject.GetComponent<RectTransform>(), 1.0f);
    }

    /// <summary>
    /// Positions the tip relative to the clicked portrait. Below y -0.6 it opens upward (scale 1),
    /// at y 0.5 or above it opens downward (scale -1), and in between it keeps the previous
    /// direction. The offset is 60 plus half the button height, so 100 for an 80-high button.
    /// </summary>
    void OnClickShowQuestionMarkInfo(Button btn, object index)
    {
        RectTransform btnPos = btn.gameObject.GetComponent<RectTransform>();
        if (btnPos != null)
        {
            mDetaiPos = btnPos.transform.position;
            if (mDetaiPos.y < -0.6)
            {
                scale = 1.0f;
            }
            else if (mDetaiPos.y >= 0.5)
            {
                scale = -1.0f;
            }

            mOffset = new Vector3(0f, (60f + btnPos.rect.height / 2f) * scale, 0f);
        }

        OppoIndexClickMark = (Int32)index;

        ShowCommonInfoObj();
    }

    /// <summary>
    /// The first call loads the pop-up asynchronously and OnCommonInfoObjLoaded positions it. Later
    /// calls refill, reposition and show the already loaded object.
    /// </summary>
    void ShowCommonInfoObj()
    {
        if (mCommonInfoObj == null)
        {
            ResMgr.Instance.LoadGameObjectAsset("ui/commprefab", "PopOneLineInfo", OnCommonInfoObjLoaded);
        }
        else
        {
            FillCommonInfo();
            mCommonInfoObj.transform.SetAsLastSibling();
            mCommonInfoObj.transform.position = mDetaiPos;
            mCommonInfoObj.transform.localPosition += mOffset;
            mObjInfo.down = mOffset.y < 0;

            mCommonInfoObj.SetActive(true);
        }
    }

    /// <summary>
    /// Parents the pop-up under UIManager's object rather than this page and wires its close button
    /// to HideDetailInfo. It sets the world position from the button and adds the local offset;
    /// down is true when the pop-up opens below the button.
    /// </summary>
    void OnCommonInfoObjLoaded(GameObject go)
    {
        mObjInfo = go.GetComponentInChildren<UIPopupObjInfo>();
        mCommonInfoObj = go;

        if (mCommonInfoObj == null)
            return;

        Button btnClose = mCommonInfoObj.transform.Find("Detail/BtnClose").GetComponent<Button>();
        btnClose.onClick.AddListener(HideDetailInfo);
        mCommonInfoObj.transform.SetParent(UIManager.Instance.gameObject.transform);
        mCommonInfoObj.transform.localScale = Vector3.one;
        mCommonInfoObj.transform.position = mDetaiPos;
        mCommonInfoObj.transform.localPosition += mOffset;
        mCommonInfoObj.transform.SetAsLastSibling();
        mObjInfo.down = mOffset.y < 0;

        FillCommonInfo();

        go.SetActive(true);
    }

    /// <summary>
    /// Hides the pop-up but keeps it for reuse by ShowCommonInfoObj.
    /// </summary>
    public void HideDetailInfo()
    {
        mbShowing = false;
        if (mCommonInfoObj != null)
        {
            mCommonInfoObj.SetActive(false);
        }
    }

    /// <summary>
    /// The local SortingOrder is the next page order from UIManager and hides the page's own field.
    /// The three canvases get that value plus 4, 5 and 6, so 104, 105 and 106 for 100, which puts
    /// the close button above the frame. The text key uses the 1-based opponent id that was
    /// clicked.
    /// </summary>
    void FillCommonInfo()
    {
        if (mCommonInfoObj == null)
            return;

        int SortingOrder = UIManager.Instance.GetNextPageOrderingSort(this);
        Canvas background = mCommonInfoObj.GetComponent<Canvas>();
        background.sortingOrder = 2 + SortingOrder + 2;
        Canvas detailBg = mCommonInfoObj.transform.Find("Detail/GrpFrame").GetComponent<Canvas>();
        detailBg.sortingOrder = 2 + SortingOrder + 3;
        Canvas closeBtn = mCommonInfoObj.transform.Find("Detail/BtnClose").GetComponent<Canvas>();
        closeBtn.sortingOrder = 2 + SortingOrder + 4;
        Transform tran = mCommonInfoObj.transform.Find("Detail/GrpFrame/GrpBottom/ImgDescribe/LblDescribe");
        Text desLabel = null;
        if (tran != null)
        {
            desLabel = tran.GetComponent<Text>();
        }
        if (desLabel != null)
        {
            desLabel.text = KeywordsMgr.T(string.Format("TREASURE_TIP{0}", OppoIndexClickMark));
        }
    }

    void ShowShop()
    {
        JSONObject param = new JSONObject();
        param.AddField("overlap", true);
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_SHOP, param);
    }

    /// <summary>
    /// Per-tick flicker driver: while startMagic is set, it re-randomises the dice until
    /// durationOfMagic (0.5 s) passes, then finishes through EndMagic.
    /// </summary>
    void Magic()
    {
        if (startMagic)
        {
            deltaTime += Time.deltaTime;
            if (deltaTime > durationOfMagic)
            {
                EndMagic();
            }
            else
            {
                ShowMagic();
            }
        }
    }

    /// <summary>
    /// Speech cycle timed by speakTimestamp, which only ShowSpeakDialog resets. A bubble shows at
    /// 0, hides at 1.5 s and shows again at 4 s, so it is up 1.5 s of every 4. While speech is
    /// paused the bubbles are hidden each frame and the timer stands still.
    /// </summary>
    void Speak()
    {
        if (!CanSpeak())
        {
            HideSpeakDialog();
            return;
        }
        speakTimestamp += Time.deltaTime;
        if (showingSpeakDialog) 
        {
            if (speakTimestamp >= speakKeep)
            {
                HideSpeakDialog();
            }
        }
        else
        {
            if (speakTimestamp >= speakInterval)
            {
                ShowSpeakDialog();
            }
        }
    }

    void StopSpeak()
    {
        canShowSpeakDialog = false;
    }

    void StartSpeak()
    {
        canShowSpeakDialog = true;
    }

    Boolean CanSpeak()
    {
        return canShowSpeakDialog;
    }

    void HideSpeakDialog()
    {
        showingSpeakDialog = false;
        for (int i = 0; i < 4; i++)
        {
            GameObject heroPage = OppoGoList[i];
            GameObject Speak = FindElementGo(heroPage, "GrpSpeak");
            if (Speak != null)
            {
                DisActiveGo(Speak);
            }
        }
    }

    /// <summary>
    /// Only the opponent at the 1-based speaker index shows its configured line; all other bubbles
    /// hide.
    /// </summary>
    void ShowSpeakDialog()
    {
        showingSpeakDialog = true;
        speakTimestamp = 0f;
        for (int i = 0; i < 4; i++)
        {
            GameObject heroPage = OppoGoList[i];
            GameObject Speak = FindElementGo(heroPage, "GrpSpeak");
            if (Speak != null)
            {
                if (i == TreasureShipGameData.Instance.getSpeakOppoIndex() - 1)
                {
                    FillText(FindElement<Text>(Speak, "LblContent"), SpeakContent[i]);
                    ActiveGo(Speak);
                }
                else
                {
                    DisActiveGo(Speak);
                }
            }
        }
    }

    /// <summary>
    /// Event data 0 means the currency update succeeded and refreshes the top menu. Any other value
    /// is passed on as a server error code.
    /// </summary>
    void OnMoneyChage(CoreEvent evt)
    {
        if ((int)evt.Data == 0)
        {
            FillTopMenu();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    /// <summary>
    /// Back key priority: the single result page, then the ten-roll page, then closing the page.
    /// During a roll the quit dialog opens instead of closing.
    /// </summary>
    public override void NotifyDeviceBackClicked()
    {
        if (ShowRewardPage)
        {
            OnClickCloseRewardPage();
        }
        else if (ShowRewardTenPage)
        {
            OnClickCloseTenRewardPage();
        }
        else if(!DicingNow)
        {
            OnClickClose();
        }
        else
        {
            GameMgr.Instance.PopQuitGameDlg(false);
        }
    }

    /// <summary>
    /// Measures the per-axis acceleration change since the last frame. A rise above ShakeThreshold
    /// on any axis, or DebugShake, counts as shaking; only positive changes count. Quiet frames add
    /// to ShakeInterval, and each time it reaches ShakeMaxValidInterval it resets and reports a
    /// stop.
    /// </summary>
    void Update()
    {
        if (!InitCompleted)
        {
            return;
        }
        //刷新摇动周期计时
        //摇动周期超过阈值，则视为新动作周期
        float deltaX = Input.acceleration.x - oldAcceX;
        float deltaY = Input.acceleration.y - oldAcceY;
        float deltaZ = Input.acceleration.z - oldAcceZ;

        oldAcceX = Input.acceleration.x;
        oldAcceY = Input.acceleration.y;
        oldAcceZ = Input.acceleration.z;

        if (deltaX > ShakeThreshold || deltaY > ShakeThreshold || deltaZ > ShakeThreshold || DebugShake)
        {
            DealShake(true);
        }
        else
        {
            ShakeInterval += Time.deltaTime;
            if (ShakeInterval >= ShakeMaxValidInterval)
            {
                ShakeInterval = 0;
                DealShake(false);
            }
        }

        Speak();
        CountDownFreeDice();
    }

    /// <summary>
    /// Last accelerometer sample, reset in InitializePage and updated every frame by Update.
    /// </summary>
    public float oldAcceX;
    public float oldAcceY;
    public float oldAcceZ;

    /// <summary>
    /// Defaults used when the debug args table is missing.
    /// </summary>
    private float ShakeThreshold = 1.0f;
    private float MaxShakeTime = 5.0f;

    private float ShakeMaxValidInterval = 0.5f;

    /// <summary>
    /// ShakeInterval is the quiet time accumulated toward ShakeMaxValidInterval, and ShakeTime is
    /// the total shaking time for the current roll. Both are zeroed when the start animation ends.
    /// </summary>
    private float ShakeInterval;
    private float ShakeTime;
    private Boolean DebugShake = false;

    /// <summary>
    /// Shared guard for the lazy loads of the view and boss pages.
    /// </summary>
    public Boolean isLoading;

    private Boolean startMagic = false;

    private float deltaTime = 0.0f;

    private const float durationOfMagic = 0.5f;

    /// <summary>
    /// Speech line per opponent slot, filled in InitializePage, empty when the config is missing.
    /// </summary>
    private List<string> SpeakContent = new List<string>();

    private float speakTimestamp = 0.0f;

    /// <summary>
    /// Seconds from showing one bubble to showing the next.
    /// </summary>
    float speakInterval = 4.0f;

    /// <summary>
    /// Seconds a bubble stays up.
    /// </summary>
    float speakKeep = 1.5f;

    private Boolean showingSpeakDialog = false;
    
    private GameObject MainPage;
    private GameObject RewardPage;
    private GameObject TenRewardPage;
    private GameObject ViewPage;
    private GameObject BuyDicePage;
    /// <summary>
    /// Template for the free-dice red dot.
    /// </summary>
    private GameObject RedPoint;
    private GameObject ShadowPage;

    private bool canShowSpeakDialog = true;

    private List<GameObject> SpecialItemList;
    private List<GameObject> NormalItemList;

    /// <summary>
    /// Pooled ten-roll result rows, grown once to ten.
    /// </summary>
    private List<GameObject> ResultList = new List<GameObject>();

    private ScrollRect TenRewardScroll;

    private Spine.Unity.SkeletonAnimation DiceSkeletonAnimation;

    private Spine.AnimationState animState;

    private GameObject OwnResultGo;

    private Button AnimBgButton;

    /// <summary>
    /// Number of yao loops required before a tap-started roll ends.
    /// </summary>
    private Int32 ClickTypePlayAnimationTimes = 2;

    //对手列表
    private const Int32 OppoNumber = 4;
    /// <summary>
    /// Portrait node per opponent slot, indices 0 to 3 for ids 1 to 4.
    /// </summary>
    private List<GameObject> OppoGoList = new List<GameObject>();

    //对手骰子结果
    private List<GameObject> OppoResultGoList = new List<GameObject>();

    private List<Vector2> OppoOriginalImageSize = new List<Vector2>();

    private List<Vector2> OppoNewImageSize = new List<Vector2>();

    private UIEffectCfg EffectCfg;

    private Boolean InitCompleted = false;

    /// <summary>
    /// Counts SwitchOpponent calls; the highlight sound is skipped on the first.
    /// </summary>
    private Int32 SwitchOpponentTimes = 0;

    private Animator DiceShowAnimator;

    private Button DiceButton;
    private Button DiceTenButton;
    private Button CloseTenRewardPageButton;
    private Button TryOnceMoreButton;

    /// <summary>
    /// True while OnAnimCompleteDelegate is attached to animState.Complete.
    /// </summary>
    private Boolean bAddAnimCompleted = false;
    private Boolean ShakeOver = false;
    /// <summary>
    /// Defaults to Zero, which keeps DealShake inactive until a roll's start animation ends.
    /// </summary>
    private AnimationTriggerType TriggerType;

    private Boolean mbShowing = false;
    private Vector3 mDetaiPos;
    private Vector3 mOffset;
    private GameObject mCommonInfoObj;
    private UIPopupObjInfo mObjInfo;
    private Int32 OppoIndexClickMark;
    private List<GameObject> TipItemGoList = new List<GameObject>();
    private List<GameObject> CaptainRewardsItemGoList = new List<GameObject>();

    private Button FreeDiceButton;
    private Text FreeDiceInfoText;
    private float FreeDiceTimeDelta = 0.0f;
    /// <summary>
    /// True when free dice can be claimed; read by OnClickFreeDiceButton.
    /// </summary>
    private Boolean FreeDiceFlag = false;

    private GameObject BossComingPage;

    private GameObject CountCaptainRewardsItemPage;
    /// <summary>
    /// Number of captain wins needed for the summary, taken from the common info table.
    /// </summary>
    private Int32 CountCaptainRewardsWinMin;

    /// <summary>
    /// Set when a roll request goes out and cleared when ShowRewards begins.
    /// </summary>
    private Boolean DicingNow = false;
    /// <summary>
    /// Sign of the tip pop-up offset, kept between clicks.
    /// </summary>
    private float scale = 1.0f;

    private OperatorType currentOperator;

    /// <summary>
    /// Set while the single or ten-roll result page is open; read by the back key handler.
    /// </summary>
    Boolean ShowRewardPage = false;

    Boolean ShowRewardTenPage = false;
}
