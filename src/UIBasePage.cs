/*
 * Drives the life of one UI page in a Unity scene. Open builds a Canvas-backed body under
 * UIManager's root and starts loading the page's prefabs from Resources or asset bundles. Once
 * every instance has arrived and ResMgr and any UIEffectCfg are ready, InitializePage and
 * FillContent run, and each forwards to an optional Lua hook that receives the page's Lua table.
 * Show and Hide switch the canvas, report open and close page events through UIManager and play
 * animator-driven in and out animations; NotifyAnimEnd finishes each animation and may dispose a
 * closed page. A pooled top menu is wired to currency buttons and filled from the local player's
 * data, and listener helpers wrap widgets so each click is debounced, plays a sound and raises a
 * click event before its handler, with Dispose stripping those listeners, restoring scene cameras
 * and destroying the body.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Runtime.CompilerServices;
using LuaInterface;

/// <summary>
/// The component itself holds no visuals: they live on the separate mPageBody object that
/// CreatePageBody builds, so Dispose destroys the body and this component as two separate steps.
/// </summary>
public class UIBasePage : MonoBehaviour
{
    public delegate void DialogCallback(int btn);

    public delegate void BeginDragListener(Vector2 pos);
    /// <summary>
    /// C# handler signatures taken by the [NoToLua] listener overloads further down; those wrap the
    /// handler so the click passes through ClickButton, ClickGameObject or ClickToggle first, and
    /// only the Button variants can be dropped by the 0.1 s debounce.
    /// </summary>
    public delegate void ButtonListener(Button btn);
    public delegate void ButtonListenerNoParam();
    public delegate void ButtonListenerWithParam(object obj);
    public delegate void ButtonListenerWithParam2(Button btn, object obj);
    public delegate void ButtonListenerWithParam3(Button btn, object obj, object obj2);
    public delegate void DragListener(Vector2 pos);
    public delegate void EndDragListener(Vector2 pos);
    public delegate void PointListener(GameObject point);
    public delegate void PointListenerNoParam();
    public delegate void ToggleListener(bool b);
    public delegate void ToggleListenerWithParam(bool b, object obj);
    public delegate void ToggleListenerWithParam3(Toggle tog, bool b, object obj);
    public delegate UIBasePage UIPageCreator();

    /// <summary>
    /// Each animation id is its own power-of-two value, but PageAnimationIn and PageAnimationOut
    /// match mAnimInType and mAnimOutType by exact value in a switch, so combining bits plays
    /// nothing: for example 1 | 4 = 5 hits no case. In-animations accept only FADEIN, TOPIN, LEFTIN
    /// and SCALEIN, out-animations accept only FADEOUT and RIGHTOUT, and ANIM_NO (0) never adds an
    /// Animator.
    /// </summary>
    public const int ANIM_NO = 0;
    public const int ANIM_FADEIN = 1;
    public const int ANIM_FADEOUT = 2;
    public const int ANIM_TOPIN = 4;
    public const int ANIM_LEFTIN = 8;
    public const int ANIM_SCALEIN = 16;
    public const int ANIM_RIGHTOUT = 32;
    // The page animations by their animator controller (UIManager.GetAnimatorController).
    public enum AnimatorType { FadeInMoving = ANIM_FADEIN, FadeOutMoving = ANIM_FADEOUT, TopMoving = ANIM_TOPIN, RightOutMoving = ANIM_LEFTIN, ScaleMoving = ANIM_SCALEIN, RightOutMoving1 = ANIM_RIGHTOUT }
    // A page event's value (CorePageEvent.IsPageOpened reads 1 as opened) and the type it names.
    public enum UIPageActionMode { EUPA_ClosePage = 0, EUPA_OpenPage = 1 }
    // Pages read their ids under this name too (UITeamChoosePage), so it keeps the page ids of the outer UIPageType.
    // EUPT_Page is a page event's type for a page: 0, as a new CorePageEvent carries; UIManager.OnPageEvent routes 1 as a screen.
    public class UIPageType : global::UIPageType { public const int EUPT_Page = 0; }
    /// <summary>
    /// Saved into mIsPageEnabled and forced false while a page animation runs; NotifyAnimEnd writes
    /// the saved value back.
    /// </summary>
    protected bool mIsEnabled = true;
    /// <summary>
    /// Shared by every page because it is static; PlayPrevMusic plays it as background music when a
    /// page closes and then empties it, so one stored track plays at most once.
    /// </summary>
    private static string mPrevMusic = string.Empty;
    private int mPageID;
    /// <summary>
    /// Assigned in Awake from the static s_sequence counter, so the first page component gets 1,
    /// the next 2, and so on; it travels with PageID in every page event so two instances of the
    /// same page can be told apart.
    /// </summary>
    private int mPageUniqueID;
    /// <summary>
    /// Read as a plain int: IsTopPage treats 1 specially, and Initialize compares it with
    /// UIManager.MSG_BOX_TYPE.FULL_BOX to decide whether a loading animation is shown.
    /// </summary>
    private int mPageType;
    private bool mCanPlaySound = true;
    /// <summary>
    /// Root of the page's visuals, created by CreatePageBody on the first Open and destroyed in
    /// Dispose; FindElement and FindElementGo calls without an explicit parent search under it, and
    /// it stays null until the first Open.
    /// </summary>
    private GameObject mPageBody;
    /// <summary>
    /// The loaded prefab instances handed to OnAssetsLoaded; PageAnimationIn reactivates them and
    /// DelayDisablePage deactivates them after a hide.
    /// </summary>
    private GameObject[] mChildPages;
    private Canvas mCanvas;
    /// <summary>
    /// Its interactable flag is cleared on Open and set back 0.8 s after EnableGroupInteraction,
    /// and DelayDisablePage watches its alpha to tell when a fade-out has finished.
    /// </summary>
    protected CanvasGroup mCanvasGroup;
    /// <summary>
    /// Taken from CustomMatMgr for the loaded body in InitializePage and handed back in Dispose.
    /// </summary>
    private UseCustomMat[] mUseCustomMatList;
    /// <summary>
    /// Each entry is either a Resources path or, when IsLoadFromResource is false, a bundle:asset
    /// pair that Initialize splits at ':' into bundle name and asset name.
    /// </summary>
    private string[] mAssetBundle;
    /// <summary>
    /// Kept from Open; the click helpers skip raising the UI click event when it carries a
    /// "MostTop" field, and Dispose clears and drops it.
    /// </summary>
    private JSONObject mOpenPara;
    private UIEffectCfg mEffectCfg;
    /// <summary>
    /// Guard for the top-menu wiring: InitMenu sets it and returns early once it is set, and
    /// ChangeTopBtnState clears it to force a rebuild after a visibility change.
    /// </summary>
    private bool mInitMenu;
    /// <summary>
    /// The top-menu instance, normally obtained from CacheResPoolMgr in OnAssetsLoaded and given
    /// back to it in Dispose; FillMenu and InitMenu(GameObject) can also replace it with a caller's
    /// object.
    /// </summary>
    private GameObject mTopMenuGo;
    /// <summary>
    /// The UITopMenu component found inside the page's own prefab; it supplies the title and
    /// per-currency show and imgClick flags, and while it is null every currency group defaults to
    /// shown and clickable.
    /// </summary>
    private UITopMenu mTopMenu;
    /// <summary>
    /// When false, Open and CreatePageBody move GameUIRoot/UIMainFunctionUIButton to last sibling
    /// so that button stays drawn above this page; OnResetTopReceived clears it.
    /// </summary>
    protected bool mIsTop;

    protected bool mIsDisposed;
    /// <summary>
    /// Set on the first Show that gets past the network-warning check and cleared only by OnClose;
    /// NotifyAnimEnd reads it to choose between disposing a closed page and hiding the 3D
    /// background of an open one.
    /// </summary>
    protected bool mIsOpened;
    /// <summary>
    /// mIsShowed is true between Show and Hide, and mIsHide is its mirror, set by Hide and cleared
    /// by Show.
    /// </summary>
    protected bool mIsShowed;
    protected bool mIsHide;

    /// <summary>
    /// When true, NotifyAnimEnd disposes a closed page as soon as its out-animation ends, or at
    /// once if no animation played.
    /// </summary>
    protected bool mIsAutoDispose = true;
    /// <summary>
    /// Selects the Resources loaders in Initialize; when false the entries of mAssetBundle are
    /// treated as bundle:asset pairs.
    /// </summary>
    protected bool mIsLoadFromResource = true;
    /// <summary>
    /// When false the page hides the 3D scene: NotifyAnimEnd turns off every enabled camera under
    /// CameraContainer and the WorldCamera, and OnClose or Dispose turns those same cameras back
    /// on.
    /// </summary>
    protected bool mIsShow3DBackground = true;
    protected bool mIgnore3DBackground;

    /// <summary>
    /// Hold ANIM_ values; the note on the constants tells which ones actually play.
    /// </summary>
    protected int mAnimInType;
    protected int mAnimOutType;
    /// <summary>
    /// True while an animator started by PageAnimationIn or PageAnimationOut is running;
    /// NotifyAnimEnd clears it, and PageAnimationIn waits for it to drop before starting again.
    /// </summary>
    private bool mIsPageAnimation;
    private bool mIsPageEnabled;

    /// <summary>
    /// With mIsNotify set, every Open adds one to UIManager.showNotifyFlag and to mNotifyOpenCount,
    /// and Close removes one from both only while the count is above zero. Example: two Opens raise
    /// both by 2; three Closes then lower them by 2, because the third finds the count at 0, so
    /// this page never takes the shared flag below what it added.
    /// </summary>
    protected bool mIsNotify;
    private int mNotifyOpenCount;

    /// <summary>
    /// BodyOffset's cached value; mbBodyOffsetInited marks that the Lua lookup has already run.
    /// </summary>
    protected Vector2 mBodyOffset = Vector2.zero;
    protected bool mbBodyOffsetInited = false;

    /// <summary>
    /// Pairs a Canvas with the enabled state it had when the pair was recorded, so that state can
    /// be put back later.
    /// </summary>
    protected struct CanvasStatus
    {
        public Canvas m_canvas;
        public bool m_bOriginalEnabled;

        public CanvasStatus(Canvas c, bool s)
        {
            m_canvas = c;
            m_bOriginalEnabled = s;
        }
    }

    /// <summary>
    /// Id returned by UIManager.PopupAnimLoading for FULL_BOX pages; OnGameAssetLoaded passes it to
    /// CleanAnimLoading on every callback to close the loading animation.
    /// </summary>
    protected int mShowLoadingActionId;
    /// <summary>
    /// Static, so it counts page components of every page class for the life of the process.
    /// </summary>
    static int s_sequence;
    protected List<CanvasStatus> m_ChildCanvasStatus;
    /// <summary>
    /// Every Selectable given a handler through this class's helpers is appended here so Dispose
    /// can strip its listeners; the Add overloads append again on each call, while the Set
    /// overloads add an entry only once.
    /// </summary>
    private List<Selectable> mAddListenerComList = new List<Selectable>();
    /// <summary>
    /// Time.time of the last accepted click per button, for ClickButton's debounce; rejected clicks
    /// do not update it.
    /// </summary>
    private Dictionary<Selectable, float> mBtnClickLastTimesDict = new Dictionary<Selectable, float>();
    /// <summary>
    /// Caches the GetComponent&lt;ClickSoundHolder&gt; result per button or toggle, a null result
    /// included, so each widget is looked up once; ClickButton and ClickToggle share it.
    /// </summary>
    private Dictionary<Selectable, ClickSoundHolder> mBtnClickSoundHolderDict = new Dictionary<Selectable, ClickSoundHolder>();
    /// <summary>
    /// The same cache for plain GameObjects clicked through UIEventTriggerListener, used by
    /// ClickGameObject.
    /// </summary>
    private Dictionary<GameObject, ClickSoundHolder> mGoClickSoundHolderDict = new Dictionary<GameObject, ClickSoundHolder>();

    /// <summary>
    /// Lua hooks installed through the write-only properties below; each is called with mLuaPage as
    /// its first argument, and any left null is skipped.
    /// </summary>
    private LuaFunction mLuaInitParam;
    private LuaFunction mLuaInitializePage;
    private LuaFunction mLuaFillContent;
    private LuaFunction mLuaDispose;
    private LuaFunction mLuaOnShow;
    private LuaFunction mLuaClickBackFunction;
    private LuaFunction mLuaOnHide;
    private LuaFunction mLuaPlayUISound;
    /// <summary>
    /// The Lua table that stands for this page; it is passed to every Lua hook and listener and is
    /// disposed in Dispose.
    /// </summary>
    private LuaTable mLuaPage;

    /// <summary>
    /// Holds only cameras that this page switched off itself, so restoring them never turns on a
    /// camera that was already off.
    /// </summary>
    List<Camera> mDisabledCameras = new List<Camera>();

    protected int mAnimActionId;
    /// <summary>
    /// The top menu's BtnBack; InitMenu makes it non-interactable and DelayEnableBackBtn turns it
    /// back on 1.1 s after EnableGroupInteraction, 0.3 s after the rest of the page becomes
    /// interactable.
    /// </summary>
    private Button backBtn;

    /// <summary>
    /// Within this class only ClickToggle reads it, and only when no Lua sound hook is set; button
    /// and GameObject clicks still play their sound while it is false.
    /// </summary>
    public bool CanPlaySound
    {
        get => mCanPlaySound;
        set => mCanPlaySound = value;
    }

    /// <summary>
    /// Write-only entry points through which the Lua side installs its hooks; none of them can be
    /// read back.
    /// </summary>
    public LuaFunction LuaInitParam
    {
        set => mLuaInitParam = value;
    }

    public LuaFunction LuaInitPage
    {
        set => mLuaInitializePage = value;
    }

    public LuaFunction LuaFillContent
    {
        set => mLuaFillContent = value;
    }

    public LuaFunction LuaDispose
    {
        set => mLuaDispose = value;
    }

    public LuaFunction LuaPlayUISound
    {
        set => mLuaPlayUISound = value;
    }

    public LuaFunction LuaOnShow
    {
        set => mLuaOnShow = value;
    }

    public LuaFunction LuaClickBackFunction
    {
        set => mLuaClickBackFunction = value;
    }

    public LuaFunction LuaOnHide
    {
        set => mLuaOnHide = value;
    }

    public LuaTable LuaPage
    {
        set => mLuaPage = value;
    }

    /// <summary>
    /// Identifies the kind of page: it goes into page events, the Lua body-offset lookup, the help
    /// page opened by the rules button, IsResidentPage and the guild check in InitMenu.
    /// </summary>
    public int PageID
    {
        get => mPageID;

        set => mPageID = value;
    }

    public int PageUniqueID => mPageUniqueID;

    public int PageType
    {
        get => mPageType;

        set => mPageType = value;
    }

    /// <summary>
    /// Reads 0 and ignores writes while there is no canvas, that is before CreatePageBody has run.
    /// </summary>
    public int SortingOrder
    {
        get => (mCanvas != null) ? mCanvas.sortingOrder : 0;

        set
        {
            if (mCanvas == null) return;
            mCanvas.sortingOrder = value;
        }
    }

    public bool IsTop
    {
        get => mIsTop;

        set => mIsTop = value;
    }

    /// <summary>
    /// True when UIManager's current page is this one, or when PageType is 1 and UIManager has no
    /// current page at all.
    /// </summary>
    [NoToLua]
    public bool IsTopPage => (UIManager.Instance.CurrentPage == this || (PageType == 1 && UIManager.Instance.CurrentPage == null));

    public GameObject PageBody => mPageBody;

    public string[] StrAssetBundle
    {
        get => mAssetBundle;

        set => mAssetBundle = value;
    }

    public JSONObject OpenPara => mOpenPara;

    public bool IsEnabled
    {
        get => mIsEnabled;

        set => mIsEnabled = value;
    }

    public bool IsDisposed => mIsDisposed;

    public bool IsOpened => mIsOpened;

    public bool IsAutoDispose
    {
        get => mIsAutoDispose;
        set => mIsAutoDispose = value;
    }
    public bool IsLoadFromResource
    {
        get => mIsLoadFromResource;

        set => mIsLoadFromResource = value;
    }

    public int PageAnimInType
    {
        get => mAnimInType;

        set => mAnimInType = value;
    }

    public int PageAnimOutType
    {
        get => mAnimOutType;

        set => mAnimOutType = value;
    }

    public bool IsPageAnimation => mIsPageAnimation;

    public bool IsShow3DBackground
    {
        get => mIsShow3DBackground;
        set => mIsShow3DBackground = value;
    }

    /// <summary>
    /// Lazily asks the Lua global GetUIPageBodyOffset for this PageID, passed as a double, and
    /// caches the first result as a Vector2. The cache flag is set only once the Lua function has
    /// been found, so while LuaScriptMgr or the function is missing every read tries again; if the
    /// call returns nothing the offset stays zero but counts as fetched. Assigning through the
    /// setter leaves the flag alone, so the first read after it can still replace the assigned
    /// value.
    /// </summary>
    public Vector2 BodyOffset
    {
        get
        {
            if (!mbBodyOffsetInited)
            {
                if (LuaScriptMgr.Instance != null)
                {
                    var luaFunc = LuaScriptMgr.Instance.GetLuaFunction("GetUIPageBodyOffset");
                    if (luaFunc != null)
                    {
                        var retVals = luaFunc.Call((double)PageID);
                        if (retVals != null && (retVals.Length > 0) && (retVals[0] != null))
                        {
                            mBodyOffset = (Vector2) retVals[0];
                        }

                        mbBodyOffsetInited = true;
                    }
                }
            }

            return mBodyOffset;
        }
        set => mBodyOffset = value;
    }

    public bool Ignore3DBackground
    {
        get => mIgnore3DBackground;
        set => mIgnore3DBackground = value;
    }

    /// <summary>
    /// A change of state also sets overrideSorting, so the canvas keeps its own sortingOrder
    /// instead of taking its parent's; setting the value it already has, or having no canvas, does
    /// nothing.
    /// </summary>
    public bool CanvasEnabled
    {
        get => (mCanvas != null) && (mCanvas.enabled);

        set
        {
            if (mCanvas == null) return;
            if (mCanvas.enabled != value)
            {
                mCanvas.overrideSorting = true;
                mCanvas.enabled = value;
            }
        }
    }

    public void UpdateChildCanvasStatus()
    {
    }

    public Canvas canvas => mCanvas;

    public UIEffectCfg EffectCfg => mEffectCfg;

    public GameObject TopMenu => mTopMenuGo;

    /// <summary>
    /// Takes the next number from the shared counter, so PageUniqueID is fixed before any page
    /// event can carry it.
    /// </summary>
    void Awake()
    {
        mPageUniqueID = ++s_sequence;
    }

    void OnResetTopReceived(CoreEvent e)
    {
        // 下个页面在它之上，故最顶栏取消顶栏状态
        IsTop = false;
    }

   
    /// <summary>
    /// Returns 0 in all cases. The first call builds the body and starts the asynchronous load, so
    /// InitializePage and FillContent run later from the load callbacks; later calls keep the
    /// loaded instances, move the body to the front and only call FillContent again. Interaction is
    /// switched off first so nothing on the page responds until Show schedules
    /// EnableGroupInteraction.
    /// </summary>
    public virtual int Open(JSONObject parameter)
    {
        if (mIsNotify)
        {
            UIManager.Instance.showNotifyFlag++;
            mNotifyOpenCount++;
        }

        // On the first Open mCanvasGroup does not exist yet, so this call does nothing and
        // CreatePageBody repeats it after adding the group.
        DisableGroupInteraction();

        mOpenPara = parameter;
        // Runs before the body exists and before any fill, so the Lua side can read the new
        // OpenPara ahead of InitializePage or FillContent.
        InitOpenParam();
        if (mPageBody == null)
        {
            CreatePageBody();
            Initialize();
        }
        else
        {
            // Last sibling is drawn over the other pages under the UI root; the main function
            // button is then raised above it again unless this page is marked top.
            mPageBody.transform.SetAsLastSibling();
            // GameObject.Find with a slash path starts from a root object named GameUIRoot and
            // only returns active objects, so an inactive button is not moved.
            GameObject uiMainFunctionUIButton = GameObject.Find("GameUIRoot/UIMainFunctionUIButton");
            if (!mIsTop && uiMainFunctionUIButton != null)
            {
                uiMainFunctionUIButton.GetComponent<RectTransform>().SetAsLastSibling();
            }

            FillContent();
        }

        return 0;
    }

    

    /// <summary>
    /// Names the body after the runtime class, adds a Canvas, a GraphicRaycaster so its graphics
    /// receive pointer events, a CanvasGroup and a UIAnimationListener pointing back at this page,
    /// and puts it on the UI layer. It ends with the canvas disabled, so nothing is drawn until
    /// Show.
    /// </summary>
    protected void CreatePageBody()
    {
        // 构建容器
        mPageBody = new GameObject(GetType().Name);
        mCanvas = mPageBody.AddComponent<Canvas>();
        mPageBody.AddComponent<GraphicRaycaster>();

        mCanvasGroup = mPageBody.AddComponent<CanvasGroup>();
        DisableGroupInteraction();

        UIAnimationListener animListener = mPageBody.AddComponent<UIAnimationListener>();
        animListener.ListenerPage = this;
        mPageBody.layer = LayerMask.NameToLayer("UI");

        // SetParent keeps the world position by default, which is why local position and scale are
        // reset right after.
        mPageBody.transform.SetParent(UIManager.Instance.UIRoot.transform);
        var t = mPageBody.GetComponent<RectTransform>();

        if (t != null)
        {
            var parentRect = UIManager.Instance.UIRoot.GetComponent<RectTransform>();
            t.localPosition = Vector3.zero;
            t.localScale = Vector3.one;
            t.anchorMin = new Vector2(0.5f, 0.5f);
            t.anchorMax = new Vector2(0.5f, 0.5f);
            t.pivot = new Vector2(0.5f, 0.5f);

            // For this device name or with GameMgr.needChangeScale, landscape layouts shrink the
            // body by BodyOffset and shift it by half of it. Example: parent 1280x720 and offset
            // (60, 0) in LandscapeLeft give size 1220x720 at (30, 0), so with the centre anchor
            // the left edge sits at -580 instead of -640, a 60-unit gap on the left and none on
            // the right; LandscapeRight mirrors this to the right side, and any other orientation
            // fills the parent.
            if (GameMgr.Instance.UIDeviceName == "iPhone X")
            {
                if (Screen.orientation == ScreenOrientation.LandscapeLeft)
                {
                    t.anchoredPosition = new Vector2(BodyOffset.x / 2, -BodyOffset.y / 2);
                    t.sizeDelta = parentRect.sizeDelta - BodyOffset;
                }
                else if (Screen.orientation == ScreenOrientation.LandscapeRight)
                {
                    t.anchoredPosition = new Vector2(-BodyOffset.x / 2, BodyOffset.y / 2);
                    t.sizeDelta = parentRect.sizeDelta - BodyOffset;
                }
                else
                {
                    t.anchoredPosition = Vector2.zero;
                    t.sizeDelta = parentRect.sizeDelta;
                }
            }
            else if (GameMgr.Instance.needChangeScale)
            {
                if (Screen.orientation == ScreenOrientation.LandscapeLeft)
                {
                    t.anchoredPosition = new Vector2(BodyOffset.x / 2, -BodyOffset.y / 2);
                    t.sizeDelta = parentRect.sizeDelta - BodyOffset;
                }
                else if (Screen.orientation == ScreenOrientation.LandscapeRight)
                {
                    t.anchoredPosition = new Vector2(-BodyOffset.x / 2, BodyOffset.y / 2);
                    t.sizeDelta = parentRect.sizeDelta - BodyOffset;
                }
                else
                {
                    t.anchoredPosition = Vector2.zero;
                    t.sizeDelta = parentRect.sizeDelta;
                }
            }
            else
            {
                t.anchoredPosition = Vector2.zero;
                t.sizeDelta = parentRect.sizeDelta;
            }
        }

        GameObject uiMainFunctionUIButton = GameObject.Find("GameUIRoot/UIMainFunctionUIButton");
        if (!mIsTop && uiMainFunctionUIButton != null)
        {
            uiMainFunctionUIButton.GetComponent<RectTransform>().SetAsLastSibling();
        }

        // The order comes from UIManager on top of a base of 2; Show recomputes it the same way
        // unless the page is in UIManager.HidePages.
        SortingOrder = 2 + UIManager.Instance.GetNextPageOrderingSort(this);
        CanvasEnabled = false;
    }
    /// <summary>
    /// 副线关闭页面的接口
    /// </summary>
    [NoToLua]
    public virtual int FakeClose(JSONObject parameter)
    {
        // Forwards to Close with the same parameter unless a subclass overrides it.
        return Close(parameter);
    }
    
    /// <summary>
    /// Returns 0 in all cases; OnClose does the real work and does nothing when the page is not
    /// open.
    /// </summary>
    public virtual int Close(JSONObject parameter = null)
    {

        OnClose(parameter);
        if (mIsNotify && mNotifyOpenCount > 0)
        {
            mNotifyOpenCount--;
            UIManager.Instance.showNotifyFlag--;
        }

        return 0;
    }

    /// <summary>
    /// EnableGroupInteraction is scheduled before any check, so even the early returns below leave
    /// the page interactable after 0.8 s. A page already shown only resets UIManager's page state;
    /// otherwise the first Show that gets through marks the page opened and reports the open event,
    /// then the canvas is enabled, the Lua OnShow hook runs and the in-animation starts.
    /// </summary>
    public virtual void Show()
    {
        EnableGroupInteraction();
        if (mIsShowed)
        {
            UIManager.Instance.SetPageState(0);
            return;
        }

        // 局域网络警告提示弹出中页面不显示
        if (UIManager.Instance.IsNetworkWarningPopup && (PageID != UIPageIDs.PAGE_ID_ACTIVITY &&
                                                         PageID != (int) PAGE_ID.PAGE_ID_NETWORK_WEARNING))
        {
            // The page stays unopened here, so a later Show after the warning takes the first-show
            // path and reports the open event then.
            return;
        }

        if (!mIsOpened)
        {
            // 页面第一次展示打出页面打开事件
            mIsOpened = true;

            // 常驻页打开事件系统架构不同不用立即抛出延迟抛出
            if (IsResidentPage)
            {
                // DelayDispatchCoreEvent waits 0.5 s and then drops the event if by that time the
                // page has been closed or hidden.
                UIManager.Instance.SetPageState(0);
                StartCoroutine(DelayDispatchCoreEvent(0.5f));
            }
            else
            {
                UIManager.Instance.DispatchCoreEvent(UIManager.Instance.PopCorePageEvent(PageID, PageUniqueID, true));
            }

            Log.d("页面打开事件，页面ID：{0}", PageID);
        }
        else
        {
            UIManager.Instance.SetPageState(0);
        }

        
        if(!mIsShowed)
        {
            // A page coming back from UIManager's HidePages keeps the sorting order it had, while
            // any other page is placed on top again.
            if (UIManager.Instance.HidePages == null || !UIManager.Instance.HidePages.Contains(this))
            {
                SortingOrder = 2 + UIManager.Instance.GetNextPageOrderingSort(this);
            }
            CanvasEnabled = true;
            mIsShowed = true;
            mIsHide = false;

            // The Lua OnShow hook runs with the canvas already enabled and before the in-animation
            // starts.
            if (mLuaOnShow != null) mLuaOnShow.Call(mLuaPage);
            PageAnimationIn();
        }

        if (mTopMenuGo != null)
        {
            // 主UI快捷栏特效叠放层级
            GameObject effectGo = FindElementGo(mTopMenuGo, "Sao1");
            // Each named effect under the top menu is re-sorted against the page's current
            // SortingOrder, so it follows whatever order was computed above.
            EffectUtility.Instance.SetEffectSortingOrder(effectGo, SortingOrder, 1);
            effectGo = FindElementGo(mTopMenuGo, "Sao2");
            EffectUtility.Instance.SetEffectSortingOrder(effectGo, SortingOrder, 1);
            effectGo = FindElementGo(mTopMenuGo, "Sao3");
            EffectUtility.Instance.SetEffectSortingOrder(effectGo, SortingOrder, 1);
            effectGo = FindElementGo(mTopMenuGo, "Sao4");
            EffectUtility.Instance.SetEffectSortingOrder(effectGo, SortingOrder, 1);
            effectGo = FindElementGo(mTopMenuGo, "Star1");
            EffectUtility.Instance.SetEffectSortingOrder(effectGo, SortingOrder, 1);
            effectGo = FindElementGo(mTopMenuGo, "Star2");
            EffectUtility.Instance.SetEffectSortingOrder(effectGo, SortingOrder, 1);
            effectGo = FindElementGo(mTopMenuGo, "Star3");
            EffectUtility.Instance.SetEffectSortingOrder(effectGo, SortingOrder, 1);
            effectGo = FindElementGo(mTopMenuGo, "Star4");
            EffectUtility.Instance.SetEffectSortingOrder(effectGo, SortingOrder, 1);
        }
    }

    /// <summary>
    /// Does nothing unless the page is shown. PageAnimationOut runs first; if it starts no
    /// animation it has already called NotifyAnimEnd, and the canvas is turned off right here,
    /// whereas with an animation running the canvas stays on so the animation can be seen. The Lua
    /// OnHide hook runs before the shown flags change.
    /// </summary>
    public virtual void Hide()
    {
        if (!mIsShowed) return;
        PageAnimationOut();

        if (!IsPageAnimation)
        {
            CanvasEnabled = false;
        }
        if (mLuaOnHide != null) mLuaOnHide.Call(mLuaPage);

        mIsShowed = false;
        mIsHide = true;
    }

    [NoToLua]
    public virtual void InitOpenParam()
    {
        if (mLuaInitParam != null) mLuaInitParam.Call(mLuaPage);
    }

    /// <summary>
    /// Called once per load from StartInitialize, after every prefab instance is under the body and
    /// any effects are ready. The two event listeners registered here are removed in Dispose, and
    /// the custom materials are fetched only now because they come from the loaded body.
    /// </summary>
    [NoToLua]
    public virtual void InitializePage()
    {
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_CONNECTION_EVENT, OnConnectionEvent);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_LOGOUT_GAME, OnLogoutGame);
        mUseCustomMatList = CustomMatMgr.FetchCustomMat(PageBody);
        if (mLuaInitializePage != null) mLuaInitializePage.Call(mLuaPage);
    }

    [NoToLua]
    public virtual void FillContent()
    {
        if (mLuaFillContent != null) mLuaFillContent.Call(mLuaPage);
        
    }

    /// <summary>
    /// Chooses the sprite package by id range first and by item type second: 9001–9999 and
    /// 19001–19999 load from ui/comm/herolib, 7001–7999 and 17001–17999 from ui/comm/equiplib, ship
    /// items from ui/icon/ship, gem fragments from ui/icon/treasure and everything else from
    /// ui/comm/itemlib. Example: 19005 takes the first branch whatever its item type. The icon name
    /// comes from the VirtualItem built from the id as passed in, and that item is disposed before
    /// returning.
    /// </summary>
    public static Sprite LoadSprite(int id)
    {
        VirtualItem item = VirtualItem.CreateForRewardShow(id);
        Sprite s;
        if ((id >= 9001) && (id < 10000) ||
            (id >= 19001) && (id < 20000))
        {
            if ((id >= 19001))
            {
                id -= 10000;
            }
            s = ResMgr.Instance.LoadSprite("ui/comm/herolib", item.IconName);
        }
        else if (id >= 7001 && id < 8000 ||
             (id >= 17001) &&
             (id < 18000))
        {
            if ((id >= 17001))
            {
                id -= 10000;
            }
            s = ResMgr.Instance.LoadSprite("ui/comm/equiplib", item.IconName);
        }
        else if (item.Type == (int)EItemType.SHIP)
        {
            s = ResMgr.Instance.LoadSprite("ui/icon/ship", item.IconName);
        }
        else if (item.Type == (int)EItemType.GEM_FRAGMENT)
        {
            s = ResMgr.Instance.LoadSprite("ui/icon/treasure", item.IconName);
        }
        else
        {
            s = ResMgr.Instance.LoadSprite("ui/comm/itemlib", item.IconName);
        }

        item.Dispose();
        item = null;
        return s;
    }
    
    /// <summary>
    /// Sets the outline colour, or only writes a log line when the outline is null.
    /// </summary>
    [NoToLua]
    public static void FillOutLine(Outline go, Color outLineColor)
    {
        if (go != null)
        {
            go.effectColor = outLineColor;
        }
        else
        {
            Log.d("null effectColor");
        }
    }

    public static void ActiveGo(GameObject go)
    {
        if (go != null)
        {
            go.SetActive(true);
        }
    }

    /// <summary>
    /// Deactivating first makes the object go through activation again even if it was already
    /// active, with AutoHide's playTime already set and the component enabled; a missing AutoHide
    /// is added.
    /// </summary>
    public static void ReActiveGoForTime(GameObject go, float time)
    {
        if (go != null)
        {
            go.SetActive(false);
            AutoHide ah = go.GetComponent<AutoHide>();
            if (ah == null)
            {
                ah = go.AddComponent<AutoHide>();
            }
            ah.playTime = time;
            ah.enabled = true;
            go.SetActive(true);
        }
    }

    public static void DisActiveGo(GameObject go)
    {
        if (go != null)
        {
            go.SetActive(false);
        }
    }

    /// <summary>
    /// True only for code points U+4E00 to U+9FFF inclusive, the CJK Unified Ideographs block;
    /// every other character, including other CJK blocks and full-width punctuation, gives false.
    /// </summary>
    public static bool IsChineseChar(char c)
    {
        if(c < 0x4e00 || c > 0x9fff)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Only characters that IsChineseChar accepts count toward limit; others pass freely. The scan
    /// stops just after the limit-th such character, and the string is cut there with "..." added
    /// only if at least two characters would follow. Example: two ideographs followed by abc, five
    /// characters, with limit 1 stops at index 1 and, since 1 + 1 &lt; 5, returns the first
    /// ideograph plus "..."; the two ideographs alone give 1 + 1 &lt; 2 false and come back whole.
    /// A string with fewer such characters than limit is returned unchanged.
    /// </summary>
    public static string ToChineseLimit(string s, int limit)
    {
        int lenTotal = 0;
        int lenChinese = 0;

        char[] charArr = s.ToCharArray();

        while (lenChinese < limit && lenTotal < s.Length)
        {
            if (IsChineseChar(charArr[lenTotal]))
            {
                lenChinese++;
            }

            lenTotal++;
        }

        charArr = null;

        if (lenTotal + 1 < s.Length)
        {
            return s.Substring(0, lenTotal) + "...";
        }

        return s;
    }

    /// <summary>
    /// Paths are looked up under the page body; a missing element or a null value leaves the text
    /// as it was, because the static overload ignores nulls.
    /// </summary>
    public void FillText(string path, object str)
    {
        FillText(FindElement<Text>(path), str);
    }

    public void FillText(GameObject go, string path, object str)
    {
        FillText(FindElement<Text>(go, path), str);
    }

    public void FillText(GameObject go, string path, object str, int limit)
    {
        // The limit overloads pass the value through ToChineseLimit before filling.
        FillText(FindElement<Text>(go, path), ToChineseLimit(str.ToString(), limit));
    }

    public void FillText(Transform t, string path, object str)
    {
        if (t != null)
        {
            FillText(FindElement<Text>(t.gameObject, path), str);
        }
    }

    public void FillText(Transform t, string path, object str, int limit)
    {
        if (t != null)
        {
            FillText(FindElement<Text>(t.gameObject, path), ToChineseLimit(str.ToString(), limit));
        }
    }

    /// <summary>
    /// Any object is shown through ToString; a null label or a null value changes nothing.
    /// </summary>
    public static void FillText(Text lbl, object str)
    {
        if (lbl != null && str != null)
        {
            lbl.text = str.ToString();
        }
    }

    /// <summary>
    /// Integer division truncates: values from 1,000,000,000 up show whole hundred-millions plus
    /// the MSG_YI keyword, 100,000 up to 999,999,999 show whole ten-thousands plus MSG_WAN, and
    /// anything smaller, negatives included, is printed as is. Example: 123456 gives 12 followed by
    /// MSG_WAN, and 1,500,000,000 gives 15 followed by MSG_YI.
    /// </summary>
    public static string GetNumberText(int num)
    {
        string str = string.Empty;
        if (num >= 1000000000)
        {
            // 10亿以上
            str = (num / 100000000) + KeywordsMgr.T("MSG_YI");
        }
        else if (num >= 100000)
        {
            // 10万 ~ 10亿
            str = (num / 10000) + KeywordsMgr.T("MSG_WAN");
        }
        else
        {
            str = num.ToString();
        }

        return str;
    }

    /// <summary>
    /// Needs all three arguments; if any is null the sprite is left as it was and a log line is
    /// written.
    /// </summary>
    public static void FillImage(Image img, string packageName, string assetName)
    {
        if (img != null && packageName != null && assetName != null)
        {
            img.sprite = ResMgr.Instance.LoadSprite(packageName, assetName);
        }
        else
        {
            Log.d("null image");
        }
    }

    /// <summary>
    /// Compares what the local player owns of the item with item.Count and shows the required count
    /// in one colour when enough is owned and in another when not; with a null item the label shows
    /// 0 in a third colour, and a null label changes nothing.
    /// </summary>
    [NoToLua]
    public static void FillCostItemText(Text lbl, VirtualItem item)
    {
        if (lbl != null && item != null)
        {
            int have = GameMgr.Instance.LocalPlayerInfo.GetItemCount(item.ID, item.Type);

            if (have >= item.Count)
            {
                FillText(lbl, string.Format("<color={0}>{1}</color>", "#a8ee39", item.Count));
            }
            else
            {
                FillText(lbl, string.Format("<color={0}>{1}</color>", "#f43e35", item.Count));
            }
        }
        else if (lbl != null && item == null)
        {
            FillText(lbl, string.Format("<color={0}>{1}</color>", "#ffffff", 0));
        }
    }

    /// <summary>
    /// Below 10,000 the number is shown as is; up to 99,999 it is cut to hundreds and shown with
    /// one decimal, so 12,345 gives 123 / 10.0 = 12.3 and "12.3k", while 20,000 prints as "20k";
    /// from 100,000 up it shows whole thousands, so 123,456 gives "123k". Negative numbers fall
    /// into the first case.
    /// </summary>
    public static void FillNumber(Text lbl, int num)
    {
        if (lbl != null)
        {
            if (num < 10000)
            {
                lbl.text = num.ToString();
            }
            else if (num < 100000)
            {
                int hundreds = num / 100;
                float thousands = hundreds / 10.0f;
                lbl.text = thousands + "k";
            }
            else
            {
                lbl.text = (num / 1000) + "k";
            }
        }
        else
        {
            Log.d("null text");
        }
    }

    /// <summary>
    /// Same thresholds and truncation as FillNumber, returned instead of written to a label.
    /// </summary>
    public string GetNumString(int num)
    {
        if (num < 10000)
        {
            return num.ToString();
        }
        else if (num < 100000)
        {
            int hundreds = num / 100;
            float thousands = hundreds / 10.0f;
            return thousands + "k";
        }
        else
        {
            return (num / 1000) + "k";
        }
    }

    /// <summary>
    /// Resets the MaskUI component when the object has one.
    /// </summary>
    public static void ReSetGreyField(GameObject go)
    {
        MaskUI maksUi = go.GetComponent<MaskUI>();
        if (maksUi != null)
        {
            maksUi.Reset();
        }
    }

    /// <summary>
    /// Reuses an existing AutoRefreshTopMenu or adds one, then ties it to this page through Init.
    /// </summary>
    public void InitAutoRefreshTopMenu(GameObject topMenu)
    {
        if (topMenu == null) return;
        AutoRefreshTopMenu autuRefresh = topMenu.GetComponent<AutoRefreshTopMenu>();
        if (autuRefresh == null)
        {
            autuRefresh = topMenu.AddComponent<AutoRefreshTopMenu>();
        }

        autuRefresh.Init(this);
    }

    /// <summary>
    /// Also records TopMenu as this page's top-menu object. Labels are found under its GrpCurrency
    /// group and formatted by GetCurrencyNum; gold and diamond rely on FillText ignoring a missing
    /// label, the others are checked, and the inventory-backed counts are written only when the
    /// player info and its inventory exist.
    /// </summary>
    public virtual void FillMenu(GameObject TopMenu)
    {
        if (TopMenu == null) return;
        mTopMenuGo = TopMenu;

        LocalPlayerInfoData info = GameMgr.Instance.LocalPlayerInfo;
        GameObject grpCurrency = FindElementGo(mTopMenuGo, "GrpCurrency");
        Text lblCurrencyNum;

        lblCurrencyNum = FindElement<Text>(grpCurrency, "GrpGold/LblCurrencyNum");
        FillText(lblCurrencyNum, GetCurrencyNum(info.Gold));

        lblCurrencyNum = FindElement<Text>(grpCurrency, "GrpDiamond/LblCurrencyNum");
        FillText(lblCurrencyNum, GetCurrencyNum(info.Credit));

        lblCurrencyNum = FindElement<Text>(grpCurrency, "GrpPhysical/LblCurrencyNum");
        if (lblCurrencyNum != null)
        {
            // From 10,000 current stamina up the value is wrapped in a ColorInfo.red colour tag;
            // in both cases the text reads current/max, for example 120/150, with only the current
            // part abbreviated.
            if (info.CurrentStamina >= 10000)
            {
                FillText(lblCurrencyNum,
                    string.Format("<color={0}>{1}</color>", ColorInfo.red, GetCurrencyNum(info.CurrentStamina)) + "/" + info.MaxStamina);
            }
            else
            {
                FillText(lblCurrencyNum, GetCurrencyNum(info.CurrentStamina) + "/" + info.MaxStamina);
            }
        }

        lblCurrencyNum = FindElement<Text>(grpCurrency, "GrpEnergy/LblCurrencyNum");
        if (lblCurrencyNum != null)
        {
            FillText(lblCurrencyNum, GetCurrencyNum(info.Energy) + "/" + info.MaxEnergy);
        }

        lblCurrencyNum = FindElement<Text>(grpCurrency, "GrpPVP/LblCurrencyNum");
        if (lblCurrencyNum != null)
        {
            FillText(lblCurrencyNum, GetCurrencyNum(info.ArenaCoin));
        }

        lblCurrencyNum = FindElement<Text>(grpCurrency, "GrpGuild/LblCurrencyNum");
        if (lblCurrencyNum != null)
        {
            FillText(lblCurrencyNum, GetCurrencyNum(info.AlliCoin));
        }

        lblCurrencyNum = FindElement<Text>(grpCurrency, "GrpTreasure/LblCurrencyNum");
        if (lblCurrencyNum != null)
        {
            FillText(lblCurrencyNum, GetCurrencyNum(info.TreasureLowCoin));
        }

        lblCurrencyNum = FindElement<Text>(grpCurrency, "GrpTreasure2/LblCurrencyNum");
        if (lblCurrencyNum != null)
        {
            FillText(lblCurrencyNum, GetCurrencyNum(info.TreasureHighCoin));
        }

        lblCurrencyNum = FindElement<Text>(grpCurrency, "GrpCrossServiceArena/LblCurrencyNum");
        if (lblCurrencyNum != null && info != null && info.Inventory != null)
        {
            FillText(lblCurrencyNum, GetCurrencyNum(info.Inventory.GetItemQuantity((int)EItemID.CrossServiceArenaLowCoin)));
        }

        lblCurrencyNum = FindElement<Text>(grpCurrency, "GrpCrossServiceArena2/LblCurrencyNum");
        if (lblCurrencyNum != null && info != null && info.Inventory != null)
        {
            FillText(lblCurrencyNum, GetCurrencyNum(info.Inventory.GetItemQuantity((int)EItemID.CrossServiceArenaHighCoin)));
        }

        lblCurrencyNum = FindElement<Text>(grpCurrency, "GrpExpedition/LblCurrencyNum");
        if (lblCurrencyNum != null && info != null && info.Inventory != null)
        {
            FillText(lblCurrencyNum, GetCurrencyNum(info.Inventory.GetItemQuantity((int)EItemID.ExpeditionLowCoin)));
        }

        lblCurrencyNum = FindElement<Text>(grpCurrency, "GrpExpedition2/LblCurrencyNum");
        if (lblCurrencyNum != null && info != null && info.Inventory != null)
        {
            FillText(lblCurrencyNum, GetCurrencyNum(info.Inventory.GetItemQuantity((int)EItemID.ExpeditionHighCoin)));
        }

        lblCurrencyNum = FindElement<Text>(grpCurrency, "GrpShipWar/LblCurrencyNum");
        if (lblCurrencyNum != null && info != null && info.Inventory != null)
        {
            FillText(lblCurrencyNum, GetCurrencyNum(info.Inventory.GetItemQuantity((int)EItemID.ShipActivityLegendaryScroll)));
        }

        lblCurrencyNum = FindElement<Text>(grpCurrency, "GrpDrawCard/LblCurrencyNum");
        if (lblCurrencyNum != null && info != null && info.Inventory != null)
        {
            FillText(lblCurrencyNum, GetCurrencyNum(info.Inventory.GetItemQuantity((int)EItemID.DRAWCARDSUPPLY)));
        }

        lblCurrencyNum = FindElement<Text>(grpCurrency, "GrpAdventure/LblCurrencyNum");
        if (lblCurrencyNum != null && info != null && info.Inventory != null)
        {
            FillText(lblCurrencyNum, GetCurrencyNum(info.Inventory.GetItemQuantity((int)EItemID.AdventureMap)));
        }

        lblCurrencyNum = FindElement<Text>(grpCurrency, "GrpFresh/LblCurrencyNum");
        if (lblCurrencyNum != null && info != null && info.Inventory != null)
        {
            FillText(lblCurrencyNum, GetCurrencyNum(info.Inventory.GetItemQuantity((int)EItemID.ShopRefreshItem)));
        }

        lblCurrencyNum = FindElement<Text>(grpCurrency, "GrpDice/LblCurrencyNum");
        if (lblCurrencyNum != null && info != null && info.Inventory != null)
        {
            FillText(lblCurrencyNum, GetCurrencyNum(info.Inventory.GetItemQuantity((int)EItemID.Dice)));
        }

        lblCurrencyNum = FindElement<Text>(grpCurrency, "GrpHeroCoin/LblCurrencyNum");
        if (lblCurrencyNum != null && info != null && info.Inventory != null)
        {
            FillText(lblCurrencyNum, GetCurrencyNum(info.Inventory.GetItemQuantity((int)EItemID.HeroCoin)));
        }

        lblCurrencyNum = FindElement<Text>(grpCurrency, "GrpShip0/LblCurrencyNum");
        if (lblCurrencyNum != null && info != null && info.Inventory != null)
        {
            FillText(lblCurrencyNum, GetCurrencyNum(info.Inventory.GetItemQuantity((int)EItemID.ShipMaterial)));
        }

        lblCurrencyNum = FindElement<Text>(grpCurrency, "GrpShip1/LblCurrencyNum");
        if (lblCurrencyNum != null && info != null && info.Inventory != null)
        {
            FillText(lblCurrencyNum, GetCurrencyNum(info.Inventory.GetItemQuantity((int)EItemID.ShipMaterial1)));
        }

        lblCurrencyNum = FindElement<Text>(grpCurrency, "GrpShip2/LblCurrencyNum");
        if (lblCurrencyNum != null && info != null && info.Inventory != null)
        {
            FillText(lblCurrencyNum, GetCurrencyNum(info.Inventory.GetItemQuantity((int)EItemID.ShipMaterial2)));
        }

        lblCurrencyNum = FindElement<Text>(grpCurrency, "GrpGuildFight/LblCurrencyNum");
        if (lblCurrencyNum != null && info != null && info.Inventory != null)
        {
            FillText(lblCurrencyNum, GetCurrencyNum(info.Inventory.GetItemQuantity((int)EItemID.GuildFight)));
        }

        lblCurrencyNum = FindElement<Text>(grpCurrency, "GrpBlackMarket/LblCurrencyNum");
        if (lblCurrencyNum != null && info != null && info.Inventory != null)
        {
            FillText(lblCurrencyNum, GetCurrencyNum(info.Inventory.GetItemQuantity((int)EItemID.BlackMarketCoin)));
        }
    }

    /// <summary>
    /// Keeps about four significant digits by truncating with integer division before scaling:
    /// 12,345 gives 1234 / 100f = 12.34K, 123,456 gives 1234 / 10f = 123.4K, 1,234,567 gives 1234K,
    /// 12,345,678 gives 12.34M, 123,456,789 gives 123.4M, and from 1,000,000,000 up whole millions
    /// such as 2000M. Values are never rounded up, and negatives print as is.
    /// </summary>
    public string GetCurrencyNum(int num)
    {
        string str = string.Empty;
        float scaled = 0;
        if (num < 10000)
        {
            str = num.ToString();
        }
        else if (num < 100000)
        {
            scaled = num / 10 / 100f;
            str = scaled + "K";
        }
        else if (num < 1000000)
        {
            scaled = num / 100 / 10f;
            str = scaled + "K";
        }
        else if (num < 10000000)
        {
            str = (num / 1000) + "K";
        }
        else if (num < 100000000)
        {
            scaled = num / 10000 / 100f;
            str = scaled + "M";
        }
        else if (num < 1000000000)
        {
            scaled = num / 100000 / 10f;
            str = scaled + "M";
        }
        else
        {
            str = (num / 1000000) + "M";
        }

        return str;
    }

    /// <summary>
    /// Only takes effect before the menu has been wired; once mInitMenu is set the argument is
    /// ignored.
    /// </summary>
    public void InitMenu(GameObject TopMenu)
    {
        if (mInitMenu) return;
        mTopMenuGo = TopMenu;
        InitMenu();
    }

    /// <summary>
    /// Each known item id copies its entry from mTopMenu, sets its show flag and writes it back. An
    /// id without a case changes nothing and also cancels the rebuild; otherwise, with mIsInitMenu
    /// set, the guard is cleared so InitMenu applies the new visibility, and EnableGroupInteraction
    /// then restores interaction and the back button that InitMenu disables.
    /// </summary>
    public void ChangeTopBtnState(EItemID id, bool vis, bool mIsInitMenu = false)
    {
        UITopMenu.stTopBtn topBtn = new UITopMenu.stTopBtn();
        switch (id)
        {
            case EItemID.GOLD:
                topBtn = mTopMenu.Gold;
                topBtn.show = vis;
                mTopMenu.Gold = topBtn;
                break;
            case EItemID.DIAMOND:
                topBtn = mTopMenu.Diamond;
                topBtn.show = vis;
                mTopMenu.Diamond = topBtn;
                break;
            case EItemID.STAMINA:
                topBtn = mTopMenu.Physical;
                topBtn.show = vis;
                mTopMenu.Physical = topBtn;
                break;
            case EItemID.ENEGY:
                topBtn = mTopMenu.Energy;
                topBtn.show = vis;
                mTopMenu.Energy = topBtn;
                break;
            case EItemID.MEDAL_OF_HONOUR:
                topBtn = mTopMenu.Pvp;
                topBtn.show = vis;
                mTopMenu.Pvp = topBtn;
                break;
            case EItemID.PRESTIGE:
                topBtn = mTopMenu.Guild;
                topBtn.show = vis;
                mTopMenu.Guild = topBtn;
                break;
            case EItemID.ShipActivityLegendaryScroll:
                topBtn = mTopMenu.ShipWar;
                topBtn.show = vis;
                mTopMenu.ShipWar = topBtn;
                break;
            case EItemID.DRAWCARDSUPPLY:
                topBtn = mTopMenu.DrawCard;
                topBtn.show = vis;
                mTopMenu.DrawCard = topBtn;
                break;
            case EItemID.ShopRefreshItem:
                topBtn = mTopMenu.Fresh;
                topBtn.show = vis;
                mTopMenu.Fresh = topBtn;
                break;
            case EItemID.GuildFight:
                topBtn = mTopMenu.GuildFight;
                topBtn.show = vis;
                mTopMenu.GuildFight = topBtn;
                break;
            case EItemID.GemLowCoin:
                topBtn = mTopMenu.Treasure;
                topBtn.show = vis;
                mTopMenu.Treasure = topBtn;
                break;
            case EItemID.GemHighCoin:
                topBtn = mTopMenu.Treasure2;
                topBtn.show = vis;
                mTopMenu.Treasure2 = topBtn;
                break;
            case EItemID.CrossServiceArenaLowCoin:
                topBtn = mTopMenu.CrossServiceArena;
                topBtn.show = vis;
                mTopMenu.CrossServiceArena = topBtn;
                break;
            case EItemID.CrossServiceArenaHighCoin:
                topBtn = mTopMenu.CrossServiceArena2;
                topBtn.show = vis;
                mTopMenu.CrossServiceArena2 = topBtn;
                break;
            case EItemID.ExpeditionLowCoin:
                topBtn = mTopMenu.Expedition;
                topBtn.show = vis;
                mTopMenu.Expedition = topBtn;
                break;
            case EItemID.ExpeditionHighCoin:
                topBtn = mTopMenu.Expedition2;
                topBtn.show = vis;
                mTopMenu.Expedition2 = topBtn;
                break;
            case EItemID.AdventureMap:
                topBtn = mTopMenu.Adventure;
                topBtn.show = vis;
                mTopMenu.Adventure = topBtn;
                break;
            case EItemID.Dice:
                topBtn = mTopMenu.Dice;
                topBtn.show = vis;
                mTopMenu.Dice = topBtn;
                break;
            case EItemID.HeroCoin:
                topBtn = mTopMenu.HeroCoin;
                topBtn.show = vis;
                mTopMenu.HeroCoin = topBtn;
                break;
            case EItemID.BlackMarketCoin:
                topBtn = mTopMenu.BlackMarketCoin;
                topBtn.show = vis;
                mTopMenu.BlackMarketCoin = topBtn;
                break;
            default:
                mIsInitMenu = false;
                break;
        }

        if (mIsInitMenu)
        {
            mInitMenu = false;
            InitMenu();
            EnableGroupInteraction();
        }
    }

    /// <summary>
    /// Wires the top menu once per reset of mInitMenu and needs mTopMenuGo. The rules button opens
    /// the help page, the guild page shows the flag and guild name instead of the title and image,
    /// and BtnBack is made non-interactable until DelayEnableBackBtn. Each currency group is shown
    /// or hidden by its UITopMenu flag, and a shown group may get an add button bound to OnClickAdd
    /// and a currency icon turned into a button that opens the item detail popup.
    /// </summary>
    void InitMenu()
    {
        if (mTopMenuGo == null || mInitMenu) return;
        mInitMenu = true;

        GameObject grp = FindElementGo(mTopMenuGo, "GrpCurrency");
        Button buttonTmp = FindElement<Button>(mTopMenuGo, "ImgFlag/BtnRules");
        if (buttonTmp != null)
        {
            // Listeners are cleared before adding because InitMenu can run again after
            // ChangeTopBtnState and the top-menu object comes from a pool, so handlers from an
            // earlier run would otherwise pile up.
            RemoveAllButtonListeners(buttonTmp);
            AddButtonEventListener(buttonTmp, OnClickRule);
        }

        GameObject imgFlag = FindElementGo(mTopMenuGo, "ImgFlag");
        GameObject flag = FindElementGo(imgFlag, "Flag");
        GameObject guildName = FindElementGo(imgFlag, "GuildName");
        GameObject title = FindElementGo(imgFlag, "Title");
        GameObject image = FindElementGo(imgFlag, "Image");

        // HideTitle deactivates the whole ImgFlag block, while the branches below still switch its
        // children.
        if(mTopMenu != null && mTopMenu.HideTitle)
        {
            DisActiveGo(imgFlag);
        }

        if (mPageID != UIPageIDs.PAGE_ID_GUILD)
        {
            DisActiveGo(flag);
            DisActiveGo(guildName);
            ActiveGo(title);
            ActiveGo(image);
            Text titleText = FindElement<Text>(imgFlag, "Title");
            if (titleText != null && mTopMenu != null)
            {
                titleText.text = mTopMenu.Title;
            }
        }
        else
        {
            ActiveGo(flag);
            ActiveGo(guildName);
            DisActiveGo(title);
            DisActiveGo(image);
        }

        backBtn = FindElement<Button>(mTopMenuGo, "BtnBack");
        backBtn.interactable = false;

        GameObject gold = FindElementGo(grp, "GrpGold");
        if (gold != null)
        {
            // Without a UITopMenu every group counts as shown and clickable.
            bool showGold = mTopMenu != null ? mTopMenu.Gold.show : true;
            if (showGold)
            {
                ActiveGo(gold);

                Button btn = FindElement<Button>(gold, "ButAdd");
                RemoveAllButtonListeners(btn);
                AddButtonEventListener(btn, OnClickAdd, EItemID.GOLD);
                bool goldClick = mTopMenu != null ? mTopMenu.Gold.imgClick : true;
                if (goldClick)
                {
                    // The icon becomes a raycast target so it can be hit, and a Button is added
                    // when none exists; an existing one is cleared first so repeated runs keep a
                    // single handler.
                    Image mageCurr = FindElement<Image>(gold, "ImgCurrency");
                    mageCurr.raycastTarget = true;
                    btn = mageCurr.gameObject.GetComponent<Button>();
                    if (btn == null)
                    {
                        btn = mageCurr.gameObject.AddComponent<Button>();
                    }
                    else
                    {
                        RemoveAllButtonListeners(btn);
                    }

                    // OnCilckTopMenuShowItemInfo unpacks this array by position, RectTransform at
                    // index 0 and item id at index 1, so the order must stay as is.
                    object[] param = new object[] { mageCurr.GetComponent<RectTransform>(), EItemID.GOLD };
                    AddButtonEventListener(btn, OnCilckTopMenuShowItemInfo, param);
                }
            }
            else
            {
                DisActiveGo(gold);
            }
        }

        GameObject diamond = FindElementGo(grp, "GrpDiamond");
        if (diamond != null)
        {
            bool showDiamond = mTopMenu != null ? mTopMenu.Diamond.show : true;
            if (showDiamond)
            {
                ActiveGo(diamond);

                Button btn = FindElement<Button>(diamond, "ButAdd");
                RemoveAllButtonListeners(btn);
                AddButtonEventListener(btn, OnClickAdd, EItemID.DIAMOND);
                // With GameMgr.Banshu set the diamond add button is deactivated after its listener
                // is bound, so it cannot be pressed.
                if (GameMgr.Instance.Banshu)
                {
                    btn.gameObject.SetActive(false);
                }

                bool diamondClick = mTopMenu != null ? mTopMenu.Diamond.imgClick : true;
                if (diamondClick)
                {
                    Image mageCurr = FindElement<Image>(diamond, "ImgCurrency");
                    mageCurr.raycastTarget = true;
                    btn = mageCurr.gameObject.GetComponent<Button>();
                    if (btn == null)
                    {
                        btn = mageCurr.gameObject.AddComponent<Button>();
                    }
                    else
                    {
                        RemoveAllButtonListeners(btn);
                    }

                    object[] param = new object[] { mageCurr.GetComponent<RectTransform>(), EItemID.DIAMOND };
                    AddButtonEventListener(btn, OnCilckTopMenuShowItemInfo, param);
                }
            }
            else
            {
                DisActiveGo(diamond);
            }
        }

        GameObject physical = FindElementGo(grp, "GrpPhysical");
        if (physical != null)
        {
            bool showPhysical = mTopMenu != null ? mTopMenu.Physical.show : true;
            if (showPhysical)
            {
                ActiveGo(physical);

                Button btn = FindElement<Button>(physical, "ButAdd");
                RemoveAllButtonListeners(btn);
                AddButtonEventListener(btn, OnClickAdd, EItemID.STAMINA);

                // Unlike the other groups, the stamina icon is made clickable whenever the group
                // is shown, without reading imgClick.
                Image mageCurr = FindElement<Image>(physical, "ImgCurrency");
                if (mageCurr != null)
                {
                    mageCurr.raycastTarget = true;
                    btn = mageCurr.gameObject.GetComponent<Button>();
                    if (btn == null)
                    {
                        btn = mageCurr.gameObject.AddComponent<Button>();
                    }
                    else
                    {
                        RemoveAllButtonListeners(btn);
                    }

                    object[] param = new object[] { mageCurr.GetComponent<RectTransform>(), EItemID.STAMINA };
                    AddButtonEventListener(btn, OnCilckTopMenuShowItemInfo, param);
                }
            }
            else
            {
                DisActiveGo(physical);
            }
        }

        GameObject energy = FindElementGo(grp, "GrpEnergy");
        if (energy != null)
        {
            bool showEnegy = mTopMenu != null ? mTopMenu.Energy.show : true;
            if (showEnegy)
            {
                ActiveGo(energy);

                Button btn = FindElement<Button>(energy, "ButAdd");
                RemoveAllButtonListeners(btn);
                AddButtonEventListener(btn, OnClickAdd, EItemID.ENEGY);
                bool energyClick = mTopMenu != null ? mTopMenu.Energy.imgClick : true;
                if (energyClick)
                {
                    Image mageCurr = FindElement<Image>(energy, "ImgCurrency");
                    if (mageCurr != null)
                    {
                        mageCurr.raycastTarget = true;
                        btn = mageCurr.gameObject.GetComponent<Button>();
                        if (btn == null)
                        {
                            btn = mageCurr.gameObject.AddComponent<Button>();
                        }
                        else
                        {
                            RemoveAllButtonListeners(btn);
                        }

                        object[] param = new object[] { mageCurr.GetComponent<RectTransform>(), EItemID.ENEGY };
                        AddButtonEventListener(btn, OnCilckTopMenuShowItemInfo, param);
                    }
                }
            }
            else
            {
                DisActiveGo(energy);
            }
        }

        GameObject pvp = FindElementGo(grp, "GrpPVP");
        if (pvp != null)
        {
            bool showPvp = mTopMenu != null ? mTopMenu.Pvp.show : true;
            if (showPvp)
            {
                ActiveGo(pvp);

                // The PVP, treasure, cross-server arena, expedition, ship war, ship material,
                // draw-card, adventure, refresh and dice groups wire only their icon; no add
                // button is bound for them here.
                bool pvpClick = mTopMenu != null ? mTopMenu.Pvp.imgClick : true;
                if (pvpClick)
                {
                    Image mageCurr = FindElement<Image>(pvp, "ImgCurrency");
                    if (mageCurr != null)
                    {
                        mageCurr.raycastTarget = true;
                        Button btn = mageCurr.gameObject.GetComponent<Button>();
                        if (btn == null)
                        {
                            btn = mageCurr.gameObject.AddComponent<Button>();
                        }
                        else
                        {
                            RemoveAllButtonListeners(btn);
                        }

                        object[] param = new object[] { mageCurr.GetComponent<RectTransform>(), EItemID.MEDAL_OF_HONOUR };
                        AddButtonEventListener(btn, OnCilckTopMenuShowItemInfo, param);
                    }
                }
            }
            else
            {
                DisActiveGo(pvp);
            }
        }

        GameObject guild = FindElementGo(grp, "GrpGuild");
        if (guild != null)
        {
            bool showGuild = mTopMenu != null ? mTopMenu.Guild.show : true;
            if (showGuild)
            {
                ActiveGo(guild);

                Button btn = FindElement<Button>(guild, "ButAdd");
                RemoveAllButtonListeners(btn);
                AddButtonEventListener(btn, OnClickAdd, EItemID.PRESTIGE);
                bool prestigeClick = mTopMenu != null ? mTopMenu.Guild.imgClick : true;
                if (prestigeClick)
                {
                    Image mageCurr = FindElement<Image>(guild, "ImgCurrency");
                    if (mageCurr != null)
                    {
                        mageCurr.raycastTarget = true;
                        btn = mageCurr.gameObject.GetComponent<Button>();
                        if (btn == null)
                        {
                            btn = mageCurr.gameObject.AddComponent<Button>();
                        }
                        else
                        {
                            RemoveAllButtonListeners(btn);
                        }

                        object[] param = new object[] { mageCurr.GetComponent<RectTransform>(), EItemID.PRESTIGE };
                        AddButtonEventListener(btn, OnCilckTopMenuShowItemInfo, param);
                    }
                }
            }
            else
            {
                DisActiveGo(guild);
            }
        }

        GameObject guildFight = FindElementGo(grp, "GrpGuildFight");
        if (guildFight != null)
        {
            bool showGuildFight = mTopMenu != null ? mTopMenu.GuildFight.show : true;
            if (showGuildFight)
            {
                ActiveGo(guildFight);

                Button btn = FindElement<Button>(guildFight, "ButAdd");
                RemoveAllButtonListeners(btn);
                AddButtonEventListener(btn, OnClickAdd, EItemID.GuildFight);
                bool guildFightClick = mTopMenu != null ? mTopMenu.GuildFight.imgClick : true;
                if (guildFightClick)
                {
                    Image mageCurr = FindElement<Image>(guildFight, "ImgCurrency");
                    if (mageCurr != null)
                    {
                        mageCurr.raycastTarget = true;
                        btn = mageCurr.gameObject.GetComponent<Button>();
                        if (btn == null)
                        {
                            btn = mageCurr.gameObject.AddComponent<Button>();
                        }
                        else
                        {
                            RemoveAllButtonListeners(btn);
                        }

                        object[] param = new object[] { mageCurr.GetComponent<RectTransform>(), EItemID.GuildFight };
                        AddButtonEventListener(btn, OnCilckTopMenuShowItemInfo, param);
                    }
                }
            }
            else
            {
                DisActiveGo(guildFight);
            }
        }

        GameObject treasure = FindElementGo(grp, "GrpTreasure");
        if (treasure != null)
        {
            bool showTreasure = mTopMenu != null ? mTopMenu.Treasure.show : true;
            if (showTreasure)
            {
                ActiveGo(treasure);

                bool treasureClick = mTopMenu != null ? mTopMenu.Treasure.imgClick : true;
                if (treasureClick)
                {
                    Image mageCurr = FindElement<Image>(treasure, "ImgCurrency");
                    if (mageCurr != null)
                    {
                        mageCurr.raycastTarget = true;
                        Button btn = mageCurr.gameObject.GetComponent<Button>();
                        if (btn == null)
                        {
                            btn = mageCurr.gameObject.AddComponent<Button>();
                        }
                        else
                        {
                            RemoveAllButtonListeners(btn);
                        }

                        object[] param = new object[] { mageCurr.GetComponent<RectTransform>(), EItemID.GemLowCoin };
                        AddButtonEventListener(btn, OnCilckTopMenuShowItemInfo, param);
                    }
                }
            }
            else
            {
                DisActiveGo(treasure);
            }
        }

        GameObject treasure2 = FindElementGo(grp, "GrpTreasure2");
        if (treasure2 != null)
        {
            bool showTreasure2 = mTopMenu != null ? mTopMenu.Treasure2.show : true;
            if (showTreasure2)
            {
                ActiveGo(treasure2);

                bool treasure2Click = mTopMenu != null ? mTopMenu.Treasure2.imgClick : true;
                if (treasure2Click)
                {
                    Image mageCurr = FindElement<Image>(treasure2, "ImgCurrency");
                    if (mageCurr != null)
                    {
                        mageCurr.raycastTarget = true;
                        Button btn = mageCurr.gameObject.GetComponent<Button>();
                        if (btn == null)
                        {
                            btn = mageCurr.gameObject.AddComponent<Button>();
                        }
                        else
                        {
                            RemoveAllButtonListeners(btn);
                        }

                        object[] param = new object[] { mageCurr.GetComponent<RectTransform>(), EItemID.GemHighCoin };
                        AddButtonEventListener(btn, OnCilckTopMenuShowItemInfo, param);
                    }
                }
            }
            else
            {
                DisActiveGo(treasure2);
            }
        }

        // 跨服论剑低级奖杯
        GameObject crossServiceArena = FindElementGo(grp, "GrpCrossServiceArena");
        if (crossServiceArena != null)
        {
            bool show = mTopMenu != null ? mTopMenu.CrossServiceArena.show : true;
            if (show)
            {
                ActiveGo(crossServiceArena);
                bool click = mTopMenu != null ? mTopMenu.CrossServiceArena.imgClick : true;
                if (click)
                {
                    Image mageCurr = FindElement<Image>(crossServiceArena, "ImgCurrency");
                    if (mageCurr != null)
                    {
                        mageCurr.raycastTarget = true;
                        Button btn = mageCurr.gameObject.GetComponent<Button>();
                        if (btn == null)
                        {
                            btn = mageCurr.gameObject.AddComponent<Button>();
                        }
                        else
                        {
                            RemoveAllButtonListeners(btn);
                        }

                        object[] param = new object[] { mageCurr.GetComponent<RectTransform>(), EItemID.CrossServiceArenaLowCoin };
                        AddButtonEventListener(btn, OnCilckTopMenuShowItemInfo, param);
                    }
                }
            }
            else
            {
                DisActiveGo(crossServiceArena);
            }
        }

        // 跨服论剑中级奖杯
        GameObject crossServiceArena2 = FindElementGo(grp, "GrpCrossServiceArena2");
        if (crossServiceArena2 != null)
        {
            bool show = mTopMenu != null ? mTopMenu.CrossServiceArena2.show : true;
            if (show)
            {
                ActiveGo(crossServiceArena2);
                bool click = mTopMenu != null ? mTopMenu.CrossServiceArena2.imgClick : true;
                if (click)
                {
                    Image mageCurr = FindElement<Image>(crossServiceArena2, "ImgCurrency");
                    if (mageCurr != null)
                    {
                        mageCurr.raycastTarget = true;
                        Button btn = mageCurr.gameObject.GetComponent<Button>();
                        if (btn == null)
                        {
                            btn = mageCurr.gameObject.AddComponent<Button>();
                        }
                        else
                        {
                            RemoveAllButtonListeners(btn);
                        }

                        object[] param = new object[] { mageCurr.GetComponent<RectTransform>(), EItemID.CrossServiceArenaHighCoin };
                        AddButtonEventListener(btn, OnCilckTopMenuShowItemInfo, param);
                    }
                }
            }
            else
            {
                DisActiveGo(crossServiceArena2);
            }
        }

        // 深谷征途低级奖杯
        GameObject expedition = FindElementGo(grp, "GrpExpedition");
        if (expedition != null)
        {
            bool show = mTopMenu != null ? mTopMenu.Expedition.show : true;
            if (show)
            {
                ActiveGo(expedition);
                bool click = mTopMenu != null ? mTopMenu.Expedition.imgClick : true;
                if (click)
                {
                    Image mageCurr = FindElement<Image>(expedition, "ImgCurrency");
                    if (mageCurr != null)
                    {
                        mageCurr.raycastTarget = true;
                        Button btn = mageCurr.gameObject.GetComponent<Button>();
                        if (btn == null)
                        {
                            btn = mageCurr.gameObject.AddComponent<Button>();
                        }
                        else
                        {
                            RemoveAllButtonListeners(btn);
                        }

                        object[] param = new object[] { mageCurr.GetComponent<RectTransform>(), EItemID.ExpeditionLowCoin };
                        AddButtonEventListener(btn, OnCilckTopMenuShowItemInfo, param);
                    }
                }
            }
            else
            {
                DisActiveGo(expedition);
            }
        }

        // 深谷征途中级奖杯
        GameObject expedition2 = FindElementGo(grp, "GrpExpedition2");
        if (expedition2 != null)
        {
            bool show = mTopMenu != null ? mTopMenu.Expedition2.show : true;
            if (show)
            {
                ActiveGo(expedition2);
                bool click = mTopMenu != null ? mTopMenu.Expedition2.imgClick : true;
                if (click)
                {
                    Image mageCurr = FindElement<Image>(expedition2, "ImgCurrency");
                    if (mageCurr != null)
                    {
                        mageCurr.raycastTarget = true;
                        Button btn = mageCurr.gameObject.GetComponent<Button>();
                        if (btn == null)
                        {
                            btn = mageCurr.gameObject.AddComponent<Button>();
                        }
                        else
                        {
                            RemoveAllButtonListeners(btn);
                        }

                        object[] param = new object[] { mageCurr.GetComponent<RectTransform>(), EItemID.ExpeditionHighCoin };
                        AddButtonEventListener(btn, OnCilckTopMenuShowItemInfo, param);
                    }
                }
            }
            else
            {
                DisActiveGo(expedition2);
            }
        }

        // 沧海战歌
        GameObject shipwar = FindElementGo(grp, "GrpShipWar");
        if (shipwar != null)
        {
            var show = mTopMenu != null ? mTopMenu.ShipWar.show : true;
            if (show)
            {
                ActiveGo(shipwar);
                var click = mTopMenu != null ? mTopMenu.ShipWar.imgClick : true;
                if (click)
                {
                    Image mageCurr = FindElement<Image>(shipwar, "ImgCurrency");
                    if (mageCurr != null)
                    {
                        mageCurr.raycastTarget = true;
                        Button btn = mageCurr.gameObject.GetComponent<Button>();
                        if (btn == null)
                        {
                            btn = mageCurr.gameObject.AddComponent<Button>();
                        }
                        else
                        {
                            RemoveAllButtonListeners(btn);
                        }

                        object[] param = new object[] { mageCurr.GetComponent<RectTransform>(), EItemID.ShipActivityLegendaryScroll };
                        AddButtonEventListener(btn, OnCilckTopMenuShowItemInfo, param);
                    }
                }
            }
            else
            {
                DisActiveGo(shipwar);
            }
        }
        
        GameObject ship0 = FindElementGo(grp, "GrpShip0");
        if (ship0 != null)
        {
            var show = mTopMenu != null ? mTopMenu.Ship0.show : true;
            if (show)
            {
                ActiveGo(ship0);
                var click = mTopMenu != null ? mTopMenu.Ship0.imgClick : true;
                if (click)
                {
                    Image mageCurr = FindElement<Image>(ship0, "ImgCurrency");
                    if (mageCurr != null)
                    {
                        mageCurr.raycastTarget = true;
                        Button btn = mageCurr.gameObject.GetComponent<Button>();
                        if (btn == null)
                        {
                            btn = mageCurr.gameObject.AddComponent<Button>();
                        }
                        else
                        {
                            RemoveAllButtonListeners(btn);
                        }

                        object[] param = new object[] { mageCurr.GetComponent<RectTransform>(), EItemID.ShipMaterial };
                        AddButtonEventListener(btn, OnCilckTopMenuShowItemInfo, param);
                    }
                }
            }
            else
            {
                DisActiveGo(ship0);
            }
        }
        
        GameObject ship1 = FindElementGo(grp, "GrpShip1");
        if (ship1 != null)
        {
            var show = mTopMenu != null ? mTopMenu.Ship1.show : true;
            if (show)
            {
                ActiveGo(ship1);
                var click = mTopMenu != null ? mTopMenu.Ship1.imgClick : true;
                if (click)
                {
                    Image mageCurr = FindElement<Image>(ship1, "ImgCurrency");
                    if (mageCurr != null)
                    {
                        mageCurr.raycastTarget = true;
                        Button btn = mageCurr.gameObject.GetComponent<Button>();
                        if (btn == null)
                        {
                            btn = mageCurr.gameObject.AddComponent<Button>();
                        }
                        else
                        {
                            RemoveAllButtonListeners(btn);
                        }

                        object[] param = new object[] { mageCurr.GetComponent<RectTransform>(), EItemID.ShipMaterial1 };
                        AddButtonEventListener(btn, OnCilckTopMenuShowItemInfo, param);
                    }
                }
            }
            else
            {
                DisActiveGo(ship1);
            }
        }
        
        GameObject ship2 = FindElementGo(grp, "GrpShip2");
        if (ship2 != null)
        {
            var show = mTopMenu != null ? mTopMenu.Ship2.show : true;
            if (show)
            {
                ActiveGo(ship2);
                var click = mTopMenu != null ? mTopMenu.Ship2.imgClick : true;
                if (click)
                {
                    Image mageCurr = FindElement<Image>(ship2, "ImgCurrency");
                    if (mageCurr != null)
                    {
                        mageCurr.raycastTarget = true;
                        Button btn = mageCurr.gameObject.GetComponent<Button>();
                        if (btn == null)
                        {
                            btn = mageCurr.gameObject.AddComponent<Button>();
                        }
                        else
                        {
                            RemoveAllButtonListeners(btn);
                        }

                        object[] param = new object[] { mageCurr.GetComponent<RectTransform>(), EItemID.ShipMaterial2 };
                        AddButtonEventListener(btn, OnCilckTopMenuShowItemInfo, param);
                    }
                }
            }
            else
            {
                DisActiveGo(ship2);
            }
        }

        GameObject drawCard = FindElementGo(grp, "GrpDrawCard");
        if(drawCard != null)
        {
            var show = mTopMenu != null ? mTopMenu.DrawCard.show : true;
            if (show)
            {
                ActiveGo(drawCard);
                var click = mTopMenu != null ? mTopMenu.DrawCard.imgClick : true;
                if (click)
                {
                    Image mageCurr = FindElement<Image>(drawCard, "ImgCurrency");
                    if (mageCurr != null)
                    {
                        mageCurr.raycastTarget = true;
                        Button btn = mageCurr.gameObject.GetComponent<Button>();
                        if (btn == null)
                        {
                            btn = mageCurr.gameObject.AddComponent<Button>();
                        }
                        else
                        {
                            RemoveAllButtonListeners(btn);
                        }

                        object[] param = new object[] { mageCurr.GetComponent<RectTransform>(), EItemID.DRAWCARDSUPPLY };
                        AddButtonEventListener(btn, OnCilckTopMenuShowItemInfo, param);
                    }
                }
            }
            else
            {
                DisActiveGo(drawCard);
            }
        }

        // 探秘探索
        GameObject adventure = FindElementGo(grp, "GrpAdventure");
        if (adventure != null)
        {
            var show = mTopMenu != null ? mTopMenu.Adventure.show : true;
            if (show)
            {
                ActiveGo(adventure);
                var click = mTopMenu != null ? mTopMenu.Adventure.imgClick : true;
                if (click)
                {
                    Image mageCurr = FindElement<Image>(adventure, "ImgCurrency");
                    if (mageCurr != null)
                    {
                        mageCurr.raycastTarget = true;
                        Button btn = mageCurr.gameObject.GetComponent<Button>();
                        if (btn == null)
                        {
                            btn = mageCurr.gameObject.AddComponent<Button>();
                        }
                        else
                        {
                            RemoveAllButtonListeners(btn);
                        }

                        object[] param = new object[] { mageCurr.GetComponent<RectTransform>(), EItemID.AdventureMap };
                        AddButtonEventListener(btn, OnCilckTopMenuShowItemInfo, param);
                    }
                }
            }
            else
            {
                DisActiveGo(adventure);
            }
        }
        
        // 柜台刷新道具
        GameObject fresh = FindElementGo(grp, "GrpFresh");
        if (fresh != null)
        {
            var show = mTopMenu != null ? mTopMenu.Fresh.show : true;
            if (show)
            {
                ActiveGo(fresh);
                var click = mTopMenu != null ? mTopMenu.Fresh.imgClick : true;
                if (click)
                {
                    Image mageCurr = FindElement<Image>(fresh, "ImgCurrency");
                    if (mageCurr != null)
                    {
                        mageCurr.raycastTarget = true;
                        Button btn = mageCurr.gameObject.GetComponent<Button>();
                        if (btn == null)
                        {
                            btn = mageCurr.gameObject.AddComponent<Button>();
                        }
                        else
                        {
                            RemoveAllButtonListeners(btn);
                        }

                        object[] param = new object[] { mageCurr.GetComponent<RectTransform>(), EItemID.ShopRefreshItem };
                        AddButtonEventListener(btn, OnCilckTopMenuShowItemInfo, param);
                    }
                }
            }
            else
            {
                DisActiveGo(fresh);
            }
        }
        
        // 圣杯骰子
        GameObject dice = FindElementGo(grp, "GrpDice");
        if (dice != null)
        {
            var show = mTopMenu != null ? mTopMenu.Dice.show : true;
            if (show)
            {
                ActiveGo(dice);
                var click = mTopMenu != null ? mTopMenu.Dice.imgClick : true;
                if (click)
                {
                    Image mageCurr = FindElement<Image>(dice, "ImgCurrency");
                    mageCurr.raycastTarget = true;
                    Button btn = mageCurr.gameObject.GetComponent<Button>();
                    if (btn == null)
                    {
                        btn = mageCurr.gameObject.AddComponent<Button>();
                    }
                    else
                    {
                        RemoveAllButtonListeners(btn);
                    }

                    object[] param = new object[] { mageCurr.GetComponent<RectTransform>(), EItemID.Dice };
                    AddButtonEventListener(btn, OnCilckTopMenuShowItemInfo, param);
                }
            }
            else
            {
                DisActiveGo(dice);
            }
        }

        // 英雄点数
        GameObject heroCoin = FindElementGo(grp, "GrpHeroCoin");
        if (heroCoin != null)
        {
            var show = mTopMenu != null ? mTopMenu.HeroCoin.show : true;
            if (show)
            {
                ActiveGo(heroCoin);

                Button btn = FindElement<Button>(heroCoin, "ButAdd");
                RemoveAllButtonListeners(btn);
                AddButtonEventListener(btn, OnClickAdd, EItemID.HeroCoin);

                var click = mTopMenu != null ? mTopMenu.HeroCoin.imgClick : true;
                if (click)
                {
                    Image imgCurrency = FindElement<Image>(heroCoin, "ImgCurrency");
                    imgCurrency.raycastTarget = true;
                    btn = imgCurrency.gameObject.GetComponent<Button>();
                    if (btn == null)
                    {
                        btn = imgCurrency.gameObject.AddComponent<Button>();
                    }
                    else
                    {
                        RemoveAllButtonListeners(btn);
                    }

                    object[] param = new object[] { imgCurrency.GetComponent<RectTransform>(), EItemID.HeroCoin };
                    AddButtonEventListener(btn, OnCilckTopMenuShowItemInfo, param);
                }
            }
            else
            {
                DisActiveGo(heroCoin);
            }
        }

        //黑洞竞标
        GameObject blackMarket = FindElementGo(grp, "GrpBlackMarket");
        if (blackMarket != null)
        {
            var show = mTopMenu != null ? mTopMenu.BlackMarketCoin.show : true;
            if (show)
            {
                ActiveGo(blackMarket);

                // The black-market add button only loses its listeners and gets none, so pressing
                // it does nothing through this page, and its icon is not wired either.
                Button btn = FindElement<Button>(blackMarket, "ButAdd");
                RemoveAllButtonListeners(btn);
            }
            else
            {
                DisActiveGo(blackMarket);
            }
        }
    }

    /// <summary>
    /// Expects the two-element array built in InitMenu, the icon's RectTransform and the item id,
    /// and passes both to UIMessage.
    /// </summary>
    [NoToLua]
    public void OnCilckTopMenuShowItemInfo(object obj)
    {
        object[] param = (object[])obj;
        UIMessage.Instance.ShowDetailInfoByID((int)param[1], (RectTransform)param[0]);
    }

    [NoToLua]
    public void OnCilckShowItemInfo(Button btn, int id)
    {
        UIMessage.Instance.ShowDetailInfoByID(id, btn.gameObject.GetComponent<RectTransform>());
    }

    /// <summary>
    /// Opens the help page with overlap set and this page's id in the parameters.
    /// </summary>
    void OnClickRule()
    {
        JSONObject json = new JSONObject();
        json.AddField("overlap", true);
        json.AddField("pageID", mPageID);
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_HELP_RULE, json);
    }

    /// <summary>
    /// Opens the matching purchase or find-path dialog; the gem coins and any other id do nothing.
    /// </summary>
    void OnClickAdd(object param)
    {
        switch ((EItemID) param)
        {
            case EItemID.GOLD:
                UITipsMgr.Instance.ShowBuyGoldDlg();
                break;
            case EItemID.DIAMOND:
                UITipsMgr.Instance.ShowPayDlg();
                break;
            case EItemID.STAMINA:
                UITipsMgr.Instance.ShowBuyStaminaDlg();
                break;
            case EItemID.ENEGY:
                UITipsMgr.Instance.ShowBuyEnergyDlg();
                break;
            case EItemID.PRESTIGE:
                UITipsMgr.Instance.ShowFindPathDlg((int)EItemID.PRESTIGE);
                break;
            case EItemID.GuildFight:
                UITipsMgr.Instance.ShowFindPathDlg((int)EItemID.GuildFight);
                break;
            case EItemID.Dice:
                UITipsMgr.Instance.ShowBuyDiceDlg();
                break;
            case EItemID.HeroCoin:
                UITipsMgr.Instance.ShowFindPathDlg((int)EItemID.HeroCoin);
                break;
            case EItemID.GemLowCoin:
                // 深渊秘宝的低级奖杯不购买
                break;
            case EItemID.GemHighCoin:
                // 深渊秘宝的高级奖杯不购买
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Sets the value, or only writes a log line when the slider is null.
    /// </summary>
    [NoToLua]
    public static void FillSlider(Slider slider, float value)
    {
        if (slider != null)
        {
            slider.value = value;
        }
        else
        {
            Log.d("null slider");
        }
    }

    public static void RemoveAllButtonListeners(Button btn)
    {
        if (btn != null)
        {
            btn.onClick.RemoveAllListeners();
        }
    }

    /// <summary>
    /// Only direct children are deactivated; deeper descendants keep their own active flags and
    /// stop rendering with their parent.
    /// </summary>
    public static void HideChild(Transform parent)
    {
        if (parent == null)
        {
            return;
        }

        for (int i = 0; i < parent.childCount; ++i)
        {
            DisActiveGo(parent.GetChild(i).gameObject);
        }
    }

    public static void HideChild(GameObject parent)
    {
        if (parent == null)
        {
            return;
        }

        for (int i = 0; i < parent.transform.childCount; ++i)
        {
            DisActiveGo(parent.transform.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// Empty by default; subclasses override it to react to connection events, receiving the event
    /// data as an int.
    /// </summary>
    public virtual void ConnectionLost(int type)
    {
    }

    /// <summary>
    /// Registered in InitializePage and removed in Dispose; evt.Data is cast straight to int.
    /// </summary>
    void OnConnectionEvent(CoreEvent evt)
    {
        ConnectionLost((int) evt.Data);
    }

    /// <summary>
    /// The top menu goes back to the pool and the click caches are cleared on every call, before
    /// the disposed check; the rest runs once. Listeners are stripped, events unregistered,
    /// materials returned, hidden cameras restored, the Lua dispose hook run before the Lua
    /// references and page table are dropped, the body destroyed along with its loaded instances,
    /// and finally the component itself is destroyed, which Unity carries out at the end of the
    /// frame.
    /// </summary>
    [NoToLua]
    public virtual void Dispose()
    {
        // 回收顶栏
        if (mTopMenuGo != null)
        {
            CacheResPoolMgr.Instance.GarbageTopMenu(mTopMenuGo);
        }

        // With the caches cleared, later clicks look up their ClickSoundHolder again and start
        // with no debounce history.
        mBtnClickLastTimesDict.Clear();
        mBtnClickSoundHolderDict.Clear();
        mGoClickSoundHolderDict.Clear();

        if (IsDisposed) return;

        for (int i = 0; i < mAddListenerComList.Count; i++)
        {
            var selectable = mAddListenerComList[i];
            // The runtime type is compared exactly, so only plain Button, Toggle and InputField
            // instances reach a branch; a subclass of one of them or another Selectable type
            // matches none.
            Type protoType = selectable.GetType();
            if (protoType == typeof(Button))
            {
                Button button = (Button) selectable;
                button.onClick.RemoveAllListeners();
            }
            else if (protoType == typeof(Toggle))
            {
                Toggle toggle = (Toggle) selectable;
                toggle.onValueChanged.RemoveAllListeners();
            }
            else if (protoType == typeof(InputField))
            {
                InputField inputField = (InputField) selectable;
                inputField.onValueChanged.RemoveAllListeners();
            }
        }

        mAddListenerComList.Clear();

        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_CONNECTION_EVENT, OnConnectionEvent);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_LOGOUT_GAME, OnLogoutGame);

        if (mMaskableGraphicDict != null)
        {
            mMaskableGraphicDict.Clear();
            mMaskableGraphicDict = null;
        }

        if (mUseCustomMatList != null)
        {
            CustomMatMgr.RemoveCustomMat(mUseCustomMatList);
            mUseCustomMatList = null;
        }

        // Only when this page hid the 3D background are the cameras it disabled turned back on;
        // destroyed cameras test false and are skipped.
        if (!mIsShow3DBackground)
        {
            for (int i = 0; i < mDisabledCameras.Count; ++i)
            {
                if (mDisabledCameras[i])
                {
                    mDisabledCameras[i].enabled = true;
                }
            }

            mDisabledCameras.Clear();
        }
        mDisabledCameras = null;

        // The Lua dispose hook still gets the live page table; the table is disposed right after.
        if (mLuaDispose != null) mLuaDispose.Call(mLuaPage);

        mLuaInitParam = null;
        mLuaInitializePage = null;
        mLuaFillContent = null;
        mLuaDispose = null;
        if (mLuaPage != null) mLuaPage.Dispose();
        mLuaPage = null;

        if (mPageBody != null)
        {
            GameObject.Destroy(mPageBody);
            mPageBody = null;
        }

        if (mOpenPara != null)
        {
            mOpenPara.Clear();
            mOpenPara = null;
        }

        mAssetBundle = null;
        mIsDisposed = true;

        GameObject.Destroy(this);
    }

    /// <summary>
    /// Set by OnAssetsLoaded for that device name and consumed by the next LateUpdate, so the first
    /// enlargement below runs once per load.
    /// </summary>
    [NoToLua]
    bool mCheckIPhoneX = false;
    /// <summary>
    /// Runs every frame once the body exists. Images whose RectTransform is exactly 1280x1280 are
    /// enlarged: the one-shot branch makes them 1280 + 280 + BodyOffset.x + BodyOffset.y square,
    /// for example 1620 with an offset of (60, 0); with needChangeScale the side becomes 720 times
    /// the screen aspect plus the offsets, so a 2340x1080 screen gives about 1560 plus the offsets.
    /// A resized image no longer matches 1280x1280, so later frames leave it alone.
    /// </summary>
    private void LateUpdate()
    {
        if (PageBody == null) return;
        if (mCheckIPhoneX)
        {
            mCheckIPhoneX = false;

            // 调整对应的尺寸以保证全屏背景不会露边
            Log.w("Hello PageBody: {0} ", PageBody.name);

            Vector2 defaultSize = new Vector2(1280, 1280);
            var imageTmps = PageBody.GetComponentsInChildren<Image>(true);
            foreach (var img in imageTmps)
            {
                var r = img.GetComponent<RectTransform>();
                if (r.sizeDelta == defaultSize)
                {
                    r.sizeDelta = new Vector2(1280 + 280 + BodyOffset.x + BodyOffset.y, 1280 + 280 + BodyOffset.x + BodyOffset.y);
                    Log.w("Hello set sizeDelta: {0} / {1}", r.sizeDelta, r.gameObject.name);
                }
            }
        }

        if (GameMgr.Instance.needChangeScale)
        {
            Vector2 defaultSize = new Vector2(1280, 1280);
            var imageTmps = PageBody.GetComponentsInChildren<Image>(true);
            foreach (var img in imageTmps)
            {
                var r = img.GetComponent<RectTransform>();
                if (r.sizeDelta == defaultSize)
                {
                    float ratio = (float)Screen.width / (float)Screen.height;
                    r.sizeDelta = new Vector2(ratio*720 + BodyOffset.x + BodyOffset.y, ratio*720 + BodyOffset.x + BodyOffset.y);
                    Log.w("Hello set sizeDelta: {0} / {1}", r.sizeDelta, r.gameObject.name);
                }
            }
        }
    }

    /// <summary>
    /// -1 means a single asset or a Resources load; otherwise it counts the bundle loads still
    /// outstanding, while mMultiAssetsGo gathers the ones that have arrived.
    /// </summary>
    int mMultiAssets = -1;
    List<GameObject> mMultiAssetsGo;

    /// <summary>
    /// Null input reports a failed open and hides the page. A page disposed during loading destroys
    /// the instances instead of using them. Otherwise each instance is parented under the body
    /// without keeping its world position, and the first null one aborts the load with a
    /// failed-open event, leaving earlier instances parented. After that the top menu is attached,
    /// the animation event is linked and WaitUnloadUnused continues the start-up.
    /// </summary>
    public virtual void OnAssetsLoaded(GameObject[] go)
    {
        mChildPages = go;
        if (go == null)
        {
            UIManager.Instance.DispatchCoreEvent(UIManager.Instance.PopCorePageEvent(PageID, PageUniqueID, false));
            Hide();
            return;
        }

        // The page can be disposed while its assets are still loading; the instances are then
        // destroyed so none is left in the scene.
        if (IsDisposed)
        {
            for (int i = 0; i < go.Length; i++)
            {
                if (go[i] != null)
                {
                    Destroy(go[i]);
                }
            }

            go = null;
            return;
        }

        RectTransform rect = null;

        for (int i = 0; i < go.Length; i++)
        {
            if (go[i] == null)
            {
                UIManager.Instance.DispatchCoreEvent(UIManager.Instance.PopCorePageEvent(PageID, PageUniqueID, false));
                Hide();
                Log.e("null gameobject on assets load: {0}", StrAssetBundle);
                return;
            }

            rect = go[i].GetComponent<RectTransform>();
            rect.SetParent(mPageBody.transform, false);
            // An instance anchored to stretch over the whole parent gets zero position and size
            // delta so it exactly fills the body; any other anchoring keeps the prefab's own
            // layout.
            if (rect.anchorMin == Vector2.zero && rect.anchorMax == Vector2.one)
            {
                rect.anchoredPosition = Vector2.zero;
                rect.sizeDelta = Vector2.zero;
            }

            if (GameMgr.Instance.UIDeviceName == "iPhone X")
            {
                mCheckIPhoneX = true;
            }
        }

        // 顶栏单独加载并从界面上移除
        mTopMenu = mPageBody.GetComponentInChildren<UITopMenu>();
        if (mTopMenu != null)
        {
            // The top-menu object comes from CacheResPoolMgr and is placed under the prefab's
            // UITopMenu; setting sizeDelta.x to 0 leaves its width to its anchors, and InitMenu
            // wires it at once.
            mTopMenuGo = CacheResPoolMgr.Instance.CreateTopMenu();
            if (mTopMenuGo != null)
            {
                mTopMenuGo.transform.SetParent(mTopMenu.transform);
                mTopMenuGo.transform.localScale = Vector3.one;
                var rectTrans = mTopMenuGo.GetComponent<RectTransform>();
                // 顶栏位置
                var size = rectTrans.sizeDelta;
                size.x = 0;
                rectTrans.sizeDelta = size;
                InitMenu();
            }
        }

        UIAnimationEvent animationEvent = mPageBody.GetComponentInChildren<UIAnimationEvent>();
        if (animationEvent != null)
        {
            animationEvent.BasePage = this;
        }

        StartCoroutine(WaitUnloadUnused());
    }

    /// <summary>
    /// yield return 1 waits one frame, so this polls every frame while ResMgr is unloading unused
    /// assets. Pages without a UIEffectCfg, or whose config lists no effects, start at once; the
    /// others wait in WaitUIEffect until the config reports Ready.
    /// </summary>
    IEnumerator WaitUnloadUnused()
    {
        while (ResMgr.Instance.IsUnloadingUnused)
        {
            yield return 1;
        }

        mEffectCfg = mPageBody.GetComponentInChildren<UIEffectCfg>();
        if (mEffectCfg == null || mEffectCfg.UsedEffect == null || mEffectCfg.UsedEffect.Length == 0)
        {
            StartInitialize();
        }
        else
        {
            StartCoroutine(WaitUIEffect());
        }
    }

    IEnumerator WaitUIEffect()
    {
        while (!EffectCfg.Ready)
        {
            yield return 1;
        }

        StartInitialize();
    }

    /// <summary>
    /// After the delay the CanvasGroup becomes interactable again if it still exists;
    /// EnableGroupInteraction uses 0.8 s.
    /// </summary>
    IEnumerator DelayCanvasGroupInteraction(float time)
    {
        yield return new WaitForSeconds(time);
        if (mCanvasGroup != null)
        {
            mCanvasGroup.interactable = true;
        }
    }

    IEnumerator DelayEnableBackBtn(float time)
    {
        yield return new WaitForSeconds(time);
        if (backBtn != null) backBtn.interactable = true;
    }

    /// <summary>
    /// Runs once per load, after assets and effects are ready; later Opens call only FillContent.
    /// </summary>
    void StartInitialize()
    {
        InitializePage();
        FillContent();
        PlayCustomMusic(mPageID);
    }

    static void PlayCustomMusic(int pageId)
    {
    }

    /// <summary>
    /// Plays the stored track once and empties it, so a second close does not start it again.
    /// </summary>
    static void PlayPrevMusic()
    {
        if (!string.IsNullOrEmpty(mPrevMusic))
        {
            MusicMgr.Instance.PlayBGMusic(mPrevMusic);
            mPrevMusic = string.Empty;
        }
    }

    const float s_ClickBtnMinInternalTime = 0.1f; // 100毫秒是按钮可以被点击最小时间间隔
    /// <summary>
    /// Returns false, with no sound and no event, when the same button was accepted less than 0.1 s
    /// earlier by Time.time; rejected clicks keep the old timestamp. Example: clicks at 1.00 and
    /// 1.05 give 0.05 &lt; 0.1, so the second is dropped, and a click at 1.12 is accepted. Accepted
    /// clicks play the Lua sound hook if set, otherwise the ClickSoundHolder's sound, alone when
    /// SoundReplace is set or followed by the default "click", then raise EID_UI_CLICKEVENT with
    /// the button name unless OpenPara has "MostTop".
    /// </summary>
    bool ClickButton(Button btn)
    {
        // 时间检测，确保有足够的间隔
        float timeCur = Time.time;
        float timeLast = 0.0f;
        bool hasTimeLog = mBtnClickLastTimesDict.TryGetValue(btn, out timeLast);
        if (hasTimeLog)
        {
            float delta = timeCur - timeLast;
            if (delta < s_ClickBtnMinInternalTime)
            {
                return false;
            }
            else
            {
                mBtnClickLastTimesDict[btn] = timeCur;
            }
        }
        else
        {
            mBtnClickLastTimesDict.Add(btn, timeCur);
        }

        // The Lua hook, when present, takes over the sound entirely and receives the button name;
        // no ClickSoundHolder is consulted.
        if (mLuaPlayUISound != null)
        {
            mLuaPlayUISound.Call(mLuaPage, btn.name);
        }
        else if (btn != null)
        {
            ClickSoundHolder csh = null;
            bool gotClickSoundHolder = mBtnClickSoundHolderDict.TryGetValue(btn, out csh);
            if (!gotClickSoundHolder)
            {
                csh = btn.gameObject.GetComponent<ClickSoundHolder>();
                mBtnClickSoundHolderDict.Add(btn, csh);
            }

            // A holder with an empty sound name counts as none, and only the default "click"
            // plays.
            if (csh != null && csh.SoundHolder.Length > 0)
            {
                if (csh.SoundReplace)
                {
                    MusicMgr.Instance.PlayUISound(csh.SoundHolder, false, csh.NoClear);
                }
                else
                {
                    MusicMgr.Instance.PlayUISound(csh.SoundHolder, false, csh.NoClear);
                    MusicMgr.Instance.PlayUISound("click", false);
                }
            }
            else
            {
                MusicMgr.Instance.PlayUISound("click", false);
            }
        }
        else
        {
            MusicMgr.Instance.PlayUISound("click", false);
        }

        if (OpenPara == null || !OpenPara.HasField("MostTop"))
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_UI_CLICKEVENT, btn.name));
        }

        return true;
    }

    /// <summary>
    /// Same sound and event steps as ClickButton but with no debounce, so every click reaches the
    /// handler.
    /// </summary>
    void ClickGameObject(GameObject go)
    {
        if (mLuaPlayUISound != null)
        {
            mLuaPlayUISound.Call(mLuaPage, go.name);
        }
        else if (go != null)
        {
            ClickSoundHolder csh = null;
            bool gotClickSoundHolder = mGoClickSoundHolderDict.TryGetValue(go, out csh);
            if (!gotClickSoundHolder)
            {
                csh = go.GetComponent<ClickSoundHolder>();
                mGoClickSoundHolderDict.Add(go, csh);
            }

            if (csh != null && csh.SoundHolder.Length > 0)
            {
                if (csh.SoundReplace)
                {
                    MusicMgr.Instance.PlayUISound(csh.SoundHolder, false, csh.NoClear);
                }
                else
                {
                    MusicMgr.Instance.PlayUISound(csh.SoundHolder, false, csh.NoClear);
                    MusicMgr.Instance.PlayUISound("click", false);
                }
            }
            else
            {
                MusicMgr.Instance.PlayUISound("click", false);
            }
        }
        else
        {
            MusicMgr.Instance.PlayUISound("click", false);
        }

        if (OpenPara == null || !OpenPara.HasField("MostTop"))
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_UI_CLICKEVENT, go.name));
        }
    }

    /// <summary>
    /// Has no debounce either; CanPlaySound gates only the C# sound path, and the click event is
    /// raised whether or not a sound played.
    /// </summary>
    void ClickToggle(Toggle tog)
    {
        if (mLuaPlayUISound != null)
        {
            mLuaPlayUISound.Call(mLuaPage, tog.name);
        }
        else if(CanPlaySound)
        {
            if(tog != null)
            {
                ClickSoundHolder csh = null;
                bool gotClickSoundHolder = mBtnClickSoundHolderDict.TryGetValue(tog, out csh);
                if(!gotClickSoundHolder)
                {
                    csh = tog.gameObject.GetComponent<ClickSoundHolder>();
                    mBtnClickSoundHolderDict.Add(tog, csh);
                }

                if (csh != null && csh.SoundHolder.Length > 0)
                {
                    if (csh.SoundReplace)
                    {
                        MusicMgr.Instance.PlayUISound(csh.SoundHolder, false, csh.NoClear);
                    }
                    else
                    {
                        MusicMgr.Instance.PlayUISound(csh.SoundHolder, false, csh.NoClear);
                        MusicMgr.Instance.PlayUISound("click", false);
                    }
                }
                else
                {
                    MusicMgr.Instance.PlayUISound("click", false);
                }
            }
            else
            {
                MusicMgr.Instance.PlayUISound("click", false);
            }
        }

        if (OpenPara == null || !OpenPara.HasField("MostTop"))
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_UI_CLICKEVENT, tog.name));
        }
    }

    /// <summary>
    /// Each call adds another listener and another list entry, so binding the same button twice
    /// runs both handlers on one click; the Set overloads replace instead. The handler runs only
    /// when ClickButton accepts the click.
    /// </summary>
    [NoToLua]
    public void AddButtonEventListener(Button btn, ButtonListener listener)
    {
        if (btn != null)
        {
            mAddListenerComList.Add(btn);
            btn.onClick.AddListener(() =>
            {
                if (ClickButton(btn))
                {
                    listener.Invoke(btn);
                }
            });
        }
    }

    [NoToLua]
    public void AddButtonEventListener(Button btn, ButtonListenerNoParam listener)
    {
        if (btn != null)
        {
            mAddListenerComList.Add(btn);
            btn.onClick.AddListener(() =>
            {
                if (ClickButton(btn))
                {
                    listener.Invoke();
                }
            });
        }
    }

    [NoToLua]
    public void AddButtonEventListener(Button btn, ButtonListenerWithParam listener, object obj)
    {
        if (btn != null)
        {
            mAddListenerComList.Add(btn);            
            btn.onClick.AddListener(() =>
            {
                if (ClickButton(btn))
                {
                    listener.Invoke(obj);
                }
            });
        }
    }

    /// <summary>
    /// RemoveAllListeners drops every runtime handler on the button, not only those added here,
    /// before the single new one is bound; the button is listed once.
    /// </summary>
    [NoToLua]
    public void SetButtonEventListener(Button btn, ButtonListenerNoParam listener)
    {
        if (btn != null)
        {
            if (!mAddListenerComList.Contains(btn))
            {
                mAddListenerComList.Add(btn);
            }
            btn.onClick.RemoveAllListeners();
            btn.onClick.AddListener(() =>
            {
                if (ClickButton(btn))
                {
                    listener.Invoke();
                }
            });
        }
    }

    [NoToLua]
    public void AddButtonEventListener(Button btn, ButtonListenerWithParam2 listener, object obj)
    {
        if (btn != null)
        {
            mAddListenerComList.Add(btn);
            btn.onClick.AddListener(() =>
            {
                if (ClickButton(btn))
                {
                    listener.Invoke(btn, obj);
                }
            });
        }
    }

    [NoToLua]
    public void AddButtonEventListener(Button btn, ButtonListenerWithParam3 listener, object obj, object obj2)
    {
        if (btn != null)
        {
            mAddListenerComList.Add(btn);
            btn.onClick.AddListener(() =>
            {
                if (ClickButton(btn))
                {
                    listener.Invoke(btn, obj, obj2);
                }
            });
        }
    }

    /// <summary>
    /// These GameObject overloads go through UIEventTriggerListener, have no debounce and are not
    /// recorded in mAddListenerComList, so Dispose does not remove them.
    /// </summary>
    [NoToLua]
    public void AddButtonEventListener(GameObject grp, PointListener listener)
    {
        if (grp != null)
        {
            UIEventTriggerListener tl = UIEventTriggerListener.Get(grp);
            tl.onClick += () =>
            {
                ClickGameObject(grp);
                listener.Invoke(grp);
            };
        }
    }

    [NoToLua]
    public void AddButtonEventListener(GameObject grp, PointListenerNoParam listener)
    {
        if (grp != null)
        {
            UIEventTriggerListener tl = UIEventTriggerListener.Get(grp);
            tl.onClick += () =>
            {
                ClickGameObject(grp);
                listener.Invoke();
            };
        }
    }

    /// <summary>
    /// The click sound and event fire only when the toggle turns on, while the handler is called
    /// for both states.
    /// </summary>
    [NoToLua]
    public void AddToggleEventListener(Toggle tog, ToggleListener listener)
    {
        if (tog != null)
        {
            mAddListenerComList.Add(tog);
            tog.onValueChanged.AddListener((b) =>
            {
                if (b)
                {
                    ClickToggle(tog);
                }

                listener.Invoke(b);
            });
        }
    }

    [NoToLua]
    public void SetToggleEventListener(Toggle tog, ToggleListener listener)
    {
        if (tog != null)
        {
            if (!mAddListenerComList.Contains(tog))
            {
                mAddListenerComList.Add(tog);
            }
            tog.onValueChanged.RemoveAllListeners();
            // RemoveAllListeners clears handlers from every source; FixAddListener on a
            // ToggleSwitch runs after that and before the page's handler is added.
            ToggleSwitch ts = tog.GetComponent<ToggleSwitch>();
            if (ts != null)
            {
                ts.FixAddListener();
            }

            tog.onValueChanged.AddListener((b) =>
            {
                if (b)
                {
                    ClickToggle(tog);
                }

                listener.Invoke(b);
            });
        }
    }

    [NoToLua]
    public void AddToggleEventListener(Toggle tog, ToggleListenerWithParam listener, object obj)
    {
        if (tog != null)
        {
            mAddListenerComList.Add(tog);
            tog.onValueChanged.AddListener((b) =>
            {
                if (b)
                {
                    ClickToggle(tog);
                }

                listener.Invoke(b, obj);
            });
        }
    }

    [NoToLua]
    public void AddToggleEventListener(Toggle tog, ToggleListenerWithParam3 listener, object obj)
    {
        if (tog != null)
        {
            mAddListenerComList.Add(tog);
            tog.onValueChanged.AddListener((b) =>
            {
                if (b)
                {
                    ClickToggle(tog);
                }

                listener.Invoke(tog, b, obj);
            });
        }
    }

    #region Delegate
    /// <summary>
    /// Drag callbacks pass the page table and the pointer position from
    /// UIEventTriggerListener.currentEventData; they are not tracked for Dispose.
    /// </summary>
    public void AddBeginDragListener(GameObject go, LuaBeginDragListener listener)
    {
        if (go)
        {
            UIEventTriggerListener l = UIEventTriggerListener.Get(go);
            l.onBeginDrag += () =>
            {
                listener.Invoke(mLuaPage, UIEventTriggerListener.currentEventData.position);
            };
        }
    }

    public void AddEndDragListener(GameObject go, LuaEndDragListener listener)
    {
        if (go)
        {
            UIEventTriggerListener l = UIEventTriggerListener.Get(go);
            l.onEndDrag += () =>
            {
                listener.Invoke(mLuaPage, UIEventTriggerListener.currentEventData.position);
            };
        }
    }

    public void AddDragListener(GameObject go, LuaDragListener listener)
    {
        if (go)
        {
            UIEventTriggerListener l = UIEventTriggerListener.Get(go);
            l.onDrag += () =>
            {
                listener.Invoke(mLuaPage, UIEventTriggerListener.currentEventData.position);
            };
        }
    }

    /// <summary>
    /// Lua-facing overloads wrap the listener the same way as the C# ones, but the Lua listener
    /// receives mLuaPage first.
    /// </summary>
    public void AddButtonEventListener(Button btn, LuaButtonListener listener)
    {
        if (btn != null)
        {
            mAddListenerComList.Add(btn);
            btn.onClick.AddListener(() =>
            {
                if (ClickButton(btn))
                {
                    listener.Invoke(mLuaPage);
                }
            });
        }
    }

    public void SetButtonEventListener(Button btn, LuaButtonListener listener)
    {
        if (btn != null)
        {
            if (!mAddListenerComList.Contains(btn))
            {
                mAddListenerComList.Add(btn);
            }
            btn.onClick.RemoveAllListeners();
            btn.onClick.AddListener(() =>
            {
                if (ClickButton(btn))
                {
                    listener.Invoke(mLuaPage);
                }
            });
        }
    }

    /// <summary>
    /// Finds the dropdown under top by path through UIUtility and replaces its handlers with one
    /// that passes the selected index; if nothing is found, nothing happens.
    /// </summary>
    public void SetDropdownEventListenerByPath(Transform top, string path, LuaDropdownListener listener)
    {
        Dropdown dropDown = UIUtility.FindComponent<Dropdown>(top, path);
        if(dropDown != null)
        {
            if (!mAddListenerComList.Contains(dropDown))
            {
                mAddListenerComList.Add(dropDown);
            }
            dropDown.onValueChanged.RemoveAllListeners();
            dropDown.onValueChanged.AddListener((i) =>
            {
                listener.Invoke(mLuaPage, i);
            });
        }
    }

    public void AddButtonEventListener(Button btn, LuaButtonListenerParam listener)
    {
        if (btn != null)
        {
            mAddListenerComList.Add(btn);
            btn.onClick.AddListener(() =>
            {
                if (ClickButton(btn))
                {
                    listener.Invoke(mLuaPage, btn);
                }
            });
        }
    }

    public void AddButtonEventListener(Button btn, object param, LuaButtonListenerParam2 listener)
    {
        if (btn != null)
        {
            mAddListenerComList.Add(btn);
            btn.onClick.AddListener(() =>
            {
                if (ClickButton(btn))
                {
                    listener.Invoke(mLuaPage, btn, param);
                }
            });
        }
    }

    public void AddButtonEventListener(GameObject grp, LuaPointListener listener)
    {
        if (grp != null)
        {
            UIEventTriggerListener tl = UIEventTriggerListener.Get(grp);
            tl.onClick += () =>
            {
                ClickGameObject(grp);
                listener.Invoke(mLuaPage);
            };
        }
    }

    public void AddButtonEventListener(GameObject grp, LuaPointListenerParam listener)
    {
        if (grp != null)
        {
            UIEventTriggerListener tl = UIEventTriggerListener.Get(grp);
            tl.onClick += () =>
            {
                ClickGameObject(grp);
                listener.Invoke(mLuaPage, grp);
            };
        }
    }

    /// <summary>
    /// Unlike the C# toggle overloads, these play the click sound and raise the event when the
    /// toggle turns off as well as on.
    /// </summary>
    public void AddToggleEventListener(Toggle tog, LuaToggleListener listener)
    {
        if (tog != null)
        {
            mAddListenerComList.Add(tog);
            tog.onValueChanged.AddListener((b) =>
            {
                ClickToggle(tog);
                listener.Invoke(mLuaPage, b);
            });
        }
    }

    public void SetToggleEventListener(Toggle tog, LuaToggleListener listener)
    {
        if (tog != null)
        {
            if (!mAddListenerComList.Contains(tog))
            {
                mAddListenerComList.Add(tog);
            }
            tog.onValueChanged.RemoveAllListeners();

            ToggleSwitch ts = tog.GetComponent<ToggleSwitch>();
            if (ts != null)
            {
                ts.FixAddListener();
            }

            tog.onValueChanged.AddListener((b) =>
            {
                ClickToggle(tog);
                listener.Invoke(mLuaPage, b);
            });
        }
    }
    /// <summary>
    /// Called on every edit with the current text; no sound and no click event.
    /// </summary>
    public void AddInputFieldEventListener(InputField inputField, LuaInputFieldListener listener)
    {
        if (inputField != null)
        {
            mAddListenerComList.Add(inputField);
            inputField.onValueChanged.AddListener((content) =>
            {
                listener.Invoke(mLuaPage, content);
            });
        }
    }
    #endregion

    /// <summary>
    /// Calls the onValueChanged handlers with isOn without changing the Toggle's own state.
    /// </summary>
    public void InvokeToggle(Toggle tog, bool isOn)
    {
        if (tog != null)
        {
            tog.onValueChanged.Invoke(isOn);
        }
    }

    /// <summary>
    /// Transform.Find accepts slash-separated paths and also finds inactive children; returns null
    /// before the body exists or when nothing matches.
    /// </summary>
    public GameObject FindElementGo(string name)
    {
        if (mPageBody == null) return null;
        GameObject go = null;
        Transform tans = mPageBody.transform.Find(name);
        if (tans != null)
        {
            go = tans.gameObject;
        }

        return go;
    }

    public GameObject FindElementGo(GameObject go, string name)
    {
        if (go == null) return null;
        GameObject newGo = null;
        Transform tans = go.transform.Find(name);
        if (tans != null)
        {
            newGo = tans.gameObject;
        }

        return newGo;
    }

    public Component FindElement(string name, Type type)
    {
        return FindElement(mPageBody, name, type);
    }

    public Component FindElement(GameObject go, string name, Type type)
    {
        if (go == null) return null;
        Transform trans = go.transform.Find(name);
        if (trans == null)
        {
            return null;
        }

        return trans.GetComponent(type);
    }

    public T FindElement<T>(string name)
    {
        return FindElement<T>(mPageBody, name);
    }

    /// <summary>
    /// Returns default(T), null for component types, when the parent or the path is missing.
    /// </summary>
    public T FindElement<T>(GameObject go, string name)
    {
        if (go == null) return default(T);

        Transform trans = go.transform.Find(name);
        if (trans == null)
        {
            return default(T);
        }

        return trans.GetComponent<T>();
    }

    /// <summary>
    /// Asks CacheResPoolMgr; resident pages delay their open event, deactivate child pages at once
    /// on hide and are disposed on logout.
    /// </summary>
    [NoToLua]
    public bool IsResidentPage => CacheResPoolMgr.Instance.IsResidentPage(PageID);

    [NoToLua]
    public virtual bool ActiveAnimEffect(string effectName)
    {
        return false;
    }

    [NoToLua]
    public virtual bool DisActiveAnimEffect(string effectName)
    {
        return false;
    }

    /// <summary>
    /// Restores IsEnabled from the value saved when the animation began. For a closed page the
    /// canvas goes off and an auto-dispose page is disposed. For an open page that hides the 3D
    /// background, every enabled camera under CameraContainer and the WorldCamera is switched off
    /// and recorded, and the ocean is turned off through UIUtility.
    /// </summary>
    public virtual void NotifyAnimEnd()
    {
        mIsPageAnimation = false;
        IsEnabled = mIsPageEnabled;

        if (!IsOpened)
        {
            CanvasEnabled = false;
            if (IsAutoDispose)
            {
                Dispose();
            }
        }
        else
        {
            // 3D背景屏蔽
            if (!mIsShow3DBackground)
            {
                GameObject cameraContainer = GameObject.Find("CameraContainer");
                if (cameraContainer)
                {
                    Camera[] cameras = cameraContainer.GetComponentsInChildren<Camera>();
                    for (int i = 0; i < cameras.Length; ++i)
                    {
                        if (cameras[i].enabled)
                        {
                            cameras[i].enabled = false;
                            mDisabledCameras.Add(cameras[i]);
                        }
                    }
                }

                GameObject worldCameraGo = GameObject.Find("World/WorldCamera");
                if (worldCameraGo)
                {
                    Camera worldCamera = worldCameraGo.GetComponent<Camera>();
                    if (worldCamera.enabled)
                    {
                        worldCamera.enabled = false;
                        mDisabledCameras.Add(worldCamera);
                    }
                }

                UIUtility.SetOceanEnabled(0);
            }
        }
    }

    /// <summary>
    /// Each call starts two new coroutines: the CanvasGroup becomes interactable after 0.8 s and
    /// the back button after 1.1 s.
    /// </summary>
    public void EnableGroupInteraction()
    {
        StartCoroutine(DelayCanvasGroupInteraction(0.8f));
        StartCoroutine(DelayEnableBackBtn(1.1f));
    }

    /// <summary>
    /// Takes effect at once, unlike enabling; does nothing before the CanvasGroup exists.
    /// </summary>
    public void DisableGroupInteraction()
    {
        if (mCanvasGroup != null)
        {
            mCanvasGroup.interactable = false;
        }
    }

    /// <summary>
    /// True while loads requested by Initialize are pending; OnGameAssetLoaded sets it back to
    /// false when the last asset arrives.
    /// </summary>
    public bool AssetLoading { get; set; }

    public bool IsShow => mIsShowed;

    public virtual void DoTouchFunction(object param, int index)
    {
    }

    /// <summary>
    /// With no asset names the open is reported as failed and the page hidden. Otherwise FULL_BOX
    /// pages show a loading animation and loading starts: a single Resources asset or any bundle
    /// asset ends in OnGameAssetLoaded, while several Resources assets go to OnAssetsLoaded in one
    /// call. Several bundle assets set mMultiAssets to their count and each arrival counts down;
    /// for ["a:x", "b:y"] it starts at 2, and whichever finishes last hands both to OnAssetsLoaded
    /// in arrival order.
    /// </summary>
    void Initialize()
    {
        if (mAssetBundle != null && mAssetBundle.Length > 0)
        {
            mMultiAssets = -1;
            if (PageType == (int)UIManager.MSG_BOX_TYPE.FULL_BOX)
            {
                mShowLoadingActionId = UIManager.Instance.PopupAnimLoading();
            }

            if (IsLoadFromResource)
            {
                AssetLoading = true;
                if (mAssetBundle.Length == 1)
                {
                    ResMgr.Instance.LoadResourceGameObjectAsset(mAssetBundle[0], OnGameAssetLoaded);
                }
                else
                {
                    ResMgr.Instance.LoadResourceMultiGameObjectAsset(mAssetBundle, OnAssetsLoaded);
                }
            }
            else
            {
                // load asset bundle
                if (mAssetBundle.Length == 1)
                {
                    AssetLoading = true;
                    string[] parts = mAssetBundle[0].Split(new char[] {':'});
                    ResMgr.Instance.LoadGameObjectAsset(parts[0], parts[1], OnGameAssetLoaded);
                }
                else
                {
                    string[] parts = null;
                    mMultiAssets = mAssetBundle.Length;
                    mMultiAssetsGo = new List<GameObject>();
                    for (int i = 0; i < mAssetBundle.Length; i++)
                    {
                        parts = mAssetBundle[i].Split(new char[] {':'});
                        AssetLoading = true;
                        ResMgr.Instance.LoadGameObjectAsset(parts[0], parts[1], OnGameAssetLoaded);
                    }

                    parts = null;
                }
            }
        }
        else
        {
            UIManager.Instance.DispatchCoreEvent(UIManager.Instance.PopCorePageEvent(PageID, PageUniqueID, false));
            Hide();
        }
    }

    /// <summary>
    /// Works only on an open page. Cameras this page disabled are restored, and mIsOpened is
    /// cleared before the close event and Hide, so NotifyAnimEnd, whenever it runs, sees a closed
    /// page, turns the canvas off and auto-disposes. When UIManager reports a page depth of 0 a
    /// main-title red-point refresh event follows.
    /// </summary>
    void OnClose(JSONObject parameter)
    {
        if (mIsOpened)
        {
            if (!mIsShow3DBackground)
            {
                for (int i = 0; i < mDisabledCameras.Count; ++i)
                {
                    if (mDisabledCameras[i])
                    {
                        mDisabledCameras[i].enabled = true;
                        mDisabledCameras[i] = null;
                    }
                }

                mDisabledCameras.Clear();
            }

            mIsOpened = false;

            if (UIManager.Instance)
            {
                UIManager.Instance.DispatchCoreEvent(UIManager.Instance.PopCorePageEvent(PageID, PageUniqueID, false, parameter));
            }

            Hide();
            PlayPrevMusic();
            if (UIManager.Instance.PageDepth == 0)
            {
                EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_REFRESH_MAINTITLE_REDPOINT, 0));
            }
        }
    }

    /// <summary>
    /// yield return 0 waits one frame, so this polls until the running animation ends and then
    /// retries PageAnimationIn.
    /// </summary>
    IEnumerator checkAnimationState()
    {
        while (mIsPageAnimation)
        {
            yield return 0;
        }

        PageAnimationIn();
    }

    /// <summary>
    /// A new in-animation waits for one still running. Child pages are reactivated first, an
    /// Animator is added on demand, and the controller from UIManager is triggered with IsAgain in
    /// unscaled time so it also plays while timeScale is 0. When something plays, IsEnabled is
    /// saved and set false; otherwise NotifyAnimEnd runs at once.
    /// </summary>
    void PageAnimationIn()
    {
        if (!UIManager.Instance) return;
        if (mIsPageAnimation)
        {
            StartCoroutine(checkAnimationState());
            return;
        }

        if (mPageBody.transform.childCount > 0 && mChildPages != null)
        {
            for (int i = 0; i < mChildPages.Length; i++)
            {
                mChildPages[i].SetActive(true);
            }
        }

        mIsPageAnimation = false;

        Animator animator = null;

        // Any value other than ANIM_NO adds an Animator, even one the switch does not handle, such
        // as ANIM_FADEOUT here.
        if (mAnimInType != ANIM_NO)
        {
            animator = mPageBody.GetComponent<Animator>();
            if (animator == null)
            {
                animator = mPageBody.AddComponent<Animator>();
            }
        }

        switch (mAnimInType)
        {
            case ANIM_FADEIN:
            case ANIM_TOPIN:
            case ANIM_LEFTIN:
            case ANIM_SCALEIN:
                // 原逻辑没有canvas的动画是没有task动画的这里动画发出去必须有task动画去处理其他的如果desActive动画无法处理其他的异常将出现较大的异常，故取消没有task的canvas动画
                animator.runtimeAnimatorController = UIManager.Instance.GetAnimatorController(mAnimInType);
                // A null controller from UIManager leaves mIsPageAnimation false, so the page
                // finishes at once as if no animation were set.
                if (animator.runtimeAnimatorController != null)
                {
                    animator.updateMode = AnimatorUpdateMode.UnscaledTime;
                    animator.SetTrigger("IsAgain");
                    mIsPageAnimation = true;
                }

                break;
            default:
                break;
        }

        if (mIsPageAnimation)
        {
            // The saved value is what NotifyAnimEnd restores, so a page disabled before its
            // animation stays disabled after it.
            mIsPageEnabled = IsEnabled;
            IsEnabled = false;
        }
        else
        {
            NotifyAnimEnd();
        }
    }

    /// <summary>
    /// Does not wait for a running in-animation: the flag is reset and the out controller replaces
    /// the current one. Only FADEOUT and RIGHTOUT play; the animation flag and IsEnabled are
    /// handled as in PageAnimationIn, and DelayDisablePage always starts afterwards.
    /// </summary>
    void PageAnimationOut()
    {
        if (!UIManager.Instance) return;

        mIsPageAnimation = false;

        Animator animator = null;
        if (mAnimOutType != ANIM_NO && mPageBody)
        {
            animator = mPageBody.GetComponent<Animator>();
            if (animator == null)
            {
                animator = mPageBody.AddComponent<Animator>();
            }

            switch (mAnimOutType)
            {
                case ANIM_FADEOUT:
                case ANIM_RIGHTOUT:
                    animator.runtimeAnimatorController = UIManager.Instance.GetAnimatorController(mAnimOutType);
                    if (animator.runtimeAnimatorController != null)
                    {
                        animator.SetTrigger("IsAgain");
                        animator.updateMode = AnimatorUpdateMode.UnscaledTime;
                        mIsPageAnimation = true;
                    }

                    break;
                default:
                    break;
            }
        }

        if (mIsPageAnimation)
        {
            mIsPageEnabled = IsEnabled;
            IsEnabled = false;
        }
        else
        {
            NotifyAnimEnd();
        }

        StartCoroutine(DelayDisablePage());
    }

    /// <summary>
    /// WaitForSeconds uses scaled time; the event is dropped when the page was closed or hidden
    /// during the wait.
    /// </summary>
    IEnumerator DelayDispatchCoreEvent(float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        if (!mIsOpened || !mIsShowed) yield break;

        UIManager.Instance.DispatchCoreEvent(UIManager.Instance.PopCorePageEvent(PageID, PageUniqueID, true));
    }

    /// <summary>
    /// For non-resident pages, waits at the end of each frame until the CanvasGroup alpha is
    /// exactly 0, then deactivates the child pages. It gives up, leaving them active, once more
    /// than 2 s of deltaTime have passed or the body is gone; an alpha already at 0 deactivates
    /// them at once.
    /// </summary>
    IEnumerator DelayDisablePage()
    {
        if (PageBody != null && mCanvasGroup != null)
        {
            // 常驻页不会触发消息公告隐藏事件用此处消息来隐藏孩子，否则将出现常驻页和公告重叠
            if (IsResidentPage)
            {
                if (mChildPages != null)
                {
                    for (int i = 0; i < mChildPages.Length; i++)
                    {
                        mChildPages[i].SetActive(false);
                    }
                }

                yield break;
            }

            float time = 0.0f;
            while (mCanvasGroup.alpha != 0f)
            {
                yield return new WaitForEndOfFrame();
                if (!PageBody)
                {
                    yield break;
                }

                time += Time.deltaTime;
                if (time > 2.0f)
                {
                    yield break;
                }
            }

            if (mChildPages != null)
            {
                for (int i = 0; i < mChildPages.Length; i++)
                {
                    mChildPages[i].SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Called once per loaded asset. Results for a disposed page or a missing body are destroyed,
    /// together with any already collected. In single mode the asset is passed on as a one-element
    /// array; in counting mode it is stored, null included, and OnAssetsLoaded runs when the count
    /// reaches 0, where a null entry fails the open.
    /// </summary>
    void OnGameAssetLoaded(GameObject go)
    {
        // 隐藏读条
        UIManager.Instance.CleanAnimLoading(mShowLoadingActionId);

        if (mIsDisposed || !PageBody)
        {
            if (go != null)
            {
                Destroy(go);
            }

            if (mMultiAssetsGo != null)
            {
                for (int i = 0; i < mMultiAssetsGo.Count; i++)
                {
                    if (mMultiAssetsGo[i] != null)
                    {
                        Destroy(mMultiAssetsGo[i]);
                    }
                }

                mMultiAssetsGo.Clear();
            }

            return;
        }
        // mMultiAssets stays -1 for single loads and Resources loads, so those come straight here.
        if (mMultiAssets < 0)
        {
            AssetLoading = false;

            GameObject[] arr = new GameObject[] {go};
            OnAssetsLoaded(arr);
        }
        else
        {
            mMultiAssets--;
            mMultiAssetsGo.Add(go);
            if (mMultiAssets == 0)
            {
                AssetLoading = false;
                OnAssetsLoaded(mMultiAssetsGo.ToArray());
            }
        }
    }

    /// <summary>
    /// Per root object, the graphics that were active the first time VisibleGO saw it; graphics
    /// activated later are not in the cached array.
    /// </summary>
    Dictionary<GameObject, MaskableGraphic[]> mMaskableGraphicDict;

    /// <summary>
    /// Hides by culling each CanvasRenderer instead of deactivating objects, so components keep
    /// running; a graphic that becomes visible again is marked dirty so it rebuilds. Only graphics
    /// whose cull state differs are touched.
    /// </summary>
    public void VisibleGO(GameObject go, bool visible)
    {
        if (go == null) return;
        //为了预加载接口而调用这个方法的优化
        if (mMaskableGraphicDict == null)
        {
            mMaskableGraphicDict = new Dictionary<GameObject, MaskableGraphic[]>();
        }

        MaskableGraphic[] mgs;
        if (!mMaskableGraphicDict.TryGetValue(go, out mgs))
        {
            mgs = go.GetComponentsInChildren<MaskableGraphic>(false);
            mMaskableGraphicDict.Add(go, mgs);
        }

        for (int i = 0; i < mgs.Length; i++)
        {
            bool isHide = !visible;
            if (mgs[i].canvasRenderer.cull != isHide)
            {
                mgs[i].canvasRenderer.cull = !visible;
                if (!isHide)
                {
                    mgs[i].SetAllDirty();
                }
            }
        }
    }

    /// <summary>
    /// Returns null, not an empty array, before the body exists; the same holds for the toggle and
    /// button lookups below.
    /// </summary>
    public TutorialButton[] GetAllTutorialButtons(bool includeInactive = false)
    {
        if (PageBody == null)
        {
            return null;
        }

        return PageBody.GetComponentsInChildren<TutorialButton>(includeInactive);
    }

    public Toggle[] GetAllToggles(bool includeInactive = false)
    {
        if (PageBody == null)
        {
            return null;
        }

        return PageBody.GetComponentsInChildren<Toggle>(includeInactive);
    }

    public Button[] GetAllButtons(bool includeInactive = false)
    {
        if (PageBody == null)
        {
            return null;
        }

        return PageBody.GetComponentsInChildren<Button>(includeInactive);
    }

    /// <summary>
    /// 强制清空并且释放
    /// </summary>
    protected void ClearList<T>(ref List<T> list)
    {
        // Taking the list by ref lets this set the caller's variable to null after clearing it.
        if(list != null)
        {
            list.Clear();
            list = null;
        }
    }

    /// <summary>
    /// 强制清空并且释放
    /// </summary>
    protected void ClearDictionary<K, V>(ref Dictionary<K, V> dic)
    {
        // Taking the dictionary by ref lets this set the caller's variable to null after clearing
        // it.
        if (dic != null)
        {
            dic.Clear();
            dic = null;
        }
    }

    /// <summary>
    /// Does nothing when the page has no UIEffectCfg or the parent is null.
    /// </summary>
    public void ShowEffect(string name, Transform parent)
    {
        if (mEffectCfg != null && parent != null)
        {
            mEffectCfg.ShowEffect(name, parent);
        }
    }

    public void ShowEffect(string name, GameObject parenGo)
    {
        if (mEffectCfg != null && parenGo != null)
        {
            mEffectCfg.ShowEffect(name, parenGo.transform);
        }
    }

    /// <summary>
    /// The effect order is relative to the page canvas: sortingOrder 12 with orderDiff 3 gives 15.
    /// Without an effect config, a parent or a canvas nothing is shown.
    /// </summary>
    public void ShowEffectWithOrderDiff(string name, Transform parent, int orderDiff)
    {
        if (mEffectCfg != null && parent != null && mCanvas != null)
        {
            mEffectCfg.ShowEffect(name, parent, mCanvas.sortingOrder + orderDiff);
        }
    }

    public void ShowEffectWithOrderDiff(string name, GameObject parentGo, int orderDiff)
    {
        if (mEffectCfg != null && parentGo != null && mCanvas != null)
        {
            mEffectCfg.ShowEffect(name, parentGo.transform, mCanvas.sortingOrder + orderDiff);
        }
    }

    public void DisableAllEffect()
    {
        if (mEffectCfg == null)
        {
            return;
        }

        mEffectCfg.DisactiveAll();
    }

    /// <summary>
    /// Resident pages are closed and disposed outright; other pages except the hall are only
    /// closed, so auto-disposing ones go through NotifyAnimEnd; the hall stays open.
    /// </summary>
    void OnLogoutGame(CoreEvent e)
    {
        if (IsResidentPage)
        {
            Close(null);
            Dispose();
        }
        else if(PageID != (int)PAGE_ID.PAGE_ID_HALL)
        {
            Close(null);
        }
    }

    /// <summary>
    /// Without a Lua back hook the device back button has no effect on this page.
    /// </summary>
    public virtual void NotifyDeviceBackClicked()
    {
        if(mLuaClickBackFunction != null)
        {
            mLuaClickBackFunction.Call(mLuaPage);
        }
    }
}
