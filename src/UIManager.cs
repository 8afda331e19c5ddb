/*
 * Manages the game's UI layer as a singleton MonoBehaviour. It keeps a stack of pages built from
 * registered creator delegates, the current and previous screen, dialogs, reward popups, toast
 * messages, a scrolling system notice, a loading spinner and small info popups. OpenPageWithRet
 * and OpenScreen create or reuse an instance, push or stage it, and set mPageState to 1, which
 * blocks further opens until that page or screen reports back. The report arrives as a page event
 * through DispatchCoreEvent, and OnPageEvent routes it to ShowPage, ShowScreen or ClosePage; these
 * finish the change and reset the state to 0, acting on what the open call left in mDisabledPage,
 * mRemovedPages and mHidePages. Initialize, called from Start, registers the built-in dialogs and
 * allocates the toast ring, so it must run before those are used. Update drives the notice scroll,
 * the spinner timers and queued proxy dialogs every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using LuaInterface;

//	UI管理类
//	窗口（界面）管理，弹窗管理。
//	管理属性：窗口组。窗口动画组。
//	mapping：打开指定页面ID的窗口。操作窗体。关闭窗体ID。
//	对话框打开后其他窗口更新禁止核心事件接收。
public class UIManager : MonoBehaviour, ICoreEventDispatcher
{
    const string TAG = "UIMgr";
    /// <summary>
    /// Upper bound checked before each open. Once the stack holds 12 pages, OpenPageWithRet
    /// disposes one non-resident page before pushing the new one, so the stack stays at 12 or fewer
    /// unless every stacked page is resident.
    /// </summary>
    const int MAX_PAGES = 12;
    // A page whose loading covers the whole screen (UIBasePage shows the loading animation for it).
    public enum MSG_BOX_TYPE { FULL_BOX = (int)EnumPageType.FULL_SCREEN }

    /// <summary>
    /// Polled by the reward popup coroutines. They keep waiting in 0.1 second steps while this is
    /// above zero, and open their page only once it is zero or below.
    /// </summary>
    public int showNotifyFlag;

    #region Field

    /// <summary>
    /// Page id of the last page opened with the hideAll flag. ClosePage compares it with the id of
    /// the captured top page; on a match it shows the pages in mHidePages again and resets this to
    /// 0.
    /// </summary>
    int mHidePageID = 0;
    /// <summary>
    /// The page that was on top when another page was opened without overlap. It stays visible
    /// until the new page reports that it has opened, and then ShowPage hides it. Opening yet
    /// another page first hides any page still held here.
    /// </summary>
    UIBasePage mDisabledPage = null;
    static UIBasePage.UIPageCreator sDialogOkCreator;
    static UIBasePage.UIPageCreator sDialogOkCancelCreator;
    static UIBasePage.UIPageCreator sDialogErrorCreator;
    static UIBasePage.UIPageCreator sEnemyInfoCreator;
    static UIBasePage.UIPageCreator sPopupGetCreator;
    static UIBasePage.UIPageCreator sBuyGoldCreator;
    static UIBasePage.UIPageCreator sBuyStaminaCreator;
    static UIBasePage.UIPageCreator sBuyEnergyCreator;
    static UIBasePage.UIPageCreator sPopupTaskGetCreator;
    static UIBasePage.UIPageCreator sGetHeroToPeaceCreator;
    static UIBasePage.UIPageCreator sDialogItemOkCreator;
    static UIBasePage.UIPageCreator sBuyDungeonTimesCreator;
    static UIBasePage.UIPageCreator sBuyDiceCreator;
    static UIBasePage.UIPageCreator sPopupSkipBattleGetCreator;
    static UIBasePage.UIPageCreator sConfirmConsumeGemCreator;
    static UIBasePage.UIPageCreator sQuickBattlePopupGetCreator;
    /// <summary>
    /// The user interface page creators.
    /// </summary>
    Dictionary<int, UIBasePage.UIPageCreator> mUIPageCreators = new Dictionary<int, UIBasePage.UIPageCreator>();
    /// <summary>
    /// The user interface page pool.
    /// </summary>
    Dictionary<int, UIBasePage> mUIPagePool = new Dictionary<int, UIBasePage>();
    /// <summary>
    /// The user interface page stack.
    /// </summary>
    Stack<UIBasePage> mUIPageStack = new Stack<UIBasePage>();
    /// <summary>
    /// The removed pages.
    /// </summary>
    List<UIBasePage> mRemovedPages = new List<UIBasePage>();
    /// <summary>
    /// The hide pages.
    /// </summary>
    List<UIBasePage> mHidePages = new List<UIBasePage>();

    /// <summary>
    /// Guards the one-time prefab load for toast messages. It turns false after the first load
    /// request, so later calls only queue coroutines that wait for slot 0 of mMsgTip.
    /// </summary>
    bool mIsFirstMsgPopUp = true;

    /// <summary>
    /// Holds 1 while an open of a page or screen is in flight and 0 otherwise. OpenPageWithRet,
    /// OpenScreen and CleanScreen refuse to run while it is 1. ShowPage, ShowScreen, ClosePage,
    /// CleanScreen and CloseOpeningScreen reset it to 0, and SetPageState can set it directly.
    /// </summary>
    int mPageState = 0;
    /// <summary>
    /// 记录加载动作Id，当等待时间到0的时候弹出
    /// </summary>
    List<KeyValuePair<int/*actionid*/, float/*wait time*/>> mAnimLoadingActionIds = new List<KeyValuePair<int, float>>();
    /// <summary>
    /// Filled asynchronously by OnAnimatiorControllerLoaded in the order of the paths in
    /// InitCommonAssets. GetAnimatorController reads it by fixed index, so that order matters, and
    /// the field stays null until the load completes.
    /// </summary>
    RuntimeAnimatorController[] mCommAnimatorCtrllers;
    /// <summary>
    /// The screen replaced by the last ShowScreen call. CleanScreen closes and disposes it, either
    /// immediately or once battle preparation finishes.
    /// </summary>
    UIBaseScreen mUIPrevScreen;
    UIBaseScreen mUICurrentScreen;
    GameObject mUIRoot;
    /// <summary>
    /// Seconds the loading spinner may stay visible before Update treats it as a network timeout.
    /// PopupAnimLoading(int) can raise it above the 15 second default, and the raised value then
    /// also applies to later spinners.
    /// </summary>
    int mShowAnimLoadingLimitTime = SHOW_ANIMLOADING_TIME;

    /// <summary>
    /// One shared event object. DispatchCoreEvent overwrites it with the fields of each page event
    /// and then broadcasts it through EventMgr, so listeners see the most recent page event and
    /// should not keep a reference to it.
    /// </summary>
    CorePageEvent mUIEventNotify = new CorePageEvent();
    /// <summary>
    /// Text for the description label of the waiting prefab. SetText shows it once and clears it,
    /// and falls back to a localised default when it is empty.
    /// </summary>
    string mWaitDes = string.Empty;

    GameObject mUI3DRoot;
    Transform mRecycleRoot;
    Camera mUICamera;
    Transform mPopupCanvasTrans;
    Transform MainScreenTrans;
    /// <summary>
    /// A screen that has been created and told to open but has not yet reported that it opened.
    /// ShowScreen makes it the current screen, and CloseOpeningScreen abandons it.
    /// </summary>
    UIBaseScreen mOpeningScreen;
    GameObject CurrencyBarGo;
    GameObject actorTipGo;
    GameObject dailyTaskTipGo;
    GameObject skillTipGo;
    GameObject mWaitingPrefab;
    bool mIsWaiting = false;

    const int POPUP = 0;
    const int DIALOG = 1;
    const int DIALOGSELECT = 2;

    #endregion

    #region Singleton
    /// <summary>
    /// Set in Awake and cleared in Dispose. It can be non-null before Initialize has run, which is
    /// why IsValid also checks mbInitialized.
    /// </summary>
    static UIManager s_Instance;
    /// <summary>
    /// Static, so a second manager instance skips Initialize while it is true. OnDestroy and
    /// Dispose clear it.
    /// </summary>
    static bool mbInitialized = false;

    public UIManager()
    {
    }

    public static bool IsValid
    {
        get { return null != s_Instance && mbInitialized; }
    }


    public static UIManager Instance
    {
        get { return s_Instance; }
    }
    #endregion

    #region UI-PageScreens

    [NoToLua]
    public List<UIBasePage> HidePages
    {
        // Can be null. ClosePage and CleanScreen set the list to null after restoring or disposing
        // the hidden pages, and OpenPageWithRet replaces it with a new list on each hideAll open.
        get { return mHidePages; }
    }

    [NoToLua]
    public GameObject UI3DRoot
    {
        get
        {
            // Looked up by name on every access until found. A missing object therefore means a
            // scene-wide search each time this property is read.
            if ( null == mUI3DRoot )
            {
                mUI3DRoot = GameObject.Find( "3DUIRoot" );
            }
            return mUI3DRoot;
        }
    }

    [NoToLua]
    public Transform RecycleRoot
    {
        get
        {
            if ( null == mRecycleRoot )
            {
                // Searched only under UIRoot. A missing child leaves the field null, so the next
                // access searches again.
                mRecycleRoot = UIRoot.transform.Find( "RecycleRoot" );
            }
            return mRecycleRoot;
        }
    }

    /// <summary>
    /// Gets the user interface root component.
    /// </summary>
    /// <value>The user interface root.</value>
    public GameObject UIRoot
    {
        get
        {
            // Prefers an existing object named GameUIRoot anywhere in the loaded scenes. Only when
            // none exists is a new root built: a screen-space overlay canvas scaled against
            // SCREEN_WIDTH by SCREEN_HEIGHT in Shrink mode, with a raycaster for input, on the UI
            // layer. A root built here is not parented under this manager.
            if ( null == mUIRoot )
            {
                mUIRoot = GameObject.Find( "GameUIRoot" );
                if ( null == mUIRoot )
                {
                    mUIRoot = new GameObject( "GameUIRoot" );
                    mUIRoot.transform.localPosition = Vector3.zero;
                    mUIRoot.transform.localScale = Vector3.one;
                    var canvas = mUIRoot.AddComponent<Canvas>();
                    canvas.renderMode = RenderMode.ScreenSpaceOverlay;
                    var canvasScaler = mUIRoot.AddComponent<CanvasScaler>();
                    canvasScaler.uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;
                    canvasScaler.referenceResolution = new Vector2( SCREEN_WIDTH, SCREEN_HEIGHT );
                    canvasScaler.screenMatchMode = CanvasScaler.ScreenMatchMode.Shrink;
                    mUIRoot.AddComponent<GraphicRaycaster>();
                    mUIRoot.layer = LayerMask.NameToLayer( "UI" );
                }
            }
            return mUIRoot;
        }
    }

    /// <summary>
    /// Gets the user interface camera.
    /// </summary>
    /// <value>The user interface camera.</value>
    public Camera UICamera
    {
        get
        {
            // Expects a child named UICamera directly under this manager. Without it, Find returns
            // null and the GetComponent call throws.
            if ( null == mUICamera )
            {
                mUICamera = transform.Find( "UICamera" ).GetComponent<Camera>();
            }
            return mUICamera;
        }
    }

    /// <summary>
    /// 打开对话框的时候会强制开启Block功能
    /// </summary>
    Canvas mBlockAllCanvas;

    [NoToLua]
    public Transform PopupCanvas
    {
        get
        {
            // Created on first use under UIRoot with its own sorting override of 90 and stretched
            // to fill the parent. Toast messages are parented here. The block-all canvas sorts at
            // 99 and the notice page is set to 100, so both draw above it.
            if ( null == mPopupCanvasTrans )
            {
                var go = new GameObject( "PopupCanvas" );
                go.transform.SetParent( this.UIRoot.transform );
                go.transform.localScale = Vector3.one;
                Canvas c = go.AddComponent<Canvas>();
                c.overrideSorting = true;
                c.sortingOrder = 90;
                RectTransform rt = go.GetComponent<RectTransform>();
                rt.anchorMin = Vector2.zero;
                rt.anchorMax = Vector2.one;
                rt.offsetMin = rt.offsetMax = Vector2.zero;
                rt.anchoredPosition = Vector2.zero;
                mPopupCanvasTrans = go.transform;
            }
            return mPopupCanvasTrans;
        }
    }

    /// <summary>
    /// Gets the curr page screen.
    /// </summary>
    /// <value>The screen of the curr.</value>
    public UIBaseScreen CurrentScreen
    {
        get
        {
            return mUICurrentScreen;
        }
    }

    /// <summary>
    /// Gets the opening screen.
    /// </summary>
    /// <value>The opening screen.</value>
    public UIBaseScreen OpeningScreen
    {
        get { return this.mOpeningScreen; }
    }
    /// <summary>
    /// Gets the curr page.
    /// </summary>
    /// <value>The curr page.</value>
    public UIBasePage CurrentPage
    {
        get
        {
            // The top of the stack is the page that OpenPageWithRet pushed most recently, or the
            // one left on top after ClosePage rebuilt the stack.
            if ( mUIPageStack.Count > 0 )
            {
                return mUIPageStack.Peek();
            }
            return null;
        }
    }

    /// <summary>
    /// Counts every stacked page, including pages that are hidden or waiting to be hidden but have
    /// not been removed yet.
    /// </summary>
    [NoToLua]
    public int PageDepth { get { return mUIPageStack.Count; } }

    /// <summary>
    /// 动态计算下一个页面应该的渲染layout
    /// </summary>
    [NoToLua]
    public int PageOrderingSort
    {
        get
        {
            // Returns the highest sorting order on the stack, never below 1. Example: pages sorted
            // at 5 and 10 give 10, and an empty stack gives 1.
            int u = 1;
            foreach ( var pg in mUIPageStack )
            {
                if ( pg.SortingOrder > u )
                {
                    u = pg.SortingOrder;
                }
            }
            return u;
        }
    }

    /// <summary>
    /// 动态计算下一个页面应该的渲染layout
    /// </summary>
    [NoToLua]
    public int GetNextPageOrderingSort( UIBasePage curPage )
    {
        // Starts from 0, skips the given page by its unique id, then adds a gap of 5. Example:
        // stacked pages at 6 and 11, where curPage is the one at 11, give 6 + 5 = 11. If curPage
        // is the only page, the result is 5.
        int u = 0;
        foreach ( var pg in mUIPageStack )
        {
            if ( pg.SortingOrder > u && pg.PageUniqueID != curPage.PageUniqueID )
            {
                u = pg.SortingOrder;
            }
        }
        u = u + 5;
        return u;
    }
    #endregion 

    /// <summary>
    /// While this is true, OpenPageWithRet, OpenScreen and CleanScreen return early, ConnectionLost
    /// does nothing, and OnPageEvent drops open events from every page except the OK and OK/Cancel
    /// dialogs.
    /// </summary>
    bool mIsNetworkPopupDlg = false;
    /// <summary>
    /// 网络中断弹框
    /// </summary>
    public bool IsNetworkWarningPopup 
    {
        get
        {
            return mIsNetworkPopupDlg;
        }
        set
        {
            mIsNetworkPopupDlg = value;
        }
    }

    /// <summary>
    /// This class only stores this flag and hands it back; it does not read it.
    /// </summary>
    bool mbSkipUIAction = false;
    /// <summary>
    /// 跳过播动画的时间，目前被用在重连的时候
    /// </summary>
    public bool IsSkipUIAction
    {
        get { return mbSkipUIAction; }
        set { mbSkipUIAction = value; }
    }

    /// <summary>
    /// 记录多少秒关闭动画等待时间
    /// </summary>
    const int SHOW_ANIMLOADING_TIME = 15;
    /// <summary>
    /// The spinner object found under UIRoot as AnimeLoading. ShowAnimLoading and NetConnectAnim
    /// look it up lazily and share this reference.
    /// </summary>
    GameObject mAnimLoadingGo;
    bool mbShowAnimLoading = false;
    float mShowAnimLoadingDelay = 0;
    /// <summary>
    /// Gets or sets a value indicating whether this <see cref="UIManager"/> show anim loading.
    /// </summary>
    /// <value><c>true</c> if show anim loading; otherwise, <c>false</c>.</value>
    public bool ShowAnimLoading
    {
        get { return mbShowAnimLoading; }
        set
        {
            mbShowAnimLoading = value;
            // Turning the flag on only finds the spinner object and does not activate it. Update
            // activates it once a queued action's wait time runs out.
            if ( mbShowAnimLoading )
            {
                if ( null == mAnimLoadingGo )
                {
                    mAnimLoadingGo = UIRoot.transform.Find( "AnimeLoading" ).gameObject;
                }
            } else
            {
                // Turning it off keeps the spinner up for at least 0.5 seconds in total. Example:
                // after 0.2 seconds on screen, the remaining 0.3 goes into
                // mDelayCleanAnimLoadingTime and Update hides the object when that counts down.
                // After 0.8 seconds on screen, it is hidden at once.
                if ( null != mAnimLoadingGo && mAnimLoadingGo.activeSelf )
                {
                    if ( mShowAnimLoadingTime > 0.5f )
                    {
                        mAnimLoadingGo.SetActive( false );
                    } else
                    {
                        mDelayCleanAnimLoadingTime = 0.5f - mShowAnimLoadingTime;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Source of spinner action ids. It is incremented before each use, so the first id handed out
    /// is 1.
    /// </summary>
    int mAnimLoaingActionSeqId = 0;
    /// <summary>
    /// Seconds the spinner has been visible. Update resets it to 0 when it activates the spinner
    /// and compares it with mShowAnimLoadingLimitTime.
    /// </summary>
    float mShowAnimLoadingTime = 0;
    /// <summary>
    /// Remaining seconds before Update hides a spinner that was switched off early. It is counted
    /// down only while ShowAnimLoading is false.
    /// </summary>
    float mDelayCleanAnimLoadingTime = 0;

    /// <summary>
    /// 用于描述是否需要缩放的变量
    /// </summary>
    bool mNeedChangeScale = false;
    /// <summary>
    /// 用于描述是否有iPhoneX的变量
    /// </summary>
    bool mCheckIPhoneX = false;

    /// <summary>
    /// Cached scaler on this manager's own object. It can differ from the scaler on UIRoot that
    /// Initialize adjusts.
    /// </summary>
    CanvasScaler canvasScaler;
    public float width
    {
        get
        {
            if ( null == canvasScaler )
            {
                canvasScaler = GetComponent<CanvasScaler>();
            }
            if ( null != canvasScaler )
            {
                // Without a scaler on this object, the width falls back to 1280.
                return canvasScaler.referenceResolution.x;
            }
            return 1280;
        }
    }

    public float height
    {
        get
        {
            // Height that keeps the screen's aspect ratio at the reference width. Example: width
            // 1280 on a 1920x1080 screen gives 1280 × 1080 / 1920 = 720, and on a 2340x1080 screen
            // it gives about 590.8.
            return width * Screen.height / Screen.width;
        }
    }

    bool mbNetConnectAnim = false;
    public bool NetConnectAnim
    {
        get { return mbNetConnectAnim; }
        set
        {
            // Acts only on a change. It shows or hides the spinner object at once, without the
            // wait or the minimum display time that PopupAnimLoading and ShowAnimLoading use.
            if ( mbNetConnectAnim != value )
            {
                mbNetConnectAnim = value;
                if ( null == mAnimLoadingGo )
                {
                    mAnimLoadingGo = UIRoot.transform.Find( "AnimeLoading" ).gameObject;
                }
                if ( null != mAnimLoadingGo )
                {
                    mAnimLoadingGo.SetActive( mbNetConnectAnim );
                }
            }
        }
    }

    [NoToLua]
    public void SetPageState( int state )
    {
        // Lets callers force the open-in-progress state. Setting 1 blocks every page and screen
        // open until something resets the state to 0.
        mPageState = state;
    }

    public int GetPageState()
    {
        return mPageState;
    }

    /// <summary>
    /// 返回动作ID，唯一ID，根据ID可以进行取消操作
    /// </summary>
    /// <returns>The anim loading.</returns>
    [NoToLua]
    public int PopupAnimLoadingImmediate()
    {
        // Queues an action with zero wait, so the first Update afterwards drives its time below
        // zero and shows the spinner. The returned id is what CleanAnimLoading expects.
        ++mAnimLoaingActionSeqId;
        mAnimLoadingActionIds.Add( new KeyValuePair<int, float>( mAnimLoaingActionSeqId, 0 ) );
        ShowAnimLoading = true;
        return mAnimLoaingActionSeqId;
    }

    /// <summary>
    /// 返回动作ID，唯一ID，根据ID可以进行取消操作
    /// </summary>
    /// <returns>The anim loading.</returns>
    public int PopupAnimLoading()
    {
        // Queues an action with a one second wait. If CleanAnimLoading removes it before that
        // second has passed, the spinner never appears.
        ++mAnimLoaingActionSeqId;
        mAnimLoadingActionIds.Add( new KeyValuePair<int, float>( mAnimLoaingActionSeqId, 1 ) );
        ShowAnimLoading = true;
        return mAnimLoaingActionSeqId;
    }

    public int PopupAnimLoading( int limitTime )
    {
        // The limit is never set below 15 seconds. Example: 10 becomes 15, and 30 stays 30.
        this.mShowAnimLoadingLimitTime = Mathf.Max( SHOW_ANIMLOADING_TIME, limitTime );
        return PopupAnimLoading();
    }

    public void CleanAllAnimLoading()
    {
        // Clears every queued action and hides the spinner immediately. This bypasses the 0.5
        // second minimum that setting ShowAnimLoading to false would otherwise arrange.
        ShowAnimLoading = false;
        mAnimLoadingActionIds.Clear();

        if ( mAnimLoadingGo )
        {
            mAnimLoadingGo.SetActive( false );
        }
    }


    [NoToLua]
    public void ShowBackground()
    {
        // Looks only among the direct children of this manager.
        Transform back = transform.Find( "Background" );
        if ( null != back )
        {
            back.gameObject.SetActive( true );
        }
    }

    public void CleanAnimLoading( int actionId )
    {
        // Removes only the first entry with this id and then stops. The spinner is switched off
        // only when no queued action is left, and an unknown id changes nothing.
        for ( int i = 0; i < mAnimLoadingActionIds.Count; i++ )
        {
            if ( mAnimLoadingActionIds[i].Key == actionId )
            {
                mAnimLoadingActionIds.RemoveAt( i );
                if ( mAnimLoadingActionIds.Count == 0 )
                {
                    ShowAnimLoading = false;
                }
                break;
            }
        }
    }

    void Awake()
    {
        // Only publishes the instance. Initialize runs later from Start, so between Awake and
        // Start Instance is set while IsValid is still false.
        s_Instance = this;
    }

    void OnDestroy()
    {
        UIManager.mbInitialized = false;
    }

    public void Dispose()
    {
        // Clears the initialised flag first so IsValid turns false. A second call returns at the
        // next check, because mUIPageCreators is already null by then.
        mbInitialized = false;

        if ( null == mUIPageCreators )
            return;
        // CleanScreen must run while the page collections still exist, because it walks the stack
        // and the removed and hidden lists. It also returns early when a page open is in flight or
        // the network warning is up.
        CleanScreen();
        RemoveEventListener( GameEventIDs.EID_PAGE_EVENT, OnPageEvent );
        RemoveEventListener( GameEventIDs.EID_GM_BROADMSG, OnSystemNoticeReceived );
        mNoticeUIPage = null;
        mUIPageCreators.Clear();
        mUIPageCreators = null;
        // Every pooled page is disposed here, including resident pages that CleanScreen only
        // fake-closed.
        var iter = mUIPagePool.GetEnumerator();
        while ( iter.MoveNext() )
        {
            iter.Current.Value.Dispose();
        }
        mUIPagePool.Clear();
        mUIPagePool = null;
        mCommAnimatorCtrllers = null;

        mUIPageStack.Clear();
        mUIPageStack = null;
        mRemovedPages.Clear();
        mRemovedPages = null;
        if ( null != mHidePages )
        {
            mHidePages.Clear();
            mHidePages = null;
        }

        if ( null != mUICurrentScreen )
        {
            mUICurrentScreen.Dispose();
        }
        mUICurrentScreen = null;
        if ( null != mUIPrevScreen )
        {
            mUIPrevScreen.Dispose();
        }
        mUIPrevScreen = null;
        s_Instance = null;
    }

    void Start()
    {
        // Keeps the manager and its children alive across scene loads.
        DontDestroyOnLoad( this.gameObject );
        Initialize();
    }

    /// <summary>
    /// Initialize this instance.
    /// </summary>
    void Initialize()
    {
        // Guarded by the static flag, so only the first manager instance to reach Start registers
        // pages and listeners.
        if ( mbInitialized )
            return;

        RegisterPages();
        ResgisterEventListener();
        InitCommonAssets();
        // Primes the page event pool with four reusable events. PopCorePageEvent takes events from
        // it and DispatchCoreEvent returns them.
        m_PageEventPool.Enqueue( new CorePageEvent() );
        m_PageEventPool.Enqueue( new CorePageEvent() );
        m_PageEventPool.Enqueue( new CorePageEvent() );
        m_PageEventPool.Enqueue( new CorePageEvent() );

        // Ten slots for the toast ring used by MessagePopUp. Calling MessagePopUp before this
        // point would fail on the null array.
        mMsgTip = new GameObject[10];
        mbInitialized = true;

        Transform test = transform.Find( "DebugOut" );
        if ( test )
        {
            test.gameObject.SetActive( true );
        }
        PostEffectHelper.renderTargetRawImage = UIUtility.GetComponentByPath<RawImage>( this.gameObject, "PostEffectRenderTarget", false );

        GameObject tUIRoot = this.UIRoot;
        string deviceName = GameMgr.Instance.UIDeviceName;
        // For one specific device name, the reference resolution becomes 1560 by 720 and the
        // static screen size follows. LateUpdate is then asked to enlarge the 1280 square images
        // once.
        if ( tUIRoot && deviceName == "iPhone X" )
        {
            var canvasScaler = tUIRoot.GetComponent<CanvasScaler>();
            if ( canvasScaler )
            {
                canvasScaler.referenceResolution = new Vector2( 1560, 720 );
                UIManager.SCREEN_WIDTH = 1560;
                UIManager.SCREEN_HEIGHT = 720;
            }
            mCheckIPhoneX = true;
        }

        // Screen.width / Screen.height is integer division, so only a truncated ratio of 2 or more
        // qualifies. Example: 2340x1080 gives 2 and passes, while 2000x1080 gives 1 and does not.
        if ( tUIRoot && Screen.width / Screen.height >= 2 )
        {
            GameMgr.Instance.needChangeScale = true;
            mNeedChangeScale = true;
            var canvasScaler = tUIRoot.GetComponent<CanvasScaler>();
            if ( canvasScaler )
            {
                /// 进行画布缩放
                float ratio = (float)Screen.width / (float)Screen.height;
                var tempSize = 720;
                // The reference height stays 720 and the width follows the real ratio, matched
                // fully on height. Example: 2340x1080 gives a ratio of about 2.1667 and a
                // reference of 1560 by 720.
                canvasScaler.referenceResolution = new Vector2( ratio * ( float )tempSize, ( float )tempSize );
                canvasScaler.screenMatchMode = CanvasScaler.ScreenMatchMode.MatchWidthOrHeight;
                canvasScaler.matchWidthOrHeight = 1;

                UIManager.SCREEN_WIDTH = ( int )( ratio * ( float )tempSize );
                UIManager.SCREEN_HEIGHT = tempSize;
            }
        }
    }

    private void LateUpdate()
    {
        // Runs once, on the first LateUpdate after Initialize set the flag. It walks every Image
        // under UIRoot, including inactive ones.
        if ( mCheckIPhoneX )
        {
            mCheckIPhoneX = false;

            Vector2 sizeDelta = new Vector2( 1280, 1280 );
            Image[] tImages = UIRoot.GetComponentsInChildren<Image>( true );
            foreach ( Image tImage in tImages )
            {
                RectTransform rt = tImage.GetComponent<RectTransform>();
                // Only images whose sizeDelta is exactly 1280 by 1280 are resized. An image
                // already enlarged by this device branch therefore no longer matches in the aspect
                // branch below.
                if ( rt.sizeDelta == sizeDelta )
                {
                    rt.sizeDelta = new Vector2( 1560, 1560 );
                }
            }
        }
        ////////////设置ui宽高改变的地方
        if ( mNeedChangeScale )
        {
            mNeedChangeScale = false;
            Vector2 sizeDelta = new Vector2( 1280, 1280 );
            Image[] tImages = UIRoot.GetComponentsInChildren<Image>( true );
            foreach ( Image tImage in tImages )
            {
                RectTransform rt = tImage.GetComponent<RectTransform>();
                if ( rt.sizeDelta == sizeDelta )
                {
                    float ratio = (float)Screen.width / (float)Screen.height;
                    // The square grows to the reference width of the canvas. Example: on 2340x1080
                    // the ratio is about 2.1667 and the image becomes 1560 by 1560.
                    rt.sizeDelta = new Vector2( ratio * 720, ratio * 720 );
                }
            }
        }
    }

    void RegisterPages()
    {
        // IDs 1 to 16 are built-in dialogs. The creator delegates are static and cached, so a
        // new manager instance reuses them. The IDs are not consecutive in registration order, for
        // example PAGE_ID_BUY_ENERGY (12) is registered before PAGE_ID_TASK_POPUPGET (8).
        if ( sDialogOkCreator == null )
        {
            sDialogOkCreator = new UIBasePage.UIPageCreator( UIDialogOkPage.Creator );
        }
        RegisterPage( UIPageIDs.PAGE_ID_DIALOG_OK, sDialogOkCreator );
        if ( sDialogOkCancelCreator == null )
        {
            sDialogOkCancelCreator = new UIBasePage.UIPageCreator( UIDialogOkCancelPage.Creator );
        }
        RegisterPage( UIPageIDs.PAGE_ID_DIALOG_OKCANCEL, sDialogOkCancelCreator );
        if ( sDialogErrorCreator == null )
        {
            sDialogErrorCreator = new UIBasePage.UIPageCreator( UIDialogErrorPage.Creator );
        }
        RegisterPage( UIPageIDs.PAGE_ID_DIALOG_ERROR, sDialogErrorCreator );
        if ( sEnemyInfoCreator == null )
        {
            sEnemyInfoCreator = new UIBasePage.UIPageCreator( UIEnemyInfoPage.Creator );
        }
        RegisterPage( UIPageIDs.PAGE_ID_ENEMYINFO, sEnemyInfoCreator );
        if ( sPopupGetCreator == null )
        {
            sPopupGetCreator = new UIBasePage.UIPageCreator( UIPopupGetPage.Creator );
        }
        RegisterPage( UIPageIDs.PAGE_ID_POPUPGET, sPopupGetCreator );
        if ( sBuyGoldCreator == null )
        {
            sBuyGoldCreator = new UIBasePage.UIPageCreator( UIBuyGoldPage.Creator );
        }
        RegisterPage( UIPageIDs.PAGE_ID_BUY_GOLD, sBuyGoldCreator );
        if ( sBuyStaminaCreator == null )
        {
            sBuyStaminaCreator = new UIBasePage.UIPageCreator( UIBuyStaminaPage.Creator );
        }
        RegisterPage( UIPageIDs.PAGE_ID_BUY_STAMINA, sBuyStaminaCreator );
        if ( sBuyEnergyCreator == null )
        {
            sBuyEnergyCreator = new UIBasePage.UIPageCreator( UIBuyEnegyPage.Creator );
        }
        RegisterPage( UIPageIDs.PAGE_ID_BUY_ENERGY, sBuyEnergyCreator );
        if ( sPopupTaskGetCreator == null )
        {
            sPopupTaskGetCreator = new UIBasePage.UIPageCreator( UIPopupTaskGetPage.Creator );
        }
        RegisterPage( UIPageIDs.PAGE_ID_TASK_POPUPGET, sPopupTaskGetCreator );
        if ( sGetHeroToPeaceCreator == null )
        {
            sGetHeroToPeaceCreator = new UIBasePage.UIPageCreator( UIGetHeroToPeacePage.Creator );
        }
        RegisterPage( UIPageIDs.PAGE_ID_GET_HERO_TO_PEACE, sGetHeroToPeaceCreator );
        if ( sDialogItemOkCreator == null )
        {
            sDialogItemOkCreator = new UIBasePage.UIPageCreator( UIDialogItemOkPage.Creator );
        }
        RegisterPage( UIPageIDs.PAGE_ID_DIALOG_ITEM_OK, sDialogItemOkCreator );
        if ( sBuyDungeonTimesCreator == null )
        {
            sBuyDungeonTimesCreator = new UIBasePage.UIPageCreator( UIBuyDungeonTimesPage.Creator );
        }
        RegisterPage( UIPageIDs.PAGE_ID_BUY_DUNGEON_TIMES, sBuyDungeonTimesCreator );
        if ( sBuyDiceCreator == null )
        {
            sBuyDiceCreator = new UIBasePage.UIPageCreator( UIBuyDicePage.Creator );
        }
        RegisterPage( UIPageIDs.PAGE_ID_BUY_DICE, sBuyDiceCreator );
        if ( sPopupSkipBattleGetCreator == null )
        {
            sPopupSkipBattleGetCreator = new UIBasePage.UIPageCreator( UIPopupSkipBattleGetPage.Creator );
        }
        RegisterPage( UIPageIDs.PAGE_ID_SKIP_BATTLE_GET, sPopupSkipBattleGetCreator );
        if ( sConfirmConsumeGemCreator == null )
        {
            sConfirmConsumeGemCreator = new UIBasePage.UIPageCreator( UIConfirmConsumeGemPage.Creator );
        }
        RegisterPage( UIPageIDs.PAGE_ID_CONFIRM_CONSUME_GEM, sConfirmConsumeGemCreator );

        if ( sQuickBattlePopupGetCreator == null )
        {
            sQuickBattlePopupGetCreator = new UIBasePage.UIPageCreator( UIQuickBattlePopupGetPage.Creator );
        }
        RegisterPage( UIPageIDs.PAGE_ID_QUICK_BATTLE_POPUPGET, sQuickBattlePopupGetCreator );
    }

    void ResgisterEventListener()
    {
        AddEventListener( GameEventIDs.EID_PAGE_EVENT, OnPageEvent );
        AddEventListener( GameEventIDs.EID_GM_BROADMSG, OnSystemNoticeReceived );
    }

    [NoToLua]
    public void SetCameraGrey( bool grey )
    {
        Transform cam = gameObject.transform.Find( "UICamera" );
        if ( null != cam )
        {
            CameraGrey camGrey = cam.GetComponent<CameraGrey>();
            if ( null == camGrey )
            {
                camGrey = cam.gameObject.AddComponent<CameraGrey>();
            }
            if ( null != camGrey )
            {
                camGrey.enabled = grey;
            }
        }
    }

    //加载公共资源--动画
    void InitCommonAssets()
    {
        // Order matters here. GetAnimatorController reads the loaded array by fixed index, so
        // moving or adding a path changes which controller each animator type receives.
        string[] mAnimatorPath =
		{
			"res/ui/anim/uifadeinmovingctrl",
			"res/ui/anim/uifadeoutmovingctrl",
			"res/ui/anim/uileftmovingctrl",
			"res/ui/anim/uitopmovingctrl",
			"res/ui/anim/uiscalemovingctrl",
			"res/ui/anim/uirightoutmovingctrl"
		};
        //初始化页面打开关闭动画资源
        ResMgr.Instance.LoadResourceMultiAnimCtrlAsset( mAnimatorPath, OnAnimatiorControllerLoaded );
    }

    void OnAnimatiorControllerLoaded( RuntimeAnimatorController[] ctrllers )
    {
        mCommAnimatorCtrllers = ctrllers;
    }

    /// <summary>
    /// Registers the page.
    /// </summary>
    /// <param name="pageId">Page identifier.</param>
    /// <param name="creator">Creator.</param>
    public void RegisterPage( int pageId, UIBasePage.UIPageCreator creator )
    {
        // The first creator registered for an id wins. A later RegisterPage with the same id is
        // ignored, and so is its name mapping.
        if ( mUIPageCreators.ContainsKey( pageId ) )
            return;
        mUIPageCreators.Add( pageId, creator );
        // The name map is static and keyed by the class that declares the creator method, so the
        // first id registered for a class name stays for the whole process. Example: a creator
        // declared in class X registered under id 7 makes ParseUIPageName("X") return 7, and an
        // unregistered name returns 0.
        if ( creator != null && !sPageIdsByName.ContainsKey( creator.Method.DeclaringType.Name ) )
            sPageIdsByName.Add( creator.Method.DeclaringType.Name, pageId );
    }

    // The page ids by the class name of their creator, as RegisterPage saw them.
    static Dictionary<string, int> sPageIdsByName = new Dictionary<string, int>();

    /// <summary>
    /// The id a page class was registered under (its creator's class name); 0 when it is not registered.
    /// </summary>
    public static int ParseUIPageName( string pageClassName )
    {
        int pageId;
        return sPageIdsByName.TryGetValue( pageClassName, out pageId ) ? pageId : 0;
    }

    /// <summary>
    /// Unregisters the page.
    /// </summary>
    /// <param name="pageId">Page identifier.</param>
    public void UnregisterPage( int pageId )
    {
        // Only the creator is removed. A pooled instance stays in mUIPagePool, but OpenPageWithRet
        // checks creators first and so refuses this id from then on.
        if ( mUIPageCreators.ContainsKey( pageId ) )
        {
            mUIPageCreators.Remove( pageId );
        }
    }

    /// <summary>
    /// 过场效果协程
    /// </summary>
    /// <returns>The UI animator and open page.</returns>
    IEnumerator PlayAnimatorAndOpenPage()
    {
        // Announces the open, lets the transition run for half a second, then hides the main
        // screen behind the new page.
        EventMgr.Instance.DispatchEvent( new CoreEvent( GameEventIDs.EID_OPEN_PAGE, 0 ) );
        yield return new WaitForSeconds( 0.5f );
        if ( null == MainScreenTrans )
        {
            MainScreenTrans = Instance.UIRoot.transform.Find( "UIMainScreen" );
        }

        //过场动画播放完成之后关闭主界面
        if ( null != MainScreenTrans )
        {
            MainScreenTrans.gameObject.SetActive( false );
        }
    }

    /// <summary>
    /// 设置主界面显示
    /// </summary>
    /// <param name="show"></param>
    public void SetMainScreenState( bool show )
    {
        // Shares the cached main screen lookup with PlayAnimatorAndOpenPage. When UIMainScreen is
        // missing, nothing happens and the lookup is retried on the next call.
        if ( null == MainScreenTrans )
        {
            MainScreenTrans = Instance.UIRoot.transform.Find( "UIMainScreen" );
        }

        if ( null != MainScreenTrans )
        {
            MainScreenTrans.gameObject.SetActive( show );
        }
    }
    /// <summary>
    /// 以覆盖方式打开界面
    /// </summary>
    /// <returns>The open overlap page.</returns>
    /// <param name="pageId">Page identifier.</param>
    /// <param name="param">Parameter.</param>
    public UIBasePage OpenOverlapPage( int pageId, JSONObject param = null )
    {
        // Forces overlap to true, so OpenPageWithRet leaves the current top page visible.
        // OpenPageWithRet checks clean, hideAll and skip before overlap, so a caller who set one
        // of those still gets its effect.
        if ( null == param )
        {
            param = JSONObject.Create( JSONObject.Type.OBJECT );
        }
        if ( param.HasField( "overlap" ) )
        {
            param.SetField( "overlap", true );
        } else
        {
            param.AddField( "overlap", true );
        }

        UIBasePage pge = OpenPageWithRet( pageId, param );
        return pge;
    }

    /// <summary>
    /// 打开一个基于Lua的窗口。请使用此接口打开Lua层的窗口，而不是用OpenPage统一（第一个参数）接口
    /// </summary>
    /// <param name="luaPageIdName">Lua page identifier(文件名)。</param>
    /// <param name="param">Parameter.</param>
    public UIBasePage OpenLuaPage( string luaPageIdName, JSONObject param )
    {
        // An unknown Lua page name maps to 0, and then nothing opens.
        var pageId = UIUtility.LuaPageId( luaPageIdName );
        if ( 0 == pageId )
        {
            return null;
        }
        UIBasePage pageInstance = OpenPageWithRet( pageId, param );
        return pageInstance;
    }

    public void OpenPage( int pageid, JSONObject param = null )
    {
        // The dialog shown here opens through OpenDialog and OpenPageWithRet rather than OpenPage,
        // so this same check does not block it.
        if ( GameMgr.Instance.IsOffline && GameMgr.Instance.OfflineOver )
        {
            MessageDialog( "游戏体验已结束，谢谢！！", "确定" );
            return;
        }
        // The opened page is discarded. Use OpenPageWithRet when the caller needs the page or
        // needs to know that the open was refused.
        OpenPageWithRet( pageid, param );
    }

    public UIBasePage OpenPageWithRet( int pageid, JSONObject param = null )
    {
        // Refuses while a previous open has not reported back. A second open in the same moment
        // returns null instead of being queued.
        if ( mPageState == 1 )
        {
            return null;
        }

        if ( IsNetworkWarningPopup )
        {
            return null;
        }
        UIBasePage page = null;
        UIBasePage.UIPageCreator creator = null;

        if ( !mUIPageCreators.ContainsKey( pageid ) )
        {
            Log.e( "{0}: OpenPage: there is no page id: {1}", TAG, pageid );
            return null;
        }

        // Only the top page is compared, so an id that is deeper in the stack can still be opened.
        if ( mUIPageStack.Count > 0 )
        {
            UIBasePage topPage = mUIPageStack.Peek();
            if ( topPage.PageID == pageid ) //比较pageid
            {
                Log.d( "Can not open the same page:{0}", pageid );
                return null;
            }
        }

        // CheckOpeningPageState recomputes mOpeningPage half a second after each close.
        // DisableAllPage switches off interaction on every stacked page before the new one
        // arrives.
        mOpeningPage = true;
        DisableAllPage();

        // Flags are tried in the order clean, hideAll, skip, then anything that is not an overlap,
        // and only the first true flag applies. None of this runs when the stack is empty.
        if ( param != null && mUIPageStack.Count > 0 )
        {
            // clean queues every current page for removal. ShowPage closes them once the new page
            // reports open, so the old pages stay visible during the open.
            if ( param.HasField( "clean" ) && param["clean"].b )
            {
                mRemovedPages.Clear();
                foreach ( var item in mUIPageStack )
                {
                    mRemovedPages.Add( item );
                }
            } else if ( param.HasField( "hideAll" ) && param["hideAll"].b ) //隐藏所有
            {
                // hideAll hides every visible stacked page right away and records them under the
                // new page's id. ClosePage shows them again when that page closes. A fresh list
                // replaces any earlier one.
                mHidePageID = pageid;
                mHidePages = new List<UIBasePage>();
                foreach ( var item in mUIPageStack )
                {
                    UIBasePage stackPage = item;
                    if ( stackPage.IsShow )
                    {
                        mHidePages.Add( stackPage );
                        stackPage.Hide();
                    }
                }
            } else if ( param.HasField( "skip" ) && param["skip"].b )
            {
                // skip queues only the current top page for removal when the new page reports
                // open.
                mRemovedPages.Add( mUIPageStack.Peek() );
            } else if ( !( param.HasField( "overlap" ) && param["overlap"].b ) ) //如果是覆盖欲打开的page，就不进行隐藏当前页面操作
            {
                // With hideChatPage only an event is sent. The current top is neither hidden nor
                // recorded in mDisabledPage.
                if ( param.HasField( "hideChatPage" ) && param["hideChatPage"].b )
                {
                    EventMgr.Instance.DispatchEvent( new CoreEvent( GameEventIDs.EID_HIDE_CHAT_PAGE, 0 ) );
                } else
                {
                    // Any page still waiting to be hidden from an earlier open is hidden now. The
                    // current top then takes its place and is hidden later by ShowPage, or
                    // immediately when skipCloseAnimation is set.
                    if ( null != mDisabledPage )
                    {
                        mDisabledPage.Hide();
                    }
                    mDisabledPage = mUIPageStack.Peek();

                    if ( param.HasField( "skipCloseAnimation" ) && param["skipCloseAnimation"].b )
                    {
                        mDisabledPage.Hide();
                    }
                }
            }
        } else if ( param == null && mUIPageStack.Count > 0 )
        {
            // Without parameters, the current top is recorded for ShowPage to hide. A page already
            // held in mDisabledPage is overwritten without being hidden.
            mDisabledPage = mUIPageStack.Peek();
        }

        #region 页面数量超出上限时清理
        if ( mUIPageStack.Count >= MAX_PAGES )
        {
            bool bClean = false;
            int i = 0;
            // ToArray lists the stack from top to bottom, so walking from the last index finds the
            // lowest non-resident page. Example: with 12 pages whose two bottom ones are resident,
            // i is 9. That page is disposed and removed from the pool, and the other 11 are pushed
            // back bottom first in their old order. When every page is resident, nothing is
            // removed.
            var arr = mUIPageStack.ToArray(); //temp array page
            for ( i = arr.Length - 1; i >= 0; i-- ) //从数组尾端开始遍历
            {
                UIBasePage po = arr[i];
                if ( !po.IsResidentPage ) //从数组尾端开始遍历，找到第一个非驻留型page,将其从pagePool清除，调用该page Dispose
                {
                    mUIPagePool.Remove( arr[i].PageID );
                    arr[i].Dispose();
                    bClean = true;
                    break;
                }
            }
            //找到之后，将除它之外的page重新push入mUIPageStack
            if ( bClean )
            {
                mUIPageStack.Clear();
                for ( int j = arr.Length - 1; j >= 0; j-- ) //arr数组的尾端page是最底层page，先push
                {
                    if ( j == i ) //去除掉找到的非驻留 page arr[i]
                    {
                        continue;
                    }
                    mUIPageStack.Push( arr[j] );
                }
            }
            arr = null;
        }
        #endregion

        if ( mUIPagePool.ContainsKey( pageid ) )
        {
            // A pooled page is reused. An entry that compares equal to null, as a destroyed Unity
            // object does, is replaced by a fresh page from the creator.
            page = mUIPagePool[pageid];
            if ( null != page )
            {
                // The page is pushed and mPageState is set before Open runs. During Open the page
                // is therefore already CurrentPage, and any nested open is refused.
                mUIPageStack.Push( page );
                mPageState = 1;
                page.Open( param );
            } else
            {
                mUIPagePool.Remove( pageid );
                creator = mUIPageCreators[pageid];
                mPageState = 1;
                page = creator();
                mUIPageStack.Push( page );
                page.Open( param );
                // Pages marked auto-dispose are never pooled and are recreated on each open.
                if ( !page.IsAutoDispose )
                {
                    mUIPagePool.Add( pageid, page );
                }
            }
        } else
        {
            creator = mUIPageCreators[pageid];
            mPageState = 1;
            page = creator();
            mUIPageStack.Push( page );
            page.Open( param );
            if ( !page.IsAutoDispose )
            {
                mUIPagePool.Add( pageid, page );
            }
        }
        bool needPlayAnimator = false;
        // The transition plays only while a world camera behind the UI is rendering. In main-city
        // mode, where MainCity.Instance.isMainCity is true, that is the main-city camera;
        // otherwise it is the World or ExpWorld camera.
        LuaTable mainCity = LuaScriptMgr.Instance.GetLuaTable( "MainCity" );
        mainCity = ( LuaTable )mainCity[ "Instance" ];
        if ( mainCity != null )
        {
            if ( ( bool )mainCity[ "isMainCity" ] ) //如果主城开启
            {
                GameObject cameraContainer = GameObject.Find( "CameraContainer" );
                Transform cameraTrans = null;
                if ( null != cameraContainer )
                {
                    cameraTrans = cameraContainer.transform.Find( "Camera" );
                }
                if ( null != cameraTrans )
                {
                    Camera c = cameraTrans.GetComponent<Camera>();
                    if ( null != c && c.enabled )
                    {
                        needPlayAnimator = true;
                    }
                }
            } else //不是主城开启
            {
                GameObject worldObj = GameObject.Find( "World" );
                Transform worldCameraTrans = null;
                if ( null != worldObj )
                {
                    worldCameraTrans = worldObj.transform.Find( "WorldCamera" );
                }
                if ( null != worldCameraTrans )
                {
                    Camera c1 = worldCameraTrans.GetComponent<Camera>();
                    if ( null != c1 && c1.enabled )
                    {
                        needPlayAnimator = true;
                    }
                }
                GameObject expWorldObj = GameObject.Find( "ExpWorld" );
                Transform expWorldCameraTrans = null;
                if ( null != expWorldObj )
                {
                    expWorldCameraTrans = expWorldObj.transform.Find( "WorldCamera" );
                }
                if ( null != expWorldCameraTrans )
                {
                    Camera c1 = expWorldCameraTrans.GetComponent<Camera>();
                    if ( null != c1 && c1.enabled )
                    {
                        needPlayAnimator = true;
                    }
                }
            }

            // The transition also needs the new page to be the only page on the stack and to show
            // no 3D background of its own.
            if ( needPlayAnimator && !page.IsShow3DBackground && PageDepth == 1 )
            {
                StartCoroutine( PlayAnimatorAndOpenPage() );
            }
        }

        return page;
    }

    /// <summary>
    /// 打开对话框，返回对象
    /// </summary>
    /// <returns>The dialog.</returns>
    /// <param name="pageid">Pageid.</param>
    /// <param name="param">Parameter.</param>
    public UIBasePage OpenDialog( int pageid, JSONObject param, UIBasePage.DialogCallback db )
    {
        // The button callback is attached after Open has already run. If the opened page is not a
        // UIDialogPage, the page stays open but null is returned.
        UIDialogPage page = OpenPageWithRet( pageid, param ) as UIDialogPage;
        if ( null != page )
        {
            page.ButtonCallback = db;
        }
        return page;
    }

    /// <summary>
    /// 打开游戏界面，返回界面对象，界面之间可以流畅切换。
    /// </summary>
    /// <returns>The screen.</returns>
    /// <param name="screenid">Screenid.</param>
    /// <param name="param">Parameter.</param>
    public UIBaseScreen OpenScreen( int screenid, JSONObject param )
    {
        // A screen open shares the mPageState gate with page opens, so neither can start while the
        // other is in flight.
        if ( IsNetworkWarningPopup || mPageState == 1 )
        {
            return null;
        }

        if ( !mUIPageCreators.ContainsKey( screenid ) )
        {
            Log.e( "OpenScreen: there is no Screen ID: {0} ", screenid.ToString() );
            return null;
        }

        UIBasePage.UIPageCreator creator = null;
        UIBaseScreen screen = null;
        // Reopening the current screen calls Open on it again and returns it, without creating
        // anything or waiting for an open event.
        if ( null != CurrentScreen && CurrentScreen.PageID == screenid )
        {
            mPageState = 0;
            CurrentScreen.Open( param );
            return CurrentScreen;
        }

        // Screens are not pooled. Every other screen id gets a new instance from its creator.
        creator = mUIPageCreators[screenid];
        screen = (UIBaseScreen )creator();


        if ( null != CurrentScreen )
        {
            // Leaving screen 500, the loading screen or screen 603 first announces the switch,
            // then opens the new screen 0.15 seconds later in DelayOpenScreen. The screen is
            // returned before it has opened.
            if ( CurrentScreen.PageID == 500 || CurrentScreen.PageID == UIPageIDs.PAGE_ID_LOADINGSCREEN || CurrentScreen.PageID == 603 )
            {
                mPageState = 1;

                mOpeningScreen = screen;

                EventMgr.Instance.DispatchEvent( new CoreEvent( GameEventIDs.EID_SWITCHLOADINGSCREEN, 0 ) );

                StartCoroutine( DelayOpenScreen( screen, param ) );
                return screen;
            }
        }

        // Otherwise the screen opens at once. In both paths it waits in mOpeningScreen until its
        // open event makes ShowScreen promote it.
        mPageState = 1;
        screen.Open( param );
        mOpeningScreen = screen;
        return screen;
    }

    IEnumerator DelayOpenScreen( UIBaseScreen screen, JSONObject param )
    {
        yield return new WaitForSeconds( 0.15f );
        screen.Open( param );
    }

    public bool CheckFunction( int id )
    {
        return GameMgr.Instance.LocalPlayerInfo.FunctionOpen.CheckFunction( id );
    }

    protected bool IsChineseLetter( string input, int index )
    {
        int code = 0;
        // Reads the UTF-32 code point at index and tests it against the inclusive range 0x4E00 to
        // 0x9FFF. Example: a string whose character at index 0 is U+4E2D returns true, and an
        // empty string returns false without reading. A lone surrogate or an index outside the
        // string makes ConvertToUtf32 throw.
        int chfrom = Convert.ToInt32( "4e00", 16 );
        int chend = Convert.ToInt32( "9fff", 16 );
        if ( input != "" )
        {
            code = Char.ConvertToUtf32( input, index );
            if ( code >= chfrom && code <= chend )
            {
                return true;
            } else
            {
                return false;
            }
        }
        return false;
    }

    public bool CheckInputHaveOther( string input )
    {
        return false;
    }

    public bool CheckInputOverLength( string input )
    {
        // Length counts UTF-16 code units, so 14 characters pass and 15 are over the limit. A null
        // input throws.
        if ( input.Length > 14 )
            return true;
        return false;
    }

    /// <summary>
    /// Messages the popup get.
    /// </summary>
    /// <param name="items">Items.</param>
    public void MessagePopupGet( VirtualItem[] items )
    {
        // The List overload copies the list again with ToArray, so clearing it here does not
        // affect the coroutine. The VirtualItem objects themselves are shared, and
        // WaitLevelUpPageForPopupGet disposes them.
        List<VirtualItem> lItems = new List<VirtualItem>( items.Length );
        lItems.AddRange( items );
        MessagePopupGet( lItems );
        lItems.Clear();
        lItems = null;
    }

    public void MessagePopupItemInfos( ProtoItemInfo[] items, int openType = 0 )
    {
        // An empty array opens nothing.
        if ( items.Length > 0 )
        {
            StartCoroutine( WaitLevelUpPageForPopupItemInfos( items, openType, false ) );
        }
    }

    [NoToLua]
    IEnumerator WaitLevelUpPageForPopupItemInfos( ProtoItemInfo[] items, int openType, bool isLose = false )
    {
        // Waits for showNotifyFlag to fall to zero, then opens the popup once as an overlap page.
        // If OpenPage refuses at that moment, the popup is not retried.
        while ( Instance.showNotifyFlag > 0 )
        {
            yield return new WaitForSeconds( 0.1f );
        }

        JSONObject param = new JSONObject( JSONObject.Type.OBJECT );
        if ( items.Length > 0 )
        {
            // Items are sent as one JSON array under proto_items, unlike the VirtualItem variants,
            // which use numbered fields.
            param.AddField( "proto_items", ProtoItemInfo.SummaryArrayToJson( items ) );
        }

        param.AddField( "overlap", true );
        param.AddField( "openType", openType );
        param.AddField( "isLose", isLose );

        Instance.OpenPage( ( int )UIPageIDs.PAGE_ID_POPUPGET, param );
        yield return 1;
    }


    public void MessageDalmcardPopupItemInfos( ProtoItemInfo[] items, int openType = 0 )
    {
        if ( items.Length > 0 )
        {
            StartCoroutine( WaitDalmcardPopupItemInfos( items, openType, false ) );
        }
    }

    IEnumerator WaitDalmcardPopupItemInfos( ProtoItemInfo[] items, int openType, bool isLose = false )
    {
        // Same flow as WaitLevelUpPageForPopupItemInfos, but it opens a different popup page id.
        while ( Instance.showNotifyFlag > 0 )
        {
            yield return new WaitForSeconds( 0.1f );
        }

        JSONObject param = new JSONObject( JSONObject.Type.OBJECT );
        if ( items.Length > 0 )
        {
            param.AddField( "proto_items", ProtoItemInfo.SummaryArrayToJson( items ) );
        }

        param.AddField( "overlap", true );
        param.AddField( "openType", openType );
        param.AddField( "isLose", isLose );

        Instance.OpenPage( ( int )UIPageIDs.PAGE_ID_DalmCardPopupGetPage, param );
        yield return 1;
    }

    public void MessageQuickBattlePopupItemInfos( ProtoItemInfo[] items, int openType, JSONObject recordJson = null, bool isWon = false )
    {
        // Unlike the other popup entry points, this one has no empty check, so the page opens even
        // with no items.
        StartCoroutine( WaitLevelUpPageForQuickBattlePopupItemInfos( items, openType, isWon, recordJson ) );
    }

    [NoToLua]
    IEnumerator WaitLevelUpPageForQuickBattlePopupItemInfos( ProtoItemInfo[] items, int openType, bool isWon, JSONObject recordJson )
    {
        while ( Instance.showNotifyFlag > 0 )
        {
            yield return new WaitForSeconds( 0.1f );
        }

        JSONObject param = new JSONObject( JSONObject.Type.OBJECT );
        if ( items.Length > 0 )
        {
            param.AddField( "proto_items", ProtoItemInfo.SummaryArrayToJson( items ) );
        }

        param.AddField( "overlap", true );
        param.AddField( "openType", openType );
        param.AddField( "isWon", isWon );
        // recordJson is added only when it is given. isWon takes the place of the isLose field
        // that the other popups send.
        if ( null != recordJson )
        {
            param.AddField( "recordJson", recordJson );
        }

        Instance.OpenPage( ( int )UIPageIDs.PAGE_ID_QUICK_BATTLE_POPUPGET, param );
        yield return 1;
    }

    public void MessagePopupSkipBattleItemInfos( ProtoItemInfo[] items, string des, int openType = 0 )
    {
        if ( items.Length > 0 )
        {
            // The popup receives the items under proto_items and the description under Des.
            StartCoroutine( WaitPopupSkipBattleItemInfos( items, des ) );
        }
    }

    IEnumerator WaitPopupSkipBattleItemInfos( ProtoItemInfo[] items, string des )
    {
        while ( Instance.showNotifyFlag > 0 )
        {
            yield return new WaitForSeconds( 0.1f );
        }
        JSONObject param = new JSONObject( JSONObject.Type.OBJECT );
        // Empty item arrays never reach this point, because the caller checks the length first.
        param.AddField( "proto_items", ProtoItemInfo.SummaryArrayToJson( items ) );
        param.AddField( "overlap", true );
        param.AddField( "Des", des );

        Instance.OpenPage( ( int )UIPageIDs.PAGE_ID_SKIP_BATTLE_GET, param );
        yield return 1;
    }

    public void MessagePopupGet( List<VirtualItem> items )
    {
        // ToArray gives the coroutine its own array, so the caller may change the list afterwards.
        // The coroutine still disposes the item objects inside it.
        StartCoroutine( WaitLevelUpPageForPopupGet( items.ToArray() ) );
    }

    /// <summary>
    /// Messages the popup get.
    /// </summary>
    /// <param name="items">Items.</param>
    public void MessagePopupGet( VirtualItem[] items, int i )
    {
        // The caller's array is handed over as is. The coroutine disposes each item and sets every
        // element to null.
        StartCoroutine( WaitLevelUpPageForPopupGet( items ) );
    }

    public void MessagePopupGet( ItemData[] itemDatas )
    {
        // Each ItemData becomes a new VirtualItem built from its id, type and count. These items
        // are disposed once the popup parameters are built.
        VirtualItem[] items = new VirtualItem[itemDatas.Length];
        for ( int i = 0; i < itemDatas.Length; ++i )
        {
            items[i] = VirtualItem.Creator( itemDatas[i].ID, itemDatas[i].Type, itemDatas[i].Count );
        }
        StartCoroutine( WaitLevelUpPageForPopupGet( items ) );
        items = null;
    }

    IEnumerator WaitLevelUpPageForPopupGet( VirtualItem[] items )
    {
        while ( Instance.showNotifyFlag > 0 )
        {
            yield return new WaitForSeconds( 0.1f );
        }

        JSONObject param = new JSONObject( JSONObject.Type.OBJECT );
        // Items become numbered fields: the first uses boxItemID0, boxItemType0 and
        // boxItemNumber0, the next uses suffix 1, and so on. Each item is disposed and its array
        // slot cleared right after copying, so the array holds no items afterwards.
        for ( int i = 0; i < items.Length; ++i )
        {
            param.AddField( "boxItemID" + i, items[i].ID );
            param.AddField( "boxItemType" + i, items[i].Type );
            param.AddField( "boxItemNumber" + i, items[i].Count );

            items[i].Dispose();
            items[i] = null;
        }

        param.AddField( "overlap", true );
        param.AddField( "openType", 0 );

        Instance.OpenPage( ( int )UIPageIDs.PAGE_ID_POPUPGET, param );
        yield return 1;
    }

    public void MessagePopupGetForTask( List<VirtualItem> items )
    {
        // A null list opens nothing. An empty list still opens the popup, with no items.
        if ( items != null )
            StartCoroutine( WaitLevelUpPage( items ) );
    }

    IEnumerator WaitLevelUpPage( List<VirtualItem> items )
    {
        while ( Instance.showNotifyFlag > 0 )
        {
            yield return new WaitForSeconds( 0.1f );
        }

        LocalPlayerInfoData localPlayer = GameMgr.Instance.LocalPlayerInfo;
        for ( int i = 0; i < items.Count; i++ )
        {
            // For the league experience item, the count is rewritten as the TotalExp of the role
            // level table at Level - 1, plus the player's current experience, minus the old count.
            // Example: TotalExp 1000, CurrentExp 200 and count 300 give 900. The caller's item is
            // changed in place.
            if ( items[i].ID == (int)EItemID.LEAGUE_EXP )
            {
                RoleLevelTable table = DataTableMgr.Instance.GetRoleLevelTable( localPlayer.Level - 1 );
                if ( null != table )
                {
                    int totalExp = ( localPlayer.CurrentExp + table.TotalExp );
                    items[i].Count = totalExp - items[i].Count;
                }
            }
        }

        JSONObject param = new JSONObject( JSONObject.Type.OBJECT );
        for ( int i = 0; i < items.Count; ++i )
        {
            param.AddField( "boxItemID" + i, items[i].ID );
            param.AddField( "boxItemType" + i, items[i].Type );
            param.AddField( "boxItemNumber" + i, items[i].Count );
        }

        param.AddField( "overlap", true );
        // This flow sends openType 1, where WaitLevelUpPageForPopupGet sends 0.
        param.AddField( "openType", 1 );

        Instance.OpenPage( ( int )UIPageIDs.PAGE_ID_POPUPGET, param );
        yield return 1;
    }

    /// <summary>
    /// Messages to page for networking request dialog.
    /// </summary>
    /// <returns>The dialog.</returns>
    /// <param name="message">Message.</param>
    public UIBasePage MessageDialog( string message )
    {
        // Every MessageDialog variant opens an overlap dialog, so the page underneath stays
        // visible. UnderGuide is true here and false in the error variants.
        JSONObject param = new JSONObject();
        param.AddField( "message", message );
        param.AddField( "Ok", KeywordsMgr.T( "BTN_OK" ) );
        param.AddField( "overlap", true );
        param.AddBoolField( "UnderGuide", true );
        return UIManager.Instance.OpenDialog( ( int )UIPageIDs.PAGE_ID_DIALOG_OK, param, null );
    }

    public UIBasePage MessageItemDialog( int itemID )
    {
        JSONObject param = new JSONObject();
        param.AddField( "itemID", itemID );
        param.AddField( "Ok", KeywordsMgr.T( "BTN_OK" ) );
        param.AddField( "overlap", true );
        return UIManager.Instance.OpenDialog( ( int )UIPageIDs.PAGE_ID_DIALOG_ITEM_OK, param, null );
    }

    /// <summary>
    /// Messages to page for networking request dialog.
    /// </summary>
    /// <returns>The dialog.</returns>
    /// <param name="message">Message.</param>
    /// <param name="btnOk">Button ok.</param>
    public UIBasePage MessageDialog( string message, string btnOk )
    {
        JSONObject param = new JSONObject();
        param.AddField( "message", message );
        param.AddField( "Ok", btnOk );
        param.AddField( "overlap", true );
        param.AddBoolField( "UnderGuide", true );
        return UIManager.Instance.OpenDialog( ( int )UIPageIDs.PAGE_ID_DIALOG_OK, param, null );
    }

    public UIBasePage MessageErrorDialog( string message, string btnOk )
    {
        // Error dialogs set MostTop, which GetMostTopDlg looks for, and turn UnderGuide off.
        JSONObject param = new JSONObject();
        param.AddField( "message", message );
        param.AddField( "Ok", btnOk );
        param.AddField( "overlap", true );
        param.AddBoolField( "UnderGuide", false );
        param.AddBoolField( "MostTop", true );

        return UIManager.Instance.OpenDialog( ( int )UIPageIDs.PAGE_ID_DIALOG_OK, param, null );
    }

    public UIBasePage MessageErrorDialog( string message )
    {
        JSONObject param = new JSONObject();
        param.AddField( "message", message );
        param.AddField( "Ok", KeywordsMgr.T( "BTN_OK" ) );
        param.AddField( "overlap", true );
        param.AddBoolField( "UnderGuide", false );
        param.AddBoolField( "MostTop", true );

        return UIManager.Instance.OpenDialog( ( int )UIPageIDs.PAGE_ID_DIALOG_OK, param, null );
    }
    
    [NoToLua]
    public UIBasePage MessageDialog( string message, string btnOk, UIBasePage.DialogCallback cb, bool underGuide = true )
    {
        JSONObject param = new JSONObject();
        param.AddField( "message", message );
        param.AddField( "Ok", btnOk );
        param.AddField( "overlap", true );
        param.AddBoolField( "UnderGuide", underGuide );
        
        return UIManager.Instance.OpenDialog( ( int )UIPageIDs.PAGE_ID_DIALOG_OK, param, cb );
    }

    public UIBasePage MessageDialog( string message, string btnOk, string btnCancel, LuaTable self, LuaDialogCallback cb )
    {
        // Lua callers pass their own table, and the wrapper calls cb with it and the button index.
        // The wrapper tolerates a null cb. The error variants below differ only by passing false
        // for underGuide.
        return MessageDialog( message, btnOk, btnCancel, ( int b ) =>
        {
            if ( cb != null )
                cb.Invoke( self, b );

        }, true );
    }

    public UIBasePage MessageDialog( string message, string btnOk, LuaTable self, LuaDialogCallback cb )
    {
        return MessageDialog( message, btnOk, ( int b ) =>
        {
            if ( cb != null )
                cb.Invoke( self, b );

        }, true );
    }

    public UIBasePage MessageErrorDialog( string message, string btnOk, string btnCancel, LuaTable self, LuaDialogCallback cb )
    {
        return MessageDialog( message, btnOk, btnCancel, ( int b ) =>
        {
            if ( cb != null )
                cb.Invoke( self, b );

        }, false );
    }
    public UIBasePage MessageErrorDialog( string message, string btnOk, LuaTable self, LuaDialogCallback cb )
    {
        return MessageDialog( message, btnOk, ( int b ) =>
        {
            if ( cb != null )
                cb.Invoke( self, b );
        }, false );
    }
    
    public UIBasePage MessageOkCancel( string message, LuaTable self, LuaDialogCallback cb, string btnOk = null, string btnCancel = null )
    {
        JSONObject param = new JSONObject();
        param.AddField( "overlap", true );
        param.AddField( "message", message );
        // Empty or null button labels are left out, so the dialog page chooses its own labels. cb
        // is invoked without a null check, so it must be given.
        if ( !string.IsNullOrEmpty( btnOk ) )
        {
            param.AddField( "Ok", btnOk );
        }
        if ( !string.IsNullOrEmpty( btnCancel ) )
        {
            param.AddField( "Cancel", btnCancel );
        }
        param.AddBoolField( "UnderGuide", false );

        return UIManager.Instance.OpenDialog( ( int )UIPageIDs.PAGE_ID_DIALOG_OKCANCEL, param, ( int b ) =>
        {
            cb.Invoke( self, b );
        } );
    }

    /// <summary>
    /// Messages to page for networking request dialog.
    /// </summary>
    /// <returns>The dialog.</returns>
    /// <param name="message">Message.</param>
    /// <param name="btnOk">Button ok.</param>
    /// <param name="btnCancel">Button cancel.</param>
    /// <param name="db">Db.</param>
    public UIBasePage MessageMostTopDialog( string message, string btnOk, string btnCancel, UIBasePage.DialogCallback db, bool underGuide = false )
    {
        // The same OK/Cancel dialog as MessageDialog, but marked MostTop and with UnderGuide off
        // unless the caller asks for it.
        JSONObject param = new JSONObject();
        param.AddField( "overlap", true );
        param.AddField( "message", message );
        param.AddField( "Ok", btnOk );
        param.AddField( "Cancel", btnCancel );
        param.AddBoolField( "UnderGuide", underGuide );
        param.AddBoolField( "MostTop", true );

        return UIManager.Instance.OpenDialog( ( int )UIPageIDs.PAGE_ID_DIALOG_OKCANCEL, param, db );
    }
    public UIBasePage MessageMostTopDialog( string message, string btnOk, UIBasePage.DialogCallback db, bool underGuide = false )
    {
        JSONObject param = new JSONObject();
        param.AddField( "overlap", true );
        param.AddField( "message", message );
        param.AddField( "Ok", btnOk );
        param.AddBoolField( "UnderGuide", underGuide );
        param.AddBoolField( "MostTop", true );

        return UIManager.Instance.OpenDialog( ( int )UIPageIDs.PAGE_ID_DIALOG_OK, param, db );
    }

    public UIBasePage MessageDialog( string message, string btnOk, string btnCancel, UIBasePage.DialogCallback db, bool underGuide = true, int outlineStart = -1, int outlineEnd = -1 )
    {
        JSONObject param = new JSONObject();
        param.AddField( "overlap", true );
        param.AddField( "message", message );
        param.AddField( "Ok", btnOk );
        param.AddField( "Cancel", btnCancel );
        param.AddBoolField( "UnderGuide", underGuide );
        // The default of -1 means the field is left out; any other value is passed to the dialog.
        if ( outlineStart != -1 )
        {
            param.AddField( "outlineStart", outlineStart );
        }
        if ( outlineEnd != -1 )
        {
            param.AddField( "outlineEnd", outlineEnd );
        }
        return UIManager.Instance.OpenDialog( ( int )UIPageIDs.PAGE_ID_DIALOG_OKCANCEL, param, db );
    }

    [NoToLua]
    public UIBasePage MessageHighLevelGemDialog( string message, string btnOk, string btnCancel, long gemID,
                                                 UIBasePage.DialogCallback db )
    {
        // Opens the gem consumption page and passes the gem id under gemid.
        JSONObject param = new JSONObject();
        param.AddField( "overlap", true );
        param.AddField( "message", message );
        param.AddField( "Ok", btnOk );
        param.AddField( "Cancel", btnCancel );
        param.AddField( "gemid", gemID );
        return UIManager.Instance.OpenDialog( ( int )UIPageIDs.PAGE_ID_CONFIRM_CONSUME_GEM, param, db );
    }

    [NoToLua]
    public void ShowCurrencyBar( RectTransform parent, string title, List<int> index )
    {
        // The prefab is loaded once and kept in CurrencyBarGo, and later calls reuse it.
        if ( null == CurrencyBarGo )
        {
            ResMgr.Instance.LoadGameObjectAsset( "ui/commprefab", "TopMenu", ( GameObject go ) =>
            {
                OnCurrencyBarInitiated( go, parent, title, index );
            } );
        } else
        {
            InitCurrencyBar( parent, title, index );
        }
    }

    void OnCurrencyBarInitiated( GameObject go, RectTransform parent, string title, List<int> index )
    {
        // A failed load leaves CurrencyBarGo null, so the next call loads again.
        if ( null == go )
        {
            return;
        }

        CurrencyBarGo = go;
        InitCurrencyBar( parent, title, index );
    }

    void InitCurrencyBar( RectTransform parent, string title, List<int> index )
    {
    }

    [NoToLua]
    public void HideCurrencyBar()
    {
        if ( null != CurrencyBarGo )
        {
            CurrencyBarGo.SetActive( false );
        }
    }

    void OnBtnBack2()
    {
        EventMgr.Instance.DispatchEvent( new CoreEvent( GameEventIDs.EID_CLOSE_PAGE, 0 ) );
    }

    void OnBtnBack()
    {
        EventMgr.Instance.DispatchEvent( new CoreEvent( GameEventIDs.EID_CLOSE_PAGE, 0 ) );
    }

    [NoToLua]
    public void ShowActorTips( PlayerActor actor, RectTransform parent )
    {
        // The tip prefab is loaded on first use and then kept. Each call moves it under the given
        // parent and refills it.
        if ( null == actorTipGo )
        {
            ResMgr.Instance.LoadGameObjectAsset( "ui/commprefab", "PopupObjAttributes", ( GameObject go ) =>
            {
                OnActorTipInitiated( go, actor, parent );
            } );
        } else
        {
            InitActorTipsInfo( actor, parent );
        }
    }

    void OnActorTipInitiated( GameObject go, PlayerActor actor, RectTransform parent )
    {
        if ( null == go )
        {
            return;
        }
        actorTipGo = go;
        InitActorTipsInfo( actor, parent );
    }

    void InitActorTipsInfo( PlayerActor actor, RectTransform parent )
    {
        if ( null == actorTipGo )
        {
            return;
        }
        actorTipGo.transform.SetParent( parent );
        actorTipGo.transform.localScale = Vector3.one;
        // Places the tip directly above the parent, at half the tip's height plus half the
        // parent's. Example: a 200 high tip over a 100 high parent is placed at y = 150.
        actorTipGo.transform.localPosition = new Vector3( 0, actorTipGo.GetComponent<RectTransform>().rect.height / 2 + parent.rect.height / 2, 0 );

        Text name = actorTipGo.transform.Find( "GrpFrame/GrpTop/LblName" ).GetComponent<Text>();
        Text describe = actorTipGo.transform.Find( "GrpFrame/GrpBottom/ImgDescribe/LblDescribe" ).GetComponent<Text>();
        Text power = actorTipGo.transform.Find( "GrpFrame/GrpTop/LblFighting" ).GetComponent<Text>();
        power.text = "战斗力:" + actor.CombatPower;

        name.text = string.Format( "{0}  LV:{1}", actor.Name, actor.Level );
        if ( null != describe )
        {
            describe.text = actor.Description;
        }

        Image icon = actorTipGo.transform.Find( "GrpFrame/GrpTop/ImaIco" ).GetComponent<Image>();
        Image frame = actorTipGo.transform.Find( "GrpFrame/GrpTop/ImgFrame" ).GetComponent<Image>();

        UIUtility.FillIcon( actor, icon );
        UIUtility.FillFrame( actor, frame );

        GameObject starPanel = actorTipGo.transform.Find( "GrpFrame/GrpTop/GrpStar" ).gameObject;
        // The prefab needs children Item0 up to Item(MaxStar - 1) under GrpStar, and a missing one
        // makes the lookup throw. Example: MaxStar 5 reads Item0 to Item4.
        int maxStar = actor.MaxStar;
        GameObject[] starGo = new GameObject[ maxStar ];
        for ( int i = 0; i < maxStar; i++ )
        {
            starGo[ i ] = actorTipGo.transform.Find( "GrpFrame/GrpTop/GrpStar/Item" + i ).gameObject;
        }
        UIUtility.FillFellowStar( actor.Star, starGo );

        actorTipGo.SetActive( true );
    }

    [NoToLua]
    public void HideActorTips()
    {
        if ( null != actorTipGo )
        {
            actorTipGo.SetActive( false );
        }
    }

    public void ShowDailyTaskTip( string taskName )
    {
        // The player flag is set before the prefab has necessarily loaded. HideDailyTaskTip clears
        // it three seconds after the tip is shown.
        GameMgr.Instance.LocalPlayerInfo.IsShowDailyTaskTip = true;
        if ( null == dailyTaskTipGo )
        {
            ResMgr.Instance.LoadGameObjectAsset( "ui/commprefab", "UITipsMissionNoticeUIPage", ( GameObject go ) =>
            {
                OnDailyTaskTipInitiated( go, taskName );
            } );
        } else
        {
            InitDailyTaskTipsInfo( taskName );
        }
    }
    void OnDailyTaskTipInitiated( GameObject go, string taskName )
    {
        if ( null == go )
        {
            return;
        }
        dailyTaskTipGo = go;
        InitDailyTaskTipsInfo( taskName );
    }

    void InitDailyTaskTipsInfo( string taskName )
    {
        if ( null == dailyTaskTipGo )
        {
            return;
        }
        dailyTaskTipGo.transform.SetParent( UIRoot.transform );
        dailyTaskTipGo.transform.localScale = Vector3.one;
        dailyTaskTipGo.transform.localPosition = new Vector3( -503.7f, 186.8f, 0 );

        Text information = dailyTaskTipGo.transform.Find( "Tips/Information" ).GetComponent<Text>();
        information.text = taskName;
        dailyTaskTipGo.SetActive( true );

        // Invoke works by method name. After two seconds DelayHideDailyTaskTip plays the reverse
        // animation, and one second later HideDailyTaskTip hides the tip.
        Invoke( "DelayHideDailyTaskTip", 2 );
    }

    public void DelayHideDailyTaskTip()
    {
        // Assumes the tip has been loaded and carries an Animator.
        Animator anim = dailyTaskTipGo.GetComponent<Animator>();
        anim.SetTrigger( "ReverseAnimation" );
        Invoke( "HideDailyTaskTip", 1.0f );
    }

    void HideDailyTaskTip()
    {
        dailyTaskTipGo.SetActive( false );
        GameMgr.Instance.LocalPlayerInfo.IsShowDailyTaskTip = false;
    }

    public void ShowSkillTips( string name, string describe, RectTransform parent )
    {
        if ( null == skillTipGo )
        {
            ResMgr.Instance.LoadGameObjectAsset( "ui/commprefab", "ItemTipUIPage", ( GameObject go ) =>
            {
                OnSkillTipInitiated( go, name, describe, parent );
            } );
        } else
        {
            InitSkillTipsInfo( name, describe, parent );
        }
    }

    void OnSkillTipInitiated( GameObject go, string name, string describe, RectTransform parent )
    {
        if ( null == go )
        {
            return;
        }
        skillTipGo = go;
        InitSkillTipsInfo( name, describe, parent );
    }

    void InitSkillTipsInfo( string name, string describe, RectTransform parent )
    {
        if ( null == skillTipGo )
        {
            return;
        }
        skillTipGo.transform.SetParent( parent );
        skillTipGo.transform.localScale = Vector3.one;
        // Positioned like the actor tip, but 30 units lower.
        skillTipGo.transform.localPosition = new Vector3( 0, skillTipGo.GetComponent<RectTransform>().rect.height / 2 + parent.rect.height / 2 - 30, 0 );

        var go = skillTipGo.transform.Find( "ImgFrame" ).gameObject;
        Text _name = skillTipGo.transform.Find( "ImgFrame/LblName" ).GetComponent<Text>();
        Text _describe = skillTipGo.transform.Find( "ImgFrame/LblContent" ).GetComponent<Text>();
        _name.text = name;
        _describe.text = describe;

        // The frame height grows in steps of nine characters. Example: a 20 character description
        // gives 20 / 9 + 1 = 3, so x = 141 and y = (int)(0.42553192 × 141) + 80 = 140. Only the
        // height changes; the width stays.
        float x = ( describe.Length / 9 + 1 ) * 47;
        var y = ( int )( 0.42553192f * x ) + 80;
        go.GetComponent<RectTransform>().sizeDelta = new Vector2( go.GetComponent<RectTransform>().sizeDelta.x, y );


        skillTipGo.SetActive( true );
    }

    [NoToLua]
    public void HideSkillTips()
    {
        if ( null != skillTipGo )
        {
            skillTipGo.SetActive( false );
        }
    }

    #region Messages
    /// <summary>
    /// A ring of ten toast instances. Slot 0 is a clone of the loaded prefab and serves as the
    /// template for the others, and mMsgIndex is the slot the next message uses.
    /// </summary>
    GameObject[] mMsgTip = null;
    int mMsgIndex = 0;
    public void MessagePopUp( string message )
    {
        if ( string.IsNullOrEmpty( message ) )
        {
            return;
        }

        // The prefab load is requested only once. Every call then queues a coroutine that waits
        // until slot 0 is filled.
        if ( mMsgTip[ 0 ] == null && mIsFirstMsgPopUp )
        {
            ResMgr.Instance.LoadGameObjectAsset( "ui/commprefab", "PoptxtNotice", OnMsgPopUpInitiated );
            mIsFirstMsgPopUp = false;
        }
        StartCoroutine( MessagePopUpCoroutine( message ) );
    }

    void OnMsgPopUpInitiated( GameObject instance )
    {
        if ( null == instance )
        {
            Log.oe( "OnMsgPopUpInitiated::instance is null!" );
            return;
        }
        // The loaded object goes under the popup canvas and is cloned into slot 0. The loaded
        // object itself is then deactivated and stays beside the clone.
        instance.transform.SetParent( PopupCanvas );
        instance.transform.localScale = Vector3.one;
        mMsgTip[ 0 ] = UIUtility.InstantiateGameObject( instance, 1, false )[ 0 ];

        // No queued coroutine can advance mMsgIndex before slot 0 exists, so this still addresses
        // slot 0 and places it at the canvas centre.
        mMsgTip[ mMsgIndex ].transform.SetParent( mMsgTip[ 0 ].transform.parent );
        mMsgTip[ mMsgIndex ].transform.localScale = Vector3.one;

        RectTransform rt = mMsgTip[ mMsgIndex ].GetComponent<RectTransform>();
        rt.anchoredPosition = Vector2.zero;

        instance.SetActive( false );
    }

    IEnumerator MessagePopUpCoroutine( string message )
    {
        while ( mMsgTip[ 0 ] == null )
        {
            yield return 1;
        }

        // After the tenth message the index wraps, so the eleventh message reuses slot 0 and
        // restarts its animation with the new text.
        if ( mMsgIndex >= mMsgTip.Length )
        {
            mMsgIndex = 0;
        }

        // Slots beyond 0 are created lazily from slot 0 and named after it, with their index
        // appended.
        if ( mMsgTip[ mMsgIndex ] == null )
        {
            mMsgTip[ mMsgIndex ] = UIUtility.InstantiateGameObject( mMsgTip[ 0 ], 1, false )[ 0 ];
            mMsgTip[ mMsgIndex ].name = mMsgTip[ 0 ].name + mMsgIndex;
            mMsgTip[ mMsgIndex ].transform.SetParent( mMsgTip[ 0 ].transform.parent );
            mMsgTip[ mMsgIndex ].transform.localScale = Vector3.one;
        }

        Text msgText = mMsgTip[ mMsgIndex ].transform.Find( "LblContent" ).GetComponent<Text>();
        msgText.text = message;

        Animator animCtrl = mMsgTip[ mMsgIndex ].GetComponent<Animator>();
        animCtrl.SetTrigger( "play" );
        mMsgTip[ mMsgIndex ].SetActive( true );
        ++mMsgIndex;
    }

    void OnWaitingInitiated( GameObject go )
    {
        if ( null == go )
        {
            Log.oe( "OnWaitingInitiated::Prefab doesnt exist!" );
            return;
        }
        // Uses the field mUIRoot rather than the UIRoot property, so UIRoot must have been read at
        // least once before this callback runs.
        go.transform.SetParent( mUIRoot.transform );
        go.transform.localScale = Vector3.one;
        RectTransform rt = go.GetComponent<RectTransform>();
        rt.anchorMin = Vector2.zero;
        rt.anchorMax = Vector2.one;
        rt.anchoredPosition = Vector2.zero;
        rt.sizeDelta = Vector2.zero;
        // A canvas and raycaster of its own let the waiting overlay catch input across the whole
        // screen. As the last sibling, it draws over the other children of the root.
        go.AddComponent<Canvas>();
        go.AddComponent<GraphicRaycaster>();

        mWaitingPrefab = go;
        mWaitingPrefab.transform.SetAsLastSibling();
        // The overlay takes whatever waiting state was requested while it was loading.
        mWaitingPrefab.SetActive( mIsWaiting );
        SetText();
    }

    void SetText()
    {
        Transform des = mWaitingPrefab.transform.Find( "Des" );
        if ( null != des )
        {
            // The description is used once. After filling the label it is cleared, so the next
            // show falls back to the default text unless it is set again.
            if ( mWaitDes != String.Empty )
            {
                des.GetComponent<Text>().text = mWaitDes;
            } else
            {
                des.GetComponent<Text>().text = KeywordsMgr.T( "MSG_WAITTING_DEFAULT_TIP" );
            }
        }
        mWaitDes = string.Empty;
    }
    #endregion

    [NoToLua]
    public RuntimeAnimatorController GetAnimatorController( int animType )
    {
        // Returns null until the controllers have loaded, and also for any animator type that has
        // no case below.
        if ( null == mCommAnimatorCtrllers )
        {
            return null;
        }
        RuntimeAnimatorController animController = null;
        switch ( animType )
        {
            case ( int )UIBasePage.AnimatorType.FadeInMoving://淡入 
                {
                    animController = mCommAnimatorCtrllers[0];
                }
                break;
            case ( int )UIBasePage.AnimatorType.FadeOutMoving://淡出 
                {
                    animController = mCommAnimatorCtrllers[1];
                }
                break;
            case ( int )UIBasePage.AnimatorType.RightOutMoving:
                {
                    animController = mCommAnimatorCtrllers[2];
                }
                break;
            case ( int )UIBasePage.AnimatorType.TopMoving:
                {
                    animController = mCommAnimatorCtrllers[3];
                }
                break;
            case ( int )UIBasePage.AnimatorType.ScaleMoving:
                {
                    animController = mCommAnimatorCtrllers[4];
                }
                break;
            case ( int )UIBasePage.AnimatorType.RightOutMoving1://右侧出来
                {

                    animController = mCommAnimatorCtrllers[5];
                }
                break;
        }
        return animController;
    }

    [NoToLua]
    public bool FindPage( int pageID )
    {
        // Scans the whole stack without stopping at the first hit. Destroyed pages count as false
        // in the Unity bool check and are skipped.
        bool isFindPage = false;
        UIBasePage[] arr = mUIPageStack.ToArray();
        for ( int i = 0; i < arr.Length; i++ )
        {
            if ( arr[ i ] && pageID == arr[ i ].PageID )
            {
                isFindPage = true;
            }
        }
        return isFindPage;
    }

    [NoToLua]
    public UIBasePage GetStackPage( int pageUniqueID )
    {
        // Unique ids tell apart two instances of the same page id, so this returns one specific
        // page.
        UIBasePage stackpage = null;
        UIBasePage[] arr = mUIPageStack.ToArray();
        for ( int i = 0; i < arr.Length; i++ )
        {
            if ( arr[ i ] && pageUniqueID == arr[ i ].PageUniqueID )
            {
                stackpage = arr[ i ];
                break;
            }
        }
        arr = null;
        return stackpage;
    }

    private void ClosePage( int uniqueID, JSONObject param )
    {
        UIBasePage top = null;
        // The top page is captured before the stack changes. The later checks compare against this
        // captured page, not against the page being closed.
        if ( mUIPageStack.Count > 0 ) //page堆栈
        {
            Log.d( "stack count:" + mUIPageStack.Count );
            top = mUIPageStack.Peek();
            if ( top )
            {
                Log.d( "name:" + top.name );
            }
        }
        bool needBackScene = false;
        // Same camera test as in OpenPageWithRet, but AllianceWorld replaces ExpWorld as the
        // second world. In main-city mode, SetOceanEnabled(1) is called whether or not the camera
        // is on.
        LuaInterface.LuaTable mainCity = LuaScriptMgr.Instance.GetLuaTable( "MainCity" );
        mainCity = ( LuaInterface.LuaTable )mainCity[ "Instance" ];

        if ( mainCity != null )
        {
            if ( ( bool )mainCity[ "isMainCity" ] )/// 如果主城模式开启
            {
                var cameraContainer = GameObject.Find( "CameraContainer" );
                Transform cameraTrans = null;
                if ( null != cameraContainer )
                {
                    cameraTrans = cameraContainer.transform.Find( "Camera" );
                }
                if ( null != cameraTrans )
                {
                    Camera c = cameraTrans.GetComponent<Camera>();
                    if ( null != c && c.enabled )/////主城相机开
                    {
                        needBackScene = true;
                    }
                }
                UIUtility.SetOceanEnabled( 1 );
            } else
            {
                var worldObj = GameObject.Find( "World" );
                Transform worldCameraTrans = null;
                if ( null != worldObj )
                {
                    worldCameraTrans = worldObj.transform.Find( "WorldCamera" );
                }
                if ( null != worldCameraTrans )
                {
                    Camera c = worldCameraTrans.GetComponent<Camera>();
                    if ( null != c && c.enabled )
                    {
                        needBackScene = true;
                    }
                }
                GameObject allianceWorldObj = GameObject.Find( "AllianceWorld" );
                Transform allianceWorldCameraTrans = null;
                if ( null != allianceWorldObj )
                {
                    allianceWorldCameraTrans = allianceWorldObj.transform.Find( "WorldCamera" );
                }
                if ( null != allianceWorldCameraTrans )
                {
                    Camera c1 = allianceWorldCameraTrans.GetComponent<Camera>();
                    if ( null != c1 && c1.enabled )
                    {
                        needBackScene = true;
                    }
                }
            }

            Transform mainScreen = Instance.UIRoot.transform.Find( "UIMainScreen" );
            if ( null != mainScreen )
            {
                // At this point the stack still holds the closing page. The main screen returns in
                // two cases: the last remaining page closes while a world camera renders and the
                // main screen is hidden, or that last page has id 320. Ignore3DBackground on the
                // page keeps it hidden.
                if ( ( ( needBackScene && top && !mainScreen.gameObject.activeSelf && PageDepth == 1 ) ||
                     ( null != top && 320/*PageId*/ == top.PageID && 1 == PageDepth ) ) )
                {
                    EventMgr.Instance.DispatchEvent( new CoreEvent( GameEventIDs.EID_CLOSE_PAGE, 0 ) );
                    if ( !top.Ignore3DBackground )
                    {
                        mainScreen.gameObject.SetActive( true );
                    }
                }
            }
        }

        // Closing the top page pops it. Any other page is cut out of the middle by rebuilding the
        // stack from the array, pushed bottom first so the order is kept. An id that is not on the
        // stack leaves it unchanged.
        if ( null != top && top.PageUniqueID == uniqueID ) //如果当前，传入page一致，直接将其从当前page栈中弹出
        {
            mUIPageStack.Pop();
        } else //如果不一致，证明不是mUIPageStack中栈顶page
        {
            var arr = mUIPageStack.ToArray();
            bool bFind = false;
            for ( int i = 0; i < arr.Length; i++ ) //查找UiPagestack中是否有传入的page
            {
                if ( null != arr[ i ] && arr[ i ].PageUniqueID == uniqueID )
                {
                    bFind = true;
                }
            }
            if ( bFind ) //pageStack中存在着，传入的页面，将stack重新整理一次
            {
                mUIPageStack.Clear();
                for ( int i = arr.Length - 1; i >= 0; i-- )  //将除传入page之外的其他page重新push到栈中
                {
                    if ( arr[ i ] != null && arr[ i ].PageUniqueID != uniqueID )
                    {
                        mUIPageStack.Push( arr[ i ] );
                    }
                }

            }
            arr = null;
        }

        // The hideAll pages come back when the captured top page has the recorded id. They are
        // shown from the end of the list backwards, and the record is cleared.
        if ( null != top && mHidePageID == top.PageID //关闭当前top page
            && null != mHidePages && mHidePages.Count > 0 ) //展示mhidedpage
        {
            for ( int i = mHidePages.Count - 1; i >= 0; i-- )
            {
                mHidePages[ i ].Show();
            }
            mHidePages.Clear();
            mHidePages = null;
            mHidePageID = 0;
        }

        bool isTopPage = false;
        if ( null != top && top.PageUniqueID == uniqueID )
        {
            isTopPage = true;
        }
        // With the skip flag, the page now on top is popped as well, without being closed.
        // Example: with stack A, B, C and C on top, closing C with skip leaves only A. Without
        // skip, the new top is shown only if the closed page was the top.
        if ( mUIPageStack.Count > 0 )
        {
            bool bSkip = false;
            if ( param != null )
            {
                if ( param.HasField( "skip" ) && param.GetField( "skip" ).b )
                {
                    bSkip = true;
                }
            }
            top = mUIPageStack.Peek();
            if ( null != top && !bSkip ) //如果移除栈后，page不为空,展示当前栈顶page
            {
                if ( isTopPage )
                {
                    top.Show();

                }
            } else
            {
                mUIPageStack.Pop();
            }
        } else
        {
            // An empty stack tells listeners that the UI is back to the bare screen.
            EventMgr.Instance.DispatchEvent( new CoreEvent( GameEventIDs.EID_BACKTOSCREEN, 0 ) );

        }

        mPageState = 0;
    }

    void ShowPage( int pageUniqueId )
    {
        // Runs when a page reports that it has opened. Only now is the previous top hidden, so it
        // stayed visible behind the opening animation.
        if ( null != mDisabledPage )
        {
            mDisabledPage.Hide();
            mDisabledPage = null;
        }

        // Pages hidden by hideAll are hidden again here.
        if ( null != mHidePages && mHidePages.Count > 0 )
        {
            for ( int i = 0; i < mHidePages.Count; i++ )
            {
                mHidePages[ i ].Hide();
            }
        }

        if ( mRemovedPages.Count > 0 )
        {
            // Queued removals from clean or skip are closed now, and only auto-dispose pages are
            // disposed. The stack is then rebuilt bottom first, keeping every page whose
            // IsDisposed is false.
            for ( int i = 0; i < mRemovedPages.Count; i++ )
            {
                UIBasePage page = mRemovedPages[ i ];
                page.Close( null );
                if ( page.IsAutoDispose )
                {
                    page.Dispose();
                }
            }

            var pages = mUIPageStack.ToArray();
            mUIPageStack.Clear();
            for ( int i = pages.Length - 1; i >= 0; i-- )
            {
                if ( !pages[ i ].IsDisposed )
                {
                    mUIPageStack.Push( pages[ i ] );
                }
            }

            mRemovedPages.Clear();
            pages = null;
        }
        mPageState = 0;
    }

    void ShowScreen( int screenUniqueId )
    {
        // The screen waiting in mOpeningScreen becomes current, and the old current screen becomes
        // the previous one.
        if ( null != mOpeningScreen )
        {
            mUIPrevScreen = mUICurrentScreen;
            mUICurrentScreen = mOpeningScreen;
            mOpeningScreen = null;
        }
        // The state must be 0 before CleanScreen, which returns early while it is 1. CleanScreen
        // then drops all pages and closes the previous screen.
        mPageState = 0;
        CleanScreen();
    }

    [NoToLua]
    public void ShowLoadingAnime()
    {
    }


    [NoToLua]
    public void HideLoadingAnime()
    {
    }

    [NoToLua]
    public void CleanScreen()
    {
        // Does nothing while an open is in flight or the network warning is up, so callers cannot
        // rely on it having cleared the stack.
        if ( IsNetworkWarningPopup || mPageState == 1 )
        {
            Log.d( "Hello CleanScreen: {0} / {1}", IsNetworkWarningPopup, mPageState );
            return;
        }

        JSONObject skipParam = new JSONObject();
        skipParam.AddBoolField( "skip", true );

        // Non-resident pages are closed with skip and disposed. Resident pages are only
        // fake-closed and stay in the pool for reuse. The stack is then emptied.
        UIBasePage[] arr = mUIPageStack.ToArray();
        foreach ( var item in arr )
        {
            if ( !item.IsResidentPage ) //close all non_resident page
            {
                item.Close( skipParam );
                item.Dispose();
            } else
            {
                item.FakeClose( skipParam );
            }
        }
        mUIPageStack.Clear();
        arr = null;

        // Pages queued for removal, hidden by hideAll, or waiting to be hidden are also closed and
        // disposed, and their records are cleared.
        for ( int i = 0; i < mRemovedPages.Count; i++ )
        {
            UIBasePage page = mRemovedPages[ i ];
            if ( null != page )
            {
                page.Close( null );
                page.Dispose();
            }
        }
        mRemovedPages.Clear();

        for ( int i = 0; null != mHidePages && i < mHidePages.Count; i++ )
        {
            UIBasePage page = mHidePages[ i ];
            if ( null != page )
            {
                page.Close( null );
                page.Dispose();
            }
        }
        if ( null != mHidePages )
        {
            mHidePages.Clear();
            mHidePages = null;
        }

        if ( null != mDisabledPage )
        {
            mDisabledPage.Close( null );
            mDisabledPage.Dispose();
        }
        mDisabledPage = null;

        // While a dungeon is starting and a battle system is present, the previous screen is kept
        // until battle preparation reports ready.
        if ( null != BattleSystem.Instance && GameMgr.Instance.InStartDungeon )
        {
            StartCoroutine( WaitingPrepareBattle() );
        } else
        {
            ClosePreviousScreen();
        }
        mPageState = 0;
    }

    IEnumerator WaitingPrepareBattle()
    {
        // Polls every frame, with no timeout.
        while ( !GameMgr.Instance.BattlePrepareOk )
        {
            yield return 1;
        }
        ClosePreviousScreen();
    }

    void ClosePreviousScreen()
    {
        if ( null != mUIPrevScreen )
        {
            mUIPrevScreen.Close( null );
            mUIPrevScreen.Dispose();
            mUIPrevScreen = null;
        }
    }
    /// <summary>
    /// 关闭当前打开的的界面。只能用于调试。
    /// </summary>
    [NoToLua]
    public void CloseAllPage()
    {
        CleanScreen();


        Transform mainScreen = Instance.UIRoot.transform.Find( "UIMainScreen" );
        if ( null != mainScreen )
        {
            // The main screen is shown only if CleanScreen actually ran and left the state at 0.
            // The close event is sent either way.
            if ( mPageState == 0 )
            {
                mainScreen.gameObject.SetActive( true );
            }
            Log.e( "close all opened page" );
        }
        EventMgr.Instance.DispatchEvent( new CoreEvent( GameEventIDs.EID_CLOSE_PAGE, 0 ) );
    }

    public void CloseAllOpenedPages()
    {
        CleanScreen();
        EventMgr.Instance.DispatchEvent( new CoreEvent( GameEventIDs.EID_CLOSE_PAGE, 0 ) );
    }


    /// <summary>
    /// 关闭当前打开的的界面。只能用于调试。
    /// </summary>
    [NoToLua]
    public void CloseCurrentPage()
    {
        // Closes and disposes the current screen; the page stack is left as it is.
        if ( null != mUICurrentScreen )
        {
            mUICurrentScreen.Close( null );
            mUICurrentScreen.Dispose();
            mUICurrentScreen = null;
        }
    }

    void OnPageEvent( CoreEvent evt )
    {
        CorePageEvent e = evt as CorePageEvent;
        if ( e != null )
        {
            if ( e.IsPageOpened )
            {
                // While the network warning is up, opened events from every page except the OK and
                // OK/Cancel dialogs are dropped. Such pages never reach ShowPage, so mPageState
                // stays 1 until something else resets it.
                if ( mIsNetworkPopupDlg && e.PageID != UIPageIDs.PAGE_ID_DIALOG_OK && e.PageID != UIPageIDs.PAGE_ID_DIALOG_OKCANCEL )
                {
                    return;
                }
                // PageType 1 marks a screen; anything else is a page.
                if ( e.PageType == 1 )
                {
                    ShowScreen( e.PageUniqueID );
                } else
                {
                    ShowPage( e.PageUniqueID );
                }
            } else
            {
                // After a close, mOpeningPage is recomputed half a second later from whether any
                // page is left.
                ClosePage( e.PageUniqueID, e.EventData );
                StartCoroutine( CheckOpeningPageState() );


            }
        }
    }

    private CoreEventDispatcher m_EventDispatcher = new CoreEventDispatcher();
    /// <summary>
    /// Initial capacity is 4. Initialize fills the pool, and DispatchCoreEvent returns every
    /// dispatched page event to it.
    /// </summary>
    private Queue<CorePageEvent> m_PageEventPool = new Queue<CorePageEvent>( 4 );

    [NoToLua]
    public void AddEventListener( int eventId, CoreEvent.EventCallback callback )
    {
        m_EventDispatcher.AddEventListener( eventId, callback );
    }

    [NoToLua]
    public void RemoveEventListener( int eventId, CoreEvent.EventCallback callback )
    {
        m_EventDispatcher.RemoveEventListener( eventId, callback );
    }

    [NoToLua]
    public void DispatchCoreEvent( CoreEvent evt )
    {
        // The fields are copied into the shared notify event before the local dispatch, which is
        // where OnPageEvent runs ShowPage, ShowScreen or ClosePage.
        var uievt = evt as CorePageEvent;
        if ( null != uievt )
        {
            mUIEventNotify.EventValue = uievt.EventValue;
            mUIEventNotify.PageID = uievt.PageID;
            mUIEventNotify.PageUniqueID = uievt.PageUniqueID;
            mUIEventNotify.PageType = uievt.PageType;
        }
        m_EventDispatcher.DispatchCoreEvent( evt );
        // The shared notify event is broadcast for every event, whether or not it is a page event.
        // For other events it carries the fields of the last page event.
        EventMgr.Instance.DispatchEvent( mUIEventNotify );
        if ( ( evt as CorePageEvent ) != null )
        {
            // Every CorePageEvent dispatched here is enqueued, including ones that
            // PopCorePageEvent created fresh when the pool was empty.
            m_PageEventPool.Enqueue( evt as CorePageEvent );
        }
    }

    #region Error Message
    /// <summary>
    /// Deals the error message.
    /// </summary>
    /// <param name="ErrorId">Error identifier.</param>
    public void ServerErrorMessage( int ErrorId, out string msg, out int type )
    {
        ErrorTable table = DataTableMgr.Instance.GetErrorTable( ErrorId );
        // A missing table entry gives an empty message and type 0.
        if ( null != table )
        {
            msg = table.Description;
            type = table.ErrorType;
        } else
        {
            msg = string.Empty;
            type = 0;
        }
    }

    [NoToLua]
    public CorePageEvent PopCorePageEvent( int pageId, int pageUniqueId, bool openOrClose )
    {
        CorePageEvent e = null;
        // A pooled event is refilled with the ids, the open or close mode and the page type. When
        // the pool is empty, a new event is built with the constructor.
        if ( m_PageEventPool.Count > 0 )
        {
            e = m_PageEventPool.Dequeue();
            e.PageID = pageId;
            e.PageUniqueID = pageUniqueId;
            e.EventValue = openOrClose ? ( int )UIBasePage.UIPageActionMode.EUPA_OpenPage : ( int )UIBasePage.UIPageActionMode.EUPA_ClosePage;
            e.PageType = ( int )UIBasePage.UIPageType.EUPT_Page;
        } else
        {
            e = new CorePageEvent( pageId, pageUniqueId, openOrClose );
        }
        return e;
    }

    [NoToLua]
    public CorePageEvent PopCorePageEvent( int pageId, int pageUniqueId, bool openOrClose, JSONObject evtData )
    {
        CorePageEvent e = null;
        if ( m_PageEventPool.Count > 0 )
        {
            e = m_PageEventPool.Dequeue();
            e.PageID = pageId;
            e.PageUniqueID = pageUniqueId;
            e.EventValue = openOrClose ? ( int )UIBasePage.UIPageActionMode.EUPA_OpenPage : ( int )UIBasePage.UIPageActionMode.EUPA_ClosePage;
            e.EventData = evtData;
            e.PageType = ( int )UIBasePage.UIPageType.EUPT_Page;
        } else
        {
            e = new CorePageEvent( pageId, pageUniqueId, openOrClose );
            e.EventData = evtData;
        }
        return e;
    }


    public void DealServerErrorMessage( int ErrorId )
    {
        string msg = string.Empty;
        int type = 0;
        ServerErrorMessage( ErrorId, out msg, out type );
        // Without a description, the message falls back to a text that includes the error code.
        // Type 0 then shows a toast, type 1 an error dialog, and any other value an OK/Cancel
        // dialog that can send the player back to login.
        if ( msg == string.Empty )
        {
            msg = "服务器未定义错误：错误代码" + ErrorId;
        }
        if ( type == 0 )
        {
            MessagePopUp( msg );
        } else if ( type == 1 )
        {
            MessageErrorDialog( msg );
        } else
        {
            MessageDialog( msg + ",点击确认返回 登陆页面", string.Empty, string.Empty, OnClickBackToLogin, false );
        }
    }

    void OnClickBackToLogin( int btn )
    {
        // Button 1 triggers the relogin; any other button does nothing here.
        if ( btn == 1 )
        {
            GameMgr.Instance.ReLogin();
        }
    }

    #endregion

    #region dialog mgr
    /// <summary>
    /// Performs the dialog.
    /// </summary>
    /// <param name="dialogId">Dialog identifier.</param>
    public void PerformDialog( int dialogId )
    {
        DialogManager.Instance.PlayDialog( dialogId );
    }

    /// <summary>
    /// Performs the dialog.
    /// </summary>
    /// <param name="dialogId">Dialog identifier.</param>
    public void PerformLuaDialog( int dialogId, LuaTable self, LuaDialogCallback cb )
    {
        DialogManager.Instance.PlayDialog( dialogId, self, cb );
    }

    /// <summary>
    /// Stops the current dialog.
    /// </summary>
    public void StopCurrentDialog()
    {
        DialogManager.Instance.StopDialog();
    }

    /// <summary>
    /// Gets a value indicating whether this instance is doing dialog.
    /// </summary>
    /// <value><c>true</c> if this instance is doing dialog; otherwise, <c>false</c>.</value>
    public bool IsDoingDialog
    {
        get { return DialogManager.Instance.IsDoingDialog; }
    }
    #endregion
    [NoToLua]
    public void CloseOpeningScreen()
    {
        // Abandons a screen that was opened but not yet promoted, and unblocks further opens.
        if ( null == mOpeningScreen )
        {
            return;
        }
        mOpeningScreen.Close( null );
        mOpeningScreen.Dispose();
        mOpeningScreen = null;
        mPageState = 0;
    }

    /// <summary>
    /// Whether open the page which have opened already or not.
    /// </summary>
    /// <returns><c>true</c> if opened; otherwise, <c>false</c>.</returns>
    /// <param name="pageId">Page identifier.</param>
    public bool HasOpenPage( int pageId )
    {
        bool isOpened = false;
        if ( mUIPageStack.Count > 0 )
        {
            // Stack enumeration runs from top to bottom and stops at the first match.
            Stack<UIBasePage>.Enumerator it = mUIPageStack.GetEnumerator();
            while ( it.MoveNext() )
            {
                var curPage = it.Current;
                if ( curPage.PageID == pageId )
                {
                    isOpened = true;
                    break;
                }
            }
        }
        return isOpened;
    }

    [NoToLua]
    public UIDialogPage GetMostTopDlg()
    {
        if ( mUIPageStack.Count > 0 )
        {
            Stack<UIBasePage>.Enumerator it = mUIPageStack.GetEnumerator();
            while ( it.MoveNext() )
            {
                var curPage = it.Current;
                // Only the first OK or OK/Cancel dialog found from the top counts. If it is not
                // MostTop, the result is null even when a deeper dialog is MostTop.
                if ( curPage.PageID == ( int )UIPageIDs.PAGE_ID_DIALOG_OK || curPage.PageID == ( int )UIPageIDs.PAGE_ID_DIALOG_OKCANCEL )
                {
                    var m = curPage as UIDialogPage;
                    if ( !m.MostTop )
                    {
                        return null;
                    }
                    return m;
                }
            }
        }
        return null;
    }

    public void CloseOpenPage( int pageId )
    {
        if ( mUIPageStack.Count > 0 )
        {
            Stack<UIBasePage>.Enumerator it = mUIPageStack.GetEnumerator();
            while ( it.MoveNext() )
            {
                var curPage = it.Current;
                if ( curPage.PageID == pageId )
                {
                    // ClosePage changes the stack while this enumerator is still in use, so the
                    // break right after is needed; another MoveNext would throw. Removing the pool
                    // entry makes the next open build a fresh page.
                    ClosePage( curPage.PageUniqueID, null );
                    curPage.Close( null );
                    curPage.Dispose();
                    mUIPagePool.Remove( pageId );
                    break;
                }
            }
        }
    }

    public void Whisper( int playerId, string name )
    {
        // Whispering to yourself or to a forbidden player only shows a toast.
        if ( GameMgr.Instance.LocalPlayerInfo.ID == playerId )
        {
            MessagePopUp( KeywordsMgr.T( "CHAT_NOT_SELF" ) );
            return;
        }

        if ( ChatDataMgr.Instance.IsForbiddenPlayer( playerId ) )
        {
            MessagePopUp( KeywordsMgr.T( "CHAT_FORBIDDEN_PLAYER" ) );
            return;
        }

        // PAGE_ID_PUBLIC_CHAT counts as the chat page here. If it is open, the whisper target is
        // sent as event 10306. Otherwise the page is opened with the whisper channel preset.
        if ( HasOpenPage( UIPageIDs.PAGE_ID_PUBLIC_CHAT ) )
        {
            var paramDic = new Dictionary<string, object>();
            paramDic.Add( "playerId", playerId );
            paramDic.Add( "name", name );
            EventMgr.Instance.DispatchEvent( new CoreEvent( GameEventIDs.EID_CHAT_ADD_PRIVATE_PLAYER, paramDic ) );
        } else
        {
            JSONObject param = new JSONObject();
            param.AddBoolField( "overlap", true );
            param.AddField( "channel", ( int )ChatMessage.ChatChannel.CHANNEL_WHISPER );
            param.AddField( "playerId", playerId );
            param.AddField( "name", name );
            OpenPage( UIPageIDs.PAGE_ID_PUBLIC_CHAT, param );
        }
    }

    #region 系统通告
    // 系统通告UI
    GameObject mNoticeUIPage;
    /// <summary>
    /// Notice widgets: Down is the strip the text scrolls across, and LblNotice is the moving
    /// label.
    /// </summary>
    GameObject mDownObj;
    GameObject mLblNotice;

    UITextHref mLblText;
    /// <summary>
    /// True while the notice page is active; Update drives the scroll only then.
    /// </summary>
    bool mIsShow = false;

    // 0、清空文本; 1、换行; 2、滚动显示
    int mStepFlag = 0;
    /// <summary>
    /// Half the strip width. ResetPosition derives the start and end positions from it.
    /// </summary>
    float mAnchorOffset = 0;
    /// <summary>
    /// Seconds the current notice must stay on screen, taken from BroadMessageMgr together with the
    /// text.
    /// </summary>
    float mRemainSec = 0;
    float mTimer = 0;

    /// <summary>
    /// Static reference size used by the UIRoot fallback. Initialize reads UIRoot before changing
    /// these values, then sets the same values on that root's scaler directly.
    /// </summary>
    [NoToLua]
    static public int SCREEN_WIDTH = 1280;
    [NoToLua]
    static public int SCREEN_HEIGHT = 720;
    /// <summary>
    /// The notice canvas sorting order is set to 100 once, on the first frame the notice shows.
    /// </summary>
    bool bSetNoticeCanvas = false;


    void OnSystemNoticeReceived( CoreEvent e )
    {
        // The first notice event only loads the prefab. Its callback builds the controls and shows
        // the notice if messages are waiting.
        if ( null == mNoticeUIPage )
        {
            ResMgr.Instance.LoadGameObjectAsset( "ui/notice", "NoticeUIPage", OnNoticePrefabLoaded );
        } else
        {
            ShowRefresh();
        }
    }

    void OnNoticePrefabLoaded( GameObject go )
    {
        // A failed load leaves the field null, so the next notice event loads again.
        mNoticeUIPage = go;
        InitNoticeCtrls();
    }

    void InitNoticeCtrls()
    {
        if ( null != mNoticeUIPage )
        {
            Canvas c = mNoticeUIPage.AddComponent<Canvas>();
            mNoticeUIPage.transform.SetParent( s_Instance.UIRoot.transform );
            mNoticeUIPage.transform.localPosition = new Vector3( 0f, 360f, 0f );
            mDownObj = mNoticeUIPage.transform.Find( "Down" ).gameObject;
            mLblNotice = mNoticeUIPage.transform.Find( "Down/LblNotice" ).gameObject;
            mLblText = mLblNotice.GetComponent<UITextHref>();
            mNoticeUIPage.transform.localScale = Vector3.one;
            if ( null != mLblText )
            {
                mLblText.text = string.Empty;
            }
            // Starts hidden. ShowRefresh activates it only when BroadMessageMgr holds notices.
            mNoticeUIPage.SetActive( false );
            ShowRefresh();
        }
    }

    void ShowRefresh()
    {
        // Does nothing while a notice is already showing; Update picks up further messages after
        // each pass.
        if ( BroadMessageMgr.Instance.GetGMNoticeCount() > 0 && !mIsShow )
        {
            SetShowStatus( true );
        }
    }

    void SetShowStatus( bool mbStatus )
    {
        mIsShow = mbStatus;
        mNoticeUIPage.SetActive( mbStatus );
    }

    private Vector3 mPos = Vector3.zero;
    private Vector3 mEndPos = Vector3.zero;
    private Vector2 mDownSize = Vector2.zero;
    private Vector2 mTxtSize = Vector2.zero;
    /// <summary>
    /// Measured in units per frame, not per second, so the scroll speed follows the frame rate.
    /// </summary>
    private float SCROLL_SPEED = 1f;
    void ResetPosition()
    {
        mPos = Vector3.zero;
        mEndPos = Vector3.zero;

        mDownSize = mDownObj.GetComponent<RectTransform>().sizeDelta;
        mTxtSize = mLblNotice.GetComponent<RectTransform>().sizeDelta;

        Vector3 scale = mLblNotice.transform.localScale;

        // 锚点
        mAnchorOffset = mDownSize.x / 2f;
        // The label starts 10 units past the right edge of the strip. It ends once its full scaled
        // width plus 40 has passed the left edge. Example: a strip 800 wide and a label 600 wide
        // at scale 1 give offset 400, start 410 and end -1040, so one pass takes 1450 frames.
        mPos.x = mDownSize.x - mAnchorOffset + 10f;
        mEndPos.x = -mTxtSize.x * scale.x - mAnchorOffset - 40f;
        mLblNotice.transform.localPosition = mPos;
    }

    [NoToLua]
    public void VirtualSysMsg()
    {
        // Debug helper. Each right click queues a test notice as an array holding a random 0 or 1,
        // a text and 0.
        if ( Input.GetMouseButtonDown( 1 ) )
        {
            JSONObject json = new JSONObject();
            JSONObject json_child = new JSONObject();
            int rand = UnityEngine.Random.Range( 0, 2 );
            json_child.Add( rand );
            json_child.Add( "[" + rand + "]" + "GM系统公告测试！" );
            json_child.Add( 0 );
            json.Add( json_child );
            BroadMessageMgr.Instance.StartGMNotice( json );
        }
    }

    void Update()
    {
        if ( mIsShow )
        {
            if ( !bSetNoticeCanvas )
            {
                UIUtility.SetCanvasSortingOrder( mNoticeUIPage, 100 );
                bSetNoticeCanvas = true;
            }
            if ( mStepFlag == 0 )
            {
                if ( null != mLblText )
                {
                    // Parks the label far to the right before swapping the text. This keeps the
                    // new text from flashing at the old position before ResetPosition runs on the
                    // next frame.
                    mLblText.transform.localPosition = new Vector3( 5000f, 0, 0 );//清空之前的文字
                    mLblText.text = BroadMessageMgr.Instance.GetHeadGMNotice( out mRemainSec );//从消息管理器中取头个消息
                }
                mTimer = 0f;
                mStepFlag = 1;
            } else if ( mStepFlag == 1 )
            {
                ResetPosition();
                mStepFlag = 2;
            } else
            {
                mTimer += Time.deltaTime;
                mPos.x -= SCROLL_SPEED;
                mLblNotice.transform.localPosition = mPos;

                // After each pass, the same text runs again while its display time has not run
                // out; otherwise the next frame fetches the next notice. Example: a 10 second
                // display time and a 6 second pass give a second pass, after which the next notice
                // starts.
                if ( mPos.x < mEndPos.x )
                {
                    if ( mTimer < mRemainSec )
                    {
                        mStepFlag = 1;
                    } else
                    {
                        if ( null != mLblText )
                        {
                            mLblText.text = string.Empty;
                        }
                        mStepFlag = 0;
                    }
                    /// 显示完毕全部公告，隐藏消息
                    if ( BroadMessageMgr.Instance.GetGMNoticeCount() <= 0 )
                    {
                        // Checked after every pass. The page is hidden once BroadMessageMgr
                        // reports no notices left.
                        this.SetShowStatus( false );
                    }
                }
            }
        }
        if ( mbShowAnimLoading )
        {
            // While the spinner is wanted but not visible, each queued action's wait time is
            // counted down. The first one to drop below zero shows the spinner and restarts the
            // visible-time count.
            if ( mAnimLoadingGo && !mAnimLoadingGo.activeSelf )  //等待时间到了再打开等待动画
            {
                float remaining = 0f;
                int actionId = 0;
                for ( int i = 0; i < mAnimLoadingActionIds.Count; i++ )
                {
                    // The walk stops at the first entry already below zero, so entries after it
                    // are not counted down in that frame.
                    if ( mAnimLoadingActionIds[ i ].Value < 0f )
                    {
                        break;
                    }
                    remaining = mAnimLoadingActionIds[ i ].Value - Time.deltaTime;
                    actionId = mAnimLoadingActionIds[ i ].Key;
                    if ( remaining < 0f )
                    {
                        mAnimLoadingGo.SetActive( true );
                        mShowAnimLoadingTime = 0f;
                    }
                    mAnimLoadingActionIds[ i ] = new KeyValuePair<int, float>( actionId, remaining );
                }
            } else if ( mAnimLoadingGo && mAnimLoadingGo.activeSelf ) //如果打开转圈动画后，转圈动画一直未消除，超时
            {
                mShowAnimLoadingTime += Time.deltaTime;
                // The visible time is truncated before the comparison. Example: with the 15 second
                // limit, the timeout fires once 16 seconds have passed. It then clears all actions
                // and reports a timeout on a connected rpc, or a connection failure otherwise.
                if ( ( int )mShowAnimLoadingTime > mShowAnimLoadingLimitTime )
                {
                    ShowAnimLoading = false;
                    mAnimLoadingActionIds.Clear();
                    if ( GameMgr.Instance.rpc != null && GameMgr.Instance.rpc.isConnected )
                    {
                        GameMgr.Instance.rpc.Timeout();
                    } else
                    {
                        GameMgr.Instance.ConnectionLost( new SelreNo.SocketEvent( SelreNo.SocketEventType.CONNECTFAILED ) );
                    }
                }
            }
        } else if ( mDelayCleanAnimLoadingTime > 0 )
        {
            // The minimum-display countdown set when ShowAnimLoading turns false. It runs only
            // while ShowAnimLoading is false.
            mDelayCleanAnimLoadingTime -= Time.deltaTime;
            if ( mDelayCleanAnimLoadingTime <= 0 && mAnimLoadingGo )
            {
                mAnimLoadingGo.SetActive( false );
            }
        }

        if ( DialogProxy.ToDoDialogQueue.Count > 0 )
        {
            // At most one proxy dialog is started per frame.
            StartCoroutine( DoProxyDialog( DialogProxy.ToDoDialogQueue.Dequeue() ) );
        }
    }

    [NoToLua]
    public void ConnectionLost( SelreNo.SocketEvent evt )
    {
        // Ignored while the network warning is up.
        if ( IsNetworkWarningPopup )
        {
            return;
        }
        // A relogin is requested right away during the tutorial, or in battle on a screen other
        // than 700 and the battle screen. The exception is when the current screen is one of the
        // two sign-up pages. CurrentScreen must be set for this check.
        if ( GameMgr.Instance.DoingTutorial ||
             ( null != BattleSystem.Instance &&
             CurrentScreen.PageID != 700 &&
             CurrentScreen.PageID != UIPageIDs.PAGE_ID_BATTLESCREEN ) )
        {
            if ( CurrentScreen.PageID != ( int )UIPagePath.UIignUpSchoolPreparedPage &&
                CurrentScreen.PageID != ( int )UIPagePath.UIignUpSchoolPage )
            {
                GameMgr.Instance.rpc.CallReconnect = true;
                GameMgr.Instance.rpc.MessageRelogin( false );
                return;
            }
        }

        // Otherwise something happens only while the spinner is wanted or visible. Before login, a
        // relogin is requested. After login, a failed or timed-out connection outside battle goes
        // back to login, and any other case requests a relogin.
        if ( mbShowAnimLoading || ( mAnimLoadingGo && mAnimLoadingGo.activeSelf ) )
        {
            if ( !GameMgr.Instance.LoginServer )
            {
                GameMgr.Instance.rpc.CallReconnect = true;
                GameMgr.Instance.rpc.MessageRelogin( false );
            } else
            {
                if ( evt != null && ( evt.Type == SelreNo.SocketEventType.CONNECTFAILED || evt.Type == SelreNo.SocketEventType.TIMEOUT ) )
                {
                    if ( null == BattleSystem.Instance )
                    {
                        GameMgr.Instance.rpc.CallReconnect = true;
                        GameMgr.Instance.rpc.MessageDisConnect();//网络断掉之后回到login页面
                    } else
                    {
                        GameMgr.Instance.rpc.CallReconnect = true;
                        GameMgr.Instance.rpc.MessageRelogin( false );
                    }

                } else
                {
                    GameMgr.Instance.rpc.CallReconnect = true;
                    GameMgr.Instance.rpc.MessageRelogin( false );
                }
            }
        }

    }

    #region 技能至信息tips
    /// <summary>
    /// Each info popup is loaded once and, for resident pages, kept between uses. The mbLoading
    /// flags below stop a second load while one is in progress.
    /// </summary>
    private GameObject mSkillInfoPart = null;
    private GameObject mRebirthInfoPart = null;
    private GameObject mBookBuffInfoPart = null;
    private GameObject mBookBuffUpListPart = null;
    private GameObject mBookBuffMidListPart = null;
    private GameObject mBookBuffDownListPart = null;

    /// <summary>
    /// State of the latest request, read by the load callbacks and the Fill methods. A request made
    /// while a popup is still loading is therefore the one that gets shown.
    /// </summary>
    UIBasePage mCurrentPage;
    Vector3 mShowPositon;
    Vector3 mOffSet = Vector3.zero;
    bool mIsLocalPositon = false;
    private BaseSkill mSkill;
    private HeroPlayerActor mHero;
    private int mBuffStar = 0;
    private int mBuffId = 0;

    [NoToLua]
    public void ShowSkillInfo( BaseSkill skill, UIBasePage currentPage, Vector3 showPositon, RectTransform trans, bool isLocalPosition )
    {
        if ( skill == null || currentPage == null )
        {
            return;
        }

        mSkill = skill;
        mCurrentPage = currentPage;
        mShowPositon = showPositon;
        mIsLocalPositon = isLocalPosition;
        // With a local position there is no offset. Otherwise the popup moves up by 60 units plus
        // half the target's height, or down by the same amount when the point's y is 0.4 or
        // higher. Example: a 100 high target gives +110, or -110 near the top. The -0.6 branch
        // gives the same +1 as the default.
        if ( isLocalPosition )
        {
            mOffSet = Vector3.zero;
        } else
        {
            if ( trans != null )
            {
                float rate = 1f;
                if ( mShowPositon.y < -0.6 )
                {
                    rate = 1f;
                } else if ( mShowPositon.y >= 0.4 )
                {
                    rate = -1f;
                }
                mOffSet = new Vector3( 0, ( 60 + trans.rect.height / 2 ) * rate, 0 );
            }
        }


        if ( mSkillInfoPart == null )
        {
            // A second request during the load only updates the stored state and returns. The load
            // callback then fills the popup from that state.
            if ( mbLoadingSkillInfoPart )
            {
                return;
            }

            mbLoadingSkillInfoPart = true;
            ResMgr.Instance.LoadGameObjectAsset( "ui/commprefab", "PopupSkillInfo", OnSkillInFoPartLoad );
        } else
        {
            FillSkillInfoPart();
        }
    }


    bool mbLoadingSkillInfoPart = false;
    bool mbLoadingRebirthInfoPart = false;
    bool mbLoadingBookBuffInfoPart = false;

    private GameObject mEquipGroupBookInfoPart = null;
    bool mbLoadingEquipGroupBookInfoPart = false;
    int mPopupEquipGroupId = 0;
    int mPopupEquipBreakThroughLevel = 0;

    public void ShowEquipGroupBookInfo( int equipGroupId, int breakThroughLevel, UIBasePage currentPage, Vector3 showPositon, RectTransform trans, bool isLocalPosition )
    {
        mCurrentPage = currentPage;
        mShowPositon = showPositon;
        mIsLocalPositon = isLocalPosition;
        // Group id and level are stored so that the load callback fills the popup for the latest
        // request.
        mPopupEquipGroupId = equipGroupId;
        mPopupEquipBreakThroughLevel = breakThroughLevel;


        if ( isLocalPosition )
        {
            mOffSet = Vector3.zero;
        } else
        {
            if ( trans != null )
            {
                float rate = 1f;
                if ( mShowPositon.y < -0.6 )
                {
                    rate = 1f;
                } else if ( mShowPositon.y >= 0.4 )
                {
                    rate = -1f;
                }
                mOffSet = new Vector3( 0, ( 60 + trans.rect.height / 2 ) * rate, 0 );
            }
        }


        if ( mEquipGroupBookInfoPart == null )
        {
            if ( mbLoadingEquipGroupBookInfoPart )
            {
                return;
            }

            mbLoadingEquipGroupBookInfoPart = true;
            ResMgr.Instance.LoadGameObjectAsset( "ui/commprefab", "PopupEquipGroupBookInfo", OnEquipGroupBookInfoPartLoad );
        } else
        {
            FillEquipGroupBookInfoPart( mPopupEquipGroupId, mPopupEquipBreakThroughLevel );
        }
    }

    private void OnEquipGroupBookInfoPartLoad( GameObject go )
    {
        mbLoadingEquipGroupBookInfoPart = false;

        if ( go != null )
        {
            mEquipGroupBookInfoPopupObjInfo = go.GetComponentInChildren<UIPopupObjInfo>();
            // Parented under the requesting page's body, so the popup moves and disappears with
            // that page.
            go.transform.SetParent( mCurrentPage.PageBody.transform ); ////////卡片详情挂在pagebody节点下
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;
            Transform btn = go.transform.Find( "PopupBookBuffInfo/BtnClose" );
            if ( null != btn )
            {
                Button cbtn = btn.GetComponent<Button>();
                if ( null != cbtn )
                {
                    cbtn.onClick.AddListener( () =>
                    {
                        OnClickCloseEquipGroupBookInfo();
                    } );
                }
            }

            mEquipGroupBookInfoPart = go;
            // Kept inactive until FillEquipGroupBookInfoPart has filled it and switches it on.
            mEquipGroupBookInfoPart.SetActive( false );

            FillEquipGroupBookInfoPart( mPopupEquipGroupId, mPopupEquipBreakThroughLevel );
        }
    }

    private void FillEquipGroupBookInfoPart( int popupEquipGroupId, int popupEquipBreakThroughLevel )
    {
        if ( mEquipGroupBookInfoPart == null )
        {
            return;
        }

        Transform goTransform = mEquipGroupBookInfoPart.transform;

        try
        {
            Canvas c = mEquipGroupBookInfoPart.GetComponent<Canvas>();
            if ( c != null )
            {
                // Two above the page's sorting order, so the popup draws over that page.
                c.sortingOrder = mCurrentPage.SortingOrder + 2;
            }

            var groupTable = DataTableMgr.Instance.GetEquipGroupTable( popupEquipGroupId );

            // name
            UIUtility.FillText( goTransform, "PopupBookBuffInfo/GrpFrame/GrpTop/LblName", groupTable.EquipGroupName, true );

            var illTable = DataTableMgr.Instance.GetIllustrationsTable( popupEquipGroupId );
            // The single Item child is a template. It is hidden, every sibling built by an earlier
            // fill is destroyed, and then one clone is made per attribute of the level.
            Transform item = goTransform.Find( "PopupBookBuffInfo/GrpFrame/GrpMid/Attributes/Item" );
            item.gameObject.SetActive( false );
            // items
            for ( int i = item.parent.childCount - 1; i >= 0; --i )
            {
                if ( item.parent.GetChild( i ) != item )
                {
                    UnityEngineExtends.Destroy( item.parent.GetChild( i ) );
                }
            }
            // Each attribute is read as id, kind and value. Kind 0 shows a flat +value, and any
            // other kind shows a percentage. Example: {5, 1, 12} is named item_5_1 and shows +12%.
            foreach ( int[] attr in illTable.data[ popupEquipBreakThroughLevel ].attrs )
            {
                var go = UnityEngine.Object.Instantiate<GameObject>( item.gameObject, item.parent );
                go.name = "item_" + attr[ 0 ] + "_" + attr[ 1 ];

                UIUtility.FillText( go.transform, "LblName", EquipAttributeDate.GetAttrName( attr[ 0 ] ), true );
                if ( attr[ 1 ] == 0 )
                {
                    UIUtility.FillText( go.transform, "LblValue", "+" + attr[ 2 ], true );
                } else
                {
                    UIUtility.FillText( go.transform, "LblValue", "+" + attr[ 2 ] + "%", true );
                }
                go.SetActive( true );
            }

            // The bottom section previews the next level. It is hidden when the table has no entry
            // for level + 1.
            if ( !illTable.data.ContainsKey( popupEquipBreakThroughLevel + 1 ) )
            {
                UIUtility.SetVisible( goTransform, "PopupBookBuffInfo/GrpFrame/GrpBottom", false );

            } else
            {
                UIUtility.SetVisible( goTransform, "PopupBookBuffInfo/GrpFrame/GrpBottom", true );

                item = goTransform.Find( "PopupBookBuffInfo/GrpFrame/GrpBottom/Attributes/Item" );
                item.gameObject.SetActive( false );
                // items
                for ( int i = item.parent.childCount - 1; i >= 0; --i )
                {
                    if ( item.parent.GetChild( i ) != item )
                    {
                        UnityEngineExtends.Destroy( item.parent.GetChild( i ) );
                    }
                }
                foreach ( int[] attr in illTable.data[ popupEquipBreakThroughLevel + 1 ].attrs )
                {
                    var go = UnityEngine.Object.Instantiate<GameObject>( item.gameObject, item.parent );
                    go.name = "item_" + attr[ 0 ] + "_" + attr[ 1 ];

                    UIUtility.FillText( go.transform, "LblName", EquipAttributeDate.GetAttrName( attr[ 0 ] ), true );
                    if ( attr[ 1 ] == 0 )
                    {
                        UIUtility.FillText( go.transform, "LblValue", "+" + attr[ 2 ], true );
                    } else
                    {
                        UIUtility.FillText( go.transform, "LblValue", "+" + attr[ 2 ] + "%", true );
                    }
                    go.SetActive( true );
                }

            }
            mEquipGroupBookInfoPart.SetActive( true );
        }
        catch ( Exception ex )
        {
            // Any failure, such as a missing table entry or node, is logged. The popup is left as
            // far as it got, and the SetActive(true) at the end is skipped.
            Log.OutputException( ex );
        }
    }

    private void OnClickCloseEquipGroupBookInfo()
    {
        // Popups of non-resident pages are destroyed, so the next request loads them again under
        // the new page; resident pages keep theirs. Closing also dispatches the fill-content
        // event.
        if ( mEquipGroupBookInfoPart )
        {
            mEquipGroupBookInfoPart.SetActive( false );
        }
        if ( !mCurrentPage.IsResidentPage )
        {
            Destroy( mEquipGroupBookInfoPart );
            mEquipGroupBookInfoPart = null;
        }

        EventMgr.Instance.DispatchEvent( new CoreEvent( GameEventIDs.EID_PAGE_FILLCONTENT, 0 ) );
    }


    public void ShowBookBuffInfo( HeroPlayerActor hero, UIBasePage currentPage, Vector3 showPositon, RectTransform trans, bool isLocalPosition, int star, int buffId )
    {
        if ( hero == null || currentPage == null )
        {
            return;
        }

        // Star and buff id are stored for the load callback; FillBookBuffInfoPart reads the buff
        // id.
        mHero = hero;
        mBuffStar = star;
        mBuffId = buffId;
        mCurrentPage = currentPage;
        mShowPositon = showPositon;
        mIsLocalPositon = isLocalPosition;

        if ( isLocalPosition )
        {
            mOffSet = Vector3.zero;
        } else
        {
            if ( trans != null )
            {
                float rate = 1f;
                if ( mShowPositon.y < -0.6 )
                {
                    rate = 1f;
                } else if ( mShowPositon.y >= 0.4 )
                {
                    rate = -1f;
                }
                mOffSet = new Vector3( 0, ( 60 + trans.rect.height / 2 ) * rate, 0 );
            }
        }

        if ( mBookBuffInfoPart == null )
        {
            if ( mbLoadingBookBuffInfoPart )
            {
                return;
            }

            mbLoadingBookBuffInfoPart = true;
            ResMgr.Instance.LoadGameObjectAsset( "ui/commprefab", "PopupBookBuffInfo", OnBookBuffInFoPartLoad );
        } else
        {
            FillBookBuffInfoPart( mBuffStar, mBuffId );
        }
    }

    public void ShowRebirthInfo( HeroPlayerActor hero, UIBasePage currentPage, Vector3 showPositon, RectTransform trans, bool isLocalPosition )
    {
        if ( hero == null || currentPage == null )
        {
            return;
        }

        mHero = hero;
        mCurrentPage = currentPage;
        mShowPositon = showPositon;
        mIsLocalPositon = isLocalPosition;

        if ( isLocalPosition )
        {
            mOffSet = Vector3.zero;
        } else
        {
            if ( trans != null )
            {
                float rate = 1f;
                if ( mShowPositon.y < -0.6 )
                {
                    rate = 1f;
                } else if ( mShowPositon.y >= 0.4 )
                {
                    rate = -1f;
                }
                mOffSet = new Vector3( 0, ( 60 + trans.rect.height / 2 ) * rate, 0 );
            }
        }

        if ( mRebirthInfoPart == null )
        {
            if ( mbLoadingRebirthInfoPart )
            {
                return;
            }

            mbLoadingRebirthInfoPart = true;
            ResMgr.Instance.LoadGameObjectAsset( "ui/commprefab", "PopupRebirthInfo", OnRebirthInFoPartLoad );
        } else
        {
            FillRebirthInfoPart();
        }
    }

    public void ShowSkillInfo( PlayerActor actor, int skillIndex, UIBasePage currentPage, Vector3 showPositon, RectTransform trans, bool isLocalPosition )
    {
        if ( actor == null || currentPage == null )
        {
            return;
        }

        // Index 0 to 3 picks the ultra skill, the advance skill and the two auto skills. Any other
        // index, or a missing skill, returns without showing anything.
        switch ( skillIndex )
        {
            case 0:
                mSkill = actor.UltraSkill;
                break;
            case 1:
                mSkill = actor.AdvanceSkill;
                break;
            case 2:
                mSkill = actor.AutoSkill03;
                break;
            case 3:
                mSkill = actor.AutoSkill04;
                break;
            default:
                {
                    mSkill = null;
                    break;
                }
        }

        if ( mSkill == null )
        {
            return;
        }

        mCurrentPage = currentPage;
        mShowPositon = showPositon;
        mIsLocalPositon = isLocalPosition;
        if ( isLocalPosition )
        {
            mOffSet = Vector3.zero;
        } else
        {
            if ( trans != null )
            {
                float rate = 1f;
                // This overload and ShowBaseBossSkillInfo flip the offset at y 0.5 rather than
                // 0.4.
                if ( mShowPositon.y < -0.6 )
                {
                    rate = 1f;
                } else if ( mShowPositon.y >= 0.5 )
                {
                    rate = -1f;
                }
                mOffSet = new Vector3( 0, ( 60 + trans.rect.height / 2 ) * rate, 0 );
            }
        }
        if ( mSkillInfoPart == null )
        {
            if ( mbLoadingSkillInfoPart )
            {
                return;
            }

            mbLoadingSkillInfoPart = true;
            ResMgr.Instance.LoadGameObjectAsset( "ui/commprefab", "PopupSkillInfo", OnSkillInFoPartLoad );
        } else
        {
            FillSkillInfoPart();
        }
    }

    public void ShowBaseBossSkillInfo( PlayerActor actor, int skillIndex, UIBasePage currentPage, Vector3 showPositon, RectTransform trans, bool isLocalPosition )
    {
        if ( actor == null || currentPage == null )
        {
            return;
        }

        // The boss mapping is different: 0 and 1 are auto skills 03 and 04, 2 is the advance
        // skill, and 3 is auto skill 01.
        switch ( skillIndex )
        {
            case 0:
                mSkill = actor.AutoSkill03;
                break;
            case 1:
                mSkill = actor.AutoSkill04;
                break;
            case 2:
                mSkill = actor.AdvanceSkill;
                break;
            case 3:
                mSkill = actor.AutoSkill01;
                break;
            default:
                {
                    mSkill = null;
                    break;
                }
        }

        if ( mSkill == null )
        {
            return;
        }

        mCurrentPage = currentPage;
        mShowPositon = showPositon;
        mIsLocalPositon = isLocalPosition;
        if ( isLocalPosition )
        {
            mOffSet = Vector3.zero;
        } else
        {
            if ( trans != null )
            {
                float rate = 1f;
                if ( mShowPositon.y < -0.6 )
                {
                    rate = 1f;
                } else if ( mShowPositon.y >= 0.5 )
                {
                    rate = -1f;
                }
                mOffSet = new Vector3( 0, ( 60 + trans.rect.height / 2 ) * rate, 0 );
            }
        }
        if ( mSkillInfoPart == null )
        {
            if ( mbLoadingSkillInfoPart )
            {
                return;
            }

            mbLoadingSkillInfoPart = true;
            ResMgr.Instance.LoadGameObjectAsset( "ui/commprefab", "PopupSkillInfo", OnSkillInFoPartLoad );
        } else
        {
            FillSkillInfoPart();
        }
    }

    private void OnRebirthInFoPartLoad( GameObject go )
    {
        mbLoadingRebirthInfoPart = false;

        if ( go != null )
        {
            // Unlike the skill popup, this one is activated before filling. FillRebirthInfoPart
            // may deactivate it again when no hero is set.
            mRebirthInfo = go.GetComponentInChildren<UIPopupObjInfo>();
            go.transform.SetParent( mCurrentPage.PageBody.transform );
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;
            Transform btn = go.transform.Find( "PopupRebirthInfo/BtnClose" );
            if ( null != btn )
            {
                Button cbtn = btn.GetComponent<Button>();
                if ( null != cbtn )
                {
                    cbtn.onClick.AddListener( () =>
                    {
                        OnClickCloseRebirthInfo();
                    } );

                }
            }
            mRebirthInfoPart = go;
            mRebirthInfoPart.SetActive( true );
            FillRebirthInfoPart();
        }
    }

    private void OnBookBuffInFoPartLoad( GameObject go )
    {
        mbLoadingBookBuffInfoPart = false;

        if ( go != null )
        {
            mBookBuffInfo = go.GetComponentInChildren<UIPopupObjInfo>();
            go.transform.SetParent( mCurrentPage.PageBody.transform );
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;
            Transform btn = go.transform.Find( "PopupBookBuffInfo/BtnClose" );
            if ( null != btn )
            {
                Button cbtn = btn.GetComponent<Button>();
                if ( null != cbtn )
                {
                    cbtn.onClick.AddListener( () =>
                    {
                        OnClickCloseBookBuffInfo();
                    } );

                }
            }

            mBookBuffInfoPart = go;
            mBookBuffInfoPart.SetActive( true );


            FillBookBuffInfoPart( mBuffStar, mBuffId );
        }
    }
    /// <summary>
    /// Components inside the loaded popups. The Fill methods set their down flag from the sign of
    /// the vertical offset.
    /// </summary>
    UIPopupObjInfo mEquipGroupBookInfoPopupObjInfo;
    UIPopupObjInfo mSkillInfo;
    UIPopupObjInfo mRebirthInfo;
    UIPopupObjInfo mBookBuffInfo;

    private void OnSkillInFoPartLoad( GameObject go )
    {
        mbLoadingSkillInfoPart = false;

        if ( go != null )
        {
            mSkillInfo = go.GetComponentInChildren<UIPopupObjInfo>();
            go.transform.SetParent( mCurrentPage.PageBody.transform );
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;
            Transform btn = go.transform.Find( "PopupSkillInfo/BtnClose" );
            if ( null != btn )
            {
                Button cbtn = btn.GetComponent<Button>();
                if ( null != cbtn )
                {
                    cbtn.onClick.AddListener( () =>
                    {
                        OnClickCloseSkillInfo();
                    } );

                }
            }

            mSkillInfoPart = go;
            mSkillInfoPart.SetActive( false );

            FillSkillInfoPart();
        }
    }

    private void OnClickCloseRebirthInfo()
    {
        if ( mRebirthInfoPart )
        {
            mRebirthInfoPart.SetActive( false );
        }
        // Same rule as for the equipment popup: it is destroyed for non-resident pages and kept
        // for resident ones.
        if ( !mCurrentPage.IsResidentPage )
        {
            Destroy( mRebirthInfoPart );
            mRebirthInfoPart = null;
        }

        EventMgr.Instance.DispatchEvent( new CoreEvent( GameEventIDs.EID_PAGE_FILLCONTENT, 0 ) );
    }

    private void OnClickCloseBookBuffInfo()
    {
        if ( mBookBuffInfoPart )
        {
            mBookBuffInfoPart.SetActive( false );
        }
        if ( !mCurrentPage.IsResidentPage )
        {
            Destroy( mBookBuffInfoPart );
            mBookBuffInfoPart = null;
        }

        EventMgr.Instance.DispatchEvent( new CoreEvent( GameEventIDs.EID_PAGE_FILLCONTENT, 0 ) );
    }

    private void OnClickCloseSkillInfo()
    {
        if ( mSkillInfoPart )
        {
            mSkillInfoPart.SetActive( false );
        }
        if ( !mCurrentPage.IsResidentPage )
        {
            Destroy( mSkillInfoPart );
            mSkillInfoPart = null;
        }

        EventMgr.Instance.DispatchEvent( new CoreEvent( GameEventIDs.EID_PAGE_FILLCONTENT, 0 ) );
    }

    void FillBookBuffInfoPart( int star, int buffId )
    {
        if ( mBookBuffInfoPart == null )
        {
            return;
        }
        // Placed at the stored position in world space, then shifted by the offset in local space.
        // down is true when the popup was pushed below the target.
        Canvas c = mBookBuffInfoPart.GetComponent<Canvas>();
        if ( c != null )
        {
            c.sortingOrder = mCurrentPage.SortingOrder + 2;
        }

        mBookBuffInfo.down = ( mOffSet.y < 0 );
        mBookBuffInfoPart.transform.position = mShowPositon;
        mBookBuffInfoPart.transform.localPosition += mOffSet;

        if ( mHero == null )
        {
            mBookBuffInfoPart.SetActive( false );
            return;
        }

        mBookBuffInfoPart.SetActive( true );


        Transform goTransform = mBookBuffInfoPart.transform.Find( "PopupBookBuffInfo/GrpFrame" );
        if ( goTransform == null )
        {
            return;
        }

        //hero name
        Text contentText = ( goTransform.Find( "GrpTop/LblName" ) != null ) ? goTransform.Find( "GrpTop/LblName" ).GetComponent<Text>() : null;
        if ( contentText )
        {
            contentText.text = mHero.Name;
        }

        //描述
        contentText = ( goTransform.Find( "GrpMid/ImgDescribe/LblDescribe" ) != null ) ? goTransform.Find( "GrpMid/ImgDescribe/LblDescribe" ).GetComponent<Text>() : null;
        if ( contentText )
        {
            Transform go = mBookBuffInfoPart.transform.Find( "PopupBookBuffInfo/GrpFrame/GrpMid" ); //中间部分描述
            // The middle and bottom sections are switched on only when the book returns a
            // non-empty description for the buff, kind 2 for the middle and 3 for the bottom. They
            // are not switched off here.
            if ( GameMgr.Instance.LocalPlayerInfo.Book.GetBuffDsc( mBuffId, 2 ) != null && GameMgr.Instance.LocalPlayerInfo.Book.GetBuffDsc( mBuffId, 2 ) != string.Empty )
            {
                go.gameObject.SetActive( true );
                contentText.text = GameMgr.Instance.LocalPlayerInfo.Book.GetBuffDsc( mBuffId, 2 );
            }

        }

        //下部分描述
        contentText = ( goTransform.Find( "GrpBottom/ImgDescribe/LblDescribe" ) != null ) ? goTransform.Find( "GrpBottom/ImgDescribe/LblDescribe" ).GetComponent<Text>() : null;
        if ( contentText )
        {
            Transform go = mBookBuffInfoPart.transform.Find( "PopupBookBuffInfo/GrpFrame/GrpBottom" );
            if ( GameMgr.Instance.LocalPlayerInfo.Book.GetBuffDsc( mBuffId, 3 ) != null && GameMgr.Instance.LocalPlayerInfo.Book.GetBuffDsc( mBuffId, 3 ) != string.Empty )
            {
                go.gameObject.SetActive( true );
                contentText.text = GameMgr.Instance.LocalPlayerInfo.Book.GetBuffDsc( mBuffId, 3 );
            }

        }
    }

    void FillRebirthInfoPart()
    {
        if ( mRebirthInfoPart == null )
        {
            return;
        }
        Canvas c = mRebirthInfoPart.GetComponent<Canvas>();
        if ( c != null )
        {
            c.sortingOrder = mCurrentPage.SortingOrder + 2;
        }

        mRebirthInfo.down = ( mOffSet.y < 0 );
        mRebirthInfoPart.transform.position = mShowPositon;
        mRebirthInfoPart.transform.localPosition += mOffSet;

        if ( mHero == null )
        {
            mRebirthInfoPart.SetActive( false );
            return;
        }

        mRebirthInfoPart.SetActive( true );


        Transform goTransform = mRebirthInfoPart.transform.Find( "PopupRebirthInfo/GrpFrame" );
        if ( goTransform == null )
        {
            return;
        }

        Text contentText;

        contentText = ( goTransform.Find( "GrpTop/LblName" ) != null ) ? goTransform.Find( "GrpTop/LblName" ).GetComponent<Text>() : null;
        if ( contentText )
        {
            contentText.text = mHero.Name;
        }

        //BuffLevel
        contentText = ( goTransform.Find( "GrpTop/Level" ) != null ) ? goTransform.Find( "GrpTop/Level" ).GetComponent<Text>() : null;
        if ( contentText )
        {
            // The level shown is the hero's star count minus 18. Example: 21 stars show level 3.
            contentText.text = KeywordsMgr.T( "MSG_REBIRTH_LEVEL" ) + ( mHero.Star - 18 );
        }

        //BuffDescription
        contentText = ( goTransform.Find( "GrpMid/ImgDescribe/LblDescribe" ) != null ) ? goTransform.Find( "GrpMid/ImgDescribe/LblDescribe" ).GetComponent<Text>() : null;
        if ( contentText )
        {
            contentText.text = SoulInfo.Instance.GetBuffDsc( mHero.ID, mHero.Star );
        }

        //下部分描述
        contentText = ( goTransform.Find( "GrpBottom/ImgDescribe/LblDescribe" ) != null ) ? goTransform.Find( "GrpBottom/ImgDescribe/LblDescribe" ).GetComponent<Text>() : null;
        if ( contentText )
        {
            contentText.text = SoulInfo.Instance.GetNoBuffDsc( mHero.ID, mHero.Star );
        }
    }

    void FillSkillInfoPart()
    {
        if ( mSkillInfoPart == null )
        {
            return;
        }
        Canvas c = mSkillInfoPart.GetComponent<Canvas>();
        if ( c != null )
        {
            c.sortingOrder = mCurrentPage.SortingOrder + 2;
        }

        mSkillInfo.down = ( mOffSet.y < 0 );
        mSkillInfoPart.transform.position = mShowPositon;
        mSkillInfoPart.transform.localPosition += mOffSet;

        if ( mSkill == null )
        {
            mSkillInfoPart.SetActive( false );
            return;
        }

        mSkillInfoPart.SetActive( true );


        Transform goTransform = mSkillInfoPart.transform.Find( "PopupSkillInfo/GrpFrame" );
        if ( goTransform == null )
        {
            return;
        }

        Text contentText;

        contentText = ( goTransform.Find( "GrpTop/LblName" ) != null ) ? goTransform.Find( "GrpTop/LblName" ).GetComponent<Text>() : null;
        if ( contentText )
        {
            contentText.text = mSkill.SkillName;
        }

        //技能等级
        contentText = ( goTransform.Find( "GrpTop/Level" ) != null ) ? goTransform.Find( "GrpTop/Level" ).GetComponent<Text>() : null;
        if ( contentText )
        {
            contentText.text = "Lv." + mSkill.Level;
        }

        //技能类型
        contentText = ( goTransform.Find( "GrpMid/LblType/Type" ) != null ) ? goTransform.Find( "GrpMid/LblType/Type" ).GetComponent<Text>() : null;
        if ( contentText )
        {
            contentText.text = mSkill.SkillDataInfo.skillSpeDes;
        }

        //技能目标
        contentText = ( goTransform.Find( "GrpMid/LblTarget/Target" ) != null ) ? goTransform.Find( "GrpMid/LblTarget/Target" ).GetComponent<Text>() : null;
        // FillTarget receives the label even when the node is missing, so it has to cope with
        // null.
        UIUtility.FillTarget( contentText, mSkill.SkillDataInfo );

        //技能描述
        contentText = ( goTransform.Find( "GrpBottom/ImgDescribe/LblDescribe" ) != null ) ? goTransform.Find( "GrpBottom/ImgDescribe/LblDescribe" ).GetComponent<Text>() : null;
        if ( contentText )
        {
            contentText.text = mSkill.SkillDataInfo.skillDesc;
        }
    }
    #endregion


    /// <summary>
    /// The block all canvas.
    /// 打开对话框的时候会强制开启Block功能
    /// </summary>
    public void EnableBlockAll()
    {
        if ( null == mBlockAllCanvas )
        {
            // Built once under this manager. The fully transparent Image catches raycasts across
            // the whole area. GraphicRaycaster requires a Canvas, so adding it also adds the
            // Canvas that is read back below. Sorting 99 puts the block above the popup canvas at
            // 90.
            GameObject go = new GameObject( "BlockAll" );
            go.transform.SetParent( this.transform );
            go.transform.localScale = Vector3.one;
            go.AddComponent<Image>().color = new Color( 0, 0, 0, 0 );
            go.AddComponent<GraphicRaycaster>();
            mBlockAllCanvas = go.GetComponent<Canvas>();
            mBlockAllCanvas.overrideSorting = true;
            mBlockAllCanvas.sortingOrder = 99;
            RectTransform rt = (RectTransform )go.transform;
            rt.anchorMin = Vector2.zero;
            rt.anchorMax = Vector2.one;
            rt.offsetMin = Vector2.zero;
            rt.offsetMax = Vector2.zero;
        }
        // Enabling and disabling the canvas switches the block on and off without rebuilding it.
        mBlockAllCanvas.enabled = true;
    }

    public void DisableBlockAll()
    {
        if ( null != mBlockAllCanvas )
        {
            mBlockAllCanvas.enabled = false;
        }
    }

    public void DisableAllPage()
    {
        // Switches off group interaction on every stacked page, hidden ones included.
        if ( this.mUIPageStack.Count > 0 )
        {
            Stack<UIBasePage>.Enumerator it = mUIPageStack.GetEnumerator();
            while ( it.MoveNext() )
            {
                it.Current.DisableGroupInteraction();
            }
        }
    }

    bool mOpeningPage = false;
    public bool OpeningPage
    {
        get { return mOpeningPage; }
    }

    IEnumerator CheckOpeningPageState()
    {
        yield return new WaitForSeconds( 0.5f );
        // Runs half a second after a close. The flag is true again only if a page is still
        // stacked.
        mOpeningPage = ( mUIPageStack.Count == 0 ) ? false : true;
    }

    IEnumerator DoProxyDialog( DialogProxy dialogProxy )
    {
        // A non-positive id is skipped without calling either callback.
        if ( dialogProxy.dialogid <= 0 )
        {
            yield break;
        }

        dialogProxy.OnDialogStart();
        // Waits for any running dialog to finish first, then plays this one and waits for it as
        // well before signalling the end.
        while ( IsDoingDialog )
        {
            yield return 1;
        }

        if ( dialogProxy != null )
        {
            DialogManager.Instance.PlayDialog( dialogProxy.dialogid );
        }

        while ( IsDoingDialog )
        {
            yield return 1;
        }

        if ( dialogProxy != null )
        {
            dialogProxy.OnDialogEnd();
        }
    }

    #endregion

    // lua interface

    public int CurrentOpenScreenId
    {
        get {
            // Lua-facing shortcuts. Each returns 0 or false when no screen or page exists.
            return CurrentScreen != null ? CurrentScreen.PageID : 0;
        }
    }

    public int CurrentOpenPageId
    {
        get {
            return CurrentPage != null ? CurrentPage.PageID : 0;
        }
    }

    public bool CurrentScreenIsOpened
    {
        get {
            return CurrentScreen != null && CurrentScreen.IsOpened;
        }
    }

    public bool CurrentScreenIsShow
    {
        get {
            return CurrentScreen != null && CurrentScreen.IsShow;
        }
    }

    public bool ExistPage
    {
        get { return CurrentPage != null; }
    }

    public bool ExistScreen
    {
        get { return CurrentScreen != null; }
    }

    public bool ExistOpenUI
    {
        get { return ExistPage || ExistScreen; }
    }

    public void OnLanguageChanged()
    {
        // Walks only components under this manager's own hierarchy, inactive ones included. UI
        // placed under a root outside it is not reloaded.
        var labels = GetComponentsInChildren<MLLabel>( true );
        foreach(var label in labels)
        {
            label.ReloadLanguage();
        }
        var images = GetComponentsInChildren<MLImage>( true );
        foreach(var image in images)
        {
            image.ReloadLanguage();
        }
        var texts = GetComponentsInChildren<MLText>( true );
        foreach(var text in texts)
        {
            text.ReloadLanguage();
        }
        var dropdowns = GetComponentsInChildren<MLDropdown>( true );
        foreach(var drop in dropdowns)
        {
            drop.ReloadLanguage();
        }
    }

}
