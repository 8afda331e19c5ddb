/*
 * Runs the ship detail screen. It lists the player's ships, shows the chosen ship as a 3D avatar
 * in a separate "ship_show" scene with a rotating camera and a model camera, and loads right-hand
 * sub-pages (info, parts, captain) and popups (flagship, level-up attribute change, part
 * quality-up, got-ship, skill info) from the "ui/ship" bundle when first needed. Creator
 * configures the page. InitOpenParam reads the open parameters, InitializePage binds event
 * listeners and widgets, and FillContent requests the ship list. The reply reaches OnGetShipInfo,
 * which builds the list, prepares the scene and avatar, and turns on the tab chosen at open time.
 * Server replies for activation, level-up, part upgrade, captain change and skill-up come back as
 * events that refill the affected widgets. The handlers share state: currentChooseShip,
 * currentChooseShipParts, the single isLoadingRes guard for sub-page loads, and the mLoadAvartar
 * and IsLoadingAvatar pair for avatar loading.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

public class UIShipPage : UIBasePage
{
    /// <summary>
    /// Public values for the "opentype" open parameter. They match OpenType.Parts (1) and
    /// OpenType.Info (0), because InitOpenParam stores the raw number in mCurType and OnGetShipInfo
    /// compares it against OpenType.
    /// </summary>
    public const int OpenTypePartInfo = 1;
    public const int OpenTypeShipInfo = 0;

    /// <summary>
    /// Set in InitializePage from GameMgr.Instance.LocalPlayerInfo. Ship, inventory, fellow and
    /// currency lookups on this page go through it.
    /// </summary>
    private LocalPlayerInfoData local = null;
    /// <summary>
    /// Tab to turn on once the ship list arrives. InitOpenParam sets it from "opentype", or to Info
    /// when the parameter is absent. OnGetShipInfo consumes it by switching it to Invalid, so later
    /// ship-info replies do not change tabs again.
    /// </summary>
    private int mCurType;

    /// <summary>
    /// Numeric values are Info = 0, Parts = 1, Invalid = 2 and Captain = 3. Invalid marks that the
    /// opening tab has already been applied.
    /// </summary>
    private enum OpenType: int {
        Info = 0,
        Parts,
        Invalid,
        Captain
    }

    #region Fileds -- Shared fileds with different pages
    /// <summary>
    /// SetToggleState and SetToggle walk only Tab0 and Tab1 with this count. Tab2, the captain tab,
    /// is not touched by them.
    /// </summary>
    public const int TabCount = 2;

    public const int PartMaxLevel = 50;

    /// <summary>
    /// Right-hand page currently shown by the tab handlers. It is hidden before the next page takes
    /// its place.
    /// </summary>
    private GameObject mCurPart;

    #region Pages -- UI elements
    private GameObject MainPageInstance;
    private GameObject InfoPageInstance;
    private GameObject PartsPageInstance;
    private GameObject FlagShipPageInstance;
    private GameObject CaptainPageInstance;
    private GameObject ShipLevelUpAttrChangePageInstance; 

    /// <summary>
    /// Part buttons whose GameObject names are part IDs. ClickCurrentChooseParts and
    /// FillPartsPageData compare those names with currentChooseShipParts.ID. The list is created
    /// empty in InitializePage.
    /// </summary>
    private List<GameObject> shipPartsObjects;
    #endregion

    #region Ships -- Display avatars and backgrounds
    private GameObject mShipInstance;
    /// <summary>
    /// One list item per ship, in the order of the list given to FillShipItem. FillMainPageData and
    /// RefreshCurrentShipRedPoint index it by position in AllShips, so positions only line up when
    /// it was filled from AllShips.
    /// </summary>
    private GameObject[] mShipItems;
    private ShipItem currentChooseShip;
    private ShipPartItem currentChooseShipParts;
    private Dictionary<int, int> mCurrentShipPartLevel = new Dictionary<int, int>();
    private Dictionary<int, GameObject> mCurrentShipPartGo = new Dictionary<int, GameObject>();
    
    private GameObject mStoryGrp;
    #endregion

    #region Tabs
    private GameObject mTabGo;
    private Toggle InfoToggle;
    private Toggle PartsToggle;
    private Toggle CaptainToggle;
    #endregion

    #region Avatar Scene
    private GameObject SceneParent;
    private RenderTexture mTexture;

    /// <summary>
    /// Time in seconds at which the rotate_camera clip is sampled to pose the camera. It starts at
    /// 5.5. Update later interpolates it between mFromCameraRouter and mToCameraRouter.
    /// </summary>
    private float mCameraRouter = 5.5f;
    /// <summary>
    /// True while LoadAvatar waits for OnAvatarLoaded. OnClickClose refuses to close during this
    /// wait. The code that starts LoadAvatar reads this flag to tell whether the coroutine is still
    /// running.
    /// </summary>
    private bool IsLoadingAvatar;

    /// <summary>
    /// Avatar of the ship currently displayed, taken from mShipAvatarList or from the ship item
    /// after loading. It is hidden, not destroyed, when another ship is shown.
    /// </summary>
    private GameObject mShipAvatarInstance;
    private GameObject mRecycleRootGo;

    private GameObject mLevelUpPart;
    private bool mDragIn = true;
    private bool mFirstIn = true;
    /// <summary>
    /// Loaded avatars keyed by ship ID. Selecting a ship again reactivates its cached avatar
    /// instead of loading it again. Dispose destroys every entry.
    /// </summary>
    private Dictionary<int, GameObject> mShipAvatarList = new Dictionary<int, GameObject>();
    private GameObject mRedPoint;
    private GameObject mStrengthRedPoint;

    /// <summary>
    /// Taken from the "isUnlock" open parameter. OnAvatarLoaded sends one unlock request for the
    /// chosen ship and then clears this flag.
    /// </summary>
    private bool mIsDoUnlock;

    /// <summary>
    /// Sampling window for the camera clip. Update lerps mCameraRouter from mFromCameraRouter to
    /// mToCameraRouter as mTemp_time goes from 0 to 1.
    /// </summary>
    private float mAnimLength;
    private float mOldCameraRouter;
    private float mFromCameraRouter;
    private float mToCameraRouter;

    /// <summary>
    /// The Animation on rotate_camera. SetAnimation copies the same object into the animation
    /// field, and the drag handlers drive its "rotate360" state.
    /// </summary>
    private Animation mAnim;
    private Animation animation;
    private AnimationClip mAnimClip;
    private bool mbDrag;
    private float mTemp_time;
    /// <summary>
    /// Field of view of the rotate camera before any zoom. InitCamera records it only while it is
    /// still 0. Pinch zoom uses it as the upper bound, and RevertRotateCameraFov restores it.
    /// </summary>
    private float mOldFov;

    /// <summary>
    /// Name of the last requested sub-page resource. OnLoadResCompleted uses it to decide which
    /// page a loaded object becomes, and OnClickChooseShipButton requests it again for a newly
    /// chosen ship.
    /// </summary>
    private string resLoading;
    /// <summary>
    /// One flag shared by the info, parts, captain, flagship and attribute-change loads, so only
    /// one of these loads runs at a time. Every request made while it is set is dropped.
    /// </summary>
    private bool isLoadingRes;

    /// <summary>
    /// Prefab names in the "ui/ship" bundle. detailRes is the main page, listed in StrAssetBundle.
    /// The others are loaded only when first needed.
    /// </summary>
    private const string detailRes = "ShipDetailUIPage";
    private const string infoRes = "ShipInfoUIPage";
    private const string partsRes = "ShipStrengthUIPage";
    private const string flagshipRes = "ShipOnUIPage";
    private const string captainRes = "ShipCaptainUIPage";
    private const string shipLevelUpAttrChangeRes = "ShipStimulateUIPage";
    #endregion

    private Button SwitchToPartsPageButton;
    private Button SwitchToInfoPageButton;

    /// <summary>
    /// The orbiting camera over the sea scene. Its depth is recorded in InitCamera.
    /// SetStaticAvatarVisible turns it off while the close-up model camera is shown.
    /// </summary>
    private Camera rotateCamera;
    private float rotationCameradepth;

    /// <summary>
    /// Close-up camera under "shipmodel_camera". InitCamera records its original depth, position,
    /// rotation and field of view so the got-ship view can put the depth back.
    /// </summary>
    private Camera avatarCamera;
    private float avatarCameraOriginalDepth;
    private Vector3 avatarCameraOriginalPosition;
    private Vector3 avatarCameraOriginalRotation;
    private float avatarCameraOriginalFov;
    /// <summary>
    /// Multiplier on the clip's base speed while dragging. A right drag plays "rotate360" at 3
    /// times the base speed, and a left drag plays it at -3 times.
    /// </summary>
    private float speedRate = 3.0f;
    private Animator flowAnimator;
    private GameObject ocean1;
    private GameObject ocean2;
    private GameObject modelGo;
    private GameObject directionalLight;

    private GameObject staticShipAvatar;
    /// <summary>
    /// Finger positions used by DealZoom. They are reset to zero whenever a pinch ends.
    /// </summary>
    private Vector2 firstTouch = Vector3.zero;
    private Vector2 secondTouch = Vector3.zero;
    /// <summary>
    /// Degrees of field of view changed per 100 pixels of change in pinch distance. MinFov, 30
    /// degrees, is the narrowest zoom allowed.
    /// </summary>
    private float fovIncrement = 3.0f;
    private float MinFov = 30.0f;

    /// <summary>
    /// Effect configurations of the main page and the loaded sub-pages. They create or show
    /// particle prefabs at a given sorting order, and the Delay* coroutines poll their Ready flag.
    /// </summary>
    private UIEffectCfg MainPageEffectCfg;
    private UIEffectCfg InfoPageEffectCfg;
    private UIEffectCfg PartsPageEffectCfg;
    private UIEffectCfg CaptainPageEffectCfg;
    private UIEffectCfg gotShipPageEffectCfg;
    /// <summary>
    /// Combat power of the active team captured just before a ship or part upgrade request. The
    /// level-up panels show the difference from this value once the reply arrives.
    /// </summary>
    private int OldFight;
    /// <summary>
    /// Grey material for locked ships and attributes. mMaterial, mFrameMaterial and the flagship
    /// pair keep the first normal material seen, so unlocked entries can switch back from grey.
    /// </summary>
    private Material mGreyMaterial;
    private Material mMaterial;
    private Material mFrameMaterial;
    private Material mFlagShipMaterial;
    private Material mFlagShipFrameMaterial;

    /// <summary>
    /// Sizes of the row pools. FillShipAtt pre-fetches 10 attribute rows and InitPartsPage
    /// pre-fetches 4 part rows, and both then index these rows by list position.
    /// </summary>
    private const int MaxAttNumber = 10;
    private const int MaxPartsNumber = 4;
    /// <summary>
    /// Part row whose level-up button was last pressed. OnGetShipPartInfo and
    /// OnClickClosePartsQualityUpPage play the level-up effect on this row.
    /// </summary>
    private int CurrentPartsGoIndex = 0;

    /// <summary>
    /// Pooled rows that the sub-pages reuse across refills. Each list only grows to the needed
    /// count; rows are hidden, then the ones needed are filled and shown again.
    /// </summary>
    private List<GameObject> AttGoList = new List<GameObject>();

    private List<GameObject> FlagShipPageAttGoList = new List<GameObject>();
    private List<GameObject> PartsGoList = new List<GameObject>();
    private List<GameObject> FlagShipPageShipItemGoList = new List<GameObject>();
    private List<GameObject> AllPartsPropertyGoList = new List<GameObject>();
    
    private GameObject mShipShow;
    private GameObject mPlatForm;
    private WindMeshAnim WindAnimation;
    /// <summary>
    /// Handle of the running LoadAvatar coroutine, or null when no load is running. While it is
    /// set, selecting another ship does not start a second load.
    /// </summary>
    private Coroutine mLoadAvartar;
    /// <summary>
    /// ID of the ship whose avatar is shown. LoadAvatar exits at once when the chosen ship already
    /// has this ID. The starting value 0 lets the first chosen ship load.
    /// </summary>
    private int mShowShipId = 0;
    private TweenFOV tweenFov;
    private GameObject partsQualityUpPage;
    private GameObject GotShipPage;

    private GameObject avatarClone;
    private GameObject skillInfoPage;

    /// <summary>
    /// Fellow ID highlighted on the captain page. OnClickCaptainActive sends it as the new captain,
    /// and OnClickSkillLevelUp upgrades this fellow's skill.
    /// </summary>
    private int mCurrentSelectCaptain;
    /// <summary>
    /// True when the last part request was an extension rather than a plain level-up.
    /// OnGetShipPartInfo reads it to choose between the quality-up popup and the plain effect.
    /// </summary>
    private bool extension;
    /// <summary>
    /// Time.time of the last accepted click, one per action. Repeat clicks within 0.5 seconds of it
    /// are ignored.
    /// </summary>
    private float mLastClickLevelUpPartTime;
    private float mLastCallUpgradeShipSkillTime;
    private float mLastUpgradeShipTime;
    /// <summary>
    /// Per-popup load guards. Each one stops a second asynchronous load of the same popup while the
    /// first load is pending.
    /// </summary>
    private bool isLoadingPartsQualityUpPage;
    private bool isLoadingGotShipPage;
    private bool isLoadingSkillInfoPage;
    #endregion

    #region Methods
    /// <summary>
    /// 创建主页面
    /// </summary>
    public static UIBasePage Creator()
    {
        // Adds the page as a component on the UIManager object. StrAssetBundle names the main
        // prefab as the bundle path and detailRes joined by a colon.
        UIShipPage uiPage = UIManager.Instance.gameObject.AddComponent<UIShipPage>();
        uiPage.PageID = UIPageIDs.PID_SHIP_DETAIL;
        uiPage.IsLoadFromResource = false;
        uiPage.IsTop = true;
        uiPage.IsShow3DBackground = false;
        uiPage.IsAutoDispose = true;
        uiPage.PageAnimInType = 1;
        uiPage.PageAnimOutType = 2;
        uiPage.StrAssetBundle = new string[] { "ui/ship:" + detailRes };
        uiPage.BodyOffset = new Vector2(48, 0);
        return uiPage;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();
        // "shipItemID" preselects a ship by its item ID. When currentChooseShip stays null,
        // OnGetShipInfo later falls back to the active ship or the first ship.
        if (OpenPara != null && OpenPara.HasField("shipItemID"))
        {
            int itemId = (int)OpenPara["shipItemID"].n;
            currentChooseShip = GameMgr.Instance.LocalPlayerInfo.Ship.GetShipItemByItemID(itemId);
        }

        if (OpenPara != null && OpenPara.HasField("isUnlock"))
        {
            mIsDoUnlock = OpenPara["isUnlock"].b;
        }

        if(OpenPara != null && OpenPara.HasField("opentype"))
        {
            // The JSON number is read as a float and truncated to int. For example, "opentype": 1
            // selects OpenType.Parts, so the parts tab opens once the ship list arrives.
            mCurType = (int)OpenPara.GetField("opentype").n;
        }
        else
        {
          mCurType = (int)OpenType.Info;
        }
    }
    #endregion

    #region ConnectionLost
    public override void ConnectionLost(int type)
    {
        base.ConnectionLost(type);
        // Clears the request flag after a lost connection. Without this, FillContent and
        // OnClickUnLockButton would keep treating a request as in flight and would skip the
        // loading overlay.
        GameMgr.Instance.LocalPlayerInfo.Ship.IsRequesting = false;
    }
    #endregion

    #region Dispose
    public override void Dispose()
    {
        // Repeated Dispose calls return here, so destruction and listener removal happen only
        // once.
        if (IsDisposed)
        { return; }

        //Dispose all ship avatars
        foreach (KeyValuePair<int, GameObject> pair in mShipAvatarList)
        {
            // Destroys every cached avatar, including mShipAvatarInstance, which is also one of
            // these entries.
            Destroy(pair.Value);
        }

        UIGameObjectPool.Clear();
        // Re-enables the Ocean component on the main-city ocean object if such an object exists in
        // the scene.
        GameObject go = GameObject.Find("ocean_prefab_maincity_sunset/ocean");
        if (go != null)
        {
            Ocean script = go.GetComponent<Ocean>();
            if (script != null)
            {
                script.enabled = true;
            }
        }

        // Removes every listener added in InitializePage, one for one. A listener added there
        // without a removal here would keep calling into this disposed page.
        EventMgr.Instance.RemoveEventListener(EventID.AddCurrency, OnMoneyChage);
        EventMgr.Instance.RemoveEventListener(EventID.UnHandled_ResShipInfo, OnGetShipInfo);
        EventMgr.Instance.RemoveEventListener(EventID.UnHandled_ResShipPartsLevelUp, OnGetShipPartInfo);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_SHIP_LEVEL_UP, OnGetShipLevelUp);
        EventMgr.Instance.RemoveEventListener(EventID.UnHandled_ResActiveShip, OnShipRefreshInfo);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_SHIP_GOT_SHIP, OnGotShip);
        EventMgr.Instance.RemoveEventListener(EventID.UnHandled_ClosePopup_RelationActive, OnCloseRelationActivePage);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_SHIP_CAPTAIN_SET, OnShipCaptainSet);
        EventMgr.Instance.RemoveEventListener(EventID.SkillLevelUp, OnSkillUpRefresh);

        if (mShipAvatarInstance != null)
        { UnityEngineExtends.Destroy(mShipAvatarInstance); }

        if (mShipShow != null)
        { UnityEngineExtends.Destroy(mShipShow); }

        mLoadAvartar = null;

        // Releases the render texture's GPU memory before destroying the asset, then clears the
        // reference.
        if (mTexture != null)
        {
            mTexture.Release();
            UnityEngineExtends.Destroy(mTexture);
            mTexture = null;
        }

        mShipItems = null;
        mShipInstance = null;

        mRedPoint = null;
        mStrengthRedPoint = null;

        mCurPart = null;

        MainPageInstance = null;
        InfoPageInstance = null;
        PartsPageInstance = null;
        FlagShipPageInstance = null;
        ShipLevelUpAttrChangePageInstance = null;

        mStoryGrp = null;

        mTabGo = null;
        InfoToggle = null;
        PartsToggle = null;
        SceneParent = null;
        mShipAvatarInstance = null;

        mRecycleRootGo = null;

        mLevelUpPart = null;

        if (shipPartsObjects != null)
        {
            shipPartsObjects.Clear();
            shipPartsObjects = null;
        }

        if (mCurrentShipPartLevel != null)
        {
            mCurrentShipPartLevel.Clear();
            mCurrentShipPartLevel = null;
        }

        if (mCurrentShipPartGo != null)
        {
            mCurrentShipPartGo.Clear();
            mCurrentShipPartGo = null;
        }

        mAnim = null;
        animation = null;
        mAnimClip = null;

        SwitchToPartsPageButton = null;
        SwitchToInfoPageButton = null;
        rotateCamera = null;
        avatarCamera = null;
        flowAnimator = null;
        ocean1 = null;
        ocean2 = null;
        modelGo = null;
        directionalLight = null;
        staticShipAvatar = null;

        MainPageEffectCfg = null;
        InfoPageEffectCfg = null;
        PartsPageEffectCfg = null;
        gotShipPageEffectCfg = null;

        mGreyMaterial = null;
        mMaterial = null;
        mFrameMaterial = null;
        mFlagShipMaterial = null;
        mFlagShipFrameMaterial = null;

        if (AttGoList != null)
        {
            AttGoList.Clear();
            AttGoList = null;
        }

        if (FlagShipPageAttGoList != null)
        {
            FlagShipPageAttGoList.Clear();
            FlagShipPageAttGoList = null;
        }

        if (PartsGoList != null)
        {
            PartsGoList.Clear();
            PartsGoList = null;
        }

        if (FlagShipPageShipItemGoList != null)
        {
            FlagShipPageShipItemGoList.Clear();
            FlagShipPageShipItemGoList = null;
        }

        if (AllPartsPropertyGoList != null)
        {
            AllPartsPropertyGoList.Clear();
            AllPartsPropertyGoList = null;
        }

        mShipShow = null;
        mPlatForm = null;
        WindAnimation = null;
        tweenFov = null;
        partsQualityUpPage = null;
        GotShipPage = null;

        avatarClone = null;
        skillInfoPage = null;

        if (mShipAvatarList != null)
        {
            mShipAvatarList.Clear();
            mShipAvatarList = null;
        }

        local = null;
        currentChooseShip = null;
        currentChooseShipParts = null;

        //回复抗锯齿
        QualitySettings.antiAliasing = mOrigAntiAliasing;
        // Restores the anti-aliasing level saved in InitializePage before the base class finishes
        // disposing.
        base.Dispose();
    }
    #endregion

    #region InitializePage
    /// <summary>
    /// Quality setting captured on entry so Dispose can restore it after the page forces
    /// anti-aliasing off.
    /// </summary>
    private int mOrigAntiAliasing = 0;
    public override void InitializePage()
    {
		//为了让3d物体显示的边缘更平滑 只能关闭抗锯齿
		mOrigAntiAliasing = QualitySettings.antiAliasing;
		QualitySettings.antiAliasing = 0;
		
        // The base call runs after anti-aliasing is changed, so every later step in this method
        // and in FillContent runs with anti-aliasing already off.
        base.InitializePage();

        #region Event

        // Registers server-reply and game-event handlers. Each one has a matching
        // RemoveEventListener in Dispose.
        EventMgr.Instance.AddEventListener(EventID.AddCurrency, OnMoneyChage);
        EventMgr.Instance.AddEventListener(EventID.UnHandled_ResShipInfo, OnGetShipInfo);
        EventMgr.Instance.AddEventListener(EventID.UnHandled_ResShipPartsLevelUp, OnGetShipPartInfo);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_SHIP_LEVEL_UP, OnGetShipLevelUp);
        EventMgr.Instance.AddEventListener(EventID.UnHandled_ResActiveShip, OnShipRefreshInfo);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_SHIP_GOT_SHIP, OnGotShip);
        EventMgr.Instance.AddEventListener(EventID.UnHandled_ClosePopup_RelationActive, OnCloseRelationActivePage);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_SHIP_CAPTAIN_SET, OnShipCaptainSet);
        EventMgr.Instance.AddEventListener(EventID.SkillLevelUp, OnSkillUpRefresh);
        #endregion

        // Grey sprite material applied to locked ship icons, frames and attribute icons.
        mGreyMaterial = Resources.Load<Material>("Res/UI/Material/SpritesGreyMaterial");
        // The main page object is looked up first, because the widget lookups below use it as
        // their root.
        MainPageInstance = FindElementGo(detailRes);
        MainPageEffectCfg = MainPageInstance.GetComponent<UIEffectCfg>();

        // Hides the stat-change panel until a level-up reply shows it.
        HideAnimation();

        GameObject topMenu = FindElementGo(MainPageInstance, "TopMenu");
        InitMenu(topMenu);

        local = GameMgr.Instance.LocalPlayerInfo;
        // Red-point template. Unlock red points on ship items and part buttons are cloned from it
        // through UIGameObjectPool.
        mRedPoint = GameObject.Find("GameUIRoot").transform.Find("PointUIPage").gameObject;

        GameObject qianghua = FindElementGo(MainPageInstance, "fx_Ship_qianghua_prefab");
        DisActiveGo(qianghua);

        // Hidden list item used as the template for ship list entries. FillShipItem fetches clones
        // of it from the pool, and CleanContent returns them.
        mShipInstance = FindElementGo(MainPageInstance, "ImgFrame/ScrollRectContent/Item");
        DisActiveGo(mShipInstance);

        // Story panel, kept hidden until OnOpenStory opens it.
        mStoryGrp = FindElementGo(MainPageInstance, "GrpMid/Mask");
        DisActiveGo(mStoryGrp);

        Button btn = FindElement<Button>(MainPageInstance, "GrpMid/GrpInfo/BtnInfo");
        AddButtonEventListener(btn, OnOpenStory);

        btn = FindElement<Button>(MainPageInstance, "GrpMid/BtnResolve");
        AddButtonEventListener(btn, OnClickActive);

        btn = FindElement<Button>(MainPageInstance, "TopMenu/BtnBack");
        AddButtonEventListener(btn, OnClickClose);

        btn = FindElement<Button>(MainPageInstance, "GrpMid/BtnUp");
        AddButtonEventListener(btn, OnClickFlagShipButton);

        shipPartsObjects = new List<GameObject>();

        // Tab0 is info, Tab1 is parts and Tab2 is captain. Turning a toggle on routes through
        // LoadRes to load or reuse the matching sub-page.
        mTabGo = FindElementGo(MainPageInstance, "GrpRight/TabAll");
        InfoToggle = FindElement<Toggle>(mTabGo, "Tab0");
        AddToggleEventListener(InfoToggle, OnClickInfoPageTab);

        PartsToggle = FindElement<Toggle>(mTabGo, "Tab1");
        AddToggleEventListener(PartsToggle, OnClickPartsPageTab);

        CaptainToggle = FindElement<Toggle>(mTabGo, "Tab2");
        AddToggleEventListener(CaptainToggle, OnClickCaptainPageTab);
    }
    #endregion

    #region FillContent
    public override void FillContent()
    {
        // The top menu is filled before the base fill.
        FillTopMenu();

        base.FillContent();
        Show();
        // Enables the entry animators 0.1 seconds later through ShowAnimator.
        Invoke("ShowAnimator", 0.1f);

        Canvas bmg = FindElement<Canvas>(MainPageInstance, "BtnInfo");
        if (bmg != null)
        {
            // Puts the BtnInfo canvas one sorting order above the page so the button draws on top.
            bmg.sortingOrder = SortingOrder + 1;
        }
        //请求舰船数据
        if (!local.Ship.IsRequesting)
        {
            // Shows the loading overlay only when no ship request is already in flight.
            // OnGetShipInfo clears it through mAnimActionId.
            mAnimActionId = UIManager.Instance.PopupAnimLoading();
        }
        // The ship list is requested every time. Its reply, UnHandled_ResShipInfo, drives the rest
        // of the setup in OnGetShipInfo.
        local.Ship.RequestShipList();
    }
    #endregion

    #region -- Fill Top Menu
    private void FillTopMenu()
    {
        GameObject topMenu = FindElementGo(MainPageInstance, "TopMenu");
        FillMenu(topMenu);
    }
    #endregion

    #region PlatForm
    private void InitPlatForm()
    {
        // Looks for an existing "ship_show" object in the scene first. Only when none is found is
        // the object loaded from the bundle, and OnGameObjectLoad then repeats the same setup.
        // Both paths end in InitScene.
        if (mShipShow == null)
        {
            mShipShow = GameObject.Find("ship_show");
            if (mAnim == null)
            {
                if (mShipShow != null)
                {
                    mAnim = FindElement<Animation>(mShipShow, "rotate_camera");
                    // SetAnimation also records the clip's speed as the base speed for drag
                    // rotation.
                    SetAnimation(mAnim);
                    WindAnimation = FindElement<WindMeshAnim>(mShipShow, "wind");
                    if (WindAnimation == null)
                    {
                        // Without a WindMeshAnim the method returns here, so neither the clip
                        // sampling nor InitScene runs on this path.
                        return;
                    }
                }
                if (mAnim != null)
                {
                    mAnim.enabled = true;
                    mAnimClip = mAnim.clip;
                    mAnimLength = mAnimClip.length;
                    if (mAnimClip != null)
                    {
                        // Samples the camera clip at mCameraRouter (5.5 seconds at first) so the
                        // camera starts at that point of its path.
                        mAnimClip.SampleAnimation(mAnim.gameObject, mCameraRouter);
                    }
                }
            }
        }
        if (mShipShow == null)
        {
            ResMgr.Instance.LoadGameObjectAsset("ui/ship", "ship_show", OnGameObjectLoad);
        }
        else
        {
            InitScene();
        }
    }

    /// <summary>
    /// 初始化平台
    /// </summary>
    void OnGameObjectLoad(GameObject go)
    {
        // Completion callback of the asynchronous "ship_show" load. It runs the same animation
        // setup as InitPlatForm and then InitScene.
        mShipShow = go;
        if (mAnim == null)
        {
            if (mShipShow != null)
            {
                mAnim = FindElement<Animation>(mShipShow, "rotate_camera");
                SetAnimation(mAnim);
                WindAnimation = FindElement<WindMeshAnim>(mShipShow, "wind");
                if (WindAnimation == null)
                {
                    return;
                }
            }
            if (mAnim != null)
            {
                mAnim.enabled = true;
                mAnimClip = mAnim.clip;
                mAnimLength = mAnimClip.length;
                if (mAnimClip != null)
                {
                    mAnimClip.SampleAnimation(mAnim.gameObject, mCameraRouter);
                }
            }
        }

        InitScene();
    }

    /// <summary>
    /// 初始化场景
    /// </summary>
    void InitScene()
    {
        InitCamera();
        // Starts LoadAvatar only when no load is running. LoadAvatar sets mLoadAvartar to null
        // when it ends, but if it ends inside StartCoroutine, that happens before the assignment
        // here. So the handle is cleared again when no load is pending.
        if (mLoadAvartar == null)
        {
            mLoadAvartar = StartCoroutine(LoadAvatar());
            if (!IsLoadingAvatar)
            { mLoadAvartar = null; }
        }
    }

    /// <summary>
    /// 初始化相机中参数
    /// </summary>
    void InitCamera()
    {
        if (mShipShow == null)
        {
            return;
        }
        // The rotate camera sits under rotate_camera and the model camera under shipmodel_camera.
        // Each step returns early when a piece is missing, leaving later fields unset.
        GameObject rotateCameraGo = mShipShow.transform.Find("rotate_camera/Main Camera").gameObject;
        if (rotateCameraGo == null)
        {
            return;
        }
        rotateCamera = rotateCameraGo.GetComponent<Camera>();
        if (rotateCamera == null)
        {
            return;
        }
        // Records the un-zoomed field of view only once, so a later call made while zoomed in does
        // not replace the upper bound with the zoomed value.
        if (mOldFov == 0)
        {
            mOldFov = rotateCamera.fieldOfView;
        }
        rotationCameradepth = rotateCamera.depth;

        GameObject avataCameraGo = mShipShow.transform.Find("shipmodel_camera/Camera01").gameObject;
        if (avataCameraGo == null)
        {
            return;
        }
        avatarCamera = avataCameraGo.GetComponent<Camera>();
        if (avatarCamera == null)
        {
            return;
        }
        // The original model-camera values are recorded before ChangeAvatarCameraView moves the
        // camera.
        avatarCameraOriginalDepth = avatarCamera.depth;
        avatarCameraOriginalPosition = avatarCamera.transform.localPosition;
        avatarCameraOriginalRotation = avatarCamera.transform.localEulerAngles;
        avatarCameraOriginalFov = avatarCamera.fieldOfView;

        // Scene parts that SetStaticAvatarVisible switches on and off: the two ocean objects and
        // the model-camera root. The directional light is re-aimed for the got-ship view.
        flowAnimator = FindElementGo(mShipShow, "flow").transform.GetComponent<Animator>();
        ocean1 = FindElementGo(mShipShow, "ocean_bottle_prefab");
        ocean2 = FindElementGo(mShipShow, "ocean_bottle_prefab02");
        modelGo = FindElementGo(mShipShow, "shipmodel_camera");
        directionalLight = FindElementGo(mShipShow, "Directional Light");
        GameObject BtnDragShip = FindElementGo(MainPageInstance, "ImgBackground");
        // Drag, drag-end and click on the background image drive OnDragShip, OnDragShipEnd and
        // OnClickShip.
        UIEventTriggerListener listener = BtnDragShip.AddComponent<UIEventTriggerListener>();
        listener.onDrag = OnDragShip;
        listener.onEndDrag = OnDragShipEnd;
        listener.onClick = OnClickShip;
    }

    void OnOpenStory()
    {
        Animator storyAnim = FindElement<Animator>(mStoryGrp, "GrpBG");
        ShipTradeData trade = GameMgr.Instance.LocalPlayerInfo.Ship.ShipTrade;
        // Shown weight is (base weight + WeightAddValue) × (1 + WeightAddScale / 10000), truncated
        // to int. Example: base 1000, add 200 and scale 500 give 1200 × 1.05 = 1260.
        FillText(FindElement<Text>(mStoryGrp, "GrpBG/Image/Weight/Amount"), (int)((currentChooseShip.Weight + trade.WeightAddValue) * (1f + trade.WeightAddScale / 10000f)));
        FillText(FindElement<Text>(mStoryGrp, "GrpBG/Image/Speed/Amount"), currentChooseShip.Speed);
        // Works as a toggle. When the panel is active and its y position is below 200, it is
        // treated as open and the "Close" trigger is sent; otherwise the description is filled and
        // "Open" plays.
        if (mStoryGrp.activeInHierarchy && storyAnim.GetComponent<RectTransform>().anchoredPosition.y < 200f)
        {
            storyAnim.SetTrigger("Close");
            return;
        }
        FillText(FindElement<Text>(storyAnim.gameObject, "GrpDetails/LblDescribe"), currentChooseShip.BackGroundDes);
        ActiveGo(mStoryGrp);
        storyAnim.SetTrigger("Open");
    }

    IEnumerator LoadAvatar()
    {
        // Nothing happens when no ship is chosen or the chosen ship is already shown. The handle
        // is cleared so the next selection can start a load.
        if (currentChooseShip == null || mShowShipId == currentChooseShip.ID)
        {
            mLoadAvartar = null;
            yield break;
        }
        // The shown ID is set before loading, so a repeated selection of the same ship during the
        // load exits at the check above.
        mShowShipId = currentChooseShip.ID;
        if (mShipAvatarInstance != null)
        {
            mShipAvatarInstance.SetActive(false);
        }
        // The avatar is parented under the "flow" platform. "ship_lv05_lod1" is the default model
        // shown when no avatar is available.
        mPlatForm = FindElementGo(mShipShow, "flow");
        GameObject bottleGo = FindElementGo(mShipShow, "FX_bottle");
        GameObject defaultShip = FindElementGo(mPlatForm, "ship_lv05_lod1");
        // A cached avatar is reactivated without loading or showing the overlay.
        if (mShipAvatarList.ContainsKey(currentChooseShip.ID))
        {
            mShipAvatarInstance = mShipAvatarList[currentChooseShip.ID];
            mShipAvatarInstance.SetActive(true);
        }
        else
        {
            // The coroutine yields one frame at a time until OnAvatarLoaded clears
            // IsLoadingAvatar, then reads the avatar from the ship item.
            int animActionId = UIManager.Instance.PopupAnimLoading();
            IsLoadingAvatar = true;
            currentChooseShip.LoadAllAssets(OnAvatarLoaded);
            while (IsLoadingAvatar)
            {
                yield return 0;
            }
            mShipAvatarInstance = currentChooseShip.Avatar;
            if (mShipAvatarInstance != null)
            {
                // The new avatar is cached and placed at the platform origin at unit scale. The
                // loading overlay is cleared whether or not an avatar arrived.
                mShipAvatarList.Add(currentChooseShip.ID, mShipAvatarInstance);
                mShipAvatarInstance.transform.SetParent(mPlatForm.transform);
                mShipAvatarInstance.transform.localPosition = Vector3.zero;
                mShipAvatarInstance.transform.localScale = Vector3.one;
                UIManager.Instance.CleanAnimLoading(animActionId);
            }
            else
            {
                UIManager.Instance.CleanAnimLoading(animActionId);
            }
        }

        if (mShipAvatarInstance != null)
        {
            DisActiveGo(defaultShip);
            // Only the ship with ID 502 shows the FX_bottle object. Every other loaded avatar
            // hides it.
            if (currentChooseShip.ID == 502)
            {
                ActiveGo(bottleGo);
            }
            else
            {
                DisActiveGo(bottleGo);
            }
        }
        else
        {
            // Without an avatar, the default model stands in and the bottle effect stays hidden.
            DisActiveGo(bottleGo);
            ActiveGo(defaultShip);
        }
        mLoadAvartar = null;
        // Disabling and then enabling the WindMeshAnim component runs its OnDisable and OnEnable,
        // so its animation restarts for the newly shown ship.
        WindAnimation.enabled = false;
        WindAnimation.enabled = true;
    }

    void OnAvatarLoaded(GameObject avatar)
    {
        // Ends the wait in LoadAvatar. A pending unlock request from the open parameters is sent
        // once, after the avatar has loaded.
        IsLoadingAvatar = false;
        if (mIsDoUnlock && currentChooseShip != null)
        {
            OnClickUnLockButton();
            mIsDoUnlock = false;
        }
    }
    #endregion PlatForm

    #region CurrentState
    void OnClickChoosePartsButton(Button btn)
    {
        // The button's name is the part ID. int.Parse throws on a name that is not numeric.
        int partsId = int.Parse(btn.name);
        // Swaps currentChooseShip for the entry with the same ID in AllShips, so the part list
        // read below comes from the current ship data.
        foreach (ShipItem item in local.Ship.AllShips)
        {
            if (item.ID == currentChooseShip.ID)
            {
                currentChooseShip = item;
                break;
            }
        }
        if (currentChooseShip != null)
        {
            List<ShipPartItem> parts = currentChooseShip.ShipParts;
            for (int i = 0; i < parts.Count; i++)
            {
                if (parts[i].ID == partsId)
                {
                    currentChooseShipParts = parts[i];
                    break;
                }
            }
            FillPartsPageData();
            ChangeAvatarCameraView();
        }
    }

    void ChangeAvatarCameraView(bool gotShip = false)
    {
        // The got-ship view uses a fixed camera pose and a 0.75 second linear field-of-view tween
        // from 90 to 50. The tween is created only when none exists, and OnTweenFovCompleted
        // destroys it when it finishes.
        if (gotShip)
        {
            if (avatarCamera != null)
            {
                avatarCamera.transform.localPosition = new Vector3(-96.8f, 30.9f, 72.7f);
                avatarCamera.transform.localEulerAngles = new Vector3(357.63f, 128.51f, 0);
                if (tweenFov == null)
                {
                    tweenFov = avatarCamera.gameObject.AddComponent<TweenFOV>();
                    tweenFov.from = 90;
                    tweenFov.to = 50;
                    tweenFov.duration = 0.75f;
                    tweenFov.method = Tweener.Method.Linear;
                    tweenFov.style = Tweener.Style.Once;
                    tweenFov.SetOnFinished(OnTweenFovCompleted);
                    tweenFov.enabled = true;
                }
            }
            if (directionalLight != null)
            {
                directionalLight.transform.localEulerAngles = new Vector3(44.56f, 126.4f, 291.19f);
            }
        }
        else
        {
            // The part view takes position, rotation and field of view from the chosen part's
            // camera arguments. Nothing moves when the part has none.
            CameraArgs camInfo = currentChooseShipParts.GetCameraArgs();
            if (camInfo != null)
            {
                if (avatarCamera != null)
                {
                    avatarCamera.transform.localPosition = camInfo.position;
                    avatarCamera.transform.localEulerAngles = camInfo.rotation;
                    avatarCamera.fieldOfView = camInfo.fov;
                }
            }
        }
    }

    private void SetStaticAvatarVisible(bool visible, bool gotShip = false)
    {
        // Switches between the rotating sea view and the close-up model view. The got-ship variant
        // raises the model camera's depth to 11 and hides both oceans, and hiding that view
        // restores the recorded depth. The plain variant shows ocean2 with the model and leaves
        // the depth alone.
        if (gotShip)
        {
            if (visible)
            {
                if (rotateCamera != null)
                {
                    rotateCamera.enabled = false;
                }
                if (avatarCamera != null)
                {
                    avatarCamera.enabled = true;
                    avatarCamera.depth = 11;
                }
                if (ocean1 != null)
                {
                    DisActiveGo(ocean1);
                }
                if (ocean2 != null)
                {
                    DisActiveGo(ocean2);
                }
                if (modelGo != null)
                {
                    ActiveGo(modelGo);
                }
            }
            else
            {
                if (rotateCamera != null)
                {
                    rotateCamera.enabled = true;
                }
                if (avatarCamera != null)
                {
                    avatarCamera.enabled = false;
                    avatarCamera.depth = avatarCameraOriginalDepth;
                }
                if (ocean1 != null)
                {
                    ActiveGo(ocean1);
                }
                if (ocean2 != null)
                {
                    DisActiveGo(ocean2);
                }
                if (modelGo != null)
                {
                    DisActiveGo(modelGo);
                }
            }
        }
        else
        {
            if (visible)
            {
                if (rotateCamera != null)
                {
                    rotateCamera.enabled = false;
                }
                if (avatarCamera != null)
                {
                    avatarCamera.enabled = true;
                }
                if (ocean1 != null)
                {
                    DisActiveGo(ocean1);
                }
                if (ocean2 != null)
                {
                    ActiveGo(ocean2);
                }
                if (modelGo != null)
                {
                    ActiveGo(modelGo);
                }
            }
            else
            {
                if (rotateCamera != null)
                {
                    rotateCamera.enabled = true;
                }
                if (avatarCamera != null)
                {
                    avatarCamera.enabled = false;
                }
                if (ocean1 != null)
                {
                    ActiveGo(ocean1);
                }
                if (ocean2 != null)
                {
                    DisActiveGo(ocean2);
                }
                if (modelGo != null)
                {
                    DisActiveGo(modelGo);
                }
            }
        }
    }

    void ClickCurrentChooseParts()
    {
        // Finds the part button whose name matches the chosen part's ID and replays its click,
        // which refills the parts data and moves the camera.
        for (int i = 0; i < shipPartsObjects.Count; i++)
        {
            GameObject go = shipPartsObjects[i];
            if (go != null)
            {
                Button btn = go.GetComponent<Button>();
                if (btn.name == currentChooseShipParts.ID.ToString())
                {
                    OnClickChoosePartsButton(btn);
                    break;
                }
            }
        }
    }
    #endregion CurrentState

    #region Tab
    void OnClickTabShipPartLevelUp(bool isOn)
    {
        // Ignored while a sub-page load is pending. Turning the toggle off does nothing.
        if (isLoadingRes)
        { return; }
        if (isOn)
        {
            // Rebuilds the ship list from unlocked ships only, then reuses the parts page if it
            // exists.
            FillShipPartContent();
            SetToggleState(0);
            mCurType = (int)OpenType.Parts;
            ActiveGo(mTabGo);
            if (PartsPageInstance != null)
            {
                DisActiveGo(mCurPart);
                if (currentChooseShip != null)
                {
                    FillMainPageData(currentChooseShip.ID);
                }
                mCurPart = PartsPageInstance;
            }
            else
            {
                LoadPart((int)OpenType.Parts);
            }
        }
    }

    void LoadPart(int n)
    {
    }

    void OnClickTabShipDetail(bool isOn)
    {
        if (isLoadingRes)
        { return; }
        if (isOn)
        {
            FillShipContent();
            SetToggleState(1);
            mCurType = (int)OpenType.Info;
            if (InfoPageInstance != null)
            {
                DisActiveGo(mCurPart);
                if (currentChooseShip != null)
                {
                    FillMainPageData(currentChooseShip.ID);
                }
                mCurPart = InfoPageInstance;
            }
            else
            {
                LoadPart((int)OpenType.Info);
            }
        }
    }

    /// <summary>
    /// Shows ImgChecked on the tab at tabIndex and ImgUnchecked on the others. A tab missing either
    /// image ends the whole loop.
    /// </summary>
    private void SetToggleState(int tabIndex)
    {
        for (int i = 0; i < TabCount; i++)
        {
            GameObject tabItem = this.FindElementGo(this.MainPageInstance, "GrpRight/TabAll/Tab" + i);
            if (tabItem != null)
            {
                GameObject imgUnchecked = FindElementGo(tabItem, "ImgUnchecked");
                GameObject imgChecked = FindElementGo(tabItem, "ImgChecked");
                if (imgChecked == null || imgUnchecked == null)
                {
                    return;
                }
                if (tabIndex == i)
                {
                    imgChecked.SetActive(true);
                    imgUnchecked.SetActive(false);
                }
                else
                {
                    imgChecked.SetActive(false);
                    imgUnchecked.SetActive(true);
                }
            }
        }
    }

    void OnClickInfoPageTab(bool isOn)
    {
        // Toggle groups also call this with false for the tab being turned off, so only turning on
        // triggers LoadRes.
        if (isOn)
        {
            LoadRes(infoRes);
        }
    }

    void OnClickPartsPageTab(bool isOn)
    {
        if (isOn)
        {
            LoadRes(partsRes);
        }
    }

    void OnClickCaptainPageTab(bool isOn)
    {
        if (isOn)
        {
            LoadRes(captainRes);
        }
    }
    #endregion Tab

    #region Pages
    void OnClickFlagShipButton()
    {
        ShowFlagShipPage();
    }

    void OnClickCloseFlagShipPage()
    {
        if (FlagShipPageInstance != null)
        {
            DisActiveGo(FlagShipPageInstance);
        }
    }

    void ShowFlagShipPage()
    {
        // Shares the isLoadingRes guard with the tab pages. The first open loads the prefab; later
        // opens refill the existing instance.
        if (isLoadingRes)
        { return; }
        if (FlagShipPageInstance == null)
        {
            isLoadingRes = true;
            ResMgr.Instance.LoadGameObjectAsset("ui/ship", flagshipRes, OnLoadFlagShipPageResCompleted);
        }
        else
        {
            MakeFlagShipPage(null);
        }
    }

    void OnLoadFlagShipPageResCompleted(GameObject go)
    {
        // Clears the guard before building, so a failure inside MakeFlagShipPage does not block
        // later loads.
        isLoadingRes = false;
        MakeFlagShipPage(go);
    }

    void ShowShipLevelUpAttrChangePage()
    {
        if (isLoadingRes)
        { return; }
        if (ShipLevelUpAttrChangePageInstance == null)
        {
            isLoadingRes = true;
            ResMgr.Instance.LoadGameObjectAsset("ui/ship", shipLevelUpAttrChangeRes, OnLoadShipLevelUpAttrChangePageResCompleted);
        }
        else
        {
            MakeShipLevelUpAttrChangePage(null);
        }
    }

    void OnLoadShipLevelUpAttrChangePageResCompleted(GameObject go)
    {
        isLoadingRes = false;
        MakeShipLevelUpAttrChangePage(go);
    }

    void MakeShipLevelUpAttrChangePage(GameObject go = null)
    {
        // With no instance and no loaded object there is nothing to show.
        if (ShipLevelUpAttrChangePageInstance == null && go == null)
        {
            return;
        }
        if (ShipLevelUpAttrChangePageInstance == null)
        {
            // Stretches the popup over the main page: zero offsets make it fill its parent's rect.
            go.transform.SetParent(MainPageInstance.transform);
            go.transform.localScale = Vector3.one;
            RectTransform rect = go.GetComponent<RectTransform>();
            rect.offsetMin = Vector2.zero;
            rect.offsetMax = Vector2.zero;
            ShipLevelUpAttrChangePageInstance = go;
        }
        Button btnBack = FindElement<Button>(ShipLevelUpAttrChangePageInstance, "BtnBack");
        // Listeners are removed before adding, so reopening the popup does not stack close
        // handlers.
        RemoveAllButtonListeners(btnBack);
        AddButtonEventListener(btnBack, OnClickCloseShipLevelUpAttrChangePage);

        // data is the last unlocked entry of ShipAttList. Its ShipLevel locates the matching row
        // of the merged list, so the sweep effect plays over that row in the info page when the
        // row is visible.
        ShipAttributeData data = currentChooseShip.ShipAttList.FindLast(att => att.IsUnLock);
        int index = currentChooseShip.GetMergedShipAttList().FindIndex(att => att.ShipLevel == data.ShipLevel);
        if (InfoPageEffectCfg != null && index < AttGoList.Count && AttGoList[index].activeInHierarchy)
        {
            InfoPageEffectCfg.ShowEffect("EFX_Nunres_open_saoguang_prefab", AttGoList[index].transform, SortingOrder + 1);
        }
        FillText(FindElement<Text>(ShipLevelUpAttrChangePageInstance, "ImgFrame/Skill/LblAttribute"), data.Des);
        Image icon = FindElement<Image>(ShipLevelUpAttrChangePageInstance, "ImgFrame/Skill/Mask/ImgSkill");
        icon.sprite = ResMgr.Instance.LoadSprite(data.PackName, data.Icon);
        ActiveGo(ShipLevelUpAttrChangePageInstance);
    }

    void OnClickCloseShipLevelUpAttrChangePage()
    {
        if (ShipLevelUpAttrChangePageInstance != null)
        {
            DisActiveGo(ShipLevelUpAttrChangePageInstance);
        }
    }

    /// <summary>
    /// Routes a tab request to its page. Every request is ignored while any load is pending.
    /// </summary>
    void LoadRes(string res)
    {
        if (isLoadingRes)
        { return; }
        // Stored only when no load is pending, so a pending load completes into the page it
        // requested.
        resLoading = res;
        // Each branch reuses an existing page by calling its Make method with null. Otherwise it
        // sets the guard and requests the prefab, and OnLoadResCompleted finishes.
        if (resLoading == infoRes)
        {
            if (InfoPageInstance == null)
            {
                if (isLoadingRes)
                { return; }
                isLoadingRes = true;
                ResMgr.Instance.LoadGameObjectAsset("ui/ship", res, OnLoadResCompleted);
            }
            else
            {
                MakeInfoPage(null);
            }
        }
        else if (resLoading == partsRes)
        {
            if (isLoadingRes)
            { return; }
            if (PartsPageInstance == null)
            {
                isLoadingRes = true;
                ResMgr.Instance.LoadGameObjectAsset("ui/ship", res, OnLoadResCompleted);
            }
            else
            {
                MakePartsPage(null);
            }
        }
        else if (resLoading == captainRes)
        {
            if (isLoadingRes)
            { return; }
            if (CaptainPageInstance == null)
            {
                isLoadingRes = true;
                ResMgr.Instance.LoadGameObjectAsset("ui/ship", res, OnLoadResCompleted);
            }
            else
            {
                MakeCaptainPage(null);
            }
        }
    }

    void OnLoadResCompleted(GameObject go)
    {
        // The guard is cleared first, so a load that returns null leaves nothing shown but still
        // lets the next tab request through.
        isLoadingRes = false;
        if (go != null)
        {
            if (resLoading == infoRes)
            {
                // When the prefab carries a UIEffectCfg, building waits until it is Ready, because
                // FillShipAtt and InitPartsPage create effects through it.
                InfoPageEffectCfg = go.GetComponent<UIEffectCfg>();
                if (InfoPageEffectCfg == null)
                {
                    MakeInfoPage(go);
                }
                else
                {
                    StartCoroutine(DelayShowInfoPage(go));
                }
            }
            else if (resLoading == partsRes)
            {
                PartsPageEffectCfg = go.GetComponent<UIEffectCfg>();
                if (PartsPageEffectCfg == null)
                {
                    MakePartsPage(go);
                }
                else
                {
                    StartCoroutine(DelayShowPartsPage(go));
                }
            }
            else if (resLoading == captainRes)
            {
                CaptainPageEffectCfg = go.GetComponent<UIEffectCfg>();
                if (CaptainPageEffectCfg == null)
                {
                    MakeCaptainPage(go);
                }
                else
                {
                    StartCoroutine(DelayShowCaptainPage(go));
                }
            }
        }
    }

    IEnumerator DelayShowPartsPage(GameObject go)
    {
        // Yielding a non-null, non-yield-instruction value waits a single frame, so Ready is
        // polled once per frame.
        while (!PartsPageEffectCfg.Ready)
        {
            yield return 1;
        }
        MakePartsPage(go);
    }

    IEnumerator DelayShowCaptainPage(GameObject go)
    {
        while (!CaptainPageEffectCfg.Ready)
        {
            yield return 1;
        }
        MakeCaptainPage(go);
    }

    IEnumerator DelayShowInfoPage(GameObject go)
    {
        while (!InfoPageEffectCfg.Ready)
        {
            yield return 1;
        }
        MakeInfoPage(go);
    }

    void MakeInfoPage(GameObject go = null)
    {
        // Exceptions are logged rather than thrown, so a failure while filling does not escape the
        // toggle callback.
        try
        {
            if (InfoPageInstance == null && go == null)
            {
                return;
            }
            // Hides the other two right-hand pages and shows the middle info group before showing
            // this page.
            if (PartsPageInstance != null)
            {
                DisActiveGo(PartsPageInstance);
            }
            if (CaptainPageInstance != null)
            {
                DisActiveGo(CaptainPageInstance);
            }
            GameObject grpInfo = FindElementGo(MainPageInstance, "GrpMid/GrpInfo");
            if (grpInfo != null)
            {
                ActiveGo(grpInfo);
            }
            if (InfoPageInstance == null)
            {
                // On first load the prefab is parented under ImgFrameRight at unit scale with zero
                // position.
                go.transform.SetParent(FindElementGo(MainPageInstance, "GrpRight/ImgFrameRight").transform);
                go.transform.localScale = Vector3.one;
                go.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
                go.transform.localPosition = Vector3.zero;
                InfoPageInstance = go;
            }
            FillInfoPageData();
            ActiveGo(InfoPageInstance);
        }
        catch (Exception e)
        {
            Log.e("MakeInfoPage exception {0}", e.Message);
        }
    }

    void MakeCaptainPage(GameObject go = null)
    {
        try
        {
            if (CaptainPageInstance == null && go == null)
            {
                return;
            }
            // Same layout as MakeInfoPage. Captain data is filled before the page is shown.
            DisActiveGo(PartsPageInstance);
            DisActiveGo(InfoPageInstance);
            ActiveGo(FindElementGo(MainPageInstance, "GrpMid/GrpInfo"));
            if (CaptainPageInstance == null)
            {
                go.transform.SetParent(FindElementGo(MainPageInstance, "GrpRight/ImgFrameRight").transform);
                go.transform.localScale = Vector3.one;
                go.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
                go.transform.localPosition = Vector3.zero;
                CaptainPageInstance = go;
            }
            FillCaptainPageData();
            ActiveGo(CaptainPageInstance);
        }
        catch (Exception e)
        {
            Log.e("MakeCaptainPage exception {0}", e.Message);
        }
    }

    void MakePartsPage(GameObject go = null)
    {
        // Unlike the info and captain pages, this method has no try block, so an exception in
        // InitPartsPage reaches DelayShowPartsPage or LoadRes.
        if (PartsPageInstance == null && go == null)
        {
            return;
        }
        if (InfoPageInstance != null)
        {
            DisActiveGo(InfoPageInstance);
        }
        if (CaptainPageInstance != null)
        {
            DisActiveGo(CaptainPageInstance);
        }
        if (PartsPageInstance == null)
        {
            go.transform.SetParent(FindElementGo(MainPageInstance, "GrpRight/ImgFrameRight").transform);
            go.transform.localScale = Vector3.one;
            go.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
            PartsPageInstance = go;
        }
        InitPartsPage();
        ActiveGo(PartsPageInstance);
        // ResAPISuccess with 0 is dispatched after the parts page is shown, as FillInfoPageData
        // does for the info page.
        EventMgr.Instance.DispatchEvent(new CoreEvent(EventID.ResAPISuccess, 0));
    }

    void MakeFlagShipPage(GameObject go = null)
    {
        if (FlagShipPageInstance == null && go == null)
        {
            return;
        }
        if (FlagShipPageInstance == null)
        {
            go.transform.SetParent(MainPageInstance.transform);
            go.transform.localScale = Vector3.one;
            RectTransform rect = go.GetComponent<RectTransform>();
            rect.offsetMin = Vector2.zero;
            rect.offsetMax = Vector2.zero;
            FlagShipPageInstance = go;
        }
        Button btnClose = FindElement<Button>(FlagShipPageInstance, "ImgFrame/BtnClose");
        RemoveAllButtonListeners(btnClose);
        AddButtonEventListener(btnClose, OnClickCloseFlagShipPage);

        ShipItem activeShip = local.Ship.ActiveShip;
        if (activeShip != null)
        {
            // The portrait sprite name is "ship-0" followed by the ship ID. For example, ID 12
            // gives "ship-012". The star row is filled out of 6.
            FindElement<Image>(FlagShipPageInstance, "ImgFrame/GrpLeft/HeroPaint").sprite = ResMgr.Instance.LoadSprite("ui/icon/ship", string.Format("ship-0{0}", activeShip.ID));
            UIUtility.FillStarLevel(FindElementGo(FlagShipPageInstance, "ImgFrame/GrpLeft/GrpStar"), activeShip.ShipLevel, 6);
            FillText(FindElement<Text>(FlagShipPageInstance, "ImgFrame/GrpLeft/Name"), activeShip.Name);
            Image sab = FindElement<Image>(FlagShipPageInstance, "ImgFrame/GrpLeft/SAB");
            if (sab != null)
            {
                UIUtility.FillShipMark(activeShip.Grade, sab);
                ActiveGo(sab.gameObject);
            }
            FillFlagShipPageShipAtt(activeShip);
        }
        // The right ship list and the middle part totals are filled even when there is no active
        // ship.
        FillFlagShipPageRight();
        FillFlagShipPageMiddle();
        ActiveGo(FlagShipPageInstance);
    }
    #endregion Pages

    #region 左侧主界面
    void FillMainPageData(int id)
    {
        List<ShipItem> shipItems = local.Ship.AllShips;
        // Lights ImgLight on the matching ship. The index i of AllShips is used on mShipItems, so
        // both must be in the same order.
        for (int i = 0; i < shipItems.Count; ++i)
        {
            if (shipItems[i].ID == id)
            {
                ActiveGo(FindElementGo(mShipItems[i], "ImgShip/ImgLight"));
            }
            else
            {
                DisActiveGo(FindElementGo(mShipItems[i], "ImgShip/ImgLight"));
            }
        }
        GameObject GrpName = FindElementGo(MainPageInstance, "GrpMid/GrpInfo/GrpName");
        FillText(FindElement<Text>(GrpName, "ContainerName/LblName"), currentChooseShip.Name);

        Image sab = FindElement<Image>(MainPageInstance, "GrpMid/GrpInfo/SAB");
        UIUtility.FillShipMark(currentChooseShip.Grade, sab);

        GameObject resolve = FindElementGo(MainPageInstance, "GrpMid/BtnResolve");
        GameObject onSail = FindElementGo(MainPageInstance, "GrpMid/GrpOnSail");

        // Three states. A locked ship shows neither widget. The active ship shows the on-sail
        // badge. An unlocked ship that is not active shows BtnResolve, which sends the activation
        // request.
        if (!currentChooseShip.IsUnLock)
        {
            DisActiveGo(onSail);
            DisActiveGo(resolve);
        }
        else if (currentChooseShip.IsAction)
        {
            ActiveGo(onSail);
            DisActiveGo(resolve);
        }
        else
        {
            DisActiveGo(onSail);
            ActiveGo(resolve);
        }
        // The story panel is closed on every refill, so it never shows text from the previous
        // ship.
        DisActiveGo(mStoryGrp);
        RefreshCurrentShipRedPoint();
    }
    #endregion

    #region CaptainPage

    void ChangeCurrentSelectCaptain(int id)
    {
        // Highlights whichever of the three table slots holds the chosen fellow, then fills the
        // skill panel for that fellow.
        mCurrentSelectCaptain = id;
        try
        {
            ShipCaptainsTable shipCaptainTable = DataTableMgr.Instance.GetShipCaptainsConfig(currentChooseShip.ID);
            UIUtility.SetVisible(CaptainPageInstance.transform ,"ImgFrameRight/GrpCaptain/captain1/ImageSelect", mCurrentSelectCaptain== shipCaptainTable.hero1);
            UIUtility.SetVisible(CaptainPageInstance.transform, "ImgFrameRight/GrpCaptain/captain2/ImageSelect", mCurrentSelectCaptain == shipCaptainTable.hero2);
            UIUtility.SetVisible(CaptainPageInstance.transform, "ImgFrameRight/GrpCaptain/captain3/ImageSelect", mCurrentSelectCaptain == shipCaptainTable.hero3);
            GameObject heroInfoGo = FindElementGo(CaptainPageInstance, "ImgFrameRight/GrpHasHero");
            GameObject noHeroGo = FindElementGo(CaptainPageInstance, "ImgFrameRight/GrpHasNoHero");

            // A fellow not in the inventory is built from its ID only to read its skill. Its panel
            // shows the skill locked, with no cost, no upgrade button and no set-captain button.
            PlayerActor heroPlayer = local.FellowInventory.GetFellow(id);

            bool equipped = heroPlayer != null;
            if(!equipped)
            {
                heroPlayer = PlayerActor.CreatePlayerActor(id);
            }
            BaseSkill heroSkill = heroPlayer.UltraSkill;

            GameObject skillGo = FindElementGo(heroInfoGo,"GrpSkill");
            GameObject skillUpConsumeGo = FindElementGo(heroInfoGo,"GrpConsume");
            Button skillUpLvButton = FindElement<Button>(heroInfoGo,"BtnSkillLevelUp");
            Button selectCaptainButton = FindElement<Button>(heroInfoGo, "BtnCaptainlActive");
            if (!equipped)
            {
                DisActiveGo(noHeroGo);
                ActiveGo(heroInfoGo);

                DisActiveGo(FindElementGo(heroInfoGo, "GrpConsume"));
                DisActiveGo(FindElementGo(heroInfoGo, "BtnSkillLevelUp"));
                DisActiveGo(FindElementGo(heroInfoGo, "BtnCaptainlActive"));

                UIUtility.FillText(skillGo.transform, "Title/SkillName", heroSkill.SkillName);
                UIUtility.FillText(skillGo.transform, "Desc/Text", heroSkill.SkillDataInfo.skillDesc);
                UIUtility.FillText(skillGo.transform, "Desc/Type", heroSkill.DamageTypeString);
                UIUtility.FillText(skillGo.transform, "Desc/Target", heroSkill.TargetNumTypeString);
                UIUtility.FillText(skillGo.transform, "Level/Text", string.Empty);
                UIUtility.FillSkill(heroSkill, this.FindElement<Image>(skillGo, "Item/Skill/Mask/ImgSkill"));
                UIUtility.SetVisible(skillGo.transform, "Item/Skill/Lock", true);
            }
            else
            {
                DisActiveGo(noHeroGo);
                ActiveGo(heroInfoGo);

                ActiveGo(FindElementGo(heroInfoGo, "GrpConsume"));
                ActiveGo(FindElementGo(heroInfoGo, "BtnSkillLevelUp"));
                ActiveGo(FindElementGo(heroInfoGo, "BtnCaptainlActive"));

                UIUtility.FillText(skillGo.transform, "Title/SkillName", heroSkill.SkillName);
                string skillDes;
                // A level-specific description from SkillDesMgr is preferred. When it is empty,
                // the static skill description is shown.
                string des = SkillDesMgr.Instance.GetSkillDes(heroSkill.Id, heroSkill.Level, out skillDes);
                UIUtility.FillText(skillGo.transform, "Desc/Text", !string.IsNullOrEmpty(des) ? des : heroSkill.SkillDataInfo.skillDesc);
                UIUtility.FillText(skillGo.transform, "Desc/Type", heroSkill.DamageTypeString);
                UIUtility.FillText(skillGo.transform, "Desc/Target", heroSkill.TargetNumTypeString);
                UIUtility.FillText(skillGo.transform, "Level/Text", heroSkill.Level.ToString());
                UIUtility.FillSkill(heroSkill, this.FindElement<Image>(skillGo, "Item/Skill/Mask/ImgSkill"));
                UIUtility.SetVisible(skillGo.transform, "Item/Skill/Lock", false);

                // Listeners are reset before adding, because this method runs again after every
                // selection and every skill-up.
                selectCaptainButton.onClick.RemoveAllListeners();
                AddButtonEventListener(selectCaptainButton, OnClickCaptainActive);

                // At max level the skill-up cost and button are hidden.
                if(heroPlayer.IsMaxSkillLevel(heroSkill.SkillSeq))
                {
                    DisActiveGo(skillUpConsumeGo);
                    DisActiveGo(skillUpLvButton.gameObject);
                    ActiveGo(FindElementGo(heroInfoGo, "Max"));
                }
                else
                {
                    ActiveGo(skillUpConsumeGo);
                    ActiveGo(skillUpLvButton.gameObject);
                    DisActiveGo(FindElementGo(heroInfoGo, "Max"));

                    skillUpLvButton.onClick.RemoveAllListeners();
                    AddButtonEventListener(skillUpLvButton, OnClickSkillLevelUp);

                    SkillUpTable.stSkillUpTableItem item;
                    // A missing skill-up config throws. The catch below logs it, leaving the panel
                    // filled only up to this point.
                    if (!DataTableMgr.Instance.TryGetSkillUpConfigItem(heroPlayer.RoleMark, heroSkill.SkillSeq, heroSkill.Level, out item))
                    {
                        throw new System.Exception(string.Format("can not found skill up config for actor {0}, skill {1}, level {2}", heroPlayer.ID, heroSkill.Id, heroSkill.Level));
                    }

                    // Three checks can each disable the button: fellow level, the first consume
                    // item (money) and the second consume item. Example: a cost of 2000 against
                    // 1500 owned shows the cost in red and greys the button.
                    bool enableSkillUp = true;
                    if (heroPlayer.Level < item.FellowLevel)
                    {
                        UIUtility.FillTextColor(skillUpConsumeGo.transform, "LblShipLevelNeedMsg", string.Format(KeywordsMgr.T("MSG_FELLOW_LEVEL_NEED"), item.FellowLevel), "#f43e35");
                        enableSkillUp = false;
                    }
                    else
                    {
                        UIUtility.FillText(skillUpConsumeGo.transform, "LblShipLevelNeedMsg", string.Empty);
                    }

                    ItemData money = item.ConsumeItem[0];
                    if (local.GetItemCount(money.ID) < money.Count)
                    {
                        UIUtility.FillTextColor(skillUpConsumeGo.transform, "GrpCost/LblNum", money.Count.ToString(), "#f43e35");

                        enableSkillUp = false;
                    }
                    else
                    {
                        UIUtility.FillText(skillUpConsumeGo.transform, "GrpCost/LblNum", money.Count.ToString());
                    }

                    ItemData cost = item.ConsumeItem[1];
                    UIUtility.FillIcon(cost.ID, this.FindElement<Image>(skillUpConsumeGo, "GrpItem/ImgItem"));
                    if (local.GetItemCount(cost.ID) < cost.Count)
                    {
                        // Shows owned over needed in red, for example "3/5", and the group opens
                        // the path finder for the missing amount.
                        UIUtility.FillTextColor(skillUpConsumeGo.transform, "GrpItem/LblAmount", local.GetItemCount(cost.ID) + "/" + cost.Count, "#f43e35");
                        UIUtility.SetVisible(skillUpConsumeGo.transform, "GrpItem/ImgPlus", true);
                        
                        UIUtility.AddButtonListenerByPath(skillUpConsumeGo, "GrpItem", delegate {
                            UITipsMgr.Instance.ShowFindPathDlg(cost.ID, cost.Count, true);
                        }, true);

                        enableSkillUp = false;
                    }
                    else
                    {
                        // With enough owned, the label shows needed over needed, for example
                        // "5/5", and the group opens the item detail.
                        UIUtility.FillTextColor(skillUpConsumeGo.transform, "GrpItem/LblAmount", cost.Count + "/" + cost.Count, string.Empty);
                        UIUtility.AddButtonListenerByPath(skillUpConsumeGo, "GrpItem", delegate
                        {
                            UIMessage.Instance.ShowDetailInfoByID(cost.ID);
                        }, true);
                        UIUtility.SetVisible(skillUpConsumeGo.transform, "GrpItem/ImgPlus", false);
                    }

                    UIUtility.SetButtonState(skillUpLvButton, enableSkillUp, enableSkillUp ? "btn_yellow" : "btn_grey");
                }   
            }
        } catch (System.Exception e)
        {
            Log.OutputException(e);
        }
    }

    private void FillCaptainPageData()
    {
        try
        {
            GameObject CaptainGo = FindElementGo(this.CaptainPageInstance, "ImgFrameRight/GrpCaptain");

            // Up to three captain slots. A slot is shown only when its table hero ID is above 0.
            var captain1 = this.FindElement<Button>(CaptainGo, "captain1");
            var captain2 = this.FindElement<Button>(CaptainGo, "captain2");
            var captain3 = this.FindElement<Button>(CaptainGo, "captain3");

            ShipCaptainsTable shipCaptainTable = DataTableMgr.Instance.GetShipCaptainsConfig(currentChooseShip.ID);
            captain1.onClick.RemoveAllListeners();
            captain2.onClick.RemoveAllListeners();
            captain3.onClick.RemoveAllListeners();
            if (shipCaptainTable.hero1 > 0)
            {
                ActiveGo(captain1.gameObject);
                UIUtility.FillImage(captain1.transform, "Mask/icon", UIUtility.LoadSprite("ui/comm/playerlib", "icon-" + shipCaptainTable.hero1), true);
                // ImageActive marks the ship's current captain. Lock shows when the fellow is not
                // owned.
                UIUtility.SetVisible(captain1.transform, "ImageActive", currentChooseShip.ActiveUltraFellowID == shipCaptainTable.hero1);
                UIUtility.SetVisible(captain1.transform, "Lock", local.FellowInventory.GetFellow(shipCaptainTable.hero1) == null);
                // Each closure captures the table, so a click selects that slot's hero ID from the
                // table as read at fill time.
                AddButtonEventListener(captain1, delegate ()
                {
                    ChangeCurrentSelectCaptain(shipCaptainTable.hero1);
                });
            }
            else
            {
                DisActiveGo(captain1.gameObject);
            }

            if (shipCaptainTable.hero2 > 0)
            {
                ActiveGo(captain2.gameObject);
                UIUtility.FillImage(captain2.transform, "Mask/icon", UIUtility.LoadSprite("ui/comm/playerlib", "icon-" + shipCaptainTable.hero2), true);
                UIUtility.SetVisible(captain2.transform, "ImageActive", currentChooseShip.ActiveUltraFellowID == shipCaptainTable.hero2);
                UIUtility.SetVisible(captain2.transform, "Lock", local.FellowInventory.GetFellow(shipCaptainTable.hero2) == null);
                AddButtonEventListener(captain2, delegate ()
                {
                    ChangeCurrentSelectCaptain(shipCaptainTable.hero2);
                });
            }
            else
            {
                DisActiveGo(captain2.gameObject);
            }

            if (shipCaptainTable.hero3 > 0)
            {
                ActiveGo(captain3.gameObject);
                UIUtility.FillImage(captain3.transform, "Mask/icon", UIUtility.LoadSprite("ui/comm/playerlib", "icon-" + shipCaptainTable.hero3), true);
                UIUtility.SetVisible(captain3.transform, "ImageActive", currentChooseShip.ActiveUltraFellowID == shipCaptainTable.hero3);
                UIUtility.SetVisible(captain3.transform, "Lock", local.FellowInventory.GetFellow(shipCaptainTable.hero3) == null);
                AddButtonEventListener(captain3, delegate ()
                {
                    ChangeCurrentSelectCaptain(shipCaptainTable.hero3);
                });
            }
            else
            {
                DisActiveGo(captain3.gameObject);
            }

            // The first selection is the ship's current captain, or hero1 when the ship has none
            // (ID 0).
            mCurrentSelectCaptain = currentChooseShip.ActiveUltraFellowID;
            if(mCurrentSelectCaptain == 0)
            {
                mCurrentSelectCaptain = shipCaptainTable.hero1;
            }
            ChangeCurrentSelectCaptain(mCurrentSelectCaptain);
        } catch (System.Exception e)
        {
            Log.OutputException(e);
        }
    }

    private void OnClickCaptainActive()
    {
        // The reply event EID_SHIP_CAPTAIN_SET reaches OnShipCaptainSet, which updates the active
        // marks.
        local.Ship.RequestSetShipCaptain(currentChooseShip.ShipID, mCurrentSelectCaptain);
    }

    private void OnClickSkillLevelUp()
    {
        PlayerActor player = local.FellowInventory.GetFellow(mCurrentSelectCaptain);
        if(player != null)
        {
            // Sent only for an owned fellow. The SkillLevelUp event that follows refills the panel
            // through OnSkillUpRefresh.
            player.RequestSkillUp(new int[] { 0, 0, 0, 1 });
        }
    }

    private void OnShipCaptainSet(CoreEvent evt)
    {
        try
        {
            // Updates only the three ImageActive marks from the ship's ActiveUltraFellowID.
            // Selection and skill data stay as they are.
            GameObject captain1 = this.FindElementGo(CaptainPageInstance, "ImgFrameRight/GrpCaptain/captain1");
            GameObject captain2 = this.FindElementGo(CaptainPageInstance, "ImgFrameRight/GrpCaptain/captain2");
            GameObject captain3 = this.FindElementGo(CaptainPageInstance, "ImgFrameRight/GrpCaptain/captain3");
            ShipCaptainsTable shipCaptainTable = DataTableMgr.Instance.GetShipCaptainsConfig(currentChooseShip.ID);
            UIUtility.SetVisible(captain1.transform, "ImageActive", currentChooseShip.ActiveUltraFellowID == shipCaptainTable.hero1);
            UIUtility.SetVisible(captain2.transform, "ImageActive", currentChooseShip.ActiveUltraFellowID == shipCaptainTable.hero2);
            UIUtility.SetVisible(captain3.transform, "ImageActive", currentChooseShip.ActiveUltraFellowID == shipCaptainTable.hero3);
        }
        catch(System.Exception e)
        {
            Log.OutputException(e);
        }  
    }

    private void OnSkillUpRefresh(CoreEvent evt)
    {
        ChangeCurrentSelectCaptain(mCurrentSelectCaptain);
    }
       
    #endregion

    private void FillInfoPageData()
    {
        GameObject grpRight = FindElementGo(InfoPageInstance, "ImgFrameRight");
        GameObject grpUnlock = FindElementGo(grpRight, "UnLock");
        GameObject grpLevelUp = FindElementGo(grpRight, "LevelUp");
        GameObject grpMax = FindElementGo(grpRight, "Max");
        // Level is shown against a fixed cap of 30, for example "12/30". The Max panel below uses
        // the same 30.
        UIUtility.FillText(grpRight.transform, "LblLevel", currentChooseShip.ShipLevel + "/" + 30);
        if (!currentChooseShip.IsUnLock)
        {
            ActiveGo(grpUnlock);
            DisActiveGo(grpLevelUp);
            DisActiveGo(grpMax);
            UnLockType unLockType = currentChooseShip.unLockType;
            Slider slider = FindElement<Slider>(grpUnlock, "SliderFellowStone");
            Text conditionText = FindElement<Text>(grpUnlock, "Text");
            // Consume-type unlocks show progress on the first condition item. Example: 6 owned of
            // 10 needed fills the slider to 0.6 and shows "6/10".
            if (unLockType == UnLockType.consumeType)
            {
                DisActiveGo(conditionText.gameObject);
                List<ConditionItemParam> conditionItem = currentChooseShip.ConditionItems;
                if (conditionItem.Count > 0)
                {
                    int itemCount = local.Inventory.GetItemQuantity(conditionItem[0].itemId);
                    FillSlider(slider, (float)itemCount / (float)conditionItem[0].itemNum);
                    FillText(FindElement<Text>(slider.gameObject, "Amount"), itemCount + "/" + conditionItem[0].itemNum);
                    ActiveGo(slider.gameObject);


                    VirtualItem itemData = VirtualItem.Creator(conditionItem[0].itemId);
                    Button btnPlus = FindElement<Button>(grpUnlock, "SliderFellowStone/BtnPlus");
                    if (btnPlus != null)
                    {
                        ActiveGo(btnPlus.gameObject);
                        RemoveAllButtonListeners(btnPlus);
                        AddButtonEventListener(btnPlus, OnClickShowPath, itemData);
                    }
                    // When the ship can be unlocked, a yellow button sends the unlock request.
                    // Otherwise the button reads as "get fragment" and opens the path finder for
                    // the condition item.
                    if (currentChooseShip.CanUnLock)
                    {
                        Button btn = FindElement<Button>(grpUnlock, "BtnRefine");
                        FillText(FindElement<Text>(btn.gameObject, "Text"), KeywordsMgr.T("MSG_SHIP_TO_UNLOCK"));
                        btn.image.sprite = ResMgr.Instance.LoadSprite("res/atlas_newcommon", "btn_yellow");
                        RemoveAllButtonListeners(btn);
                        AddButtonEventListener(btn, OnClickUnLockButton);
                        ActiveGo(btn.gameObject);
                    }
                    else
                    {
                        Button btn = FindElement<Button>(grpUnlock, "BtnRefine");
                        FillText(FindElement<Text>(btn.gameObject, "Text"), KeywordsMgr.T("MSG_GET_FRAGMENT"));
                        btn.image.sprite = ResMgr.Instance.LoadSprite("res/atlas_newcommon", "btn_normal");
                        RemoveAllButtonListeners(btn);
                        AddButtonEventListener(btn, OnClickShowPath, itemData);
                        ActiveGo(btn.gameObject);
                    }
                }
            }
            else
            {
                // Other unlock types show the condition text. The button animates and unlocks only
                // when the condition is met; otherwise it is grey with no transition and no
                // listener.
                FillText(conditionText, currentChooseShip.UnLockConditon);
                ActiveGo(conditionText.gameObject);
                DisActiveGo(slider.gameObject);
                if (currentChooseShip.CanUnLock)
                {
                    Button btn = FindElement<Button>(grpUnlock, "BtnRefine");
                    btn.transition = Selectable.Transition.Animation;
                    btn.image.sprite = ResMgr.Instance.LoadSprite("res/atlas_newcommon", "btn_yellow");
                    RemoveAllButtonListeners(btn);
                    AddButtonEventListener(btn, OnClickUnLockButton);
                    ActiveGo(btn.gameObject);
                }
                else
                {
                    Button btn = FindElement<Button>(grpUnlock, "BtnRefine");
                    btn.transition = Selectable.Transition.None;
                    btn.image.sprite = ResMgr.Instance.LoadSprite("res/atlas_newcommon", "btn_grey");
                    RemoveAllButtonListeners(btn);
                    ActiveGo(btn.gameObject);
                }
            }
            EventMgr.Instance.DispatchEvent(new CoreEvent(EventID.ResAPISuccess, 0));
        }
        else
        {
            DisActiveGo(grpUnlock);
            ActiveGo(grpLevelUp);

            Button btnUp = FindElement<Button>(grpLevelUp, "BtnUp");
            Button btnGet = FindElement<Button>(grpLevelUp, "BtnGet");
            Slider slider = FindElement<Slider>(grpLevelUp, "SliderFellowStone");
            // SoulMax is the item cost of the next star. The up button appears when enough is
            // owned; otherwise the get button opens the path finder.
            if (currentChooseShip.SoulMax != null)
            {
                int itemCount = local.Inventory.GetItemQuantity(currentChooseShip.SoulMax.ID);
                FillSlider(slider, (float)itemCount / (float)currentChooseShip.SoulMax.Count);
                FillText(FindElement<Text>(slider.gameObject, "Amount"), itemCount + "/" + currentChooseShip.SoulMax.Count);
                Button btnPlus = FindElement<Button>(grpLevelUp, "SliderFellowStone/BtnPlus");
                if (btnPlus != null)
                {
                    ActiveGo(btnPlus.gameObject);
                    RemoveAllButtonListeners(btnPlus);
                    AddButtonEventListener(btnPlus, OnClickShowPath, currentChooseShip.SoulMax);
                }
                if (itemCount >= currentChooseShip.SoulMax.Count)
                {
                    ActiveGo(btnUp.gameObject);
                    btnUp.onClick.RemoveAllListeners();
                    AddButtonEventListener(btnUp, OnClickLevelUp);
                    DisActiveGo(btnGet.gameObject);
                }
                else
                {
                    DisActiveGo(btnUp.gameObject);
                    ActiveGo(btnGet.gameObject);
                    btnGet.onClick.RemoveAllListeners();
                    AddButtonEventListener(btnGet, OnClickShowPath, currentChooseShip.SoulMax);
                }
            }

            // At level 30 the Max panel replaces the level-up group, whatever the slider above
            // showed.
            if (currentChooseShip.ShipLevel == 30)
            {
                DisActiveGo(grpLevelUp);
                ActiveGo(grpMax);
            }
            else
            {
                ActiveGo(grpLevelUp);
                DisActiveGo(grpMax);
            }
            EventMgr.Instance.DispatchEvent(new CoreEvent(EventID.ResAPISuccess, 0));
        }
        // The attribute list is filled for both locked and unlocked ships.
        FillShipAtt();
        ActiveGo(InfoPageInstance);
    }

    /// <summary>
    /// 零件界面数据
    /// </summary>
    private void FillPartsPageData()
    {
        // Nothing is filled until a part has been chosen.
        if (currentChooseShipParts == null)
        {
            return;
        }
        //渲染左侧零件
        for (int i = 0; i < shipPartsObjects.Count; i++)
        {
            GameObject go = shipPartsObjects[i];
            if (go != null)
            {
                Button btn = go.GetComponent<Button>();
                string name = btn.name;
                if (name == currentChooseShipParts.ID.ToString())
                {
                    ActiveGo(FindElementGo(go, "ImgSelect"));
                }
                else
                {
                    DisActiveGo(FindElementGo(go, "ImgSelect"));
                }
                // A part's red point shows only when its items are enough, its level is below the
                // ship's part level cap, and the ship is the active one.
                ShipPartItem part = currentChooseShip.FindShipPartByID(int.Parse(name));
                if (part != null)
                {
                    Image imgFrame = FindElement<Image>(go, "ImgFrame");
                    GameObject redPointGo = FindElementGo(go, "redpoint");
                    if (redPointGo == null)
                    {
                        redPointGo = UIGameObjectPool.FetchGameObject(mRedPoint, go.transform);
                        redPointGo.name = "redpoint";
                    }
                    RectTransform frameTransform = imgFrame.gameObject.GetComponent<RectTransform>();
                    RectTransform rect = redPointGo.transform.GetComponent<RectTransform>();
                    rect.localScale = Vector3.one;
                    // Places the red point at the frame's top-right corner, at half the width and
                    // half the height from the centre, then adds the ERD_SHIP_UNLOCK offset from
                    // RedPointMgr.
                    rect.localPosition = new Vector3(frameTransform.rect.width / 2, frameTransform.rect.height / 2) +
                                         RedPointMgr.Instance.GetRedPointPositon(ERedPointIDs.ERD_SHIP_UNLOCK);

                    if (part.ItemEnoughForLevelUp() && part.ShipPartLevel < currentChooseShip.PartLevelMax && currentChooseShip.IsAction)
                    {
                        ActiveGo(redPointGo);
                    }
                    else
                    {
                        DisActiveGo(redPointGo);
                    }
                }
            }
        }

        #region 战舰红点

        // Refreshes the RedPointMgr red point on the chosen ship's list item, found by its button
        // name.
        if (currentChooseShip.IsUnLock)
        {
            //找到选中的按钮
            for (int i = 0; i < mShipItems.Length; i++)
            {
                GameObject go = mShipItems[i];
                if (go != null)
                {
                    Button btn = go.GetComponent<Button>();
                    if (btn.name == currentChooseShip.ID.ToString())
                    {
                        //有红点就添加
                        Image imgFrame = FindElement<Image>(go, "ImgShip/ImgFrame");
                        RectTransform frameTransform = imgFrame.gameObject.GetComponent<RectTransform>();
                        RedPointMgr.Instance.AddRedPoint(go, frameTransform, ERedPointIDs.ERD_SHIP_ITEM,
                            currentChooseShip.ShipID);
                        break;
                    }
                }
            }
        }
        #endregion

        //渲染右侧零件图标
        Image icon = FindElement<Image>(PartsPageInstance, "ImgFrameRight/Item/ImgIcon");
        Image frameBg = FindElement<Image>(PartsPageInstance, "ImgFrameRight/Item/ImgFrame");

        UIUtility.FillIcon(currentChooseShipParts, icon);
        // Frame quality is (Quality + 1) / 2 with integer division. For example, 3 and 4 both give
        // 2, and 5 gives 3.
        UIUtility.FillFrameByQuality((currentChooseShipParts.Quality +1)/2, frameBg);

        Text textLv = FindElement<Text>(PartsPageInstance, "ImgFrameRight/LblLv");
        FillText(textLv, "LV." + currentChooseShipParts.ShipPartLevel);


        Text textPartName = FindElement<Text>(PartsPageInstance, "ImgFrameRight/LblName");
        FillText(textPartName, currentChooseShipParts.Name);

        Text textPartDes = FindElement<Text>(PartsPageInstance, "ImgFrameRight/LblProperty");
        FillText(textPartDes, KeywordsMgr.T("MSG_ALL_FELLOW") + currentChooseShipParts.Des);
        Button btnUpLv = FindElement<Button>(PartsPageInstance, "ImgFrameRight/BtnGo");
        GameObject costGo = FindElementGo(PartsPageInstance, "ImgFrameRight/GrpCost");
        GameObject simgFrameRight = FindElementGo(PartsPageInstance, "ImgFrameRight/Max");

        // At the part level cap, the button and costs are hidden, the Max marker shows, and the
        // cost slots below are not refilled.
        if (currentChooseShipParts.ShipPartLevel >= currentChooseShip.PartLevelMax)
        {
            DisActiveGo(btnUpLv.gameObject);
            DisActiveGo(costGo);
            ActiveGo(simgFrameRight);
            return;
        }
        ActiveGo(btnUpLv.gameObject);
        ActiveGo(costGo);
        DisActiveGo(simgFrameRight);

        // Cost0 is the level-up item. When short, the plus icon shows and a click opens the path
        // finder; otherwise a click shows item info.
        if (currentChooseShipParts.NeedLevelUpFame != null)
        {
            ItemData item = currentChooseShipParts.NeedLevelUpFame;
            VirtualItem itemNormal = VirtualItem.Creator(item.ID, item.Type, item.Count);
            Image img = FindElement<Image>(PartsPageInstance, "ImgFrameRight/GrpCost/Cost0/ImgIcon");
            Image fm = FindElement<Image>(PartsPageInstance, "ImgFrameRight/GrpCost/Cost0/ImgFrame");
            UIUtility.FillIcon(itemNormal, img);
            UIUtility.FillFrame(itemNormal, fm);
            Button btnBtn = FindElement<Button>(PartsPageInstance, "ImgFrameRight/GrpCost/Cost0");
            RemoveAllButtonListeners(btnBtn);
            Image btnImg = FindElement<Image>(PartsPageInstance, "ImgFrameRight/GrpCost/Cost0/ImgPlus");
            int itemCount = local.Inventory.GetItemQuantity(itemNormal.ID);
            if (itemCount < itemNormal.Count)
            {
                ActiveGo(btnImg.gameObject);
                AddButtonEventListener(btnBtn, OnClickShowPath, itemNormal);
            }
            else
            {
                DisActiveGo(btnImg.gameObject);
                AddButtonEventListener(btnBtn, b =>
                                                      {
                                                          OnCilckShowItemInfo(b, itemNormal.ID);
                                                      });
            }
            Text txt = FindElement<Text>(PartsPageInstance, "ImgFrameRight/GrpCost/Cost0/Amount");
            UIUtility.FillItemCostTextFormat(txt, itemNormal.Count, itemCount);
        }

        bool extension = false;
        // Cost1 appears only when the part has an extension cost. In that case the button text
        // reads as extension instead of level-up.
        if (currentChooseShipParts.ExtensionCost.Count > 0)
        {
            extension = true;
            ItemData item = currentChooseShipParts.ExtensionCost[0];
            VirtualItem itemEx = VirtualItem.Creator(item.ID, item.Type, item.Count);
            Image img = FindElement<Image>(PartsPageInstance, "ImgFrameRight/GrpCost/Cost1/ImgIcon");
            Image fm = FindElement<Image>(PartsPageInstance, "ImgFrameRight/GrpCost/Cost1/ImgFrame");
            Text amountText = FindElement<Text>(PartsPageInstance, "ImgFrameRight/GrpCost/Cost1/Amount");
            Button btn = FindElement<Button>(PartsPageInstance, "ImgFrameRight/GrpCost/Cost1");
            RemoveAllButtonListeners(btn);
            Image btnImg = FindElement<Image>(PartsPageInstance, "ImgFrameRight/GrpCost/Cost1/ImgPlus");
            UIUtility.FillIcon(itemEx, img);
            UIUtility.FillFrame(itemEx, fm);
            int itemCount = local.Inventory.GetItemQuantity(itemEx.ID);
            if (itemCount < itemEx.Count)
            {
                ActiveGo(btnImg.gameObject); 
                AddButtonEventListener(btn, OnClickShowPath, itemEx);
            }
            else
            {
                DisActiveGo(btnImg.gameObject);
                AddButtonEventListener(btn, b =>
                {
                    OnCilckShowItemInfo(b, itemEx.ID);
                });
            }
            UIUtility.FillItemCostTextFormat(amountText, itemEx.Count, itemCount);
            ActiveGo(FindElementGo(PartsPageInstance, "ImgFrameRight/GrpCost/Cost1"));
        }
        else
        {
            DisActiveGo(FindElementGo(PartsPageInstance, "ImgFrameRight/GrpCost/Cost1"));
        }
        if (btnUpLv != null)
        {
            // Only the label is set here. The upgrade listener itself is added per row in
            // InitPartsPage.
            RemoveAllButtonListeners(btnUpLv);
            if (extension)
            {                
                FillText(FindElement<Text>(btnUpLv.gameObject, "Text"), KeywordsMgr.T("MSG_SHIP_EXTENSION"));
            }
            else
            {
                FillText(FindElement<Text>(btnUpLv.gameObject, "Text"), KeywordsMgr.T("MSG_SHIP_TO_LEVEL_UP"));
            }
        }
    }

    private void RefreshPartsRedPoint()
    {
    }

    private void CleanPartsObjects()
    {
        try
        {
            // Returns each part button to UIGameObjectPool under the "GrpPart/Item" template after
            // removing its listeners.
            if (shipPartsObjects.Count <= 0)
            {
                return;
            }
            GameObject mPartGameObject = FindElementGo(PartsPageInstance, "GrpPart/Item");
            for (int i = 0; i < shipPartsObjects.Count; i++)
            {
                GameObject go = shipPartsObjects[i];
                if (go != null)
                {
                    Button btn = go.GetComponent<Button>();
                    RemoveAllButtonListeners(btn);
                    UIGameObjectPool.GarbageGameObject(mPartGameObject, go);
                }
            }
            shipPartsObjects.Clear();
        }
        catch (Exception e)
        {
            Log.d("CleanPartsObjects Exception, {0}", e.Message);
        }
    }

    /// <summary>
    /// 初始化战舰零件界面游戏对象
    /// </summary>
    private void InitPartsPage()
    {
        // Effects are created on the template before cloning, so every pooled row carries them.
        // Rows are fetched until there are 4, then the template is hidden.
        if (PartsGoList.Count < MaxPartsNumber)
        {
            GameObject GrpPartsGo = this.FindElementGo(this.PartsPageInstance, "ImgFrameRight/Scroll/List/GrpPart");
            if (GrpPartsGo == null)
            {
                return;
            }

            GameObject partsGo = FindElementGo(GrpPartsGo, "Item");
            if (partsGo != null)
            {
                this.PartsPageEffectCfg.CreateEffect("EFX_ship_levelup_prefab", partsGo.transform, SortingOrder + 1);
                this.PartsPageEffectCfg.CreateEffect("EFX_Nunres_open_3_prefab", partsGo.transform, SortingOrder + 1);
            }

            DisActiveGo(GrpPartsGo);
            while (PartsGoList.Count < MaxPartsNumber)
            {
                PartsGoList.Add(UIGameObjectPool.FetchGameObject(GrpPartsGo));
            }
        }
        // Every row is hidden first, and only rows for existing parts are shown again.
        foreach (GameObject go in PartsGoList)
        {
            DisActiveGo(go);
        }
        // A locked ship shows only the Lock panel. No rows are filled.
        if (!currentChooseShip.IsUnLock)
        {
            DisActiveGo(FindElementGo(PartsPageInstance, "ImgFrameRight"));
            ActiveGo(FindElementGo(PartsPageInstance, "Lock"));
            return;
        }
        ActiveGo(FindElementGo(PartsPageInstance, "ImgFrameRight"));
        DisActiveGo(FindElementGo(PartsPageInstance, "Lock"));

        List<ShipPartItem> parts = currentChooseShip.ShipParts;
        for (int i = 0; i < parts.Count; i++)
        {
            GameObject go = PartsGoList[i];
            if (go != null)
            {
                ShipPartItem item = parts[i];

                // The header level is rewritten for each part, so it ends up showing the last
                // part's max level.
                FillText(FindElement<Text>(PartsPageInstance, "ImgFrameRight/Level"), string.Format("LV.{0}", item.mMaxLevel));
                UIUtility.FillIcon(item, this.FindElement<Image>(go, "Item/ImgIcon"));
                UIUtility.FillFrameByQuality((item.Quality + 1) / 2, this.FindElement<Image>(go, "Item/ImgFrame"));
                FillText(FindElement<Text>(go, "LblName"), currentChooseShip.ShipParts[i].Name);
                FillText(FindElement<Text>(go, "LblProperty"), currentChooseShip.ShipParts[i].Des);

                GameObject unlockGo = FindElementGo(go, "Unlock");
                GameObject lockGo = FindElementGo(go, "Lock");
                GameObject maxGo = FindElementGo(go, "Max");
                // The tutorial button component is enabled only on the first row.
                if(i == 0)
                {
                    FindElementGo(unlockGo, "BtnGo").GetComponent<TutorialButton>().enabled = true;
                }
                else
                {
                    FindElementGo(unlockGo, "BtnGo").GetComponent<TutorialButton>().enabled = false;
                }

                // A part at its max level shows the Max group with its current level instead of
                // costs.
                if (item.ShipPartLevel >= item.mMaxLevel)
                {
                    FillText(FindElement<Text>(maxGo, "LblLv"), string.Format("Lv.{0}", item.ShipPartLevel));
                    ActiveGo(maxGo);
                    DisActiveGo(unlockGo);
                    DisActiveGo(lockGo);
                }
                else
                {
                    FillText(FindElement<Text>(unlockGo, "LblLv"), string.Format("Lv.{0}", item.ShipPartLevel));
                    ItemData need;
                    // An extension uses the first extension cost; a plain level-up uses
                    // NeedLevelUpFame. With no cost the method returns, and later rows stay
                    // hidden.
                    bool extension = item.IsExtension();
                    if (extension)
                    {
                        need = item.ExtensionCost[0];
                    }
                    else
                    {
                        need = item.NeedLevelUpFame;
                    }
                    if (need == null)
                    {
                        return;
                    }
                    GameObject nextLevelGo = FindElementGo(unlockGo, "GrpCost");
                    string iconName = string.Empty;
                    // Chooses the cost icon by material item ID. Any other ID leaves the icon name
                    // empty.
                    if (need.ID == (int)EItemID.ShipMaterial)
                    {
                        iconName = "icon_ship";
                    }
                    else if (need.ID == (int)EItemID.ShipMaterial1)
                    {
                        iconName = "icon_ship02";
                    }
                    else if (need.ID == (int)EItemID.ShipMaterial2)
                    {
                        iconName = "icon_ship03";
                    }
                    FindElement<Image>(nextLevelGo, "Image").sprite = ResMgr.Instance.LoadSprite("res/atlas_common", iconName);

                    int count = local.Inventory.GetItemQuantity(need.ID);
                    // When short, the count is red and the cost group becomes a button, added if
                    // missing, that opens the path finder. With enough owned, an existing button
                    // is made non-interactive.
                    if (count < need.Count)
                    {
                        FillText(FindElement<Text>(nextLevelGo, "LblNum"), string.Format("<color={0}>{1}</color>", ColorInfo.red, need.Count));
                        nextLevelGo.GetComponent<Image>().raycastTarget = true;
                        Button btn = nextLevelGo.GetComponent<Button>(); 
                        if(btn == null)
                        {
                            btn = nextLevelGo.AddComponent<Button>();
                        }
                        btn.interactable = true;
                        RemoveAllButtonListeners(btn);
                        AddButtonEventListener(btn, OnClickShowPath, need);
                    }
                    else
                    {
                        FillText(FindElement<Text>(nextLevelGo, "LblNum"), string.Format("<color={0}>{1}</color>", "#FFFFFFFF", need.Count));
                        Button btn = nextLevelGo.GetComponent<Button>();
                        if(btn != null)
                        {
                            btn.interactable = false;
                        }
                    }
                    Button btnPartsLevelUp = FindElement<Button>(unlockGo, "BtnGo");
                    RemoveAllButtonListeners(btnPartsLevelUp);
                    // The button parameter is {part ID, row index}. OnClickPartsLevelUpButton
                    // unpacks it in that order.
                    AddButtonEventListener(btnPartsLevelUp, OnClickPartsLevelUpButton, new object[]{item.ID, i });
                    if (extension)
                    {
                        FillText(FindElement<Text>(btnPartsLevelUp.gameObject, "Text"), KeywordsMgr.T("MSG_SHIP_EXTENSION"));
                    }
                    else
                    {
                        FillText(FindElement<Text>(btnPartsLevelUp.gameObject, "Text"), KeywordsMgr.T("MSG_SHIP_TO_LEVEL_UP"));
                    }
                    ActiveGo(unlockGo);
                    DisActiveGo(maxGo);
                    DisActiveGo(lockGo);
                }
                ActiveGo(go);
            }
        }
    }

    private void InitPartLevelPart(GameObject go)
    {
        PartsPageInstance = go;
        if (currentChooseShip == null)
        {
            // With no ship chosen, falls back to the first unlocked ship. InitShipInfoPart falls
            // back to the first of all ships.
            FillMainPageData(local.Ship.UnlockShips[0].ID);
        }
        else
        {
            FillMainPageData(currentChooseShip.ID);
        }
    }

    private void InitShipInfoPart(GameObject go)
    {
        InfoPageInstance = go;
        if (currentChooseShip == null)
        {
            FillMainPageData(local.Ship.AllShips[0].ID);
        }
        else
        {
            FillMainPageData(currentChooseShip.ID);
        }
    }

    /// <summary>
    /// 设置toggle是否可选
    /// </summary>
    /// <param name="tabsEnabled"></param>
    void SetToggle(bool tabsEnabled)
    {
        // Enables or disables the Toggle components of Tab0 and Tab1 only.
        for (int i = 0; i < TabCount; i++)
        {
            Toggle tabItem = this.FindElement<Toggle>(this.MainPageInstance, "GrpRight/TabAll/Tab" + i);
            if (tabItem != null)
            {
                tabItem.enabled = tabsEnabled;
            }
        }
    }

    void CleanContent()
    {
        // Returns list items to the pool under the mShipInstance template. Listeners are removed
        // first so a reused item does not keep old click handlers.
        if (mShipItems == null || mShipItems.Length == 0)
        {
            return;
        }
        for (int i = 0; i < mShipItems.Length; i++)
        {
            GameObject go = mShipItems[i];
            if (go == null)
            { continue; }
            Button btn = go.GetComponent<Button>();
            RemoveAllButtonListeners(btn);
            UIGameObjectPool.GarbageGameObject(mShipInstance, go);
        }
        mShipItems = null;
    }

    void FillShipContent()
    {
        // Rebuilds the list from all ships, locked included, then resets the scroll mask.
        CleanContent();
        List<ShipItem> shipItems = local.Ship.AllShips;
        if (shipItems != null)
        {
            mShipItems = FillShipItem(shipItems);
        }
        MaskUI btn = FindElement<MaskUI>(MainPageInstance, "ImgFrame/ScrollRectContent");
        btn.Reset();
    }

    void FillShipPartContent()
    {
        // Rebuilds the list from unlocked ships only, which changes the positions that
        // FillMainPageData assumes.
        CleanContent();
        List<ShipItem> shipItems = local.Ship.UnlockShips;
        if (shipItems != null)
        {
            mShipItems = FillShipItem(shipItems);
        }
    }
    #region ShowAnimator
    /// <summary>
    /// Enables the entry animators of the top menu, the left frame and the right group. FillContent
    /// invokes this 0.1 seconds after showing the page.
    /// </summary>
    void ShowAnimator()
    {
        Animator anim = FindElement<Animator>(MainPageInstance, "TopMenu");
        if (anim != null)
        {
            anim.enabled = true;
        }
        Animator anim1 = FindElement<Animator>(MainPageInstance, "ImgFrame");
        if (anim1 != null)
        {
            anim1.enabled = true;
        }
        Animator anim2 = FindElement<Animator>(MainPageInstance, "GrpRight");
        if (anim2 != null)
        {
            anim2.enabled = true;
        }
    }
    #endregion ShowAnimator

    GameObject[] FillShipItem(List<ShipItem> shipItems)
    {
        // Assigns the field as well as returning the array, so mShipItems is already set while the
        // items are being filled.
        mShipItems = new GameObject[shipItems.Count];
        for (int i = 0; i < shipItems.Count; i++)
        {
            GameObject go = UIGameObjectPool.FetchGameObject(mShipInstance);
            // The Button shares this GameObject, so the rename further down replaces this name
            // with the ship ID. Click handlers and ClickCurrentChooseShip find ships by that ID.
            go.name = mShipInstance.name + i;
            mShipItems[i] = go;
            GameObject ScrollRectContent = FindElementGo(MainPageInstance, "ImgFrame/ScrollRectContent/GridContent");
            go.transform.SetParent(ScrollRectContent.transform);
            Image imgShip = FindElement<Image>(go, "ImgShip");
            Image imgShipFrame = FindElement<Image>(go, "ImgShip/ImgFrame");
            UIUtility.FillIcon(shipItems[i], imgShip);
            UIUtility.FillFrame(shipItems[i], imgShipFrame);

            #region Fill Star Number
            UIUtility.FillStarLevel(FindElementGo(go, "ImgShip/GrpStar"), shipItems[i].ShipLevel, 6);
            #endregion

            GameObject bar = FindElementGo(go, "ImgShip/ImgBar");
            // ImgBar marks the active ship.
            if (shipItems[i].IsAction)
            {
                ActiveGo(bar);
            }
            else
            {
                DisActiveGo(bar);
            }

            Button btn = go.GetComponent<Button>();
            btn.name = shipItems[i].ID.ToString();
            AddButtonEventListener(btn, OnClickChooseShipButton);
            if (!shipItems[i].IsUnLock)
            {
                // Locked ships are drawn with the grey material. Unlocked ones clear the material
                // back to the default.
                imgShip.material = mGreyMaterial;
                imgShipFrame.material = mGreyMaterial;
            }
            else
            {
                imgShip.material = null;
                imgShipFrame.material = null;
            }
            go.SetActive(true);

            //计算红点位置，添加红点
            RectTransform frameTransform = imgShipFrame.gameObject.GetComponent<RectTransform>();
            // Unlocked ships use RedPointMgr's ship-item red point. Locked ones use a pooled copy
            // of the template shown when ERD_SHIP_UNLOCK is set for the ship ID.
            if (shipItems[i].IsUnLock)
            {
                RedPointMgr.Instance.AddRedPoint(go, frameTransform, ERedPointIDs.ERD_SHIP_ITEM, shipItems[i].ShipID);
            }
            else
            {
                if (mRedPoint != null)
                {
                    GameObject redPointGo = FindElementGo(go, "redpoint");
                    if (redPointGo == null)
                    {
                        redPointGo = UIGameObjectPool.FetchGameObject(mRedPoint, go.transform);
                        redPointGo.name = "redpoint";
                    }
                    RectTransform rect = redPointGo.transform.GetComponent<RectTransform>();
                    rect.localScale = Vector3.one;
                    rect.localPosition =
                        new Vector3(frameTransform.rect.width / 2, frameTransform.rect.height / 2) + RedPointMgr.Instance.GetRedPointPositon(ERedPointIDs.ERD_SHIP_UNLOCK);

                    if (RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_SHIP_UNLOCK, shipItems[i].ID))
                    {
                        ActiveGo(redPointGo);
                    }
                    else
                    {
                        DisActiveGo(redPointGo);
                    }
                }
            }
        }
        return mShipItems;
    }

    #region Click event
    void OnClickChooseShipButton(Button btn)
    {
        // Resumes the rotation and resets the zoom before switching ships.
        ResumeAnimation();
        RevertRotateCameraFov();
        int shipID = int.Parse(btn.name);
        for (int i = 0; i < local.Ship.AllShips.Count; i++)
        {
            if (local.Ship.AllShips[i].ID == shipID)
            {
                currentChooseShip = local.Ship.AllShips[i];
                break;
            }
        }
        FillMainPageData(shipID);
        // Requests the last sub-page again so it refills for the new ship. Before any tab has been
        // chosen, resLoading matches no page and nothing loads.
        LoadRes(resLoading);
        // Same handle logic as InitScene. When a load is already running, only the wind animation
        // restarts, and the running coroutine continues with the ship it started with.
        if (mLoadAvartar == null)
        {
            mLoadAvartar = StartCoroutine(LoadAvatar());
            if (!IsLoadingAvatar)
            { mLoadAvartar = null; }
        }
        else
        {
            WindAnimation.enabled = false;
            WindAnimation.enabled = true;
        }
    }

    void ClickCurrentChooseShip()
    {
        // Replays a click on the chosen ship's item after the list is rebuilt, refreshing main
        // data, the sub-page and the avatar.
        for (int i = 0; i < mShipItems.Length; i++)
        {
            GameObject go = mShipItems[i];
            if (go != null)
            {
                Button btn = go.GetComponent<Button>();
                if (btn.name == currentChooseShip.ID.ToString())
                {
                    OnClickChooseShipButton(btn);
                    break;
                }
            }
        }
    }
    #endregion

    void RefreshPartsButtonRedPoint()
    {
        if (SwitchToPartsPageButton != null)
        {
            RectTransform rect = SwitchToPartsPageButton.GetComponent<RectTransform>();
            if (rect != null)
            {
                RedPointMgr.Instance.AddRedPoint(SwitchToPartsPageButton.gameObject, rect, ERedPointIDs.ERD_SHIP_PART_STRENGTH, currentChooseShip.ShipID);
            }
        }
    }

    void FillTabRedPoint()
    {
        // Tab red points are keyed by the ship's ShipID: ship level-up on Tab0 and part
        // strengthening on Tab1.
        GameObject tabInfoGo = FindElementGo(MainPageInstance, "GrpRight/TabAll/Tab0");
        RectTransform tabRect = FindElementGo(tabInfoGo, "Background").GetComponent<RectTransform>();
        RedPointMgr.Instance.AddRedPoint(tabInfoGo, tabRect, ERedPointIDs.ERD_SHIP_LEVEL_UP, currentChooseShip.ShipID);
        GameObject tabPartsGo = FindElementGo(MainPageInstance, "GrpRight/TabAll/Tab1");
        RectTransform partsTabRect = FindElementGo(tabPartsGo, "Background").GetComponent<RectTransform>();
        RedPointMgr.Instance.AddRedPoint(tabPartsGo, partsTabRect, ERedPointIDs.ERD_SHIP_PART_STRENGTH, currentChooseShip.ShipID);
    }

    void RefreshCurrentShipRedPoint()
    {
        FillTabRedPoint();

        List<ShipItem> shipItems = local.Ship.AllShips;
        GameObject btn = null;
        // Finds the list item at the chosen ship's position in AllShips and refreshes only that
        // item's red point.
        for (int i = 0; i < shipItems.Count; i++)
        {
            if (shipItems[i].ID == currentChooseShip.ID)
            {
                btn = mShipItems[i];
                break;
            }
        }
        if (btn == null)
        {
            return;
        }
        Image imgShipFrame = FindElement<Image>(btn, "ImgShip/ImgFrame");
        RectTransform frameTransform = imgShipFrame.gameObject.GetComponent<RectTransform>();
        if (currentChooseShip.IsUnLock)
        {
            RedPointMgr.Instance.AddRedPoint(btn, frameTransform, ERedPointIDs.ERD_SHIP_ITEM, currentChooseShip.ShipID);
        }
        else
        {
            if (mRedPoint != null)
            {
                GameObject redPointGo = FindElementGo(btn, "redpoint");
                if (redPointGo == null)
                {
                    redPointGo = UIGameObjectPool.FetchGameObject(mRedPoint, btn.transform);
                    redPointGo.name = "redpoint";
                }
                RectTransform rect = redPointGo.transform.GetComponent<RectTransform>();
                rect.localScale = Vector3.one;
                rect.localPosition =
                    new Vector3(frameTransform.rect.width / 2, frameTransform.rect.height / 2) +
                        RedPointMgr.Instance.GetRedPointPositon(ERedPointIDs.ERD_SHIP_UNLOCK);

                if (RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_SHIP_UNLOCK, currentChooseShip.ID))
                {
                    ActiveGo(redPointGo);
                }
                else
                {
                    DisActiveGo(redPointGo);
                }
            }
        }
    }

    void OnClickPartsLevelUpButton(object p)
    {
        float time = Time.time;
        // Throttle: a click within 0.5 seconds of the last accepted one is ignored. Example:
        // accepted at 10.0, then 10.4 is ignored and 10.6 is accepted.
        if (time - mLastClickLevelUpPartTime <= 0.5f)
        {
            return;
        }
        mLastClickLevelUpPartTime = time;

        object[] param = p as object[];
        int partId = (int)param[0];
        int goIndex = (int)param[1];
        CurrentPartsGoIndex = goIndex;
        ShipPartItem shipParts = null;
        for (int i = 0; i < currentChooseShip.ShipParts.Count; i++)
        {
            if (currentChooseShip.ShipParts[i].ID == partId)
            {
                currentChooseShipParts = currentChooseShip.ShipParts[i];
                shipParts = currentChooseShip.ShipParts[i];
                break;
            }
        }
        if (shipParts == null)
        {
            return;
        }
        // Remembered for the reply, which shows the quality-up popup only after an extension.
        extension = shipParts.IsExtension();
        //检查人物等级要求
        if (local.Level < shipParts.mNeedRoleLevel)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_LOW_LEVEL"));
            return;
        }
        if (extension)
        {
            List<ItemData> cost = shipParts.ExtensionCost;
            // The first cost item that is short opens the path finder and stops the request.
            for (int i = 0; i < cost.Count; i++)
            {
                if (local.Inventory.GetItemQuantity(cost[i].ID) < cost[i].Count)
                {
                    VirtualItem itemNormal = VirtualItem.Creator(cost[i].ID);
                    OnClickShowPath(itemNormal);
                    return;
                }
            }
        }
        else
        {
            ItemData item = shipParts.NeedLevelUpFame;
            if (local.Inventory.GetItemQuantity(item.ID) < item.Count)
            {
                VirtualItem itemNormal = VirtualItem.Creator(item.ID);
                OnClickShowPath(itemNormal);
                return;
            }
        }
        // Combat power is captured before the request so ShowPartsLevelUpAnimator can show the
        // gain.
        OldFight = (int)GameMgr.Instance.LocalPlayerInfo.FightTeamData.CurrentActiveTeamPrefab.CombatPower;
        int result = local.Ship.RequestShipPartLevelUp(currentChooseShip.ShipID, 0, shipParts);
        // A return of 0 means the request was sent. The overlay is then cleared by
        // OnGetShipPartInfo.
        if (result == 0)
        {
            mAnimActionId = UIManager.Instance.PopupAnimLoading();
        }
    }

    void OnShipSkillLevelUp(object[] param)
    {
        float time = Time.time;
        // Same 0.5 second throttle, with its own timestamp. Gold is checked before ship level, and
        // nothing is sent when the skill has no money cost.
        if (time - mLastCallUpgradeShipSkillTime <= 0.5f)
        {
            return;
        }
        mLastCallUpgradeShipSkillTime = time;
        ShipSkillData skillData = (ShipSkillData)param[0];
        if (skillData.NeedLevelUpMoney != null)
        {
            if (local.Gold < skillData.NeedLevelUpMoney.Count)
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("CURRENCY_GOLD_NOT_ENOUGH"));
                return;
            }
            if (currentChooseShip.ShipLevel < skillData.NeedShipLevel)
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_SHIP_SKILL_SHIP_LEVEL_NO_ENOUGH"));
                return;
            }
            int result = local.Ship.RequestShipSkillLevelUp(currentChooseShip.ShipID, skillData);

            if (result == 0)
            {
                mAnimActionId = UIManager.Instance.PopupAnimLoading();
            }
        }
    }

    #region 更新信息界面----Fill
    /// <summary>
    /// 属性界面数据
    /// </summary>
    void FillShipAtt()
    {
        GameObject grpRight = FindElementGo(InfoPageInstance, "ImgFrameRight");
        // The sweep effect is created on the template before cloning, so every pooled attribute
        // row has it. Rows are fetched until there are 10.
        if (AttGoList.Count < MaxAttNumber)
        {
            GameObject goItem = FindElementGo(grpRight, "GrpSkill/Scroll/List/Item");
            if (goItem == null)
            {
                return;
            }
            InfoPageEffectCfg.CreateEffect("EFX_Nunres_open_saoguang_prefab", goItem.transform, SortingOrder + 1);
            DisActiveGo(goItem);
            while (AttGoList.Count < MaxAttNumber)
            {
                AttGoList.Add(UIGameObjectPool.FetchGameObject(goItem));
            }
        }
        foreach (GameObject go in AttGoList)
        {
            DisActiveGo(go);
        }

        List<ShipAttributeData> attList = currentChooseShip.GetMergedShipAttList();
        for (int i = 0; i < attList.Count; i++)
        {
            GameObject itemObj = AttGoList[i];
            GameObject objUnLock = FindElementGo(itemObj, "Unlock");
            GameObject objLock = FindElementGo(itemObj, "Lock");
            ShipAttributeData attData = attList[i];

            Image icon = FindElement<Image>(itemObj, "Skill/Mask/ImgSkill");
            icon.sprite = ResMgr.Instance.LoadSprite(attData.PackName, attData.Icon);
            Image frame = FindElement<Image>(itemObj, "Skill/Image");
            // The first icon and frame materials seen are kept so unlocked rows can switch back
            // after a row was greyed.
            if (mMaterial == null)
            {
                mMaterial = icon.material;
            }
            if (mFrameMaterial == null)
            {
                mFrameMaterial = frame.material;
            }

            if (attData.IsUnLock)
            {
                FillText(FindElement<Text>(objUnLock, "LblAttribute"), attData.Des);
                icon.material = mMaterial;
                frame.material = mFrameMaterial;
                ActiveGo(objUnLock);
                DisActiveGo(objLock);
            }
            else
            {
                FillText(FindElement<Text>(objLock, "LblAttribute"), attData.Des);
                // Locked rows show the required star from the "MSG_NUMBER_" key plus the level,
                // formatted into the unlock-star message.
                FillText(FindElement<Text>(objLock, "Star"), string.Format(KeywordsMgr.T("MSG_SHIP_UNLOCK_NEED_STAR"), KeywordsMgr.T("MSG_NUMBER_" + attData.ShipLevel)));
                icon.material = mGreyMaterial;
                ActiveGo(objLock);
                DisActiveGo(objUnLock);
            }
            ActiveGo(itemObj);
        }
    }

    /// <summary>
    /// 右侧布阵界面舰船数据
    /// </summary>
    /// <param name="shipitem"></param>
    void FillFlagShipPageShipAtt(ShipItem shipitem)
    {
        GameObject grp = FindElementGo(FlagShipPageInstance, "ImgFrame/GrpLeft");
        if (FlagShipPageAttGoList.Count < MaxAttNumber)
        {
            GameObject goItem = FindElementGo(grp, "Grpinfo/item");
            if (goItem == null)
            {
                return;
            }
            DisActiveGo(goItem);
            while (FlagShipPageAttGoList.Count < MaxAttNumber)
            {
                FlagShipPageAttGoList.Add(UIGameObjectPool.FetchGameObject(goItem));
            }
        }
        foreach (GameObject go in FlagShipPageAttGoList)
        {
            DisActiveGo(go);
        }

        List<ShipAttributeData> attList = shipitem.GetMergedShipAttList();
        for (int i = 0; i < attList.Count; i++)
        {
            GameObject go = FlagShipPageAttGoList[i];
            ShipAttributeData att = attList[i];

            // Each line is the star label for the attribute's level followed by its description.
            // Unlocked lines use the brighter color and hide the lock image.
            string des = string.Format(KeywordsMgr.T("MSG_STAR"), att.ShipLevel) + " "+ att.Des;
            Text txt = this.FindElement<Text>(go, "text");
            if (att.IsUnLock)
            {
                FillText(txt, string.Format("<color={0}>{1}</color>", "#DAC27AFF", des));
                DisActiveGo(FindElementGo(go, "Image"));
            }
            else
            {
                FillText(txt, string.Format("<color={0}>{1}</color>", "#977F7FFF", des));
                ActiveGo(FindElementGo(go, "Image"));
            }
            ActiveGo(go);
        }
    }

    void FillFlagShipPageRight()
    {
        int count = local.Ship.AllShips.Count;
        // The pool grows to the ship count and never shrinks. Extra rows stay hidden.
        if (FlagShipPageShipItemGoList.Count < count)
        {
            GameObject shipItemGo = FindElementGo(this.FlagShipPageInstance, "ImgFrame/GrpRight/Scroll/List/Item");
            if (shipItemGo == null)
            {
                return;
            }
            DisActiveGo(shipItemGo);
            while (FlagShipPageShipItemGoList.Count < count)
            {
                FlagShipPageShipItemGoList.Add(UIGameObjectPool.FetchGameObject(shipItemGo));
            }
        }
        foreach (GameObject go in FlagShipPageShipItemGoList)
        {
            DisActiveGo(go);
        }

        for (int i = 0; i < count; i++)
        {
            ShipItem ship = local.Ship.AllShips[i];
            GameObject itemGo = FlagShipPageShipItemGoList[i];

            Image icon = FindElement<Image>(itemGo, "ItemIcon/ItemFrame");
            UIUtility.FillIcon(ship, icon);
            Image frame = FindElement<Image>(itemGo, "ItemIcon");
            UIUtility.FillFrame(ship, frame);

            FillText(this.FindElement<Text>(itemGo, "GrpName/Name"), ship.Name);

            if (mFlagShipMaterial == null)
            {
                mFlagShipMaterial = icon.material;
            }
            if (mFlagShipFrameMaterial == null)
            {
                mFlagShipFrameMaterial = frame.material;
            }

            GameObject unLockGo = FindElementGo(itemGo, "UnLock");
            GameObject lockGo = FindElementGo(itemGo, "Lock");
            if (ship.IsUnLock)
            {

                icon.material = mFlagShipMaterial;
                frame.material = mFlagShipFrameMaterial;
                UIUtility.FillStarLevel(FindElementGo(unLockGo, "GrpStar"), ship.ShipLevel, 6);

                List<ShipPartItem> parts = ship.ShipParts;
                // All four LblUp labels are cleared, then one is filled per part.
                for(int n= 0; n < 4; n++)
                {
                    DisActiveGo(FindElementGo(unLockGo, string.Format("LblUp{0}", 1 + n)));
                }
                for (int j = 0; j < parts.Count; j++)
                {
                    GameObject lblUpGo = FindElementGo(unLockGo, string.Format("LblUp{0}", 1 + j));
                    FillText(lblUpGo.GetComponent<Text>(), parts[j].Des);
                    ActiveGo(lblUpGo);
                }

                ActiveGo(unLockGo);
                DisActiveGo(lockGo);
            }
            else
            {
                icon.material = mGreyMaterial;
                frame.material = mGreyMaterial;

                Slider slider = this.FindElement<Slider>(lockGo, "SliderFellowStone");
                // Locked ships of consume type show condition-item progress. Other types leave the
                // slider as it was.
                if (ship.unLockType == UnLockType.consumeType)
                {

                    List<ConditionItemParam> conditionItem = ship.ConditionItems;
                    if (conditionItem.Count > 0)
                    {
                        int itemCount = local.Inventory.GetItemQuantity(conditionItem[0].itemId);
                        FillSlider(slider, (float)itemCount / (float)conditionItem[0].itemNum);
                        FillText(FindElement<Text>(slider.gameObject, "Amount"), itemCount + "/" + conditionItem[0].itemNum);
                    }
                }
                ActiveGo(lockGo);
                DisActiveGo(unLockGo);
            }
            ActiveGo(itemGo);
        }
    }

    /// <summary>
    /// 右侧布阵界面所有零件数据
    /// </summary>
    void FillFlagShipPageMiddle()
    {
        // One property row per description from GetAllShipPartsAttDes.
        List<string> allPartsDes = local.Ship.GetAllShipPartsAttDes();
        int count = allPartsDes.Count;

        if (AllPartsPropertyGoList.Count < count)
        {
            GameObject shipItemGo = FindElementGo(FlagShipPageInstance, "ImgFrame/Image/Scroll/List/GrpProperty");
            if (shipItemGo == null)
            {
                return;
            }
            DisActiveGo(shipItemGo);
            while (AllPartsPropertyGoList.Count < count)
            {
                AllPartsPropertyGoList.Add(UIGameObjectPool.FetchGameObject(shipItemGo));
            }
        }
        foreach (GameObject go in AllPartsPropertyGoList)
        {
            DisActiveGo(go);
        }
        for (int i = 0; i < count; i++)
        {
            GameObject itemGo = AllPartsPropertyGoList[i];
            FillText(FindElement<Text>(itemGo, "LblUp"), allPartsDes[i]);
            ActiveGo(itemGo);
        }
        ScrollRect rect = this.FindElement<ScrollRect>(FlagShipPageInstance, "ImgFrame/Image/Scroll");
        // Elastic scrolling is used only with more than 6 rows. Up to 6 rows clamp.
        rect.movementType = (count > 6) ? ScrollRect.MovementType.Elastic : ScrollRect.MovementType.Clamped;
        // The bonus is computed as the difference of two recomputed powers. Fellow bonuses are
        // removed and power is read, then restored and power is read again. Marking
        // FightPowerDirty before each read forces a recompute. Example: 5000 then 5600 shows
        // "+600".
        local.Ship.CleanFellowAddAtt();
        local.FightPowerDirty = true;
        int beforeFight = local.FightPower;
        local.Ship.RevertFellowAddAtt();
        local.FightPowerDirty = true;
        int afterFight = local.FightPower;

        Text fightText = FindElement<Text>(FlagShipPageInstance, "ImgFrame/GrpDown/zhandouli/On");
        FillText(fightText, string.Format("+{0}", afterFight - beforeFight));
    }
    #endregion

    #region Click Button Event
    /// <summary>
    /// 激活按钮监听,获取舰船界面----战舰激活
    /// </summary>
    void OnClickActive()
    {
        // On success the reply UnHandled_ResActiveShip reaches OnShipRefreshInfo, which clears the
        // overlay.
        int result = local.Ship.RequestShipActive(currentChooseShip.ShipID);
        if (result == 0)
        {
            mAnimActionId = UIManager.Instance.PopupAnimLoading();
        }
    }

    void OnClickLevelUp()
    {
        // Same 0.5 second throttle. The soul count is checked again before sending, because the
        // item count may have changed since the button was shown.
        float time = Time.time;
        if (time - mLastUpgradeShipTime <= 0.5f)
        {
            return;
        }
        mLastUpgradeShipTime = time;
        if (currentChooseShip.SoulMax != null)
        {
            int itemCount = local.Inventory.GetItemQuantity(currentChooseShip.SoulMax.ID);
            if (itemCount >= currentChooseShip.SoulMax.Count)
            {
                OldFight = (int)GameMgr.Instance.LocalPlayerInfo.FightTeamData.CurrentActiveTeamPrefab.CombatPower;
                int result = local.Ship.RequestShipLevelUp(currentChooseShip);

                if (result == 0)
                {
                    mAnimActionId = UIManager.Instance.PopupAnimLoading();
                }
            }
            else
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_SHIP_SOUL_NO_ENOUGH"));
            }
        }
    }

    /// <summary>
    /// 解锁按钮监听
    /// </summary>
    void OnClickUnLockButton()
    {
        List<int> shipIds = new List<int>();
        shipIds.Add(currentChooseShip.ID);
        int result = local.Ship.RequestShipUnlock(shipIds);

        // The overlay shows only when the request was sent (0) and the request flag reads false.
        if (result == 0 && !local.Ship.IsRequesting)
        {
            mAnimActionId = UIManager.Instance.PopupAnimLoading();
        }
    }

    void OnPopupLevelMax()
    {
        UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_SHIP_LEVEL_MAX_UP"));
    }
    #endregion

    #region Event Listener

    void OnMoneyChage(CoreEvent evt)
    {
        // Data is a result code. 0 refreshes the currency menu; anything else is passed to the
        // server error handler.
        if ((int)evt.Data == 0)
        {
            FillTopMenu();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    void OnGetShipInfo(CoreEvent evt = null)
    {
        // Clears the loading overlay from FillContent, then on success builds the list, picks a
        // ship, prepares the scene and turns on the opening tab.
        if (evt != null)
        {
            UIManager.Instance.CleanAnimLoading(mAnimActionId);
            if ((int)evt.Data == 0)
            {
                //显示舰船信息
                FillShipContent();
                if (currentChooseShip == null)
                {
                    // Without a preselected ship, the active ship is chosen, or the first ship
                    // when none is active.
                    currentChooseShip = local.Ship.ActiveShip == null ? local.Ship.AllShips[0] : local.Ship.ActiveShip;
                }
                InitPlatForm();
                FillMainPageData(currentChooseShip.ID);
                // Turning a toggle on runs its OnClick handler, which loads the sub-page. mCurType
                // becomes Invalid so later replies do not switch tabs again.
                if (mCurType == (int)OpenType.Info)
                {
                    mCurType = (int)OpenType.Invalid;
                    InfoToggle.isOn = true;
                }
                else if (mCurType == (int)OpenType.Parts)
                {
                    mCurType = (int)OpenType.Invalid;
                    PartsToggle.isOn = true;
                }
                else if (mCurType == (int)OpenType.Captain)
                {
                    mCurType = (int)OpenType.Invalid;
                    CaptainToggle.isOn = true;
                }
            }
            else
            {
                UIManager.Instance.DealServerErrorMessage((int)evt.Data);
            }
        }
    }

    void OnShipRefreshInfo(CoreEvent evt)
    {
        // Activation reply. On success the list is rebuilt and the chosen ship is reselected so
        // its on-sail badge updates.
        UIManager.Instance.CleanAnimLoading(mAnimActionId);
        if ((int)evt.Data == 0)
        {
            FillTopMenu();
            FillShipContent();
            ClickCurrentChooseShip();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    void OnGetShipLevelUp(CoreEvent evt)
    {
        UIManager.Instance.CleanAnimLoading(mAnimActionId);
        // Order on success: rebuild the list, play the strengthen effect, reselect the ship, open
        // the attribute-change popup, show the stat-change panel and refresh red points.
        if ((int)evt.Data == 0)
        {
            FillTopMenu();
            FillShipContent();
            if (MainPageEffectCfg != null)
            {
                MainPageEffectCfg.ShowEffect("fx_Ship_qianghua_prefab", MainPageInstance.transform, SortingOrder + 1);
            }
            ClickCurrentChooseShip();
            ShowShipLevelUpAttrChangePage();
            ShowLevelUpAnimator();
            RefreshCurrentShipRedPoint();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    /// <summary>
    /// 零件升级消息后台返回
    /// </summary>
    void OnGetShipPartInfo(CoreEvent evt)
    {
        UIManager.Instance.CleanAnimLoading(mAnimActionId);
        if ((int)evt.Data == 0)
        {
            // An extension opens the quality-up popup, and its close button plays the level-up
            // effect. A plain level-up plays the effect on the pressed row at once.
            if (currentChooseShipParts != null)
            {
                GameObject goPart = PartsGoList[CurrentPartsGoIndex];
                GameObject go = FindElementGo(goPart, "Item");
                if (extension)
                {
                    ShowPartsQualityUpPage();
                }
                else if (PartsPageEffectCfg != null)
                {
                    PartsPageEffectCfg.ShowEffect("EFX_ship_levelup_prefab", go.transform, SortingOrder + 1);
                }
            }
            FillTopMenu();
            // Part rows are rebuilt so levels and costs reflect the new data.
            InitPartsPage();
            ShowPartsLevelUpAnimator();
            RefreshCurrentShipRedPoint();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    void ShowPartsQualityUpPage()
    {
        // The popup is loaded once and refilled on later calls. The guard drops calls while the
        // load is pending.
        if (partsQualityUpPage == null)
        {
            if (isLoadingPartsQualityUpPage)
            { return; }
            isLoadingPartsQualityUpPage = true;
            ResMgr.Instance.LoadGameObjectAsset("ui/ship", "ShipLevelUpUIPage", OnLoadPartsQualityUpPageCompleted);
        }
        else
        {
            FillPartsQualityUpPage();
        }
    }

    void OnLoadPartsQualityUpPageCompleted(GameObject go)
    {
        isLoadingPartsQualityUpPage = false;
        // Unity's bool conversion is false for a null or destroyed object. The popup is stretched
        // over PageBody and its close button is bound once.
        if (go)
        {
            partsQualityUpPage = go;
            go.transform.SetParent(PageBody.transform);
            RectTransform rect = go.GetComponent<RectTransform>();
            rect.offsetMin = Vector2.zero;
            rect.offsetMax = Vector2.zero;
            go.transform.localScale = Vector3.one;

            Button btn = FindElement<Button>(go, "BtnClose");
            AddButtonEventListener(btn, OnClickClosePartsQualityUpPage);

            FillPartsQualityUpPage();
        }
    }

    void OnClickClosePartsQualityUpPage()
    {
        DisActiveGo(partsQualityUpPage);
        GameObject goPart = PartsGoList[CurrentPartsGoIndex];
        GameObject go = FindElementGo(goPart, "Item");
        if (PartsPageEffectCfg != null)
        {
            PartsPageEffectCfg.ShowEffect("EFX_ship_levelup_prefab", go.transform, SortingOrder + 1);
        }
    }

    void FillPartsQualityUpPage()
    {
        if (!partsQualityUpPage.activeInHierarchy)
        { ActiveGo(partsQualityUpPage); }
        GameObject before = FindElementGo(partsQualityUpPage, "ImgFrame/Before");
        Image icon1 = FindElement<Image>(before, "ImgItem");
        Image frame1 = FindElement<Image>(before, "ImgFrame");
        Text name1 = FindElement<Text>(before, "Name");
        UIUtility.FillIcon(currentChooseShipParts, icon1);
        // Before uses Quality / 2 for the frame and shipRank[Quality - 2] for the name color.
        // After uses (Quality + 1) / 2 and shipRank[Quality - 1]. Example: quality 4 gives frame 2
        // before and 2 after, and colors 2 and 3.
        UIUtility.FillFrameByQuality(currentChooseShipParts.Quality / 2, frame1);
        FillText(name1, string.Format("<color={0}>{1}</color>", ColorInfo.shipRank[currentChooseShipParts.Quality - 2], currentChooseShipParts.Name));

        GameObject after = FindElementGo(partsQualityUpPage, "ImgFrame/After");
        Image icon2 = FindElement<Image>(after, "ImgItem");
        Image frame2 = FindElement<Image>(after, "ImgFrame");
        Text name2 = FindElement<Text>(after, "Name");
        UIUtility.FillIcon(currentChooseShipParts, icon2);
        UIUtility.FillFrameByQuality((currentChooseShipParts.Quality + 1) / 2, frame2);
        FillText(name2, string.Format("<color={0}>{1}</color>", ColorInfo.shipRank[currentChooseShipParts.Quality - 1], currentChooseShipParts.Name));

        Text valueText = FindElement<Text>(partsQualityUpPage, "ImgFrame/GrpAttribute/Item/LblValue");
        FillText(valueText, currentChooseShipParts.Des);
    }

    void OnGotShip(CoreEvent evt)
    {
        UIManager.Instance.CleanAnimLoading(mAnimActionId);
        // Got-ship reply. On success the list is rebuilt, the ship is reselected and the got-ship
        // popup opens.
        if ((int)evt.Data == 0)
        {
            FillTopMenu();
            FillShipContent();
            ClickCurrentChooseShip();
            ShowGotShipPage();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    #region GotShip Page

    void ShowGotShipPage()
    {
        // Loaded once under PageBody; later calls refill it. The guard drops calls while the load
        // is pending.
        if (GotShipPage == null)
        {
            if (isLoadingGotShipPage)
            { return; }
            isLoadingGotShipPage = true;
            ResMgr.Instance.LoadGameObjectAsset("ui/ship", "GetShipUIPage", OnLoadGotShipPageCompleted);
        }
        else
        {
            FillGotShipPage();
        }
    }

    void OnLoadGotShipPageCompleted(GameObject go)
    {
        isLoadingGotShipPage = false;
        if (go)
        {
            GotShipPage = go;
            go.transform.SetParent(PageBody.transform);
            RectTransform rect = go.GetComponent<RectTransform>();
            rect.offsetMin = Vector2.zero;
            rect.offsetMax = Vector2.zero;
            go.transform.localScale = Vector3.one;
            FillGotShipPage();
        }
    }

    void FillGotShipPage()
    {
        try
        {
            // The catch swallows any failure and dispatches ResAPISuccess. The dispatch below the
            // try runs in either case.
            if (!GotShipPage.activeInHierarchy)
            { ActiveGo(GotShipPage); }
            gotShipPageEffectCfg = GotShipPage.GetComponent<UIEffectCfg>();
            if (gotShipPageEffectCfg != null)
            {
                gotShipPageEffectCfg.ShowEffectAsync("fx_jiubeipengzhuang_prefab", GotShipPage.transform, SortingOrder + 1);
                gotShipPageEffectCfg.ShowEffectAsync("UI_yingxiongfaguang_prefab", GotShipPage.transform, SortingOrder + 1);
            }
            Text name = FindElement<Text>(GotShipPage, "GrpInfo/GrpName/ContainerName/LblName");
            FillText(name, currentChooseShip.Name);
            Image sab = FindElement<Image>(GotShipPage, "GrpInfo/SAB");
            UIUtility.FillShipMark(currentChooseShip.Grade, sab);
            // Switches to the close-up model view with the got-ship camera pose and tween.
            SetStaticAvatarVisible(true, true);
            ChangeAvatarCameraView(true);
            GameMgr.Instance.tpSDKUpdateRole("unlock_ship", currentChooseShip.ID.ToString());
        }
        catch
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent(EventID.ResAPISuccess, 0));
        }
        EventMgr.Instance.DispatchEvent(new CoreEvent(EventID.ResAPISuccess, 0));
        StartCoroutine(ShowRelation());
    }

    IEnumerator ShowRelation()
    {
        // Waits one second before checking relations and binding the back button, so the popup
        // cannot be closed during that second.
        yield return new WaitForSeconds(1.0f);

        //check out if we should display a new ship unlock
        FightTeamData teamData = GameMgr.Instance.LocalPlayerInfo.FightTeamData;
        FightTeamPrefab teamPrefab = teamData.CurrentActiveTeamPrefab;
        // Uses the active team, or the first team prefab when none is active.
        if (teamPrefab == null)
        {
            teamPrefab = teamData.FightTeamPrefabs[0];
        }
        // When the team contains a relation for this ship, the model view is hidden and the
        // relation page opens overlapping. Its close event calls OnCloseRelationActivePage, which
        // restores the model view.
        if (teamPrefab != null && teamPrefab.IsContainsRelationID(currentChooseShip.ID))
        {
            this.SetStaticAvatarVisible(false);

            JSONObject json = new JSONObject();
            json.AddField("overlap", true);
            json.AddField("relationItemID", currentChooseShip.ID);
            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_FELLOW_RELATION_ACTIVE, json);
        }

        Button btn = FindElement<Button>(GotShipPage, "BtnBack");
        if (btn != null)
        {
            AddButtonEventListener(btn, OnClickCloseGotShipPage);
        }
    }

    void OnClickCloseGotShipPage()
    {
        // Removes the back listener added in ShowRelation, so the next got-ship popup binds
        // exactly one.
        Button btn = FindElement<Button>(GotShipPage, "BtnBack");
        if (btn != null)
        {
            RemoveAllButtonListeners(btn);
        }
        DisActiveGo(GotShipPage);
        SetStaticAvatarVisible(false, true);
    }
    #endregion GotShipPage

    #region ItemShow
    void OnClickShowTip(object p)
    {
        // Expects {item ID, Button}, and anchors the detail popup to the button's rect.
        object[] param = p as object[];
        Button btn = param[1] as Button;
        UIMessage.Instance.ShowDetailInfoByID((int)param[0], btn.GetComponent<RectTransform>());
    }

    void OnClickShowPath(object p)
    {
        // Opens the path-finder page for the item's ID and needed count, overlapping this page.
        VirtualItem itemData = p as VirtualItem;
        JSONObject json = new JSONObject();
        json.AddField("ID", itemData.ID);
        json.AddField("needCount", itemData.Count);
        json.AddField("overlap", true);
        UIManager.Instance.OpenPage(UIPageIDs.PID_METERIAL_PATH_FIND, json);
    }
    #endregion ItemShow

    #region MaiPage Skill
    void OnClickSkill()
    {
        ShowSkillInfo();
    }

    void ShowSkillInfo()
    {
        // Does nothing for ships without skills. The popup prefab is loaded once from
        // "ui/commprefab".
        if (currentChooseShip.ShipSkillList.Count > 0)
        {
            if (skillInfoPage == null)
            {
                if (isLoadingSkillInfoPage)
                {
                    return;
                }
                isLoadingSkillInfoPage = true;
                ResMgr.Instance.LoadGameObjectAsset("ui/commprefab", "PopupSkillInfo", OnLoadSkillInfoPageCompleted);
            }
            else
            {
                FillSkillInfoPage();
            }
        }
    }

    void OnLoadSkillInfoPageCompleted(GameObject go)
    {
        isLoadingSkillInfoPage = false;
        if (go != null)
        {
            // The popup is parented under the info page and hidden until FillSkillInfoPage shows
            // it.
            go.transform.SetParent(InfoPageInstance.transform);
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;
            Button btin = FindElement<Button>(go, "PopupSkillInfo/BtnClose");
            AddButtonEventListener(btin, OnClickCloseSkillInfo);

            skillInfoPage = go;
            DisActiveGo(skillInfoPage);
            FillSkillInfoPage();
        }
    }

    void OnClickCloseSkillInfo()
    {
        DisActiveGo(skillInfoPage);
    }

    void FillSkillInfoPage()
    {
        // Shows only the first skill. The popup's canvas sorts two above the page, and the level
        // and middle group are hidden.
        if (skillInfoPage == null || currentChooseShip.ShipSkillList.Count <= 0)
        {
            return;
        }

        GameObject GrpTop = FindElementGo(skillInfoPage, "PopupSkillInfo/GrpFrame/GrpTop");
        GameObject GrpMid = FindElementGo(skillInfoPage, "PopupSkillInfo/GrpFrame/GrpMid");
        GameObject GrpBottom = FindElementGo(skillInfoPage, "PopupSkillInfo/GrpFrame/GrpBottom");

        if (GrpTop == null || GrpMid == null || GrpBottom == null)
        {
            return;
        }

        ShipSkillData data = currentChooseShip.ShipSkillList[0];
        Canvas canvas = skillInfoPage.GetComponent<Canvas>();
        if (canvas != null)
        {
            canvas.sortingOrder = SortingOrder + 2;
        }
        ActiveGo(skillInfoPage);
        Text txt = this.FindElement<Text>(GrpTop, "LblName");
        FillText(txt, data.Name);
        ActiveGo(txt.gameObject);
        Text Level = this.FindElement<Text>(GrpTop, "Level");
        DisActiveGo(Level.gameObject);

        DisActiveGo(GrpMid);

        Text Description = this.FindElement<Text>(GrpBottom, "ImgDescribe/LblDescribe");
        FillText(Description, data.Description);
        ActiveGo(Description.gameObject);
    }
    #endregion

    #region Close Event
    void OnClickClose()
    {
        // Closing is refused while an avatar is loading. Otherwise the pool is cleared, the page
        // closes, and PickCurrentShip_FightReturn is dispatched.
        if (IsLoadingAvatar)
        {
            return;
        }
        UIGameObjectPool.Clear();
        Close();
        EventMgr.Instance.DispatchEvent(new CoreEvent(EventID.PickCurrentShip_FightReturn, 0));
    }
    #endregion

    #region 缩放相关功能
    private void OnDragShip()
    {
        // Drags are ignored while pinching or before the animation is set.
        if (Zooming())
        {
            return;
        }
        if (animation == null)
        { return; }
        Vector2 delta = UIEventTriggerListener.currentEventData.delta;
        // Horizontal moves of 2 pixels or less are ignored. Direction sets the sign of the
        // playback speed. Example: delta.x = 5 plays "rotate360" at 3 times the base speed.
        if (delta.x > 2.0f || delta.x < -2.0f)
        {
            if (delta.x > 0)
            {
                animation["rotate360"].speed = speedRate * speed;
                animation.Play("rotate360");
                pause = false;
            }
            else if (delta.x < 0)
            {
                animation["rotate360"].speed = -speedRate * speed;
                animation.Play("rotate360");
                pause = false;
            }
        }
    }

    private void OnDragShipEnd()
    {
        if (Zooming())
        {
            return;
        }
        // Ending a drag freezes the rotation at its current pose.
        PauseAnimation();
    }

    #region AnimationControl
    private float AnimationPauseTime = 0.0f;
    private const float MaxAnimationPauseTime = 2.0f;
    private float speed = 1f;
    private bool pause;
    private bool isTwoTouch;
    private float lastDistance;
    private float twoTouchDistance = 0;
    private int DebugingZoom = 0;
    /// <summary>
    /// Records the clip's own speed as the base. Resume and drag scale from this value.
    /// </summary>
    private void SetAnimation(Animation anim)
    {
        if (anim != null)
        {
            animation = anim;
            speed = animation["rotate360"].speed;
        }
    }

    /// <summary>
    /// Speed 0 holds the state at its current time instead of stopping it, so playback continues
    /// from the same pose.
    /// </summary>
    private void PauseAnimation()
    {
        animation["rotate360"].speed = 0;
        AnimationPauseTime = 0;
        pause = true;
    }

    private void ResumeAnimation()
    {
        animation["rotate360"].speed = speed;
        AnimationPauseTime = 0;
        pause = false;
    }

    /// <summary>
    /// Accumulates time since the last pause or resume. Once paused for 2 seconds or more, rotation
    /// resumes.
    /// </summary>
    private void AnimationOnUpdate()
    {
        AnimationPauseTime += Time.deltaTime;
        if (AnimationPauseTime >= MaxAnimationPauseTime && pause)
        {
            ResumeAnimation();
        }
    }

    private bool Zooming()
    {
        return isTwoTouch;
    }

    /// <summary>
    /// DebugingZoom 1 zooms in one step down to MinFov. DebugingZoom 2 zooms out one step up to
    /// mOldFov and ends the zoom. Either value is reset to 0 after use.
    /// </summary>
    private void DebugZoom()
    {
        if (DebugingZoom > 0)
        {
            isTwoTouch = true;
        }

        if (DebugingZoom == 1)
        {
            float delta = rotateCamera.fieldOfView - fovIncrement * 1.0f;
            rotateCamera.fieldOfView = Mathf.Max(delta, MinFov);
            DebugingZoom = 0;
        }
        else if (DebugingZoom == 2)
        {
            float delta = rotateCamera.fieldOfView + fovIncrement * 1.0f;
            rotateCamera.fieldOfView = Mathf.Min(delta, mOldFov);
            DebugingZoom = 0;

            isTwoTouch = false;
        }
        else
        {
            DebugingZoom = 0;
        }
    }

    private void DealZoom()
    {
        // When the second finger lands, the starting distance is recorded. Each later frame
        // changes the field of view by 3 × (distance change / 100). Spreading narrows it down to
        // 30; pinching widens it up to mOldFov. Example: fingers moving from 400 to 500 pixels
        // apart lower the field of view by 3.
        if (Input.touchCount > 1)
        {
            Touch t = Input.GetTouch(1);
            if (t.phase == TouchPhase.Began)
            {
                isTwoTouch = true;
                firstTouch = Input.touches[0].position;
                secondTouch = Input.touches[1].position;
                lastDistance = Vector2.Distance(firstTouch, secondTouch);
            }

            if (isTwoTouch)
            {
                firstTouch = Input.touches[0].position;
                secondTouch = Input.touches[1].position;
                twoTouchDistance = Vector2.Distance(firstTouch, secondTouch);

                float delta = (twoTouchDistance - lastDistance) / 100f;
                if (rotateCamera != null)
                {
                    if (delta > 0)
                    {
                        float fov = rotateCamera.fieldOfView - fovIncrement * delta;

                        rotateCamera.fieldOfView = Mathf.Max(fov, MinFov);
                    }
                    else
                    {
                        float fov = rotateCamera.fieldOfView + (-fovIncrement * delta);

                        rotateCamera.fieldOfView = Mathf.Min(fov, mOldFov);
                    }
                }
                lastDistance = twoTouchDistance;
            }

            // The zoom ends when the second finger lifts, or whenever fewer than two fingers
            // touch.
            if (Input.GetTouch(1).phase == TouchPhase.Ended)
            {
                isTwoTouch = false;
                firstTouch = Vector3.zero;
                secondTouch = Vector3.zero;
            }
        }
        else
        {
            isTwoTouch = false;
            firstTouch = Vector3.zero;
            secondTouch = Vector3.zero;
        }
    }

    private void RevertRotateCameraFov()
    {
        // Restores the un-zoomed field of view recorded in InitCamera.
        if (rotateCamera != null)
        {
            rotateCamera.fieldOfView = mOldFov;
        }
    }
    #endregion

    private void OnClickShip()
    {
        // A tap during a pinch is ignored. Otherwise it resumes the rotation.
        if (Zooming())
        {
            return;
        }
        ResumeAnimation();
    }

    #endregion

    public void Update()
    {
        // Camera interpolation runs only when not on first entry, not dragging, and while
        // mTemp_time is below 1. Advancing by three times deltaTime covers the path in about a
        // third of a second.
        if (!mFirstIn && !mbDrag && mAnimClip != null && mTemp_time < 1.0f)
        {
            mTemp_time += Time.deltaTime * 3;
            mCameraRouter = Mathf.Lerp(mFromCameraRouter, mToCameraRouter, mTemp_time);
            mAnimClip.SampleAnimation(mAnim.gameObject, mCameraRouter);
            mAnim.transform.localEulerAngles = mAnim.transform.localEulerAngles;
        }
        // Pinch zoom is processed every frame.
        DealZoom();
    }
    #endregion

    private void OnTweenFovCompleted()
    {
        // The callback is removed and the component destroyed. Clearing the field lets the next
        // got-ship view create a fresh tween.
        tweenFov.RemoveOnFinished(OnTweenFovCompleted);
        Destroy(tweenFov);
        tweenFov = null;
    }

    void OnCloseRelationActivePage(CoreEvent eventData)
    {
        // Called when the relation page closes, to bring back the model view hidden in
        // ShowRelation.
        SetStaticAvatarVisible(true, true);
    }

    #region Animation
    private void HideAnimation()
    {
        // Hides the stat-change panel and its property group until a level-up reply shows them.
        GameObject grpMid = FindElementGo(MainPageInstance, "GrpMid/GrpChange");
        if (grpMid != null)
        {
            DisActiveGo(grpMid);
            DisActiveGo(FindElementGo(grpMid, "GrpPropertyChange"));
        }
    }
    private void ShowLevelUpAnimator()
    {
        GameObject grpMid = FindElementGo(MainPageInstance, "GrpMid/GrpChange");
        if (grpMid != null)
        {
            // The gain is current combat power minus OldFight. Example: 10000 before and 10350
            // after shows "+350".
            int fightValue = (int)GameMgr.Instance.LocalPlayerInfo.FightTeamData.CurrentActiveTeamPrefab.CombatPower;
            Text fightChange = this.FindElement<Text>(grpMid, "GrpPropertyChange/GrpFighting/LblValue/Value");
            if (fightChange != null)
            {
                FillText(fightChange, "+" + (fightValue - OldFight));
            }
            Text attName = this.FindElement<Text>(grpMid, "GrpPropertyChange/GrpProperty/Item/Name");
            Text attValue = this.FindElement<Text>(grpMid, "GrpPropertyChange/GrpProperty/Item/Value");
            if (attName != null && attValue != null)
            {
                int index = -1;
                // Picks the last unlocked attribute in ShipAttList as the one just gained. Nothing
                // is written when none is unlocked.
                for (int i = 0; i < currentChooseShip.ShipAttList.Count; i++)
                {
                    if (currentChooseShip.ShipAttList[i].IsUnLock)
                    {
                        index = i;
                    }
                }
                if (index != -1)
                {
                    FillText(attName, currentChooseShip.ShipAttList[index].AttributeName);
                    FillText(attValue, string.Format("<color={0}>{1}</color>", ColorInfo.green, currentChooseShip.ShipAttList[index].AttributeValue));
                }
            }
            ActiveGo(FindElementGo(grpMid, "GrpPropertyChange"));
            ActiveGo(grpMid);
        }
    }
    private void ShowPartsLevelUpAnimator()
    {
        GameObject grpMid = FindElementGo(MainPageInstance, "GrpMid/GrpChange");
        if (grpMid != null)
        {
            // Same gain display as ShowLevelUpAnimator, but the attribute shown is the chosen
            // part's name and value, prefixed with the all-fellow label.
            int fightValue = (int)GameMgr.Instance.LocalPlayerInfo.FightTeamData.CurrentActiveTeamPrefab.CombatPower;
            Text fightChange = this.FindElement<Text>(grpMid, "GrpPropertyChange/GrpFighting/LblValue/Value");
            if (fightChange != null)
            {
                FillText(fightChange, "+" + (fightValue - OldFight));
            }

            Text attName = this.FindElement<Text>(grpMid, "GrpPropertyChange/GrpProperty/Item/Name");
            Text attValue = this.FindElement<Text>(grpMid, "GrpPropertyChange/GrpProperty/Item/Value");

            if (attName != null && attValue != null)
            {
                FillText(attName, KeywordsMgr.T("MSG_ALL_FELLOW") + currentChooseShipParts.AttributeName);
                FillText(attValue, string.Format("<color={0}>{1}</color>", ColorInfo.green, currentChooseShipParts.AttributeValue));
            }
            ActiveGo(FindElementGo(grpMid, "GrpPropertyChange"));
            ActiveGo(grpMid);
        }
    }
    #endregion Animation
}
