/*
 * Drives the cross-server resource sea screen, which has two modes on one page: a port view where
 * the player picks a ship and sets sail, and a sailing view that lists enemy ships to rob, the
 * buy-rob-times popup and the player's own ship crossing the map. InitializePage wires buttons and
 * EventMgr listeners, then either fills the port view at once or requests sea info, whose reply
 * event fills the sailing view. Server replies arrive as CoreEvent callbacks with a result code in
 * Data, where 0 means success. After the first sea info reply, Update runs a 10-second refresh
 * cooldown and a per-second countdown that moves the own ship and requests the reward when time
 * runs out. Dispose removes every listener that InitializePage added.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

public class UICrossServiceResourceSeaPage : UIBasePage
{
    /// <summary>
    /// Root of the loaded page prefab; the FindElement lookups below start from it or from one of
    /// its groups.
    /// </summary>
    private GameObject mRoot;
    private GameObject mBottomGo;
    /// <summary>
    /// Panel for the sailing view; its activeSelf also serves as the mode flag that OnDrag and
    /// OnClickClose read.
    /// </summary>
    private GameObject mSailingGo;
    /// <summary>
    /// Panel for the port view; it holds the GrpShipChoose slots ship0, ship1, ... and the ship
    /// info panel.
    /// </summary>
    private GameObject mPortGo;
    private GameObject mShipInfoBgGo;
    private GameObject mShipInfoGo;
    /// <summary>
    /// Slot object of the selected ship in GrpShipChoose, set by FillAllShip and OnClickShip;
    /// FillShipInfo places the info panel beside it.
    /// </summary>
    private GameObject mCurrentShipGo;
    private CrossServiceResourceData mResourceMgr;
    /// <summary>
    /// Read from the isAtPort open parameter. The page starts in port view only when this is true
    /// and no ship is sailing.
    /// </summary>
    private bool mIsAtPort;
    
    private ResourceDifficultyItem mDifficulty;
    /// <summary>
    /// Page copy of the selected or sailing ship. OnClickShip and OnClickGoRob keep it in step with
    /// mResourceMgr.CurrentShip, and a successful reward clears it.
    /// </summary>
    private ResourceShipItem mCurrentShip;
    
    /// <summary>
    /// Seconds elapsed in the current sea refresh cooldown; Update unlocks refreshing once it
    /// reaches 10.
    /// </summary>
    private float mUpdateRreshCDSeconds;
    /// <summary>
    /// Collects frame time until a full second has passed, then Update decrements mRestTime by one.
    /// </summary>
    private float mUpdateSeconds;
    /// <summary>
    /// True while the refresh cooldown runs; OnClickRefreshSea refuses a new request until Update
    /// clears it.
    /// </summary>
    private bool mIsWaitFresh;
    private Image mRreshBtnBg;
    /// <summary>
    /// Buy-rob-times popup, loaded the first time the plus button is pressed and reused after that.
    /// </summary>
    private GameObject mBuyCntPart;
    /// <summary>
    /// Set before the asynchronous popup load starts, so repeated clicks do not start a second load
    /// while mBuyCntPart is still null.
    /// </summary>
    private bool mIsLoadBuyCntPart;
    private InputField mTimesInput;
    private Button mMinisBtn;
    private Button mAddBtn;
    
    /// <summary>
    /// Quantity chosen in the popup; the minus and add handlers keep it between 1 and mMaxBuyCnt.
    /// </summary>
    private int mCurBuyCnt;
    /// <summary>
    /// Purchases left: the VIP level's allowance minus what has already been bought. An allowance
    /// of 5 with 2 bought gives 3.
    /// </summary>
    private int mMaxBuyCnt;
    
    private VipItem mCurVipItem;
    /// <summary>
    /// Summed credit cost for mCurBuyCnt purchases; SetBuyCntCost computes it and OnClickBuyCnt
    /// checks it again before buying.
    /// </summary>
    private int mTotalCost;
    
    /// <summary>
    /// Gate for Update. It stays false until the first successful sea info reply, so nothing ticks
    /// while only the port view has been shown.
    /// </summary>
    private bool mIsStartUpdate;
    
    /// <summary>
    /// Corners of the own ship's route across the sea map in UI units. SetMyShipPosition moves the
    /// ship from (mX_MIN, mY_MAX) at departure to (mX_MAX, mY_MIN) on arrival.
    /// </summary>
    private static float mX_MIN = -940;
    private static float mX_MAX = -505;
    
    private static float mY_MIN = -160;
    private static float mY_MAX = 60;

    /// <summary>
    /// Each array has eight entries. FillAllSailingShip clamps a new enemy slot's index to this
    /// length, so ships past the eighth all get index 7.
    /// </summary>
    public static float[] mX_MIN_OTHER = new float[] { -610, -790, -360, -322.5f, -533.5f, -100, -1020, -110 };
    public static float[] mX_MAX_OTHER = new float[] { -322.5f, -530, -100, -35, -270, 160, -740, 160 };
    
    public static float[] mY_MIN_OTHER = new float[] { 5, -10, 45, -225, -160, -145, -225, 50};
    public static float[] mY_MAX_OTHER = new float[] { 170, 105, 170, 5, -10, 45, -50, 170 };

    private static float mK_VALUE = (mY_MAX - mY_MIN) / (mX_MIN - mX_MAX);
    
    /// <summary>
    /// Anchored positions of the port ship slots, keyed by object name. SaveShipPosition captures
    /// them once as the baseline for drag offsets.
    /// </summary>
    private Dictionary<string, Vector2> mMyShipPosition;
    /// <summary>
    /// Anchored positions of the sea map slots, keyed by object name, captured at the same moment
    /// as the port slots.
    /// </summary>
    private Dictionary<string, Vector2> mEnemyShipPosition;

    /// <summary>
    /// Screen-space position of the port world object when the baselines were captured. The
    /// difference to its current position is the drag offset applied to UI ships.
    /// </summary>
    private Vector2 mStartPosition;
    
    private GameObject mPortWorldGo;
    private GameObject mSeaWorldGo;
    
    /// <summary>
    /// Template child named ship in GrpShipList. It shows the player's own ship and is cloned for
    /// the enemy slots ship0, ship1, ...
    /// </summary>
    private GameObject mMySailingShipGo;

    /// <summary>
    /// Seconds of sailing left: the ship's end time minus server time. Update counts it down by one
    /// per elapsed second.
    /// </summary>
    private long mRestTime;
    
    /// <summary>
    /// Set once the own ship's rest time is known. It enables the countdown in Update and is
    /// cleared when the voyage ends.
    /// </summary>
    private bool mbInitialized = false;
    /// <summary>
    /// Camera of the FreightWorld scene. It is reset to a fixed position whenever the view mode
    /// changes and is used to map world positions to UI positions.
    /// </summary>
    private Camera mWorldCamera;
    
    /// <summary>
    /// Materials read from the ship0 and ship6 port slot images at initialization. Ships with an ID
    /// below 507 use the first one and all others use the second.
    /// </summary>
    private Material mMaterial1;
    private Material mMaterial2;
    
    /// <summary>
    /// Set when the team page opens, so that Show knows to restore the effects OnClickTeam hid.
    /// </summary>
    private bool mIsOpenTeamPage;

    /// <summary>
    /// Factory for the UI manager. It attaches the page as a component on the UI root and sets its
    /// ID, its in and out animations, its top-level and auto-dispose behavior, and the asset bundle
    /// entry that holds the prefab.
    /// </summary>
    public static UIBasePage Creator()
    {
        UICrossServiceResourceSeaPage page = UIManager.Instance.UIRoot.AddComponent<UICrossServiceResourceSeaPage>();
        page.PageID = UIPageIDs.PAGE_ID_CROSS_SERVICE_RESOURCE_SEA;
        page.PageAnimInType = UIBasePage.ANIM_SCALEIN;
        page.PageAnimOutType = PageAnimType.EnumAnimZoomOut;
        page.IsLoadFromResource = false;
        page.IsTop = true;
        page.IsAutoDispose = true;
        page.StrAssetBundle = new string[1] { "ui/resource:CrossServiceResourceUISeaPage" };

        return page;
    }
    
    public override void InitOpenParam()
    {
        base.InitOpenParam();

        // Without the isAtPort field the flag stays false, so InitializePage requests sea info and
        // opens in the sailing view.
        if (this.OpenPara != null && this.OpenPara.HasField("isAtPort"))
        {
            this.mIsAtPort = this.OpenPara["isAtPort"].b;
        }
    }

    public override void InitializePage()
    {
        base.InitializePage();

        // Each listener added here is removed again in Dispose. A listener added here without a
        // matching removal there would keep calling into a disposed page.
        EventMgr.Instance.AddEventListener(CoreEvent.OnDrag, OnDrag);
        EventMgr.Instance.AddEventListener(CoreEvent.CrossServiceResourceGetSeaInfo, OnGetSeaInfo);
        EventMgr.Instance.AddEventListener(CoreEvent.VipChanged, OnVipLevelUp);
        EventMgr.Instance.AddEventListener(CoreEvent.CrossServiceResourceGetShipRobNum, OnRefreshRobNum);
        EventMgr.Instance.AddEventListener(CoreEvent.RoleDataChange, OnRefreshShipInfo);
        EventMgr.Instance.AddEventListener(CoreEvent.CrossServiceResourceGetSeaPortInfo, OnRefreshShipInfo);
        EventMgr.Instance.AddEventListener(CoreEvent.CrossServiceResourceGetReward, OnGetReward);

        mRoot = FindElementGo("CrossServiceResourceUISeaPage");

        mPortGo = FindElementGo(mRoot, "GrpPort");
        this.mSailingGo = FindElementGo(this.mRoot, "GrpSailing");

        this.mBottomGo = FindElementGo(mRoot, "Bottom");

        this.mShipInfoBgGo = FindElementGo(this.mPortGo, "BG");
        this.mShipInfoGo = FindElementGo(this.mShipInfoBgGo, "GrpShipInfo");

        // The two materials come from existing slots rather than being created. If ship0 or ship6
        // has no shipImg image, the matching material stays null.
        Image imgButton = FindElement<Image>(this.mPortGo, "GrpShipChoose/ship0/shipImg");
        if (imgButton != null)
        {
            mMaterial1 = imgButton.material;
        }

        imgButton = FindElement<Image>(this.mPortGo, "GrpShipChoose/ship6/shipImg");
        if (imgButton != null)
        {
            mMaterial2 = imgButton.material;
        }

        Text text = FindElement<Text>(mRoot, "Double/Text");
        FillText(text, KeywordsMgr.T("MSG_CROSS_SERVICE_RESOURCE_REWARD_DOUBLE"));
        
        this.mResourceMgr = GameMgr.Instance.LocalPlayerInfo.CrossServiceResourceMgr;
        
        this.mDifficulty = mResourceMgr.CurrentDifficulty;
        this.mCurrentShip = mResourceMgr.CurrentShip;

        this.mCurVipItem = GameMgr.Instance.LocalPlayerInfo.VIP.CurVipItem;

        // Computed once here; OnVipLevelUp and FillBuyCntPart recompute it when the VIP level or
        // the bought count changes.
        this.mMaxBuyCnt = mCurVipItem.CrossServiceResourceBuyRobTimes - this.mResourceMgr.BuyRobNumber;
        
        var topGo = FindElementGo(mRoot, "TopMenu");
        
        InitAutoRefreshTopMenu(topGo);
        
        Button retButton = FindElement<Button>(topGo, "BtnBack");
        // Existing listeners on the back button are cleared first, so only OnClickClose runs on
        // it.
        RemoveAllButtonListeners(retButton);
        AddButtonEventListener(retButton, OnClickClose);
        
        Button button = FindElement<Button>(mBottomGo, "BtnTeam");
        AddButtonEventListener(button, OnClickTeam);
        
        button = FindElement<Button>(mBottomGo, "BtnRank");
        AddButtonEventListener(button, OnClickRank);
        
        button = FindElement<Button>(mBottomGo, "BtnReport");
        AddButtonEventListener(button, OnClickReport);

        button = FindElement<Button>(this.mPortGo, "BtnRob");
        AddButtonEventListener(button, OnClickGoRob);
        
        button = FindElement<Button>(this.mPortGo, "BtnGo");
        AddButtonEventListener(button, OnClickGoSailing);
        
        button = FindElement<Button>(this.mShipInfoGo, "BtnClose");
        AddButtonEventListener(button, OnClickCloseShipInfo);

        button = FindElement<Button>(this.mSailingGo, "BtnRefresh");
        AddButtonEventListener(button, OnClickRefreshSea);

        button = FindElement<Button>(this.mSailingGo, "BtnSkipBattle");
        AddButtonEventListener(button, OnClickSkipBattle);

        mRreshBtnBg = FindElement<Image>(this.mSailingGo, "BtnRefresh");

        // The scene must contain FreightWorld with Port and Sea children. These two world objects
        // are switched on and off together with the matching UI panels.
        GameObject freightWorld = GameObject.Find("FreightWorld");
        mPortWorldGo = freightWorld.transform.Find("Port").gameObject;
        mSeaWorldGo = freightWorld.transform.Find("Sea").gameObject;

        // The port view is filled at once only when the page opens at port with nothing sailing.
        // Otherwise the sailing view waits for the sea info reply handled in OnGetSeaInfo, and a
        // loading animation shows while the request is out.
        if (this.mIsAtPort && !this.mResourceMgr.IsSailing)
        {
            FillPortPart();
        }
        else
        {
            int code = this.mResourceMgr.RequestGetSeaInfo();
            // The loading animation appears only for a zero return code; its id is kept so the
            // reply handler can clear it.
            if (code == 0)
            {
                mAnimActionId = UIManager.Instance.PopupAnimLoading();
            }
        }

        GameObject cameraObj = GameObject.Find("FreightWorld/WorldCamera");
        if (cameraObj != null) 
        {
            mWorldCamera = cameraObj.GetComponent<Camera>();
            if (mWorldCamera != null) 
            {
                // The same fixed camera position is set by FillSailingPart, FillPortPart and
                // OnClickClose. SaveShipPosition below captures its baselines with the camera at
                // this position.
                mWorldCamera.transform.localPosition = new Vector3(6.4f, -3.6f, -25);
            } 
        }
      
        // The sailing count labels use the current port. With no current port, both labels keep
        // their prefab text.
        var portItem = this.mResourceMgr.CurrentPort;
        if (portItem != null)
        {
            Text process = FindElement<Text>(mPortGo, "LblSailingTime");
            FillText(process, string.Format(KeywordsMgr.T("MSG_CROSS_SERVICE_RESOURCE_PORT_SAILING_TIMES"), portItem.PortName, portItem.SailingNum));
            
            process = FindElement<Text>(mPortGo, "LblNextSailingTime");
            var nextSailingNum = portItem.NextSailingNum;
            // A NextSailingNum of 9999 empties the label instead of showing a count.
            if (nextSailingNum == 9999)
            {
                FillText(process, string.Empty);
            }
            else
            {
                FillText(process, string.Format(KeywordsMgr.T("MSG_CROSS_SERVICE_RESOURCE_PORT_NEXT_SAILING_TIMES"), nextSailingNum));
            }
        }

        // Runs last, after the camera reset, so the recorded port screen position matches the slot
        // positions captured with it.
        SaveShipPosition();
    }

    // 填充TopMenu
    public override void FillMenu(GameObject TopMenu)
    {
        // Replaces the top menu title with the current port's name, shrunk to 60% scale in a
        // 200-wide box. Without a current port, the title keeps what the base menu set.
        base.FillMenu(TopMenu);
        Text text = this.FindElement<Text>(mRoot, "TopMenu/ImgFlag/Title");
        if (this.mResourceMgr.CurrentPort != null)
        {
            FillText(text, this.mResourceMgr.CurrentPort.PortName);
            RectTransform rect = text.GetComponent<RectTransform>();
            rect.localScale = new Vector2(0.6f, 0.6f);
            rect.sizeDelta = new Vector2(200, rect.sizeDelta.y);
        }
    }
    
    public override void Dispose()
    {
        // Guards against a second Dispose, which would otherwise call Clear on the dictionaries
        // after they were set to null.
        if (this.IsDisposed)
        {
            return;
        }

        EventMgr.Instance.RemoveEventListener(CoreEvent.OnDrag, OnDrag);
        EventMgr.Instance.RemoveEventListener(CoreEvent.CrossServiceResourceGetSeaInfo, OnGetSeaInfo);
        EventMgr.Instance.RemoveEventListener(CoreEvent.VipChanged, OnVipLevelUp);
        EventMgr.Instance.RemoveEventListener(CoreEvent.CrossServiceResourceGetShipRobNum, OnRefreshRobNum);
        EventMgr.Instance.RemoveEventListener(CoreEvent.RoleDataChange, OnRefreshShipInfo);
        EventMgr.Instance.RemoveEventListener(CoreEvent.CrossServiceResourceGetSeaPortInfo, OnRefreshShipInfo);
        EventMgr.Instance.RemoveEventListener(CoreEvent.CrossServiceResourceGetReward, OnGetReward);

        mRoot = null;
        this.mResourceMgr = null;

        this.mBottomGo = null;
        this.mPortGo = null;
        this.mSailingGo = null;

        this.mDifficulty = null;
        
        this.mRreshBtnBg = null;
        this.mBuyCntPart = null;
        this.mTimesInput = null;
        this.mMinisBtn = null;
        this.mAddBtn = null;

        this.mCurVipItem = null;

        this.mShipInfoBgGo = null;
        this.mShipInfoGo = null;

        // SaveShipPosition creates both dictionaries at the end of InitializePage, and they are
        // cleared before their references are dropped.
        this.mMyShipPosition.Clear();
        this.mMyShipPosition = null;

        this.mEnemyShipPosition.Clear();
        this.mEnemyShipPosition = null;

        this.mPortWorldGo = null;
        this.mSeaWorldGo = null;

        this.mMySailingShipGo = null;
        
        base.Dispose();
    }
    
    public override void FillContent()
    {
        // After the page is shown, both the small and the big effects on the own sailing ship are
        // switched off. FillAllSailingShip's callers, ShowEffect and SetMyShipPosition switch the
        // matching one back on.
        base.FillContent();
        Show();

        EffectUtility.Instance.ShowEffectNewSync(mMySailingShipGo, this.EffectCfg, "EFX_CrossServiceResource_small_prefab", this.SortingOrder, false);
        EffectUtility.Instance.ShowEffectNewSync(mMySailingShipGo, this.EffectCfg, "EFX_CrossServiceResource_big_prefab", this.SortingOrder, false);
    }

    public override void Show()
    {
        base.Show();

        // Returning from the team page restores the effects OnClickTeam hid. The flag is cleared
        // first so later Show calls do not repeat this.
        if (mIsOpenTeamPage)
        {
            mIsOpenTeamPage = false;
            ShowEffect();
        }
    }
    
    /// <summary>
    /// Captures the baselines for drag following: the port object's current UI position, plus each
    /// child slot's anchored position in both ship groups keyed by child name. Dictionary.Add
    /// throws on a repeated key, so child names within each group must be unique. Enemy slots
    /// cloned later by FillAllSailingShip are not in this snapshot.
    /// </summary>
    private void SaveShipPosition()
    {
        // If the port object is missing, mStartPosition stays at zero.
        if (mPortWorldGo != null)
        {
            Vector2 pos = this.GetUIPos(this.mPortWorldGo.transform.position);
            mStartPosition = new Vector2(pos.x, pos.y);
        }

        mMyShipPosition = new Dictionary<string, Vector2>();

        GameObject grp = this.FindElementGo(this.mPortGo, "GrpShipChoose");
        for (int i = 0; i < grp.transform.childCount; i++)
        {
            var shipGo = grp.transform.GetChild(i).gameObject;
            RectTransform rect = shipGo.GetComponent<RectTransform>();
            Vector2 vec = new Vector2(rect.anchoredPosition.x, rect.anchoredPosition.y);
            mMyShipPosition.Add(shipGo.name, vec);
        }
        
        mEnemyShipPosition = new Dictionary<string, Vector2>();

        GameObject enemyShipGrp = this.FindElementGo(this.mSailingGo, "GrpShipList");
        for (int i = 0; i < enemyShipGrp.transform.childCount; i++)
        {
            var shipGo = enemyShipGrp.transform.GetChild(i).gameObject;
            RectTransform rect = shipGo.GetComponent<RectTransform>();
            Vector2 vec = new Vector2(rect.anchoredPosition.x, rect.anchoredPosition.y);
            mEnemyShipPosition.Add(shipGo.name, vec);
        }
    }
    
    /// <summary>
    /// Switches both the UI and the 3D world to sailing mode. It then fills the own-ship summary,
    /// the rob-count row, the skip-battle checkmark and the ship list. It runs on every successful
    /// sea info reply, so each button it touches has its listeners reset before a new one is added.
    /// </summary>
    private void FillSailingPart()
    {
        if (mWorldCamera != null) 
        {
            mWorldCamera.transform.localPosition = new Vector3(6.4f, -3.6f, -25);
        }

        UIBasePage.DisActiveGo(this.mPortGo);
        UIBasePage.ActiveGo(this.mSailingGo);

        UIBasePage.DisActiveGo(this.mPortWorldGo);
        UIBasePage.ActiveGo(this.mSeaWorldGo);

        var grp = this.FindElementGo(this.mSailingGo, "GrpSailingShipInfo");
        Text title = this.FindElement<Text>(grp, "GrpShip/Text");
        Text shipName = this.FindElement<Text>(grp, "GrpShip/Name");
        Text rewardTitle = this.FindElement<Text>(grp, "GrpReward/Text");
        Text rewardNum = this.FindElement<Text>(grp, "GrpReward/Count");
        Image rewardImg = this.FindElement<Image>(grp, "GrpReward/CostImg");
        GameObject go = this.FindElementGo(grp, "GrpShip/ImgWay");

        GameObject grpReward = this.FindElementGo(grp, "GrpReward/GrpReward1");
        GameObject grpReward2 = this.FindElementGo(grp, "GrpReward/GrpReward2");
        
        // While sailing, the summary shows the own ship and its expected profit. Otherwise it
        // shows placeholder titles and hides both reward groups and the ship-info button.
        if (mResourceMgr.IsSailing)
        {
            FillText(title, KeywordsMgr.T("MSG_CROSS_SERVICE_RESOURCE_HAVE_SHIP_IN_SEA_TITEL_1"));
            FillText(shipName, string.Format(KeywordsMgr.T("MSG_STAR"), mCurrentShip.Star) + mCurrentShip.Name);
            FillText(rewardTitle, KeywordsMgr.T("MSG_CROSS_SERVICE_RESOURCE_HAVE_SHIP_IN_SEA_TITEL_2"));
            
            var rewardItemList = mResourceMgr.GetCurrentProfit();
            if (rewardItemList.Length > 0)
            {
                rewardNum = this.FindElement<Text>(grpReward, "Count");
                rewardImg = this.FindElement<Image>(grpReward, "CostImg");
                var reward = rewardItemList[0];
                int amount = reward.Count;
                
                // Each successful rob against this ship scales the first reward by (10000 -
                // RESOURCE_ROB_SCALE) / 10000 and floors the result each time. For example, with a
                // scale of 2000, an amount of 1000 robbed twice becomes 800 and then 640.
                for (int i = 0; i < mResourceMgr.CurrentShip.BeRobbedSuccessNum; i++)
                {
                    amount = (int)Mathf.Floor((10000 - CrossServiceResourceData.RESOURCE_ROB_SCALE) / 10000f * amount);
                }
                
                FillNumber(rewardNum, amount);
                UIUtility.FillSpesialIcon(reward.ID, rewardImg);
                
                // A reward icon gets a Button on first use so tapping it opens the item info. An
                // existing Button has its old listeners removed first, so repeated fills do not
                // stack handlers.
                var button = rewardImg.GetComponent<Button>();
                if (button == null)
                {
                    if (rewardImg != null)
                    {
                        rewardImg.raycastTarget = true;
                        button = rewardImg.gameObject.AddComponent<Button>();
                    }
                }
                else
                {
                    RemoveAllButtonListeners(button);
                }
                // The lambda captures reward, so each icon opens the info for the item it was
                // filled with.
                AddButtonEventListener(button, (b) => { OnCilckShowItemInfo(b, reward.ID); });

                UIBasePage.ActiveGo(grpReward);
            }
            
            if (rewardItemList.Length > 1)
            {
                rewardNum = this.FindElement<Text>(grpReward2, "Count");
                rewardImg = this.FindElement<Image>(grpReward2, "CostImg");
                var reward = rewardItemList[1];

                // The second slot shows the last entry from index 2 onward whose ID is not
                // LEAGUE_EXP, and falls back to entry 1. For [A, B, C, D] with C being LEAGUE_EXP
                // it shows D; for [A, B, C] with C being LEAGUE_EXP it shows B.
                for (int i = 2; i < rewardItemList.Length; i++)
                {
                    if (rewardItemList[i].ID != (int)EItemID.LEAGUE_EXP)
                    {
                        reward = rewardItemList[i];
                    }
                }
                FillNumber(rewardNum, reward.Count);
                UIUtility.FillSpesialIcon(reward.ID, rewardImg);
                
                UIBasePage.ActiveGo(grpReward2);
                
                var button = rewardImg.GetComponent<Button>();
                if (button == null)
                {
                    if (rewardImg != null)
                    {
                        rewardImg.raycastTarget = true;
                        button = rewardImg.gameObject.AddComponent<Button>();
                    }
                }
                else
                {
                    RemoveAllButtonListeners(button);
                }
                AddButtonEventListener(button, (b) => { OnCilckShowItemInfo(b, reward.ID); });
            }
            else
            {
                UIBasePage.DisActiveGo(grpReward2);
            }
            
            UIBasePage.ActiveGo(go);
            Button shipInfoButton = FindElement<Button>(grp, "GrpShip/ImgWay");
            RemoveAllButtonListeners(shipInfoButton);
            AddButtonEventListener(shipInfoButton, OnClickOpenShipInfo);
        }
        else
        {
            FillText(title, KeywordsMgr.T("MSG_CROSS_SERVICE_RESOURCE_NO_HAVE_SHIP_IN_SEA_TITEL_1"));
            FillText(shipName, string.Empty);
            FillText(rewardTitle, KeywordsMgr.T("MSG_CROSS_SERVICE_RESOURCE_NO_HAVE_SHIP_IN_SEA_TITEL_2"));
            UIBasePage.DisActiveGo(grpReward);
            UIBasePage.DisActiveGo(grpReward2);
            UIBasePage.DisActiveGo(go);
        }

        // 刷新的数据
        Button buyRobTimeButton = FindElement<Button>(this.mSailingGo, "GrpTimes/BtnPlus");
        // The plus button opens the buy-times popup; its listener is reset on each fill.
        RemoveAllButtonListeners(buyRobTimeButton);
        AddButtonEventListener(buyRobTimeButton, OnClickBuyRobTime);
        
        Text timesText = FindElement<Text>(this.mSailingGo, "GrpTimes/Times");
        FillText(timesText, this.mResourceMgr.RestRobNumber);

        // The checkmark mirrors mResourceMgr.IsSkipBattle, the same flag that OnClickSkipBattle
        // toggles.
        GameObject graySkipGo = this.FindElementGo(this.mSailingGo, "BtnSkipBattle/Checkmark");
        if (this.mResourceMgr.IsSkipBattle)
        {
            UIBasePage.ActiveGo(graySkipGo);
        }
        else
        {
            UIBasePage.DisActiveGo(graySkipGo);
        }

        GameObject buyGo = this.FindElementGo(this.mSailingGo, "GrpTimes/BtnPlus");
        // The plus button shows only while at least one purchase remains.
        if (this.mMaxBuyCnt > 0)
        {
            UIBasePage.ActiveGo(buyGo);
        }
        else
        {
            UIBasePage.DisActiveGo(buyGo);
        }
        
        this.FillAllSailingShip();
    }
    
    /// <summary>
    /// Switches the UI and the world to port mode. It fills the difficulty's name and base rewards,
    /// then the ship slots and the info panel. It reads mDifficulty, so a current difficulty has to
    /// be set.
    /// </summary>
    private void FillPortPart()
    {
        if (mWorldCamera != null) 
        {
            mWorldCamera.transform.localPosition = new Vector3(6.4f, -3.6f, -25);
        }

        UIBasePage.DisActiveGo(this.mSailingGo);
        UIBasePage.ActiveGo(this.mPortGo);

        UIBasePage.DisActiveGo(this.mSeaWorldGo);
        UIBasePage.ActiveGo(this.mPortWorldGo);

        var grp = this.FindElementGo(this.mPortGo, "GrpPortInfo");
        
        Text portName = this.FindElement<Text>(grp, "GrpPortName/Name");
        FillText(portName, mDifficulty.Name);

        Text rewardTitle;
        Text rewardNum;
        Image rewardIcon;
        Button button;
        // The first base reward goes into GrpReward under the base label. An empty BaseReward
        // leaves that group as the prefab had it.
        if (mDifficulty.BaseReward.Length > 0)
        {
            var reward = mDifficulty.BaseReward[0];
            
            rewardTitle = this.FindElement<Text>(grp, "GrpReward/Text");
            FillText(rewardTitle, KeywordsMgr.T("MSG_BASE"));

            rewardNum = this.FindElement<Text>(grp, "GrpReward/Count");
            FillText(rewardNum, "x" + GetNumString(reward.Count));

            rewardIcon = this.FindElement<Image>(grp, "GrpReward/CostImg");
            UIUtility.FillSpesialIcon(reward.ID, rewardIcon);
            
            button = rewardIcon.GetComponent<Button>();
            if (button == null)
            {
                if (rewardIcon != null)
                {
                    rewardIcon.raycastTarget = true;
                    button = rewardIcon.gameObject.AddComponent<Button>();
                }
            }
            else
            {
                RemoveAllButtonListeners(button);
            }
            AddButtonEventListener(button, (b) => { OnCilckShowItemInfo(b, reward.ID); });
        }

        var grp2 = this.FindElementGo(grp, "GrpReward2");
        // The second group uses the same choice as the sailing view: the last non-LEAGUE_EXP entry
        // from index 2, or else entry 1. With fewer than two rewards the group is hidden.
        if (mDifficulty.BaseReward.Length > 1)
        {
            var reward = mDifficulty.BaseReward[1];
            for (int i = 2; i < mDifficulty.BaseReward.Length; i++)
            {
                if (mDifficulty.BaseReward[i].ID != (int)EItemID.LEAGUE_EXP)
                {
                    reward = mDifficulty.BaseReward[i];
                }
            }

            rewardTitle = this.FindElement<Text>(grp2, "Text");
            FillText(rewardTitle, KeywordsMgr.T("MSG_SPECIAL"));

            rewardNum = this.FindElement<Text>(grp2, "Count");
            FillText(rewardNum, "x" + GetNumString(reward.Count));
            
            rewardIcon = this.FindElement<Image>(grp2, "CostImg");
            UIUtility.FillSpesialIcon(reward.ID, rewardIcon);
            
            button = rewardIcon.GetComponent<Button>();
            if (button == null)
            {
                if (rewardIcon != null)
                {
                    rewardIcon.raycastTarget = true;
                    button = rewardIcon.gameObject.AddComponent<Button>();
                }
            }
            else
            {
                RemoveAllButtonListeners(button);
            }
            AddButtonEventListener(button, (b) => { OnCilckShowItemInfo(b, reward.ID); });
        }
        else
        {
            UIBasePage.DisActiveGo(grp2);
        }
        
        // 刷新的数据
        // The slots come first: FillAllShip records the chosen ship's slot, which FillShipInfo
        // places the info panel beside.
        this.FillAllShip();
        this.FillShipInfo();
    }
    
    /// <summary>
    /// Builds the sea map. It creates one slot per enemy ship, named ship0, ship1, ..., cloning the
    /// own-ship template when a slot is missing. It then hides surplus slots and fills the own ship
    /// from mResourceMgr.CurrentShip. Existing slots are reused, so the name, quality, badge,
    /// image, click target and effect are written on every call.
    /// </summary>
    private void FillAllSailingShip()
    {
        GameObject shipgroup = this.FindElementGo(this.mSailingGo, "GrpShipList");
        this.mMySailingShipGo = this.FindElementGo(shipgroup, "ship");
        // The child count is taken before any cloning, so the cleanup loop below only covers slots
        // that existed when this call started.
        int lastshipCnt = shipgroup.transform.childCount;
        Image shipImage;
    
        for (int i = 0; i < this.mResourceMgr.EnemyShipList.Count; i++)
        {
            var shipItem = this.mResourceMgr.EnemyShipList[i];
            GameObject curShip = this.FindElementGo(shipgroup, "ship" + i);
            if (curShip == null)
            {
                // A new enemy slot copies the template's scale and gets a SailingShipItemEvent set
                // up with its slot object, ship and clamped index before Initialize is called.
                curShip = UnityEngine.Object.Instantiate(mMySailingShipGo) as GameObject;
                curShip.transform.SetParent(shipgroup.transform);
                curShip.transform.localScale = mMySailingShipGo.transform.localScale;
                curShip.name = "ship" + i;
                
                var script = curShip.GetComponent<SailingShipItemEvent>();
                if (script == null)
                {
                    script = curShip.AddComponent<SailingShipItemEvent>();
                }

                script.mShipGo = curShip;
                script.mShipInfo = shipItem;
                script.mIndex = i >= mX_MIN_OTHER.Length ? mX_MIN_OTHER.Length - 1 : i;
                script.Initialize();
            }

            // Enemy slots show the shipInfo block and hide NameGo; the own ship does the reverse
            // further down.
            GameObject nameGo = this.FindElementGo(curShip, "NameGo");
            UIBasePage.DisActiveGo(nameGo);

            GameObject shipInfoGo = FindElementGo(curShip, "shipInfo");
            UIBasePage.ActiveGo(shipInfoGo);
            
            Text name = this.FindElement<Text>(shipInfoGo, "Name");
            FillText(name, shipItem.EnemyInfo.Name);

            Image qulityImg = FindElement<Image>(shipInfoGo, "ImgQuality");
            
            var table = DataTableMgr.Instance.GetFreightPortInfoTable(shipItem.PortID);
            FreightPortInfoTable.stFreightPortInfoParam stParam;
            // The quality frame comes from the port table row for the ship's difficulty. When the
            // table or the row is missing, the image is left as it was.
            if (table != null && table.data.TryGetValue(shipItem.DiffID, out stParam))
            {
                UIBasePage.FillImage(qulityImg, "res/atlas_shipments", stParam.QuestQuality);
            }
            
            GameObject bestGo = this.FindElementGo(shipInfoGo, "Best");
            if (shipItem.IsHighestScoreShip)
            {
                UIBasePage.ActiveGo(bestGo);
            }
            else
            {
                UIBasePage.DisActiveGo(bestGo);
            }

            shipImage = FindElement<Image>(curShip, "shipImg");
            FillImage(shipImage, "res/atlas_shipments", "shipments_icon_" + shipItem.ImgName);
            if (shipImage != null)
            {
                // IDs below 507 take the material read from ship0 and all others the one read from
                // ship6.
                shipImage.material = shipItem.ID < 507 ? mMaterial1 : mMaterial2;
            }

            Button button = FindElement<Button>(curShip, "shipImg");
            RemoveAllButtonListeners(button);
            // Click parameters are [ship, isMyShip]; OnClickEnemyShip unpacks them in this order.
            object[] objParam = new object[2] { shipItem, false };
            AddButtonEventListener(button, OnClickEnemyShip, objParam);
            
            UIBasePage.ActiveGo(curShip);
            // IDs 501 and 505 use the small sea effect and every other ID uses the big one. The
            // same split appears in each effect toggle on this page.
            if (shipItem.ID == 501 || shipItem.ID == 505)
            {
                EffectUtility.Instance.ShowEffectNewSync(curShip , this.EffectCfg, "EFX_CrossServiceResource_small_prefab", this.SortingOrder, true);
            }
            else
            {
                EffectUtility.Instance.ShowEffectNewSync(curShip , this.EffectCfg, "EFX_CrossServiceResource_big_prefab", this.SortingOrder, true);
            }
        }
        
        // Slots beyond the current enemy count are hidden rather than removed, so a later refresh
        // with more ships can reuse them.
        for (int i = mResourceMgr.EnemyShipList.Count; i < lastshipCnt; i++)
        {
            GameObject curShip = this.FindElementGo(shipgroup, "ship" + i);
            UIBasePage.DisActiveGo(curShip);
        }
        
        // 设置自己的船
        if (mResourceMgr.CurrentShip != null)
        {
            // With a current ship, the template shows NameGo with the difficulty's quality frame
            // in place of the enemy info block.
            GameObject nameGo = this.FindElementGo(mMySailingShipGo, "NameGo");
            UIBasePage.ActiveGo(nameGo);

            Image qulityImg = FindElement<Image>(nameGo, "ImgQuality");
            UIBasePage.FillImage(qulityImg, "res/atlas_shipments",
                mResourceMgr.CurrentDifficulty.QualityName);
            
            GameObject shipInfoGo = this.FindElementGo(mMySailingShipGo, "shipInfo");
            UIBasePage.DisActiveGo(shipInfoGo);
            
            GameObject bestGo = this.FindElementGo(nameGo, "Best");
            if (mResourceMgr.CurrentShip.IsHighestScoreShip)
            {
                UIBasePage.ActiveGo(bestGo);
            }
            else
            {
                UIBasePage.DisActiveGo(bestGo);
            }
            
            shipImage = FindElement<Image>(mMySailingShipGo, "shipImg");
            FillImage(shipImage, "res/atlas_shipments", "shipments_icon_" + mResourceMgr.CurrentShip.ImgName);
            if (shipImage != null)
            {
                shipImage.material = mResourceMgr.CurrentShip.ID < 507 ? mMaterial1 : mMaterial2;
            }

            Button button = FindElement<Button>(mMySailingShipGo, "shipImg");
            RemoveAllButtonListeners(button);
            object[] objParam = new object[2] { mResourceMgr.CurrentShip, true };
            AddButtonEventListener(button, OnClickEnemyShip, objParam);

            if (mMySailingShipGo != null) {
              // Moving the own ship to the last sibling draws it above the enemy slots.
              mMySailingShipGo.transform.SetAsLastSibling();
            }

            // Rest time is the voyage end minus the current server time in whole seconds. Setting
            // mbInitialized lets Update start the countdown and position the ship from its next
            // full second.
            this.mRestTime = mResourceMgr.CurrentShip.EndSailingTime - (long)TimeSync.ServerTimeSeconds;
            this.mbInitialized = true;
        }
        else
        {
            // Without a current ship the template is hidden; SetMyShipPosition shows it again when
            // it runs.
            UIBasePage.DisActiveGo(mMySailingShipGo);
        }
    }

    /// <summary>
    /// Fills the port's ship slots ship0, ship1, ... from ResourceShipList in order, so a list
    /// index equals the slot number that OnClickShip later uses. Surplus slots are hidden. The
    /// selected ship gets the highlighted sprite, whose name has a -1 suffix, and its slot is
    /// stored in mCurrentShipGo.
    /// </summary>
    private void FillAllShip()
    {
        GameObject shipgroup = this.FindElementGo(this.mPortGo, "GrpShipChoose");
        int lastshipCnt = shipgroup.transform.childCount;

        for (int i = 0; i < this.mResourceMgr.ResourceShipList.Count; i++)
        {
            var shipItem = this.mResourceMgr.ResourceShipList[i];
            GameObject curShip = this.FindElementGo(shipgroup, "ship" + i);
            UIBasePage.ActiveGo(curShip);
            
            Image shipImage = this.FindElement<Image>(curShip, "shipImg");
            RectTransform rect = shipImage.GetComponent<RectTransform>();
            // Grade sets the ship image scale: SS is drawn at 1.1, A at 0.9 and any other grade at
            // 1.
            if (shipItem.Grade == "SS")
            {
                rect.localScale = new Vector2(1.1f, 1.1f);
            }
            else if (shipItem.Grade == "A")
            {
                rect.localScale = new Vector2(0.9f, 0.9f);
            }
            else
            {
                rect.localScale = Vector2.one;
            }
            
            // The comparison is by reference, so the selection matches only when mCurrentShip is
            // the same object that the list holds.
            if (mCurrentShip == shipItem)
            {
                this.mCurrentShipGo = curShip;
                FillImage(shipImage, "res/atlas_shipments", "shipments_icon_" + shipItem.ImgName + "-1");
            }
            else
            {
                FillImage(shipImage, "res/atlas_shipments", "shipments_icon_" + shipItem.ImgName);
            }
            
            if (shipImage != null)
            {
                shipImage.material = shipItem.ID < 507 ? mMaterial1 : mMaterial2;
            }
            
            Text name = this.FindElement<Text>(curShip, "Name");
            FillText(name, shipItem.Name);

            // Five star objects; the first Star of them are active. A 3-star ship shows Star0 to
            // Star2, and any value above 5 lights all five.
            for (int j = 0; j < 5; j++)
            {
                GameObject star = FindElementGo(curShip, "GrpStar/Star" + j);
                if (j < shipItem.Star)
                {
                    UIBasePage.ActiveGo(star);
                }
                else
                {
                    UIBasePage.DisActiveGo(star);
                }
            }

            GameObject inUse = this.FindElementGo(curShip, "UseImg");
            Text inText = this.FindElement<Text>(inUse, "Text");
            // Ships whose IDs are in UseShipIDs are marked as resting, and OnClickShip refuses to
            // select them.
            if (mResourceMgr.UseShipIDs.Contains(shipItem.ID))
            {
                FillText(inText, KeywordsMgr.T("MSG_CROSS_SERVICE_RESOURCE_SHIP_IN_REST"));
                UIBasePage.ActiveGo(inUse);
            }
            else
            {
                UIBasePage.DisActiveGo(inUse);
            }

            var starAddData = shipItem.GetCurrentStarAttribute();
            Image imgItem = this.FindElement<Image>(curShip, "Item0/ImgItem");
            Image imgFrame = this.FindElement<Image>(curShip, "Item0/ImgFrame");
            UIUtility.FillIcon(starAddData.RewardPlusID, imgItem);
            UIUtility.FillFrameByID(starAddData.RewardPlusID, imgFrame);

            Button button = FindElement<Button>(curShip, "shipImg");
            RemoveAllButtonListeners(button);
            // A copy of the loop variable is passed as the click parameter; OnClickShip casts it
            // back to int.
            int index = i;
            AddButtonEventListener(button, OnClickShip, index);
            
            if (shipItem.ID == 501 || shipItem.ID == 505)
            {
                EffectUtility.Instance.ShowEffectNewSync(curShip , this.EffectCfg, "EFX_CrossServiceResource_small_1_prefab", this.SortingOrder, true);
            }
            else
            {
                EffectUtility.Instance.ShowEffectNewSync(curShip , this.EffectCfg, "EFX_CrossServiceResource_big_1_prefab", this.SortingOrder, true);
            }
        }
        
        for (int i = this.mResourceMgr.ResourceShipList.Count; i < lastshipCnt; i++)
        {
            GameObject curShip = this.FindElementGo(shipgroup, "ship" + i);
            UIBasePage.DisActiveGo(curShip);
        }
    }

    /// <summary>
    /// Shows the info panel and the Go button for mCurrentShip, or hides both when nothing is
    /// selected. It places the panel beside mCurrentShipGo, so FillAllShip or OnClickShip must have
    /// set that slot first.
    /// </summary>
    private void FillShipInfo()
    {
        GameObject goBtnGo = this.FindElementGo(this.mPortGo, "BtnGo");
        if (this.mCurrentShip == null)
        {
            UIBasePage.DisActiveGo(this.mShipInfoBgGo);
            UIBasePage.DisActiveGo(goBtnGo);
        }
        else
        {
            Vector3 pos = this.mCurrentShipGo.transform.position;
            float shiftPos = 0;
            // A ship left of the world origin gets the panel 300 units to its right. A ship right
            // of it gets the panel 300 units to its left, and a ship at exactly x 0 gets no shift.
            if (pos.x < 0)
            {
                shiftPos = 300;
            }
            else if (pos.x > 0)
            {
                shiftPos = -300;
            }
            
            this.mShipInfoBgGo.transform.localPosition = new Vector3(shiftPos +  mCurrentShipGo.transform.localPosition.x, mShipInfoBgGo.transform.localPosition.y, 0);
            
            UIBasePage.ActiveGo(this.mShipInfoBgGo);
            UIBasePage.ActiveGo(goBtnGo);
            
            Image logoImg = this.FindElement<Image>(this.mShipInfoGo, "Logo");
            UIBasePage.FillImage(logoImg, "ui/comm/ship", "mission-" + mCurrentShip.ID);
            
            Text name = this.FindElement<Text>(this.mShipInfoGo, "Name");
            FillText(name, mCurrentShip.Name);

            for (int i = 0; i < 5; i++)
            {
                GameObject star = FindElementGo(this.mShipInfoGo, "GrpStar/Star" + i);
                if (i < mCurrentShip.Star)
                {
                    UIBasePage.ActiveGo(star);
                }
                else
                {
                    UIBasePage.DisActiveGo(star);
                }
            }
            
            logoImg = this.FindElement<Image>(this.mShipInfoGo, "Level");
            UIUtility.FillShipMark(mCurrentShip.Grade, logoImg);

            name = this.FindElement<Text>(this.mShipInfoGo, "GrpTime/Time");
            string time = string.Empty;
            var iTime = mCurrentShip.TotalSailingMinute;
            // Duration text: 135 minutes gives 2 hours plus 15 minutes, 120 gives hours only, and
            // 0 leaves the label empty.
            if (iTime >= 60)
            {
                time += (iTime / 60) + KeywordsMgr.T("MSG_HOUR");
                iTime = iTime % 60;
            }

            if (iTime > 0)
            {
                time += iTime + KeywordsMgr.T("MSG_MINUTE");
            }
            FillText(name, time);
            
            name = this.FindElement<Text>(this.mShipInfoGo, "GrpCurrentRewardAdd/Text");
            FillText(name, string.Format(KeywordsMgr.T("MSG_CROSS_SERVICE_RESOURCE_SHIP_CURRENT_STAR"), KeywordsMgr.T("MSG_NUMBER_" + mCurrentShip.Star)));
            
            name = this.FindElement<Text>(this.mShipInfoGo, "GrpCurrentRewardAdd/Add");
            var attibute = mCurrentShip.GetCurrentStarAttribute();
            var itemData = DataTableMgr.Instance.GetItemTable(attibute.RewardPlusID);
            if (itemData != null)
            {
                // RewardPlusValue is divided by 100 before the percent sign, so a value of 1500
                // shows as +15%.
                time = itemData.Name + "+" + attibute.RewardPlusValue / 100 + "%";
            }
            FillText(name, time);
            
            GameObject next = this.FindElementGo(this.mShipInfoGo, "GrpNextRewardAdd");
            name = FindElement<Text>(next, "Text");
            FillText(name, KeywordsMgr.T("MSG_NEXT_STAR"));
            // The next-star bonus shows only below 30 stars; at 30 or more the group is hidden.
            if (mCurrentShip.Star < 30)
            {
                UIBasePage.ActiveGo(next);
                
                name = this.FindElement<Text>(next, "Add");
                var nextAttribute = mCurrentShip.GetNextStarAttribute();
                var nextItemData = DataTableMgr.Instance.GetItemTable(nextAttribute.RewardPlusID);
                if (nextItemData != null)
                {
                    time = nextItemData.Name + "+" + nextAttribute.RewardPlusValue / 100 + "%";
                }
                FillText(name, time);
            }
            else
            {
                UIBasePage.DisActiveGo(next);
            }
            
            logoImg = this.FindElement<Image>(goBtnGo, "GrpCost/CostImg");
            // The Go button shows the stamina cost that OnClickGoSailing checks against the
            // player's current stamina.
            UIUtility.FillSpesialIcon((int)EItemID.STAMINA, logoImg);
            
            name = this.FindElement<Text>(goBtnGo, "GrpCost/Count");
            FillText(name, mCurrentShip.CostStamina);
        }
    }

    /// <summary>
    /// Resets the popup to one purchase and recomputes the remaining allowance. It then sets the
    /// minus and add buttons for that range and refreshes the hint and the cost. With mMaxBuyCnt at
    /// 1 or less, both buttons end up disabled.
    /// </summary>
    private void FillBuyCntPart()
    {
        this.mCurBuyCnt = 1;
        this.mMaxBuyCnt = this.mCurVipItem.CrossServiceResourceBuyRobTimes - this.mResourceMgr.BuyRobNumber;

        if (this.mCurBuyCnt <= 1)
        {
            UIUtility.DisableButton(mMinisBtn, true);
        }
        else
        {
            UIUtility.EnableButton(mMinisBtn, true);
        }

        if (this.mCurBuyCnt >= this.mMaxBuyCnt)
        {
            UIUtility.DisableButton(mAddBtn, true);
        }
        else
        {
            UIUtility.EnableButton(mAddBtn, true);
        }

        this.SetCanBuyLeftCnt(this.mCurBuyCnt);
        SetBuyCntCost(this.mCurBuyCnt);
        
        UIBasePage.ActiveGo(this.mBuyCntPart);
    }
    
    /// <summary>
    /// Handles a tap on port slot index. It refuses ships that are in use and restores the previous
    /// selection's normal sprite. It then selects the tapped ship on both the page and the manager,
    /// highlights it and refreshes the info panel.
    /// </summary>
    private void OnClickShip(object param)
    {
        int index = (int)param;
        
        ResourceShipItem item = this.mResourceMgr.ResourceShipList[index];
        if (this.mResourceMgr.UseShipIDs.Contains(item.ID))
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_CROSS_SERVICE_RESOURCE_SHIP_HAVE_USE"));
            return;
        }

        // The old slot's image is looked up before mCurrentShipGo is replaced, so its sprite can
        // be reset to the unhighlighted one.
        Image shipImage = this.FindElement<Image>(mCurrentShipGo, "shipImg");
        if (mCurrentShip != null)
        {
            FillImage(shipImage, "res/atlas_shipments", "shipments_icon_" + mCurrentShip.ImgName);
            if (shipImage != null)
            {
                shipImage.material = mCurrentShip.ID < 507 ? mMaterial1 : mMaterial2;
            }
        }

        this.mCurrentShipGo = this.FindElementGo(mPortGo, "GrpShipChoose/ship" + index);
        mCurrentShip = item;
        mResourceMgr.CurrentShip = item;
        
        shipImage = this.FindElement<Image>(mCurrentShipGo, "shipImg");
        FillImage(shipImage, "res/atlas_shipments", "shipments_icon_" + item.ImgName + "-1");
        if (shipImage != null)
        {
            shipImage.material = item.ID < 507 ? mMaterial1 : mMaterial2;
        }

        this.FillShipInfo();
    }

    /// <summary>
    /// Only an enemy ship is stored into mResourceMgr.EnemyShip before the ship info page opens.
    /// For the own ship, the isMyShip flag alone tells that page what to show.
    /// </summary>
    private void OnClickEnemyShip(object param)
    {
        object[] objParam = (object[])param;
        ResourceShipItem shipItem = (ResourceShipItem)objParam[0];
        bool isMyShip = (bool)objParam[1];
        if (!isMyShip)
        {
            mResourceMgr.EnemyShip = shipItem;
        }

        JSONObject obj = new JSONObject();
        obj.AddField("overlap", true);
        obj.AddField("isMyShip", isMyShip);
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_CROSS_SERVICE_RESOURCE_SHIP_INFO, obj);
    }

    /// <summary>
    /// The first click starts the popup load, and OnBuyCntGoLoad fills the popup when it arrives.
    /// Later clicks refill the existing popup.
    /// </summary>
    private void OnClickBuyRobTime()
    {
        if (this.mBuyCntPart == null)
        {
            if (!this.mIsLoadBuyCntPart)
            {
                this.mIsLoadBuyCntPart = true;
                ResMgr.Instance.LoadGameObjectAsset("ui/commprefab", "PopupBuyTimes",
                    this.OnBuyCntGoLoad);
            }
        }
        else
        {
            this.FillBuyCntPart();
        }
    }
    
    /// <summary>
    /// Opens the ship info page for the player's own ship, with the same flags used when tapping
    /// the own ship on the sea map.
    /// </summary>
    private void OnClickOpenShipInfo()
    {
        JSONObject obj = new JSONObject();
        obj.AddField("overlap", true);
        obj.AddField("isMyShip", true);
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_CROSS_SERVICE_RESOURCE_SHIP_INFO, obj);
    }

    /// <summary>
    /// Attaches the loaded popup under the page root, centered at unit scale, and wires its buttons
    /// before filling it. A null asset leaves the popup unset.
    /// </summary>
    private void OnBuyCntGoLoad(GameObject go)
    {
        if (go == null)
        {
            return;
        }

        this.mBuyCntPart = go;

        this.mBuyCntPart.transform.SetParent(this.mRoot.transform);
        this.mBuyCntPart.transform.localPosition = Vector3.zero;
        this.mBuyCntPart.transform.localScale = Vector3.one;
        
        UIBasePage.ActiveGo(this.mBuyCntPart);

        // The popup's own canvas sorts 3 above the page. A GraphicRaycaster is added if missing so
        // its buttons receive clicks on that canvas.
        GraphicRaycaster goRay = this.mBuyCntPart.GetComponent<GraphicRaycaster>();
        if (goRay == null)
        {
            this.mBuyCntPart.AddComponent<GraphicRaycaster>();
        }
        
        Canvas canvs = this.mBuyCntPart.GetComponent<Canvas>();
        if (canvs != null)
        {
            canvs.overrideSorting = true;
            canvs.sortingOrder = this.SortingOrder + 3;
        }

        Button button = FindElement<Button>(this.mBuyCntPart, "GrpFrame/BtnClose");
        AddButtonEventListener(button, OnClickCloseBuyCntPart);

        button = FindElement<Button>(this.mBuyCntPart, "GrpFrame/BtnBuy");
        AddButtonEventListener(button, OnClickBuyCnt);

        this.mMinisBtn = FindElement<Button>(this.mBuyCntPart, "GrpFrame/ImgOperateInfoBG/BtnMinus");
        AddButtonEventListener(this.mMinisBtn, OnClickMinusBuyCnt);

        this.mAddBtn = FindElement<Button>(this.mBuyCntPart, "GrpFrame/ImgOperateInfoBG/BtnAdd");
        AddButtonEventListener(this.mAddBtn, OnClickAddBuyCnt);

        this.mTimesInput = FindElement<InputField>(this.mBuyCntPart, "GrpFrame/ImgOperateInfoBG/ImgSellNumBG");

        this.FillBuyCntPart();
    }

    /// <summary>
    /// The hint shows remaining purchases over the VIP allowance, such as 3/5. It is red when none
    /// remain and green otherwise.
    /// </summary>
    private void SetCanBuyLeftCnt(int times)
    {
        Text text = FindElement<Text>(this.mBuyCntPart, "GrpFrame/LblTimeHint");

        var intCnt = this.mMaxBuyCnt;
        string str = string.Empty;
        if (intCnt == 0)
        {
             str = string.Format("<color=#f43e35>{0}/{1}</color>", intCnt, this.mCurVipItem.CrossServiceResourceBuyRobTimes);
        }
        else
        {
            str = string.Format("<color=#a8ee39>{0}/{1}</color>", intCnt, this.mCurVipItem.CrossServiceResourceBuyRobTimes);
        }

        FillText(text, str);
    }

    /// <summary>
    /// Writes the chosen count into the input and sums the price of each purchase by its position
    /// in the buy sequence. With 2 already bought and 3 chosen, it adds the costs at indexes 2, 3
    /// and 4. The loop reads mCurBuyCnt, which is the value every caller passes in. The total turns
    /// red when credit is short.
    /// </summary>
    private void SetBuyCntCost(int times)
    {
        this.mTimesInput.text = times.ToString();

        Text text = FindElement<Text>(this.mBuyCntPart, "GrpFrame/ImgCurrency0/LblNum");

        VipData vipData = GameMgr.Instance.LocalPlayerInfo.VIP;
        int intCurBuyCnt = this.mResourceMgr.BuyRobNumber;

        this.mTotalCost = 0;
        for (int i = intCurBuyCnt; i < intCurBuyCnt + this.mCurBuyCnt; i++)
        {
            this.mTotalCost += vipData.GetBuyFreightRobCost(i);
        }

        if (GameMgr.Instance.LocalPlayerInfo.Credit >= this.mTotalCost)
        {
            FillText(text, string.Format("<color=#000000>{0}</color>", this.mTotalCost));
        }
        else
        {
            FillText(text, string.Format("<color=#f43e35>{0}</color>", this.mTotalCost));
        }
    }

    private void OnClickMinusBuyCnt()
    {
        // Stepping down stops at 1. It re-enables the add button and disables minus on reaching
        // the lower edge.
        if (this.mCurBuyCnt <= 1)
        {
            return;
        }
        
        UIUtility.EnableButton(this.mAddBtn, true);

        this.mCurBuyCnt--;
        if (this.mCurBuyCnt <= 1)
        {
            UIUtility.DisableButton(this.mMinisBtn, true);
        }
        
        this.SetBuyCntCost(this.mCurBuyCnt);
    }

    private void OnClickAddBuyCnt()
    {
        // Stepping up stops at mMaxBuyCnt. It re-enables minus and disables add on reaching the
        // upper edge.
        if (this.mCurBuyCnt >= this.mMaxBuyCnt)
        {
            return;
        }
        
        UIUtility.EnableButton(this.mMinisBtn, true);
        
        this.mCurBuyCnt++;
        if (this.mCurBuyCnt >= this.mMaxBuyCnt)
        {
            UIUtility.DisableButton(this.mAddBtn, true);
        }

        this.SetBuyCntCost(this.mCurBuyCnt);
    }

    private void OnClickBuyCnt()
    {
        // Checks again at purchase time: at least one purchase left, the chosen count within it,
        // and enough credit for mTotalCost. The reply arrives in OnRefreshRobNum.
        if (this.mMaxBuyCnt > 0 && this.mMaxBuyCnt >= this.mCurBuyCnt)
        {
            if (GameMgr.Instance.LocalPlayerInfo.Credit >= this.mTotalCost)
            {
                var code = this.mResourceMgr.RequestBuyRobNum(this.mCurBuyCnt);
                if (code == 0)
                {
                    mAnimActionId = UIManager.Instance.PopupAnimLoading();
                }
            }
            else
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("CURRENCY_CREDIT_NOT_ENOUGH"));
            }
        }
        else
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_MAX_BUY_TIME"));
        }
    }

    private void OnClickCloseBuyCntPart()
    {
        // Hiding keeps the popup object, so the next plus click refills it instead of loading it
        // again.
        UIBasePage.DisActiveGo(this.mBuyCntPart);
    }
    
    private void OnClickTeam()
    {
        // Effects are hidden before the team page opens, and the flag lets Show restore them on
        // return.
        mIsOpenTeamPage = true;
        HideEffect();
        
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_DUNGEON_SELECT_TEAM, null);
    }
    
    private void OnClickReport()
    {
        // The report and rank pages open with overlap set, as the ship info pages do.
        JSONObject obj = new JSONObject();
        obj.AddField("overlap", true);
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_CROSS_SERVICE_RESOURCE_BATTLEFIELD_REPORT, obj);
    }
    
    private void OnClickRank()
    {
        JSONObject obj = new JSONObject();
        obj.AddField("overlap", true);
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_CROSS_SERVICE_RESOURCE_SCORE_RANK, obj);
    }
    
    /// <summary>
    /// Clears the selected ship on the page and in the manager, then requests sea info;
    /// OnGetSeaInfo switches to the sailing view on reply. A request that goes out also starts the
    /// same 10-second refresh cooldown as the refresh button.
    /// </summary>
    private void OnClickGoRob()
    {
        this.mResourceMgr.CurrentShip = null;
        mCurrentShip = null;
        
        var code = this.mResourceMgr.RequestGetSeaInfo();
        if (code == 0)
        {
            this.mIsWaitFresh = true;
            this.mUpdateRreshCDSeconds = 0;
            UIBasePage.FillImage(this.mRreshBtnBg, "res/atlas_newcommon", "btn_grey");
            mAnimActionId = UIManager.Instance.PopupAnimLoading();
        }
    }

    private void OnClickCloseShipInfo()
    {
        // Closing only hides the panel; selecting a ship through OnClickShip shows it again.
        UIBasePage.DisActiveGo(this.mShipInfoBgGo);
    }

    private void OnClickGoSailing()
    {
        if (mCurrentShip == null)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_CROSS_SERVICE_RESOURCE_SHIP_IS_NULL"));
        }
        else
        {
            // When stamina is short and no stamina purchases are left, the player only gets a
            // message. Otherwise the buy-stamina dialog opens. In neither case is the voyage
            // requested.
            if (mCurrentShip.CostStamina > GameMgr.Instance.LocalPlayerInfo.CurrentStamina)
            {
                if (GameMgr.Instance.LocalPlayerInfo.VIP.CurVipItem.BuyStaminaCnt -
                    GameMgr.Instance.LocalPlayerInfo.StaminaBuyCnt == 0)
                {
                    UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_STAMINA_NOT_ENOUGH"));
                    return;
                }

                UITipsMgr.Instance.ShowBuyStaminaDlg(true);
            }
            else
            {
                var code = this.mResourceMgr.RequestGoSailing();
                if (code == 0)
                {
                    mAnimActionId = UIManager.Instance.PopupAnimLoading();
                }
            }
        }
    }

    private void OnClickSkipBattle()
    {
        // The toggle changes only while QuickBattle is unlocked; otherwise the unlock description
        // is shown.
        if (UIManager.Instance.CheckFunction(FunctionID.QuickBattle))
        {
            GameObject graySkipGo = this.FindElementGo(this.mSailingGo, "BtnSkipBattle/Checkmark");
            if (mResourceMgr.IsSkipBattle)
            {
                mResourceMgr.IsSkipBattle = false;
                UIBasePage.DisActiveGo(graySkipGo);
            }
            else
            {
                mResourceMgr.IsSkipBattle = true;
                UIBasePage.ActiveGo(graySkipGo);
            }
        }
        else
        {
            UIManager.Instance.MessagePopUp(GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionSpecUnLockDes(FunctionID.QuickBattle));
        }
    }

    private void OnClickRefreshSea()
    {
        // A new request is accepted only after Update has counted 10 seconds since the last one;
        // clicks during the cooldown just show a message.
        if (this.mIsWaitFresh == true)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_CROSS_SERVICE_RESOURCE_REFRESH_SEA_CD"));
            return;
        }
        
        var code = this.mResourceMgr.RequestGetSeaInfo();
        if (code == 0)
        {
            this.mIsWaitFresh = true;
            this.mUpdateRreshCDSeconds = 0;
            UIBasePage.FillImage(this.mRreshBtnBg, "res/atlas_newcommon", "btn_grey");
            mAnimActionId = UIManager.Instance.PopupAnimLoading();
        }
    }

    /// <summary>
    /// Back navigation. From the sailing view, with no voyage and an open port, it returns to the
    /// port view and stops there. Otherwise, with no voyage, it clears the chosen difficulty and
    /// ship. It then resets the camera, asks the Lua side to switch scenes and closes the page.
    /// </summary>
    private void OnClickClose()
    {
        //从出海返回海图
        if (this.mResourceMgr.IsSailing == false && this.mSailingGo.activeSelf && this.mDifficulty != null &&
            this.mResourceMgr.CurrentPort.IsOpen)
        {
            this.FillPortPart();
            return;
        }

        //返回进入之前的等级界面
        if (this.mResourceMgr.IsSailing == false)
        {
            this.mResourceMgr.CurrentDifficulty = null;
            this.mResourceMgr.CurrentShip = null;
        }
        
        //返回城镇
        if (mWorldCamera != null) 
        {
            mWorldCamera.transform.localPosition = new Vector3(6.4f, -3.6f, -25);
        }

        GameObject safeCampGo = GameObject.Find("MainCity");
        // The Lua entry point depends on whether a MainCity object exists in the scene. Both entry
        // points receive the freight subsystem and the cross-server resource state.
        if (safeCampGo == null)
        {            
            LuaScriptMgr.Instance.DoString(string.Format("FreightWorldMgr:GetInstance():SwitchScene({0},{1})",
                (int) NavigationManager.SubSystem.FREIGHT, (int) FreightWorldConfig.State.CROSS_SERVICE_RESOURCE));
        }
        else {
            LuaScriptMgr.Instance.DoString(string.Format("MainScreen.Instance:SwitchScene({0},{1})",
                (int) NavigationManager.SubSystem.FREIGHT, (int) FreightWorldConfig.State.CROSS_SERVICE_RESOURCE));
        }

        this.Close(null);
    }

    /// <summary>
    /// Reply to RequestGetSeaInfo from InitializePage, OnClickGoRob or OnClickRefreshSea. Success
    /// starts Update and rebuilds the sailing view; any other code goes to the shared server error
    /// handler.
    /// </summary>
    private void OnGetSeaInfo(CoreEvent evt)
    {
        UIManager.Instance.CleanAnimLoading(this.mAnimActionId);

        if ((int) evt.Data == 0)
        {
            this.mIsStartUpdate = true;
            this.FillSailingPart();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int) evt.Data);
        }
    }

    /// <summary>
    /// A VIP change can raise the allowance, so the remaining purchases and the plus button
    /// visibility are recomputed.
    /// </summary>
    private void OnVipLevelUp(CoreEvent evt)
    {
        if ((int) evt.Data == 0)
        {
            GameObject buyGo = this.FindElementGo(this.mSailingGo, "GrpTimes/BtnPlus");
            this.mCurVipItem = GameMgr.Instance.LocalPlayerInfo.VIP.CurVipItem;
            this.mMaxBuyCnt = this.mCurVipItem.CrossServiceResourceBuyRobTimes - this.mResourceMgr.BuyRobNumber;
            if (this.mMaxBuyCnt > 0)
            {
                UIBasePage.ActiveGo(buyGo);
            }
            else
            {
                UIBasePage.DisActiveGo(buyGo);
            }
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int) evt.Data);
        }
    }
    
    /// <summary>
    /// After a purchase the popup is refilled, which resets it to one and recomputes the remaining
    /// allowance. The rest-count label and the plus button are then updated to match.
    /// </summary>
    private void OnRefreshRobNum(CoreEvent evt)
    {
        UIManager.Instance.CleanAnimLoading(this.mAnimActionId);

        if ((int) evt.Data == 0)
        {
            this.FillBuyCntPart();
            
            Text timesText = FindElement<Text>(this.mSailingGo, "GrpTimes/Times");
            FillText(timesText, this.mResourceMgr.RestRobNumber);
            
            GameObject buyGo = this.FindElementGo(this.mSailingGo, "GrpTimes/BtnPlus");
            if (this.mMaxBuyCnt > 0)
            {
                UIBasePage.ActiveGo(buyGo);
            }
            else
            {
                UIBasePage.DisActiveGo(buyGo);
            }
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int) evt.Data);
        }
    }

    /// <summary>
    /// Shared by RoleDataChange and the port info event, with no result code check. It redraws the
    /// sailing summary the way FillSailingPart does, but leaves the reward icons' click handlers as
    /// they were.
    /// </summary>
    private void OnRefreshShipInfo(CoreEvent evt)
    {
        Text timesText = FindElement<Text>(this.mSailingGo, "GrpTimes/Times");
        FillText(timesText, this.mResourceMgr.RestRobNumber);

        var grp = this.FindElementGo(this.mSailingGo, "GrpSailingShipInfo");
        Text title = this.FindElement<Text>(grp, "GrpShip/Text");
        Text shipName = this.FindElement<Text>(grp, "GrpShip/Name");
        Text rewardTitle = this.FindElement<Text>(grp, "GrpReward/Text");

        GameObject grpReward = this.FindElementGo(grp, "GrpReward/GrpReward1");
        GameObject grpReward2 = this.FindElementGo(grp, "GrpReward/GrpReward2");
        Text rewardNum = this.FindElement<Text>(grp, "GrpReward/Count");
        Image rewardImg = this.FindElement<Image>(grp, "GrpReward/CostImg");
        GameObject go = this.FindElementGo(grp, "GrpShip/ImgWay");
        if (mResourceMgr.IsSailing)
        {
            FillText(title, KeywordsMgr.T("MSG_CROSS_SERVICE_RESOURCE_HAVE_SHIP_IN_SEA_TITEL_1"));
            FillText(shipName, string.Format(KeywordsMgr.T("MSG_STAR"), mCurrentShip.Star) + mCurrentShip.Name);
            FillText(rewardTitle, KeywordsMgr.T("MSG_CROSS_SERVICE_RESOURCE_HAVE_SHIP_IN_SEA_TITEL_2"));
            
            var rewardItemList = mResourceMgr.GetCurrentProfit();

            if (rewardItemList.Length > 0)
            {
                rewardNum = this.FindElement<Text>(grpReward, "Count");
                rewardImg = this.FindElement<Image>(grpReward, "CostImg");
                var reward = rewardItemList[0];
                int amount = reward.Count;
                for (int i = 0; i < mResourceMgr.CurrentShip.BeRobbedSuccessNum; i++)
                {
                    amount = (int) Mathf.Floor((10000 - CrossServiceResourceData.RESOURCE_ROB_SCALE) / 10000f * amount);
                }
                FillNumber(rewardNum, amount);
                UIUtility.FillSpesialIcon(reward.ID, rewardImg);
                UIBasePage.ActiveGo(grpReward);
            }

            if (rewardItemList.Length > 1)
            {
                rewardNum = this.FindElement<Text>(grpReward2, "Count");
                rewardImg = this.FindElement<Image>(grpReward2, "CostImg");
                var reward = rewardItemList[1];

                for (int i = 2; i < rewardItemList.Length; i++)
                {
                    if (rewardItemList[i].ID != (int)EItemID.LEAGUE_EXP)
                    {
                        reward = rewardItemList[i];
                    }
                }
                FillNumber(rewardNum, reward.Count);
                UIUtility.FillSpesialIcon(reward.ID, rewardImg);
                
                UIBasePage.ActiveGo(grpReward2);
            }
            else
            {
                UIBasePage.DisActiveGo(grpReward2);
            }
            
            UIBasePage.ActiveGo(go);
            Button button = FindElement<Button>(grp, "GrpShip/ImgWay");
            RemoveAllButtonListeners(button);
            AddButtonEventListener(button, OnClickOpenShipInfo);
        }
        else
        {
            FillText(title, KeywordsMgr.T("MSG_CROSS_SERVICE_RESOURCE_NO_HAVE_SHIP_IN_SEA_TITEL_1"));
            FillText(shipName, string.Empty);
            FillText(rewardTitle, KeywordsMgr.T("MSG_CROSS_SERVICE_RESOURCE_NO_HAVE_SHIP_IN_SEA_TITEL_2"));
            UIBasePage.DisActiveGo(grpReward);
            UIBasePage.DisActiveGo(grpReward2);
            UIBasePage.DisActiveGo(go);
        }
    }

    private void OnDrag(CoreEvent evt)
    {
        // Port ships follow the dragged world only while the sailing panel is inactive, which
        // means the port view is showing.
        if (this.mSailingGo.activeSelf == false)
        {
            MoveMyShips();
        }
    }

    /// <summary>
    /// Shifts each port slot by how far the port object has moved on screen since SaveShipPosition.
    /// If the port moved from (100, 50) to (160, 20), each slot moves by (60, -30) from its saved
    /// baseline. Slots whose name has no saved baseline are left alone.
    /// </summary>
    private void MoveMyShips()
    {
        GameObject shipgroup = this.FindElementGo(mPortGo, "GrpShipChoose");
        if (mPortWorldGo != null)
        {
            Vector2 pos = this.GetUIPos(this.mPortWorldGo.transform.position);
            
            for (int i = 0; i < shipgroup.transform.childCount; i++)
            {
                var shipGo = shipgroup.transform.GetChild(i).gameObject;
                RectTransform rect = shipGo.GetComponent<RectTransform>();
                
                Vector2 vec;
                if (rect != null && mMyShipPosition.TryGetValue(shipGo.name, out vec))
                {
                    rect.anchoredPosition = vec + (pos - mStartPosition);
                }
            }
        }
    }

    /// <summary>
    /// Applies the same offset rule to the sea map slots, limited to the slots captured in
    /// SaveShipPosition.
    /// </summary>
    private void MoveEnemyShips()
    {
        GameObject shipgroup = this.FindElementGo(mSailingGo, "GrpShipList");
        if (mPortWorldGo != null)
        {
            Vector2 pos = this.GetUIPos(this.mPortWorldGo.transform.position);
            
            for (int i = 0; i < shipgroup.transform.childCount; i++)
            {
                var shipGo = shipgroup.transform.GetChild(i).gameObject;
                RectTransform rect = shipGo.GetComponent<RectTransform>();
                
                Vector2 vec;
                if (rect != null && mEnemyShipPosition.TryGetValue(shipGo.name, out vec))
                {
                    rect.anchoredPosition = vec + (pos - mStartPosition);
                }
            }
        }
    }

    /// <summary>
    /// Projects a world point through the FreightWorld camera to viewport coordinates, then centers
    /// and scales them by the canvas reference resolution. With a 1920 by 1080 reference, viewport
    /// (0.75, 0.5) maps to (480, 0). Returns zero when the camera is missing, and refreshes
    /// mWorldCamera along the way.
    /// </summary>
    private Vector2 GetUIPos(Vector3 vector)
    {
        GameObject cameraObj = GameObject.Find("FreightWorld/WorldCamera");
        if (cameraObj != null)
        {
            mWorldCamera = cameraObj.GetComponent<Camera>();
            if (mWorldCamera != null)
            {
                CanvasScaler scaler = UIManager.Instance.GetComponent<CanvasScaler>();
                Vector2 referenceSize = scaler.referenceResolution;
                if (mWorldCamera != null)
                {
                    Vector3 pos = mWorldCamera.WorldToViewportPoint(vector);
                    Vector2 uiPos = new Vector2((pos.x - 0.5f) * referenceSize.x, (pos.y - 0.5f) * referenceSize.y);
                    return uiPos;
                }
            }
        }
        return new Vector2(0, 0);
    }

    /// <summary>
    /// Switches off the sea effects for the current mode. While sailing, it covers the own ship and
    /// each enemy slot; in port, it covers the _1 variant on each ship slot. It reads
    /// mResourceMgr.CurrentShip while sailing, so that must be set.
    /// </summary>
    private void HideEffect()
    {
        if (mResourceMgr.IsSailing)
        {
            if (mResourceMgr.CurrentShip.ID == 501 || mResourceMgr.CurrentShip.ID == 505)
            {
                EffectUtility.Instance.ShowEffectNewSync(mMySailingShipGo, this.EffectCfg, "EFX_CrossServiceResource_small_prefab", this.SortingOrder, false);
            }
            else
            {
                EffectUtility.Instance.ShowEffectNewSync(mMySailingShipGo, this.EffectCfg, "EFX_CrossServiceResource_big_prefab", this.SortingOrder, false);
            }
            
            GameObject shipgroup = this.FindElementGo(this.mSailingGo, "GrpShipList");
            for (int i = 0; i < mResourceMgr.EnemyShipList.Count; i++)
            {
                var shipItem = mResourceMgr.EnemyShipList[i];
                GameObject curShip = this.FindElementGo(shipgroup, "ship" + i);
                if (shipItem.ID == 501 || shipItem.ID == 505)
                {
                    EffectUtility.Instance.ShowEffectNewSync(curShip , this.EffectCfg, "EFX_CrossServiceResource_small_prefab", this.SortingOrder, false);
                }
                else
                {
                    EffectUtility.Instance.ShowEffectNewSync(curShip , this.EffectCfg, "EFX_CrossServiceResource_big_prefab", this.SortingOrder, false);
                }
            }
        }
        else
        {
            GameObject shipgroup = this.FindElementGo(mPortGo, "GrpShipChoose");
            int lastshipCnt = shipgroup.transform.childCount;
            
            for (int i = 0; i < this.mResourceMgr.ResourceShipList.Count; i++)
            {
                GameObject curShip = this.FindElementGo(shipgroup, "ship" + i);
                var shipItem = mResourceMgr.ResourceShipList[i];
                if (shipItem.ID == 501 || shipItem.ID == 505)
                {
                    EffectUtility.Instance.ShowEffectNewSync(curShip , this.EffectCfg, "EFX_CrossServiceResource_small_1_prefab", this.SortingOrder, false);
                }
                else
                {
                    EffectUtility.Instance.ShowEffectNewSync(curShip , this.EffectCfg, "EFX_CrossServiceResource_big_1_prefab", this.SortingOrder, false);
                }
            }
        }
    }
    
    /// <summary>
    /// Counterpart of HideEffect with the same slot and effect choices, so each effect HideEffect
    /// switches off is switched back on here.
    /// </summary>
    private void ShowEffect()
    {
        if (mResourceMgr.IsSailing)
        {
            if (mResourceMgr.CurrentShip.ID == 501 || mResourceMgr.CurrentShip.ID == 505)
            {
                EffectUtility.Instance.ShowEffectNewSync(mMySailingShipGo, this.EffectCfg, "EFX_CrossServiceResource_small_prefab", this.SortingOrder, true);
            }
            else
            {
                EffectUtility.Instance.ShowEffectNewSync(mMySailingShipGo, this.EffectCfg, "EFX_CrossServiceResource_big_prefab", this.SortingOrder, true);
            }
            
            GameObject shipgroup = this.FindElementGo(this.mSailingGo, "GrpShipList");
            for (int i = 0; i < mResourceMgr.EnemyShipList.Count; i++)
            {
                var shipItem = mResourceMgr.EnemyShipList[i];
                GameObject curShip = this.FindElementGo(shipgroup, "ship" + i);
                if (shipItem.ID == 501 || shipItem.ID == 505)
                {
                    EffectUtility.Instance.ShowEffectNewSync(curShip , this.EffectCfg, "EFX_CrossServiceResource_small_prefab", this.SortingOrder, true);
                }
                else
                {
                    EffectUtility.Instance.ShowEffectNewSync(curShip , this.EffectCfg, "EFX_CrossServiceResource_big_prefab", this.SortingOrder, true);
                }
            }
        }
        else
        {
            GameObject shipgroup = this.FindElementGo(this.mPortGo, "GrpShipChoose");
            int lastshipCnt = shipgroup.transform.childCount;
            
            for (int i = 0; i < this.mResourceMgr.ResourceShipList.Count; i++)
            {
                GameObject curShip = this.FindElementGo(shipgroup, "ship" + i);
                var shipItem = mResourceMgr.ResourceShipList[i];
                if (shipItem.ID == 501 || shipItem.ID == 505)
                {
                    EffectUtility.Instance.ShowEffectNewSync(curShip , this.EffectCfg, "EFX_CrossServiceResource_small_1_prefab", this.SortingOrder, true);
                }
                else
                {
                    EffectUtility.Instance.ShowEffectNewSync(curShip , this.EffectCfg, "EFX_CrossServiceResource_big_1_prefab", this.SortingOrder, true);
                }
            }
        }
    }

    private void SetMyShipPosition()
    {
        // If the ship was hidden, it is shown again with its effect, chosen small or big by ID as
        // elsewhere on the page.
        if (!this.mMySailingShipGo.activeSelf)
        {
            UIBasePage.ActiveGo(this.mMySailingShipGo);
            
            if (mResourceMgr.CurrentShip.ID == 501 || mResourceMgr.CurrentShip.ID == 505)
            {
                EffectUtility.Instance.ShowEffectNewSync(mMySailingShipGo, this.EffectCfg, "EFX_CrossServiceResource_small_prefab", this.SortingOrder, true);
            }
            else
            {
                EffectUtility.Instance.ShowEffectNewSync(mMySailingShipGo, this.EffectCfg, "EFX_CrossServiceResource_big_prefab", this.SortingOrder, true);
            }
        }
        
        RectTransform rect = this.mMySailingShipGo.GetComponent<RectTransform>();
        if (rect != null)
        {
            // Position follows ratio = mRestTime / (TotalSailingMinute * 60). At ratio 1 the ship
            // sits at (-940, 60) and at ratio 0 at (-505, -160). Halfway, ratio 0.5 gives (-722.5,
            // -50).
            float x = mX_MAX - (mX_MAX - mX_MIN) * (1f * this.mRestTime / (this.mCurrentShip.TotalSailingMinute * 60));
            float y = mY_MIN + (mY_MAX - mY_MIN) * (1f * this.mRestTime / (this.mCurrentShip.TotalSailingMinute * 60));
            // These nudges keep y 2 units inside the route edges, so departure lands at 58 and
            // arrival at -158.
            if (y >= mY_MAX)
            {
                y = y - 2;
            }

            if (y <= mY_MIN)
            {
                y = y + 2;
            }
            
            Vector2 vec = new Vector2(x, y);

            // The drag offset since SaveShipPosition is added so the ship stays aligned with the
            // scrolled world.
            if (mPortWorldGo != null)
            {
                Vector2 portPos = this.GetUIPos(this.mPortWorldGo.transform.position);
                rect.anchoredPosition = vec + (portPos - mStartPosition);
            }
        }
    }

    /// <summary>
    /// Reply to RequestGetReward sent from Update. On success, the port's sailing count goes up by
    /// one on the client and the page's selected ship is cleared; mResourceMgr.CurrentShip is not
    /// changed here.
    /// </summary>
    private void OnGetReward(CoreEvent evt)
    {
        UIManager.Instance.CleanAnimLoading(mAnimActionId);
        
        if ((int) evt.Data == 0)
        {
            // 刷新海图
            if (mResourceMgr.CurrentDifficulty != null)
            {
                var portItem = mResourceMgr.GetPortItem(mResourceMgr.CurrentDifficulty.PortID);
                if (portItem != null)
                {
                    portItem.SailingNum += 1;
                }
            }
            this.mCurrentShip = null;
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int) evt.Data);
        }
    }

    /// <summary>
    /// Does nothing until the first sea info reply. It then ticks the refresh cooldown and, with a
    /// current ship and a known rest time, moves the own ship once per elapsed second. When the
    /// rest time drops below zero, it ends the voyage and requests the reward.
    /// </summary>
    private void Update()
    {
        if (!this.mIsStartUpdate)
        {
            return;
        }
        
        if (mIsWaitFresh)
        {
            // The cooldown measures frame time. After 10 seconds the refresh button gets its
            // normal sprite back and clicks are accepted again.
            mUpdateRreshCDSeconds += Time.deltaTime;
            if (mUpdateRreshCDSeconds >= 10)
            {
                mIsWaitFresh = false;
                mUpdateRreshCDSeconds = 0;
                UIBasePage.FillImage(this.mRreshBtnBg, "res/atlas_newcommon", "btn_normal");
            }
        }
        
        if (this.mResourceMgr.CurrentShip == null)
        {
            return;
        }

        if (mbInitialized)
        {
            this.mUpdateSeconds += Time.deltaTime;
            // mUpdateSeconds is reset to 0 rather than reduced by 1, so the fraction past each
            // full second is dropped.
            if (this.mUpdateSeconds >= 1)
            {
                this.mRestTime--;
                if (this.mRestTime < 0 && this.mResourceMgr.CurrentShip != null)
                {
                    this.mUpdateSeconds = 0;
                    // Ends the voyage: sailing is marked over on the client, the countdown stops
                    // so this branch runs once, the own ship is hidden and the reward request goes
                    // out. OnGetReward handles the reply.
                    this.mResourceMgr.IsSailing = false;
                    mbInitialized = false;
                    UIBasePage.DisActiveGo(this.mMySailingShipGo);
                    //收获
                    var code = this.mResourceMgr.RequestGetReward();
                    if (code == 0)
                    {
                        mAnimActionId = UIManager.Instance.PopupAnimLoading();
                    }
                    return;
                }
                
                this.SetMyShipPosition();
                
                this.mUpdateSeconds = 0;
            }
        }
    }

    public override void NotifyDeviceBackClicked()
    {
        // The device back button behaves like the top menu's back button.
        this.OnClickClose();
    }
}
