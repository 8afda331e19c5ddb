/*
 * Runs the adventure page, which has a horizontal strip of chapter maps, a sub map of dungeons for
 * each chapter, and a bottom bar that starts, times and settles a sweep. InitOpenParam reads the
 * player's TheWorldOfAdventureData and starts the asset loads. InitializePage finds the UI and
 * binds the buttons, and FillContent requests the chapter list and fills the strip and bottom bar
 * from cached data. Server replies arrive as events bound in RegisterEvent, and each handler
 * re-reads the data object and reruns a fill method. mIndexSelectMap switches between strip mode
 * (-1) and sub map mode, while Update runs the sweep countdown and the scroll tweens.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Page component that Creator adds to UIManager's GameObject. Most fields below are either UI
/// lookups found once in InitializePage or cached views of TheWorldOfAdventureData that are
/// refreshed whenever a server event arrives.
/// </summary>
public class UITheWorldOfAdventurePage : UIBasePage
{
    /// <summary>
    /// Horizontal bounds shared by both OnSubMapDrag overloads. Non-circulating parallax layers are
    /// clamped into [-1280, 0], and circulating layers wrap around this 1280-wide span instead of
    /// stopping at it.
    /// </summary>
    private const int MinSubMapPosX = -1280;
    private const int MaxSubMapPoxX = 0;
    /// <summary>
    /// Its padding, cell width and spacing set both the strip width in InitInfoMap and the scroll
    /// step in SetCurrentBigMapOnCenter.
    /// </summary>
    private GridLayoutGroup mGridLayoutGroupBigMap;
    /// <summary>
    /// Set only when the open parameter carries a "fromBattle" field, whatever its value. It is
    /// cleared again by OpenSubMap, by a successful scene box reward, and by Close. This keeps the
    /// battle-return animations from replaying on later fills.
    /// </summary>
    private bool mFromBattle;
    /// <summary>
    /// Raised by a successful OnOpenNewScene and consumed once by ShowNewSceneArea, so the "new
    /// chapter" overlay appears a single time for each event.
    /// </summary>
    private bool mIsOpenNewScene;
    private LocalPlayerInfoData mLocalPlayerData;
    private TheWorldOfAdventureData mAdventureData;
    /// <summary>
    /// Chapter list from the data object. Entry i is paired by position with mGosMap[i] and
    /// mGosMapPrefab[i] throughout the page.
    /// </summary>
    private List<AdventureSceneItem> mListAllSceneItem;
    /// <summary>
    /// Chapter the player can currently enter. FillInfoMap matches it by scene id to pick the
    /// chapter drawn in the fighting colour and given the gate.
    /// </summary>
    private AdventureSceneItem mCurrentSceneItem;
    private AdventureDungeonItem mNextDungeonItem;
    /// <summary>
    /// Progress chapter and dungeon shown as "scene-dungeon" in the bottom label whenever no sweep
    /// time is left.
    /// </summary>
    private AdventureSceneItem mProgressSceneItem;
    private AdventureDungeonItem mProgressDungeonItem;
    /// <summary>
    /// Chapter picked on the strip, or restored from the data object when returning from battle.
    /// FillInfoDungeonFromBattle compares it against the current progress dungeon.
    /// </summary>
    private AdventureSceneItem mSelectSceneItem;
    private AdventureDungeonItem mSelectDungeonItem;
    /// <summary>
    /// Sweep position computed from the remaining time. RefreshCurrentSweepData copies these into
    /// the "last" pair below before asking for new ones, so the last pair names the dungeon that
    /// has just finished sweeping.
    /// </summary>
    private AdventureSceneItem mCurrentSweepSceneItem;
    private AdventureDungeonItem mCurrentSweepDungeonItem;
    private AdventureSceneItem mLastSweepSceneItem;
    private AdventureDungeonItem mLastSweepDungeonItem;
    /// <summary>
    /// Running total for each reward item id during a sweep, paired with the instantiated
    /// bottom-bar slot for the same id in the next dictionary.
    /// </summary>
    private Dictionary<int, VirtualItem> mCurrentSweepRewardDic;
    private Dictionary<int, GameObject> mCurrentSweepRewardGosDic;
    /// <summary>
    /// Sweep seconds left. While it is above zero, Update counts it down, redraws the timer and
    /// periodically recomputes the sweep position. The value is set from the data object in
    /// FillInfoBottom and OnStartSweep, and it is zeroed on a bought finish or once a reward can be
    /// claimed.
    /// </summary>
    private float mSweepRemainTime;
    private GameObject mGoRoot;
    private GameObject mGoTopMenu;
    private Button mBtnClose;
    private GameObject mGoDecoration;
    private GameObject mGoGrpMap;
    private GameObject[] mGosMap;
    /// <summary>
    /// Starting value only. InitInfoMap replaces it with the child count of GrpMap and sizes
    /// mGosMap and mGosMapPrefab from it.
    /// </summary>
    private int MaxMapCount = 10;
    /// <summary>
    /// SetCurrentSmallMapOnCenter clamps its scroll target at -1280 and advances it 128 units for
    /// each dungeon index.
    /// </summary>
    private int MaxSmallMapDistance = 1280; // 小地图最大移动距离
    private int EachSmallMapWidth = 128;
    private Color Color_Had_Occupied = Color.white; // 已通关过的已拥有内容的Color
    private Color Color_Fighting = Color.white; // 正在进行章节的Color
    /// <summary>
    /// Grey tint used for locked chapters. InitMapLock applies it to every map before the data
    /// arrives.
    /// </summary>
    private Color Color_Not_have_Occupied = new Color(0.54901963f, 0.54901963f, 0.54901963f); // 未通关过的已拥有内容的Color

    private GameObject mGoGrpBottom;
    private Text mTextNowProgress;
    private Button mBtnSweep;
    private GameObject mDiamond;
    private Text mTextSweepCount;
    private GameObject mGoSweepRemainTime;
    private Text mTextSweepRemainTime;
    private Button mBtnShop;
    private Button mBtnRank;
    private Button mBtnTeam;

    /// <summary>
    /// Sub map instance for each chapter index. Each slot is null until OnLoadSubMaps stores the
    /// loaded prefab for that chapter.
    /// </summary>
    private GameObject[] mGosMapPrefab;
    /// <summary>
    /// Loaded in the order of shadowRes. SetSubMapImage uses index 0 for the knife above the
    /// current dungeon and indices 1 to 3 for the locked-dungeon silhouettes.
    /// </summary>
    private GameObject[] shadowGoRef;
    private GameObject[] daoGoRef;
    private string[] shadowRes = new string[]
    {
        "GrpKnife",
        "GrpSmall",
        "GrpBoss",
        "GrpBigBoss"
    };

    /// <summary>
    /// Loaded into daoGoRef in this order. Index 0 is the gate shown on the current chapter and
    /// index 1 the unlock effect, matching the slots of mDaoAndSuoGos.
    /// </summary>
    private string[] daoAndSuo = new string[]
    {
        "GrpDao",
        "GrpSuo"
    };

    /// <summary>
    /// Single ranking panel. AttachBossRank re-parents it to the root each time a Boss dungeon is
    /// drawn, and it stays hidden until its rank list arrives.
    /// </summary>
    private GameObject bossRank;
    /// <summary>
    /// Each "Loaded" flag marks that its asset load finished. Each "Show" flag marks that a fill
    /// returned early while waiting, and the load callback uses it to rerun that fill once.
    /// </summary>
    private bool isShadowLoaded = false;
    private bool isShowShadow = false;
    private bool isDaoLoaded = false;
    private bool isShowDao = false;

    /// <summary>
    /// Handle returned by PopupAnimLoading. It stays -1 until a request shows the spinner, and the
    /// reply handlers close the spinner only when the handle is positive.
    /// </summary>
    private int mLoadingAdventureData = -1;

    /// <summary>
    /// Tween state for the sub map. Start and end are X positions of the reference parallax layer,
    /// and the dungeon speed rate turns the layer's travel back into a drag amount.
    /// </summary>
    private float mStartSmallMapX;
    private float mEndSmallMapX;
    private int mSpeedSmallMap = 1000;
    private float mSpeedSmallMapDungeon = 1.0f;
    private bool mIsMoveSmallMap = false;

    /// <summary>
    /// Tween state for the chapter strip, animated by Update at mSpeedBigMap units per second
    /// toward mEndBigMapX.
    /// </summary>
    private RectTransform mRectBigMap;
    private float mStartBigMapX;
    private float mEndBigMapX;
    private int mSpeedBigMap = 1000;
    private bool mIsMoveBigMap = false;

    private GameObject mGoSubMap;
    /// <summary>
    /// Reused instances of the gate (0) and unlock effect (1). They are created on first use and
    /// re-parented to whichever chapter map is current.
    /// </summary>
    private GameObject[] mDaoAndSuoGos = new GameObject[2];
    /// <summary>
    /// Makes the repeating dialogue bubble start only once. It is never cleared in this class, so
    /// later model pages reuse the same repeat.
    /// </summary>
    private bool hasShowModelDialogue;
    private UnityEngine.UI.RawImage rawImgEnemy = null;
    private PlayerActor mShowPlayer = null;
    private GameObject goCamera = null;
    private RenderTexture targetTexture = null;
    /// <summary>
    /// Dungeon whose model is already rendered, which lets ShowEnemyModel skip reloading it. Close
    /// resets it to -1.
    /// </summary>
    private int mCurrentShowDungeonId = -1;
    private GameObject mGoEnemyModel = null;
    private GameObject goDialogue = null;
    private Coroutine showCoroutine;
    /// <summary>
    /// The dialogue bubble appears every diaIntervalTime seconds and stays visible for diaShowTime
    /// seconds.
    /// </summary>
    private float diaIntervalTime = 10f;
    private float diaShowTime = 3f;

    private Button mBtnSubMapArrow;
    /// <summary>
    /// Scratch values for the drag handlers, reused across calls instead of being declared per
    /// call.
    /// </summary>
    private AdventureMapSpeedRate[] mSpeedMaps;
    private RectTransform rt;
    private float deltaX;
    private float deltaY;

    /// <summary>
    /// -1 means strip mode. Any other value is the index of the open chapter in mListAllSceneItem
    /// and mGosMapPrefab.
    /// </summary>
    private int mIndexSelectMap = -1;
    /// <summary>
    /// Lets FillInfoMap scroll the strip to the current chapter only on its first complete pass.
    /// Later refills leave the scroll where the player put it.
    /// </summary>
    private bool mIsFirstFill = true;
    /// <summary>
    /// Lazily loaded button sprites: 0 normal, 1 yellow and 2 grey. Each is loaded on first need in
    /// FillInfoBottom and then reused.
    /// </summary>
    private Sprite[] spriteBtnColor = new Sprite[3];
    private TimeSpan ts;
    /// <summary>
    /// Countdown in seconds between diamond cost refreshes in RefreshDiamondCostView.
    /// </summary>
    private float refreshDiamonInterval = 0.5f;

    private DanmuManager mDanmuManager;

    /// <summary>
    /// In-flight guards so that a second tap or refill cannot send a duplicate rank-list or
    /// rank-reward request before the first reply arrives.
    /// </summary>
    private bool mIsRequestingBossRankList = false;
    private bool mIsRequestingReceiveRankReward = false;

    /// <summary>
    /// Frame counter that throttles RefreshCurrentSweepData to about once every 25 frames while a
    /// sweep runs.
    /// </summary>
    private int currFrame;

    /// <summary>
    /// Factory used by UIManager. The page is auto-disposed unless it is resident, scales in and
    /// out from the centre, and takes its prefab from the adventure asset bundle.
    /// </summary>
    public static UIBasePage Creator()
    {
        UITheWorldOfAdventurePage newPageScript;
        newPageScript = UIManager.Instance.gameObject.AddComponent<UITheWorldOfAdventurePage>();
        newPageScript.PageID = UIPageIDs.PAGE_ID_THE_WORLD_OF_ADVENTURE;
        newPageScript.IsLoadFromResource = false;
        newPageScript.IsAutoDispose = !newPageScript.IsResidentPage;
        newPageScript.IsTop = true;
        newPageScript.PageAnimInType = (int)AnimaState.ScaleToBig_Center_Out;
        newPageScript.PageAnimOutType = (int)AnimaState.ScaleToSmall_Center_Out;
        newPageScript.StrAssetBundle = new string[] { "ui/adventure:AdventureUIPage1" };
        return newPageScript;
    }


    /// <summary>
    /// Drops the data object's BRequesting flag when the connection is lost, so that flag is not
    /// left set for a request that will never be answered.
    /// </summary>
    public override void ConnectionLost(int type)
    {
        base.ConnectionLost(type);

        if (this.mAdventureData != null)
        {
            this.mAdventureData.BRequesting = false;
        }
    }

    /// <summary>
    /// Runs before the UI exists. It captures where the page was opened from and kicks off the
    /// asset loads that FillInfoMap and FillInfoSubMap later wait on.
    /// </summary>
    public override void InitOpenParam()
    {
        base.InitOpenParam();
        if (OpenPara != null)
        {
            if (OpenPara.HasField("fromBattle"))
            {
                mFromBattle = true;
            }
        }

        //本地玩家数据
        mLocalPlayerData = GameMgr.Instance.LocalPlayerInfo;

        if (mLocalPlayerData != null)
        {
            mAdventureData = mLocalPlayerData.TheWorldOfAdventureData;
        }

        // When returning from battle, the chapter list, the selected chapter and its enterable
        // dungeon are taken now, so FillInfoSceneFromBattle can reopen that chapter's sub map
        // right after the first fill.
        if (mFromBattle)
        {
            if (mAdventureData != null)
            {
                mListAllSceneItem = (mAdventureData).GetAdventureSceneItemList();
                mSelectSceneItem = (mAdventureData).CurrentSelectedScene;
                mSelectDungeonItem = (mAdventureData).GetCurrentCanEnterDungeonItem();
            }
        }

        // Each load starts only while its reference is null, so reopening an instance that still
        // holds its assets does not load them again.
        if (shadowGoRef == null)
        {
            ResMgr.Instance.LoadMultiGameObjectAssetRef("ui/adventure", shadowRes, OnLoadShadowAssetCompleted);
        }

        if (daoGoRef == null)
        {
            ResMgr.Instance.LoadMultiGameObjectAssetRef("ui/adventure", daoAndSuo, OnLoadDaoAssetCompleted);
        }


        if (bossRank == null)
        {
            // The BossRank instance arrives asynchronously. AttachBossRank and UpdateBossRank
            // return without effect until it is set.
            ResMgr.Instance.LoadGameObjectAsset("ui/adventure", "BossRank", (go) =>
            {
                bossRank = go;
            });
        }
    }

    /// <summary>
    /// If FillInfoSubMap returned early because these assets were missing, it is rerun here once
    /// they arrive.
    /// </summary>
    private void OnLoadShadowAssetCompleted(GameObject[] goes)
    {
        shadowGoRef = goes;
        isShadowLoaded = true;
        if (isShowShadow) {
            FillInfoSubMap();
            isShowShadow = false;
        }
    }

    /// <summary>
    /// If FillInfoMap returned early because the gate assets were missing, it is rerun here once
    /// they arrive.
    /// </summary>
    private void OnLoadDaoAssetCompleted(GameObject[] goes)
    {
        daoGoRef = goes;
        isDaoLoaded = true;
        if (isShowDao) {
            FillInfoMap();
            isShowDao = false;
        }
    }

    /// <summary>
    /// Builds the page once. Events are registered first, and InitInfoBottom must run before
    /// mBtnSweep is touched because that field is assigned there.
    /// </summary>
    public override void InitializePage()
    {
        base.InitializePage();

        //注册事件
        RegisterEvent();

        //根节点
        mGoRoot = FindElementGo("AdventureUIPage1");

        //顶部菜单栏
        mGoTopMenu = FindElementGo(mGoRoot, "TopMenu");
        // Makes the top menu refresh itself through the base page.
        InitAutoRefreshTopMenu(TopMenu);

        mBtnClose = FindElement<Button>(mGoTopMenu, "BtnBack");
        UIBasePage.RemoveAllButtonListeners(mBtnClose);
        AddButtonEventListener(mBtnClose, OnBtnCloseClick);

        mGoDecoration = FindElementGo(mGoRoot, "Decoration");
        // Decoration is shown only in sub map mode, so it starts hidden in strip mode.
        UIUtility.SetGameObjectActive(mGoDecoration, false);

        //大地图信息
        InitInfoMap();

        //底部栏目
        InitInfoBottom();

        UIUtility.SetGameObjectActive(mBtnSweep.gameObject, true);

        mDanmuManager = FindElement<DanmuManager>("AdventureUIPage1/GrpDanmu");
        if (mDanmuManager != null) {
            mDanmuManager.InitDanmu(this);
        }
    }

    /// <summary>
    /// Finds the chapter strip and resizes it so the horizontal scroll covers every child. For
    /// example, with padding 20, cell width 400, spacing 10 and 10 children, the width is 20 + 410
    /// * 10 = 4120.
    /// </summary>
    private void InitInfoMap()
    {
        mGoGrpMap = FindElementGo(mGoRoot, "Mask/GrpMap");
        if (mGoGrpMap != null) {
            mGridLayoutGroupBigMap = mGoGrpMap.GetComponent<GridLayoutGroup>();
            MaxMapCount = mGoGrpMap.transform.childCount;
            RectTransform rectMap = mGoGrpMap.GetComponent<RectTransform>();
            rectMap.sizeDelta = new Vector2(mGridLayoutGroupBigMap.padding.left + (mGridLayoutGroupBigMap.cellSize.x + mGridLayoutGroupBigMap.spacing.x) * MaxMapCount, rectMap.sizeDelta.y);
        }
        // If GrpMap was not found, both arrays keep the default size of 10.
        mGosMap = new GameObject[MaxMapCount];
        mGosMapPrefab = new GameObject[MaxMapCount];

        InitMapLock();
    }

    /// <summary>
    /// Resets every chapter map to locked: children hidden, lock shown, grey tint. It also rebinds
    /// the click so that OnClickBtnMap receives the map index i.
    /// </summary>
    private void InitMapLock()
    {
        GameObject goLock;
        Button btnMap = null;
        Image imgMap = null;
        for (int i = 0; i < MaxMapCount; i++)
        {
            mGosMap[i] = FindElementGo(mGoGrpMap, "Map" + i);
            goLock = FindElementGo(mGosMap[i], "Lock");
            if (mGosMap[i] != null)
            {
                //重置地图显示
                UIUtility.SetChildVisible(mGosMap[i].transform, false);
                // The lock is shown again here because SetChildVisible on the line above hides
                // every child, the lock included.
                UIUtility.SetGameObjectActive(goLock, true);
                imgMap = mGosMap[i].GetComponent<Image>();
                if (imgMap != null) {
                    imgMap.color = Color_Not_have_Occupied;
                }

                btnMap = mGosMap[i].GetComponent<Button>();
                // Listeners are removed before adding, so repeated calls from FillContent never
                // stack duplicate click handlers.
                UIBasePage.RemoveAllButtonListeners(btnMap);
                AddButtonEventListener(btnMap, OnClickBtnMap, i);
            }
        }
    }

    /// <summary>
    /// Finds the bottom-bar widgets and binds the sweep, shop, rank and team buttons, removing old
    /// listeners first.
    /// </summary>
    private void InitInfoBottom()
    {
        mGoGrpBottom = FindElementGo(mGoRoot, "GrpBottom");
        mTextNowProgress = FindElement<Text>(mGoGrpBottom, "Now");

        mTextSweepCount = FindElement<Text>(mGoGrpBottom, "BtnSweep/Text");
        mGoSweepRemainTime = FindElementGo(mGoGrpBottom, "Time");
        mTextSweepRemainTime = FindElement<Text>(mGoGrpBottom, "Time/Text");

        mBtnSweep = FindElement<Button>(mGoGrpBottom, "BtnSweep");
        UIBasePage.RemoveAllButtonListeners(mBtnSweep);
        AddButtonEventListener(mBtnSweep, OnClickBtnSweep);

        mDiamond = mBtnSweep.transform.Find("Diamond").gameObject;

        mBtnShop = FindElement<Button>(mGoGrpBottom, "BtnShop");
        UIBasePage.RemoveAllButtonListeners(mBtnShop);
        AddButtonEventListener(mBtnShop, OnClickBtnShop);

        mBtnRank = FindElement<Button>(mGoGrpBottom, "BtnRank");
        UIBasePage.RemoveAllButtonListeners(mBtnRank);
        AddButtonEventListener(mBtnRank, OnClickBtnRank);

        mBtnTeam = FindElement<Button>(mGoGrpBottom, "BtnTeam");
        UIBasePage.RemoveAllButtonListeners(mBtnTeam);
        AddButtonEventListener(mBtnTeam, OnClickBtnTeam);
    }

    /// <summary>
    /// Runs on every open. It resets the strip to locked, requests the chapter list, fills from
    /// whatever the data object already holds, and then refills again when OnGetSceneList fires.
    /// </summary>
    public override void FillContent()
    {
        base.FillContent();

        // 防止第一次进入时，地图被锁住
        InitMapLock();

        // A return of 0 is treated as "request sent", so the spinner is shown and later closed by
        // OnGetSceneList.
        if (mAdventureData.RequestSceneList() == 0)
        {//发送协议，获取全部章节数据
            mLoadingAdventureData = UIManager.Instance.PopupAnimLoading();
        }

        //从网络数据请求回来的章节列表
        if (mAdventureData.hasGetSceneList)
        {
            mListAllSceneItem = mAdventureData.GetAdventureSceneItemList();
            mNextDungeonItem = mAdventureData.GetCurrentCanEnterDungeonItem();
            mCurrentSceneItem = mAdventureData.GetCurrentCanEnterSceneItem();
            mProgressSceneItem = mAdventureData.GetCurrentProgressSceneItem();
            mProgressDungeonItem = mAdventureData.GetCurrentProgressDungeonItem();
        }

        //扫荡列表
        if (mAdventureData.GetSweepStatus() == TheWorldOfAdventureData.SweepStatus.Sweeping)
        {
            mCurrentSweepRewardDic = mAdventureData.GetCurrentSweepRewardDic();
        }

        Show();

        //顶部菜单栏
        FillMenu(mGoTopMenu);

        //填充章节信息
        FillInfoPage();

        //如果是从战斗界面跳转过来
        FillInfoSceneFromBattle();

        UICommonUtils.Instance.ShowBattleFailedToOtherPage(0f);
    }
    
    /// <summary>
    /// Red points are attached after a 0.5 s delay through ShowRedPoint.
    /// </summary>
    private void CheckRedPoint()
    {
        StartCoroutine(ShowRedPoint());
    }

    /// <summary>
    /// Adds the sweep-reward red point to the sweep button and a box red point to each chapter map,
    /// keyed by that chapter's scene id. Maps with no GameObject are skipped.
    /// </summary>
    private IEnumerator ShowRedPoint()
    {
        yield return new WaitForSeconds(0.5f);
        
        RedPointMgr.Instance.AddRedPoint(mBtnSweep.gameObject, ERedPointIDs.EID_ADVENTURE_SWEEP_REWARD);

        if (mGosMap != null && mListAllSceneItem != null)
        {
            for (int i = 0; i < mListAllSceneItem.Count; i++)
            {
                if (mGosMap[i] == null)
                {
                    continue;
                }

                RedPointMgr.Instance.AddRedPoint(mGosMap[i], mGosMap[i].GetComponent<RectTransform>(), ERedPointIDs.EID_ADVENTURE_SCENE_BOX, mListAllSceneItem[i].SceneItem.Id);
            }
        }
    }

    /// <summary>
    /// Reopens the chapter the player fought in, but only when the page came from battle and that
    /// chapter still has unpassed dungeons. Otherwise the page stays in strip mode with
    /// mIndexSelectMap at -1.
    /// </summary>
    private void FillInfoSceneFromBattle()
    {
        if (!mFromBattle)
        {
            return;
        }

        if (mSelectSceneItem == null || mListAllSceneItem == null)
        {
            mIndexSelectMap = -1;
            return;
        }

        if (mSelectSceneItem.IsAllDungeonPassed(EnumInfo.DungeonOpenStatus.Passed))
        {
            mIndexSelectMap = -1;
            return;
        }

        // The chapter is matched by scene id rather than by reference, and its list index then
        // selects both the map and the sub map slot.
        for (int i = 0; i < mListAllSceneItem.Count; i++)
        {
            if (mListAllSceneItem[i].SceneItem.Id == mSelectSceneItem.SceneItem.Id)
            {
                mIndexSelectMap = i;
                OpenSubMap(i);
                break;
            }
        }
    }

    public override void Show()
    {
        base.Show();
    }

    /// <summary>
    /// Tears the page down once, since the IsDisposed check makes a second call do nothing. Events
    /// are unregistered first so no handler runs against the fields nulled below.
    /// </summary>
    public override void Dispose()
    {
        if (IsDisposed)
        {
            return;
        }

        UnregisterEvent();

        // Only the dictionary is dropped here. The slot GameObjects themselves are destroyed
        // through DestroyRewardGosAndDic or OnBuySweep.
        if (mCurrentSweepRewardGosDic != null)
        {
            mCurrentSweepRewardGosDic.Clear();
            mCurrentSweepRewardGosDic = null;
        }

        //基础界面UI的根节点
        mGridLayoutGroupBigMap = null;
        mGoRoot = null;
        mGoTopMenu = null;
        mBtnClose = null;
        mGoDecoration = null;
        mGoGrpMap = null;
        mGoGrpBottom = null;
        mTextNowProgress = null;
        mBtnSweep = null;
        mDiamond = null;
        mTextSweepCount = null;
        mGoSweepRemainTime = null;
        mTextSweepRemainTime = null;
        mBtnShop = null;
        mBtnRank = null;
        mBtnTeam = null;
        mGosMap = null;
        mGosMapPrefab = null;
        shadowGoRef = null;
        daoGoRef = null;
        shadowRes = null;
        daoAndSuo = null;
        mRectBigMap = null;
        mGoSubMap = null;
        rawImgEnemy = null;
        goCamera = null;
        targetTexture = null;
        mGoEnemyModel = null;
        goDialogue = null;
        showCoroutine = null;
        mBtnSubMapArrow = null;
        rt = null;
        mDaoAndSuoGos = null;
        spriteBtnColor = null;
        mSpeedMaps = null;
        //页面数据
        mLocalPlayerData = null;
        mAdventureData = null;
        mListAllSceneItem = null;
        mCurrentSceneItem = null;
        mNextDungeonItem = null;
        mProgressSceneItem = null;
        mProgressDungeonItem = null;
        mSelectSceneItem = null;
        mSelectDungeonItem = null;
        mShowPlayer = null;

        //标志
        mIsOpenNewScene = false;

        base.Dispose();
    }

    /// <summary>
    /// Refreshes the bottom bar and then the strip, which also hides any open sub map through
    /// HideInfoSubMap.
    /// </summary>
    private void FillInfoPage()
    {
        FillInfoBottom();
        FillInfoMap();
    }

    /// <summary>
    /// 使地图内容重新定位
    /// </summary>
    /// <param name="currentSceneIndex">当前后台章节数据的索引</param>
    [NoToLua]
    void SetCurrentBigMapOnCenter(int currentSceneIndex)
    {
        if (mGoGrpMap == null || mGridLayoutGroupBigMap == null)
        {
            return;
        }

        mRectBigMap = mGoGrpMap.GetComponent<RectTransform>();
        Vector2 vec = mRectBigMap.anchoredPosition;
        mStartBigMapX = vec.x;

        float mapCellSpace = (mGridLayoutGroupBigMap.cellSize.x + mGridLayoutGroupBigMap.spacing.x);
        // Chapters within the first half screen need no scroll, so the target is the left edge.
        if (-mapCellSpace * currentSceneIndex > -(UIManager.SCREEN_WIDTH / 2))
        {
            mEndBigMapX = 0;
        }
        else
        {
            mEndBigMapX = -(currentSceneIndex - 1) * mapCellSpace;
            // Clamps the target so the strip's right edge never scrolls past the screen's right
            // edge.
            if (mEndBigMapX < (UIManager.SCREEN_WIDTH - mGridLayoutGroupBigMap.transform.GetComponent<RectTransform>().rect.width))
            {
                mEndBigMapX = UIManager.SCREEN_WIDTH - mGridLayoutGroupBigMap.transform.GetComponent<RectTransform>().rect.width;
            }
        }   

        // The tween is armed only when there is a distance to cover.
        if (mStartBigMapX != mEndBigMapX)
        {
            mIsMoveBigMap = true;
        }
    }

    /// <summary>
    /// 使地图内容重新定位
    /// </summary>
    /// <param name="currentDungeonIndex">当前后台副本数据的索引(00-04)</param>
    [NoToLua]
    void SetCurrentSmallMapOnCenter(int currentDungeonIndex)
    {
        if (mSelectSceneItem == null || currentDungeonIndex < 0 || currentDungeonIndex > mSelectSceneItem.AdventureDungeonItems.Count)
        {
            return;
        }

        // Assumes a chapter is open. mIndexSelectMap indexes the loaded sub map whose layers are
        // read.
        if (mGosMapPrefab[mIndexSelectMap] == null) {
            return;
        }

        AdventureMapSpeedRate[] speedRate = mGosMapPrefab[mIndexSelectMap].transform.GetComponentsInChildren<AdventureMapSpeedRate>();

        if (speedRate == null) {
            return;
        }

        foreach (AdventureMapSpeedRate rate in speedRate) {
            if (!rate.IsCirculation) {
                mStartSmallMapX = rate.GetComponent<RectTransform>().anchoredPosition.x;
                mSpeedSmallMapDungeon = rate.SpeedRate;
                //关卡的X值一般以150为单位增加,由于关卡02、03的坐标一样需要特殊处理
                if (currentDungeonIndex < 3)
                {
                    // Indices 0 to 2 need no scroll. Index 3 gives -150, and index 4 gives -150 -
                    // 2 * 128 = -406. From index 5 the base is -450, so index 6 gives -450 - 4 *
                    // 128 = -962, and index 9 would give -1346, which is clamped to -1280.
                    mEndSmallMapX = 0;
                }
                else if (currentDungeonIndex == 3)
                {
                    mEndSmallMapX = -150;
                }
                else
                {
                    if (currentDungeonIndex < 5)
                    {
                        mEndSmallMapX = -150 - (currentDungeonIndex - 2) * EachSmallMapWidth;
                    }
                    else
                    {
                        mEndSmallMapX = -450 - (currentDungeonIndex - 2) * EachSmallMapWidth;
                    }

                    if (mEndSmallMapX < -MaxSmallMapDistance)
                    {
                        mEndSmallMapX = -MaxSmallMapDistance;
                    }
                }
                break;
            }
        }

        // If no non-circulating layer was found, start and end keep their previous values and the
        // tween is armed only if those differ.
        if (mStartSmallMapX != mEndSmallMapX)
        {
            mIsMoveSmallMap = true;
        }
    }

    /// <summary>
    /// 显示>>>副本名字XXX开启<<<界面
    /// </summary>
    private IEnumerator ShowScenePassedUI(GameObject go)
    {
        if (go == null)
        {
            yield break;
        }

        go.SetActive(false);
        go.transform.SetParent(mGoRoot.transform);
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = new Vector3(0f, 0f, 0f);
        go.SetActive(true);
        UnityEngine.Object.Destroy(go, 1.5f);
        yield return new WaitForSeconds(1.5f);
    }

    /// <summary>
    /// 显示开始扫荡章节界面
    /// </summary>
    private IEnumerator ShowStartSweepUI(GameObject go)
    {
        if (go == null)
        {
            yield break;
        }

        Text tipText = go.transform.Find("ImgFrame/Text").GetComponent<Text>();
        Text sweepCount = go.transform.Find("ImgFrame/Times").GetComponent<Text>();

        go.SetActive(false);
        go.transform.SetParent(mGoRoot.transform);
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = new Vector3(0f, 0f, 0f);
        UIUtility.FillText(tipText.transform, string.Empty, string.Format(KeywordsMgr.T("MSG_SWEEP_DUNGEONS_NUMBER"), mAdventureData.GetSweepDungeonTotalCount()), true);
        sweepCount.gameObject.SetActive(false);
        go.SetActive(true);
        UnityEngine.Object.Destroy(go, 1.5f);
        yield return new WaitForSeconds(1.5f);
    }

    /// <summary>
    /// Redraws the chapter strip. Each chapter is shown as passed (white, unlocked), current
    /// (fighting colour, unlocked, with gate) or not yet reached (grey, locked). The pass stops
    /// early when the list is empty, or when the gate assets are still loading, in which case
    /// OnLoadDaoAssetCompleted reruns it.
    /// </summary>
    private void FillInfoMap()
    {
        // 1.隐藏全部的二级地图，因为在章节地图模式下不需要显示二级地图
        HideInfoSubMap();

        // 2.标题
        FillInfoTitle();

        // 3.显示章节全地图
        if (mGoGrpMap != null)
        {
            mGoGrpMap.SetActive(true);
        }

        if (mListAllSceneItem == null || mListAllSceneItem.Count == 0)
        {
            return;
        }

        if (!isDaoLoaded) {
            isShowDao = true;
            return;
        }

        int i = 0;
        GameObject goLock; // 锁
        GameObject goFinish; // 完
        GameObject goBox; // 宝箱
        Image imgMap; // 背景地图图片
        foreach (AdventureSceneItem item in mListAllSceneItem)
        {
            if (mGosMap[i] == null) {
                //不清楚代码中，是不是有确保章节地图按钮是否已经创建完毕，如果没有创建完成则会报错，这里简单处理为，如果地图地址没有创建完毕，则跳过当前流程
                continue;
            }

            imgMap = mGosMap[i].GetComponent<Image>();
            goLock = FindElementGo(mGosMap[i], "Lock");
            goFinish = FindElementGo(mGosMap[i], "Finish");
            goBox = FindElementGo(mGosMap[i], "BtnBox");
            // A chapter counts as passed only when every one of its dungeons has the Passed
            // status.
            if (item.IsAllDungeonPassed(EnumInfo.DungeonOpenStatus.Passed))
            {//已通关的已拥有内容
                if (imgMap != null) {
                    imgMap.color = Color_Had_Occupied;
                }
                UIUtility.SetGameObjectActive(goLock, false);

                //显示已完成，隐藏宝箱
                if (item.BoxDataList.Count > 0 && item.BoxDataList[0].State == 2)
                {//已经领取过宝箱了
                    UIUtility.SetGameObjectActive(goFinish, true);
                }
                else
                {
                    UIUtility.SetGameObjectActive(goFinish, false);
                }

                FillInfoSceneBox(mGosMap[i], true, item);
            }
            else if (mCurrentSceneItem != null && mCurrentSceneItem.SceneItem.Id == item.SceneItem.Id)
            {//未通关过的已拥有内容
                if (imgMap != null) {
                    imgMap.color = Color_Fighting;
                }

                UIUtility.SetGameObjectActive(goLock, false);
                UIUtility.SetGameObjectActive(goFinish, false);

                FillInfoSceneBox(mGosMap[i], true, item);

                ShowNewSceneArea();

                // The strip is centred only on the first full fill, so later refills caused by
                // server events do not yank the scroll position.
                if (mIsFirstFill)
                {
                    SetCurrentBigMapOnCenter(i);
                }

                // Started as a coroutine, but it only yields when it hands over to ShowAnimation,
                // so the gate is placed in the same frame.
                StartCoroutine(ShowDaoAndSuo(mGosMap[i], mCurrentSceneItem));
            }
            else
            {//未拥有的部分
                if (imgMap != null) {
                    imgMap.color = Color_Not_have_Occupied;
                }

                UIUtility.SetGameObjectActive(goLock, true);
                UIUtility.SetGameObjectActive(goFinish, false);

                FillInfoSceneBox(mGosMap[i], false, item);
            }
            ++i;
        }

        // These steps run only when the loop was reached, so mIsFirstFill stays true after an
        // early return.
        CheckRedPoint();
        FillChampions();
        mIsFirstFill = false;
    }

    /// <summary>
    /// Asks the server for the top-ranked player of each dungeon and marks every chapter map with
    /// one.
    /// </summary>
    private void FillChampions()
    {
        ProtocolProxy.Request<ProtoGetAdventureRankNumOne>("get_adventure_rank_num_one", new object[0], new ResponseCallBack<ProtoGetAdventureRankNumOne>((response) =>
        {
            if (response.Result == 0)
            {
                var championList = response.champion_list;
                for (int i = 0; i < mListAllSceneItem.Count; i++)
                {
                    var itemInfo = mListAllSceneItem[i];

                    GameObject mapGo = mGosMap[i];
                    if (mapGo == null)
                    {
                        continue;
                    }

                    for (int j = 0; j < championList.Length; j++)
                    {
                        // A champion belongs to a chapter when its dungeon id divided by 100
                        // equals the scene id. For example, dungeon 1203 maps to scene 12. Several
                        // matches for one chapter all write to the same AdventureChampion node, so
                        // the last match stays on screen.
                        if (championList[j].dungeon_id / 100 == itemInfo.SceneItem.Id)
                        {
                            FillMapChampion(mapGo, championList[j]);
                        }
                    }
                }
            }
        }), false);
    }

    /// <summary>
    /// Shows one champion's name and head on a chapter map. A chapter map with no AdventureChampion
    /// node gets a clone of the one under Map0.
    /// </summary>
    private void FillMapChampion(GameObject mapGo, ProtoGetAdventureRankNumOne_champion_list info)
    {
        // A champion without a nickname or with head id 0 is not drawn. The AdventureChampion path
        // under the page's own transform is hidden instead.
        if (string.IsNullOrEmpty(info.nickname) || info.head_id == 0)
        {
            UIUtility.SetVisible(this.gameObject.transform, "AdventureChampion", false);
            return;
        }

        GameObject champGo = FindElementGo(mapGo, "AdventureChampion");
        if (champGo == null)
        {
            GameObject templateChampGo = FindElementGo(mGoRoot, "Mask/GrpMap/Map0/AdventureChampion");
            if (templateChampGo != null)
            {
                champGo = GameObject.Instantiate(templateChampGo) as GameObject;
                champGo.name = templateChampGo.name;
                champGo.transform.SetParent(mapGo.transform);
                champGo.transform.localScale = Vector3.one;
                champGo.transform.localPosition = Vector3.zero;
            }
        }

        if (champGo != null)
        {
            UIUtility.FillText(champGo.transform, "Champion/LblName", info.nickname, true);

            UIUtility.FillImage(champGo.transform, "Champion/ImageHead", PortraitData.Instance.LoadIcon(info.head_id), true);

            champGo.SetActive(true);

            // Tapping the head fetches that player's run digest by cid and dungeon id. The
            // champion page opens only when the reply has exactly two entries and the first one is
            // 0.
            SetButtonEventListener(this.FindElement<Button>(champGo, "Champion/ImageHead"), () =>
            {
                ProtocolProxy.RequestCommon("get_digest_of_adventure_user", new int[] { info.cid, info.dungeon_id }, (response) =>
                {
                    if (response.Count == 2 && response[0].i == 0)
                    {
                        var jo = new JSONObject();
                        jo.AddField("data", response);
                        UIManager.Instance.OpenOverlapPage((int)UIPageData.UIPageID.PAGE_BOSS_CHAMPION_END, jo);
                    }
                }, true);
            });
        }
    }

    /// <summary>
    /// 显示开启新章节的通知
    /// </summary>
    private void ShowNewSceneArea()
    {
        if (!mCurrentSceneItem.IsFightFirstDungeon()) {
            return;
        }

        if (!mFromBattle)
        {
            return;
        }

        if (!mIsOpenNewScene)
        {
            return;
        }
        
        mIsOpenNewScene = false;

        ResMgr.Instance.LoadGameObjectAsset("ui/adventure", "AdventurePassUIPage", (go) => {
            StartCoroutine(ShowScenePassedUI(go));
        });
    }

    /// <summary>
    /// 显示闸门和独行道路
    /// </summary>
    /// <param name="parent">父物体</param>
    /// <param name="sceneItem">章节数据对象</param>
    private IEnumerator ShowDaoAndSuo(GameObject parent, AdventureSceneItem sceneItem)
    {
        if (parent == null || sceneItem == null || daoGoRef == null)
        {
            yield break;
        }

        // Inactive maps are skipped, because a coroutine started from them could not play.
        if (!parent.activeInHierarchy)
        {
            yield break;
        }

        if (sceneItem.IsFightFirstDungeon() && mFromBattle)
        {
            StartCoroutine(ShowAnimation(parent));
        }
        else
        {
            UIBasePage.DisActiveGo(mDaoAndSuoGos[1]);

            if (mDaoAndSuoGos[0] == null)
            {
                mDaoAndSuoGos[0] = Instantiate<GameObject>(daoGoRef[0]);
            }
            GameObject dao = mDaoAndSuoGos[0];

            if (dao != null)
            {
                dao.name = "GrpDao";
                dao.transform.SetParent(parent.transform);
                dao.SetActive(true);
                dao.transform.localPosition = Vector3.zero;
                dao.transform.localScale = Vector3.one;

                Spine.Unity.SkeletonAnimation daoSa = FindElement<Spine.Unity.SkeletonAnimation>(dao, "Dao");
                if (daoSa != null)
                {
                    // One above the page's sorting order, so the Spine skeleton draws over the
                    // page canvas.
                    daoSa.sortOrder = SortingOrder + 1;
                    daoSa.AnimationName = "idle";
                }
            }
        }
    }

    /// <summary>
    /// Unlock sequence on the chapter map. The lock effect plays for 1 s, NewArea shows for 1.5 s,
    /// and then the gate plays "cha" for 2 s before settling on "idle", about 4.5 s in all. Both
    /// gate assets must have loaded, which is why the length 2 is checked.
    /// </summary>
    private IEnumerator ShowAnimation(GameObject go)
    {
        if (go == null || daoGoRef == null || daoGoRef.Length != 2)
        {
            yield break;
        }

        if (mDaoAndSuoGos[0] == null)
        {
            mDaoAndSuoGos[0] = Instantiate<GameObject>(daoGoRef[0]);
        }

        if (mDaoAndSuoGos[1] == null)
        {
            mDaoAndSuoGos[1] = Instantiate<GameObject>(daoGoRef[1]);
        }

        GameObject dao = mDaoAndSuoGos[0];
        GameObject suo = mDaoAndSuoGos[1];
        // NewArea is expected under every chapter map. The sequence shows it only briefly between
        // the lock and gate animations.
        GameObject newArea = go.transform.Find("NewArea").gameObject;

        Spine.Unity.SkeletonAnimation sa = null;

        if (suo != null)
        {
            suo.name = "GrpSuo";
            suo.transform.SetParent(go.transform);
            suo.SetActive(true);
            suo.transform.localPosition = Vector3.zero;
            suo.transform.localScale = Vector3.one;

            sa = FindElement<Spine.Unity.SkeletonAnimation>(suo, "Suo");
            if (sa != null)
            {
                sa.sortOrder = SortingOrder + 1;
                sa.AnimationName = "animation";
            }

            yield return new WaitForSeconds(1f);
        }

        if (newArea != null)
        {
            newArea.SetActive(true);
            yield return new WaitForSeconds(1.5f);
            newArea.SetActive(false);
        }

        if (dao != null)
        {
            dao.name = "GrpDao";
            dao.transform.SetParent(go.transform);
            dao.SetActive(true);
            dao.transform.localPosition = Vector3.zero;
            dao.transform.localScale = Vector3.one;


            sa = FindElement<Spine.Unity.SkeletonAnimation>(dao, "Dao");
            if (sa != null)
            {
                sa.sortOrder = SortingOrder + 1;
                sa.AnimationName = "cha";
                yield return new WaitForSeconds(2f);
                sa.AnimationName = "idle";
            }
        }
    }

    /// <summary>
    /// Restores strip mode. Decoration is hidden, the sweep button is shown, every loaded sub map
    /// and the rank panel are hidden. Nothing happens before InitInfoMap has created the sub map
    /// array.
    /// </summary>
    private void HideInfoSubMap()
    {
        if (mGosMapPrefab == null || mGosMapPrefab.Length == 0)
        {
            return;
        }

        UIUtility.SetGameObjectActive(mGoDecoration, false);
        UIUtility.SetGameObjectActive(mBtnSweep.gameObject, true);

        foreach (GameObject go in mGosMapPrefab)
        {
            if (go != null)
            {
                go.SetActive(false);
            }
        }

        if (bossRank != null)
        {
            bossRank.SetActive(false);
        }
    }

    /// <summary>
    /// Writes the top title, which is the generic adventure title in strip mode or the selected
    /// chapter's name in sub map mode. An index past the list leaves the title unchanged.
    /// </summary>
    private void FillInfoTitle()
    {
        if (mGoTopMenu == null)
        {
            return;
        }

        if (mListAllSceneItem == null)
        {
            return;
        }

        if (mListAllSceneItem.Count <= mIndexSelectMap)
        {
            return;
        }

        if (mIndexSelectMap == -1)
        {
            UIUtility.FillText(mGoTopMenu.transform, "ImgFlag/Title", KeywordsMgr.T("ADVENTURE_TITLE"), true);
        }
        else
        {
            UIUtility.FillText(mGoTopMenu.transform, "ImgFlag/Title", mListAllSceneItem[mIndexSelectMap].SceneItem.Name, true);
        }
    }

    /// <summary>
    /// Switches to sub map mode for mIndexSelectMap. It sets the title, shows Decoration, hides the
    /// sweep button, fills the sub map and bottom bar, scrolls to the next dungeon, and starts the
    /// danmu of the chapter's first Boss dungeon.
    /// </summary>
    private void ShowInfoSubMap()
    {
        if (mGosMapPrefab == null)
        {
            return;
        }
        // The array length must still match MaxMapCount, which InitInfoMap set for both together.
        if (mGosMapPrefab.Length != MaxMapCount)
        {
            return;
        }

        if (mIndexSelectMap == -1)
        {
            return;
        }

        FillInfoTitle();

        UIUtility.SetGameObjectActive(mGoDecoration, true);
        UIUtility.SetGameObjectActive(mBtnSweep.gameObject, false);

        FillInfoSubMap();
        FillInfoBottom();

        FillInfoDungeonFromBattle();

        if (mDanmuManager != null)
        {
            foreach (var item in mListAllSceneItem[mIndexSelectMap].AdventureDungeonItems)
            {
                if (item.DungeonItem.DungeonType == EnumInfo.DungeonMonsterType.Boss)
                {
                    mDanmuManager.StartDanmu(item.DungeonItem.Id);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// 如果是从战斗界面回来
    /// </summary>
    private void FillInfoDungeonFromBattle()
    {
        if (mSelectSceneItem == null)
        {
            return;
        }

        // 1.当前可以挑战/正在挑战的副本
        AdventureDungeonItem currentChallengingDungeon = mAdventureData.GetCurrentProgressDungeonItem();
        // 2.如果当前挑战/正在挑战的副本与上次选中的章节地图不在同一个章节上的话，不做处理
        if (currentChallengingDungeon == null || mSelectSceneItem.SceneItem.Id != currentChallengingDungeon.DungeonItem.ScreenId)
        {
            return; // 以下的逻辑检查是为了解决玩家在挑战中途没有打完就离开章节的问题(而这流程可以略过)
        }

        DungeonItem currentDungeon = null;
        if (currentChallengingDungeon != null)
        {
            // The next dungeon is found through TranscriptTool by scene id and dungeon id. Its
            // index within the selected chapter is then the scroll index.
            currentDungeon = TranscriptTool.Instance.GetNextDungeonItem(currentChallengingDungeon.DungeonItem.ScreenId, currentChallengingDungeon.DungeonItem.Id);
        }
        if (currentDungeon == null) // 没有后续副本了就说明刚打完最后一关
        {
            return;
        }

        for (int i = 0; i < mSelectSceneItem.AdventureDungeonItems.Count; i++)
        {
            if (mSelectSceneItem.AdventureDungeonItems[i].DungeonItem.Id == currentDungeon.Id)
            {
                SetCurrentSmallMapOnCenter(i);
                break;
            }
        }
    }

    /// <summary>
    /// Draws the chapter box on a strip map. Once sceneItem is present, the box list decides
    /// visibility and overrides isShow, which therefore only stands when sceneItem is null.
    /// </summary>
    private void FillInfoSceneBox(GameObject go, bool isShow, AdventureSceneItem sceneItem)
    {
        if (go == null)
        {
            return;
        }

        Button btnBox = this.FindElement<Button>(go, "BtnBox");
        UIUtility.SetGameObjectActive(btnBox.gameObject, isShow);

        if (sceneItem == null)
        {
            return;
        }

        if (btnBox != null)
        {
            if (sceneItem.BoxDataList != null && sceneItem.BoxDataList.Count > 0)
            {
                UIUtility.SetGameObjectActive(btnBox.gameObject, true);
                UIUtility.SetChildVisible(btnBox.transform, false);
                UIUtility.SetGameObjectActive(FindElementGo(btnBox.gameObject, "Image"), true);

                // State 0, or state 1 while the chapter is not fully passed, shows the closed box.
                // State 1 after a full pass shows the ready box, and state 2 hides the button.
                // OnClickBtnPassedSceneBox uses the same rule for the tap.
                if (sceneItem.BoxDataList[0].State == 0 || (sceneItem.BoxDataList[0].State == 1 && (!sceneItem.IsAllDungeonPassed(EnumInfo.DungeonOpenStatus.Passed))))
                {
                    UIUtility.SetGameObjectActive(FindElementGo(btnBox.gameObject, "ImgBox0"), true);
                }
                else if (sceneItem.BoxDataList[0].State == 1)
                {
                    UIUtility.SetGameObjectActive(FindElementGo(btnBox.gameObject, "ImgBox1"), true);
                }
                else if (sceneItem.BoxDataList[0].State == 2)
                {
                    UIUtility.SetGameObjectActive(btnBox.gameObject, false);
                }
            }
            else
            {
                UIUtility.SetGameObjectActive(btnBox.gameObject, false);
            }
            RemoveAllButtonListeners(btnBox);
            // The tap passes the scene id, not the list index, so it still works if the list is
            // rebuilt.
            AddButtonEventListener(btnBox, OnClickBtnPassedSceneBox, sceneItem.SceneItem.Id);
        }
    }

    /// <summary>
    /// Draws the open chapter's sub map. Only the selected sub map instance stays active, and then
    /// each dungeon node "Dun" + i is filled from dungeon i. It returns early when the sub map is
    /// still loading or the shadow assets are missing, and in the second case
    /// OnLoadShadowAssetCompleted reruns it.
    /// </summary>
    private void FillInfoSubMap()
    {
        if (mListAllSceneItem == null)
        {
            return;
        }

        if (mListAllSceneItem.Count <= mIndexSelectMap)
        {
            return;
        }

        GameObject mSubMapGo = null;
        // 1.显示mIndexSelectMap指向的章节二级地图，其余全部隐藏
        for (int i = 0; i < mGosMapPrefab.Length; i++)
        {
            // With mIndexSelectMap at -1 no slot matches, so every sub map is hidden and the
            // method returns below.
            if (i == mIndexSelectMap && mGosMapPrefab[i]!=null)
            {
                UIUtility.SetGameObjectActive(mGosMapPrefab[i], true);
                mSubMapGo = mGosMapPrefab[i];
            }
            else
            {
                UIUtility.SetGameObjectActive(mGosMapPrefab[i], false);
            }
        }
        if (mSubMapGo == null)
        {
            return;
        }
        // 2.更新显示mIndexSelectMap指向的章节二级地图的内容
        AdventureSceneItem sceneItem = mListAllSceneItem[mIndexSelectMap];
        if (sceneItem == null)
        {
            return;
        }

        if (!isShadowLoaded) {
            isShowShadow = true;
            return;
        }

        // The strip is hidden only once drawing can actually proceed.
        if (mGoGrpMap != null) {
            mGoGrpMap.SetActive(false);
        }

        Button btnSubMap = null;
        for (int i = 0; i < sceneItem.AdventureDungeonItems.Count; i++)
        {
            mGoSubMap = UIUtility.FindChildByName(mSubMapGo, "Dun" + i);
            if (mGoSubMap != null)
            {
                //第一步：刷新二级地图地址信息
                SetSubMapImage(mGoSubMap, sceneItem.AdventureDungeonItems[i]);

                if (sceneItem.AdventureDungeonItems[i].BoxData != null)
                {//显示箱子，右上角的对勾，以及on点击箱子里二级地图
                    UIUtility.SetVisible(mGoSubMap.transform, "BtnBox", true);
                    UIUtility.SetChildVisible(mGoSubMap.transform.Find("BtnBox"), false);
                    // Box state 0 shows the closed box, 1 the ready box and 2 the opened box.
                    if (sceneItem.AdventureDungeonItems[i].BoxData.State == 0)
                    {
                        UIUtility.SetGameObjectActive(FindElementGo(mGoSubMap, "BtnBox/ImgBox0"), true);
                    }
                    else if (sceneItem.AdventureDungeonItems[i].BoxData.State == 1)
                    {
                        UIUtility.SetGameObjectActive(FindElementGo(mGoSubMap, "BtnBox/ImgBox1"), true);
                        // A ready box is claimed automatically as soon as the sub map is drawn,
                        // through the same handler a tap would use.
                        OnClickBtnPassedDungeonBox(i);
                    }
                    else if (sceneItem.AdventureDungeonItems[i].BoxData.State == 2)
                    {
                        UIUtility.SetGameObjectActive(FindElementGo(mGoSubMap, "BtnBox/ImgBox2"), true);
                    }
                    UIBasePage.RemoveAllButtonListeners(FindElement<Button>(mGoSubMap, "BtnBox"));
                    AddButtonEventListener(FindElement<Button>(mGoSubMap, "BtnBox"), OnClickBtnPassedDungeonBox, i);
                }
                else
                {
                    UIUtility.SetVisible(mGoSubMap.transform, "BtnBox", false);
                }

                //对二级地图添加Click监听
                btnSubMap = mGoSubMap.GetComponent<Button>();
                UIBasePage.RemoveAllButtonListeners(btnSubMap);
                AddButtonEventListener(btnSubMap, OnClickSubMap, i);

                // Boss dungeons get the ranking panel and a fresh rank request each time the sub
                // map is drawn.
                if (sceneItem.AdventureDungeonItems[i].DungeonItem.DungeonType == EnumInfo.DungeonMonsterType.Boss) {
                    AttachBossRank(mGoSubMap);
                    UpdateBossRank(sceneItem.AdventureDungeonItems[i]);
                }
            }
        }
    }

    /// <summary>
    /// Re-parents the rank panel to the root and stretches it over the whole page. It keeps the
    /// panel hidden until UpdateBossRank has data, and resets its slide-out background to the
    /// hidden position. subMapGo is only checked for null.
    /// </summary>
    private void AttachBossRank(GameObject subMapGo) {
        if (bossRank == null || subMapGo == null) {
            return;
        }

        bossRank.transform.SetParent(mGoRoot.transform);
        bossRank.transform.localScale = Vector3.one;
        (bossRank.transform as RectTransform).anchoredPosition3D = Vector3.zero;
        (bossRank.transform as RectTransform).offsetMin = Vector2.zero;
        (bossRank.transform as RectTransform).offsetMax = Vector2.zero;
        bossRank.SetActive(false);

        var tr = bossRank.transform.Find("BG");
        if (tr != null) {
            var clickHideSide = tr.gameObject.GetComponent<ClickHideSide>();
            if (clickHideSide != null) {
                clickHideSide.IsShow = false;
                ((RectTransform)clickHideSide.transform).anchoredPosition = clickHideSide.HidePos;
            }
        }
    }

    /// <summary>
    /// Requests the top times for a Boss dungeon and fills up to three rows, RankItem1 to
    /// RankItem3. The box next to the panel is drawn from the reply's status, and an empty rank
    /// list keeps the panel hidden.
    /// </summary>
    private void UpdateBossRank(AdventureDungeonItem item) {
        if (bossRank == null) {
            return;
        }

        if (mIsRequestingBossRankList) {
            return;
        }

        mIsRequestingBossRankList = true;
        ProtocolProxy.Request<ProtoGetAdventureRankList>("get_adventure_dungeon_rank_list", new int[] { item.DungeonItem.Id}, new ResponseCallBack<ProtoGetAdventureRankList>((response) => {
            mIsRequestingBossRankList = false;

            if (response.Result != 0) {
                return;
            }

            // The box is looked up under the panel's parent, which AttachBossRank set to the page
            // root.
            SetBossBox(FindElementGo(bossRank.transform.parent.gameObject, "BtnBox"), item, response.status);

            if (response.rankItems.Length == 0) {
                bossRank.SetActive(false);
                return;
            }

            UIUtility.FillText(bossRank.transform, "BG/Title", string.Format(KeywordsMgr.T("MSG_ADVENTURE_RANK_TITLE"), item.DungeonItem.Name), true);
            for (int i = 0; i < 3; i++)
            {
                var itemGo = FindElementGo(bossRank, "BG/RankItem" + (i + 1));
                if (itemGo == null) {
                    continue;
                }

                if (i >= response.rankItems.Length)
                {
                    itemGo.SetActive(false);
                    continue;
                }

                itemGo.SetActive(true);
                UIUtility.FillText(itemGo.transform, "LblName", response.rankItems[i].nickname, true);
                var time = response.rankItems[i].time;
                string strTime;
                // Times arrive in milliseconds. Up to 60000 they print as seconds with one
                // decimal, so 45230 becomes "45.2s" and exactly 60000 becomes "60.0s". Longer
                // times print minutes, "m", and then the remainder in seconds.
                float seconds = time * 0.001f;
                strTime = seconds.ToString("F1") + "s";
                if (time > 60000)
                {
                    strTime = (time / 60000).ToString() + "m" + ((time % 60000) * 0.001f).ToString("F1") + "s";
                }
                UIUtility.FillText(itemGo.transform, "LblTime", strTime, true);
            }

            bossRank.SetActive(true);
        }), false);
    }

    /// <summary>
    /// Draws a rank reward box and binds its tap. Status 0 previews the rewards, 1 or more claims
    /// them, and a negative status means already collected. After a successful claim the box is
    /// redrawn with -1, and a failed claim refreshes the rank list instead.
    /// </summary>
    private void SetBossBox(GameObject boxGo, AdventureDungeonItem item, int status) {
        if (boxGo == null) {
            return;
        }

        boxGo.SetActive(true);

        UIUtility.SetChildActive(boxGo, "ImgBox0", false);
        UIUtility.SetChildActive(boxGo, "ImgBox1", false);
        UIUtility.SetChildActive(boxGo, "ImgBox2", false);
        if (status == 0)
        {//没达成条件
            UIUtility.SetChildActive(boxGo, "ImgBox0", true);
        }
        else if (status >= 1)
        {//达成，但没领取
            UIUtility.SetChildActive(boxGo, "ImgBox1", true);
        }
        else {//已经领取过
            UIUtility.SetChildActive(boxGo, "ImgBox2", true);
        }

        SetButtonEventListener(boxGo.GetComponent<Button>(), () => {
            if (status == 0) {
                // The preview lists the items from the "adventure_rank_reward" table row keyed by
                // dungeon id. If the row is missing, the preview opens with a title only.
                UIManager.Instance.OpenOverlapPage(UIPageIDs.PAGE_ID_BOXREWORD, new JSONObject((a) => {
                    var title = string.Format(KeywordsMgr.T("MSG_ADVENTURE_RANK_REWARD_TITLE"), item.DungeonItem.Name);
                    a.AddField("title", title);

                    //添加物品
                    var dic = DataTableMgr.Instance.GetTableByName("adventure_rank_reward");
                    if (dic != null && dic.ContainsKey(item.DungeonItem.Id))
                    {
                        var onceReward = dic[item.DungeonItem.Id] as AdventureRankRewardTable;

                        JSONObject items = JSONObject.Create(JSONObject.Type.ARRAY);
                        var itemsArr = onceReward.Items;
                        for (int i = 0; i < itemsArr.Length; i++)
                        {
                            items.Add(ProtoItemInfo.SummaryArrayToJson(itemsArr[i]));
                        }
                        a.AddField("items", items);
                    }
                }));
            }
            else if (status >= 1)
            {
                // Ignores taps while a claim is in flight, and the flag is cleared when the reply
                // arrives.
                if (mIsRequestingReceiveRankReward) {
                    return;
                }

                mIsRequestingReceiveRankReward = true;
                ProtocolProxy.Request<ProtoReceiveAdventureRankReward>("receive_adventure_rank_reward", new int[] { item.DungeonItem.Id }, new ResponseCallBack<ProtoReceiveAdventureRankReward>((response) => {
                    mIsRequestingReceiveRankReward = false;

                    if (response.Result == 0)
                    {
                        RewardProcess.ProcessReward(RewardFrom.Unknown, response.items);
                        SetBossBox(boxGo, item, -1);
                    }
                    else
                    {
                        UpdateBossRank(item);
                    }
                }), false);
            }
            else {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("ADVENTURE_NOTICE_HAD_OPEONING_SCENE_BOX"));
            }
        });
    }

    /// <summary>
    /// 设置二级地图的内容，显示已通过或者进行中的
    /// </summary>
    /// <param name="go">显示的父物体</param>
    /// <param name="dungeonItem">需要更新的副本</param>
    private void SetSubMapImage(GameObject go, AdventureDungeonItem dungeonItem)
    {
        if (go == null || dungeonItem == null)
        {
            return;
        }

        UIUtility.SetVisible(go.transform, "DieBoss", false);
        UIUtility.SetVisible(go.transform, "DieSmall", false);
        UIUtility.SetVisible(go.transform, "NotPass", false);
        UIUtility.SetVisible(go.transform, "NowPass", false);
        if (dungeonItem.DungeonStatus == (int)EnumInfo.DungeonOpenStatus.Passed && dungeonItem.DungeonItem.DungeonType != EnumInfo.DungeonMonsterType.Boss)
        { // 条件：不是最近一次挑战，已经是通关状态，并且不是boss关
            string state = "DieSmall";
            if (dungeonItem.DungeonItem.DungeonType == EnumInfo.DungeonMonsterType.Boss)
            {
                state = "DieBoss";
                UIUtility.SetVisible(go.transform, "DieBoss", true);
            }
            GameObject goDieBoss = FindElementGo(go, state);
            UIBasePage.ActiveGo(goDieBoss);
            UIBasePage.FillText(FindElement<Text>(goDieBoss, "GrpTitle/Text"), KeywordsMgr.T("ADVENTURE_SHOW_DUNGEON_PASS"));
        }
        else if (dungeonItem.DungeonStatus == (int)EnumInfo.DungeonOpenStatus.Opened || (dungeonItem.DungeonStatus == (int)EnumInfo.DungeonOpenStatus.Passed && dungeonItem.DungeonItem.DungeonType == EnumInfo.DungeonMonsterType.Boss))
        {
            UIUtility.SetVisible(go.transform, "NowPass", true);
            RawImage enemy = FindElement<RawImage>(go, "NowPass/GrpEnemy/RawImage");
            ShowEnemyModel(dungeonItem.DungeonItem, enemy);
            
            // Each open dungeon replaces goDialogue, so the repeating bubble always targets the
            // last open dungeon drawn.
            goDialogue = FindElementGo(go, "NowPass/GrpEnemy/RawImage/GrpDialog");
            UIUtility.FillText(go.transform, "NowPass/GrpEnemy/RawImage/GrpTitle/Text", dungeonItem.DungeonItem.Name, true);

            if (String.IsNullOrEmpty(dungeonItem.DungeonItem.Dialog))
            {
                UIBasePage.DisActiveGo(goDialogue);
            }
            else {
                UIBasePage.ActiveGo(goDialogue);
                UIUtility.FillText(go.transform, "NowPass/GrpEnemy/RawImage/GrpDialog/Text", dungeonItem.DungeonItem.Dialog, true);
                if (!hasShowModelDialogue) {
                    // The first call comes after 1 s and then repeats every diaIntervalTime
                    // seconds.
                    InvokeRepeating("ShowDialogue", 1f, diaIntervalTime);
                    hasShowModelDialogue = true;
                }
            }
            // The glow effect is sorted against the page's sorting order so it draws with the
            // page.
            EffectUtility.Instance.ShowEffectForDiffLayer(go, "NowPass/EFX_Map00_glow_prefab", SortingOrder, true);

            if (enemy != null)
            {
                // 怪物显示大小
                if (dungeonItem.DungeonItem.DungeonType == EnumInfo.DungeonMonsterType.Boss)
                {
                    enemy.rectTransform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
                }
                else if (dungeonItem.DungeonItem.DungeonType == EnumInfo.DungeonMonsterType.Elite)
                {
                    enemy.rectTransform.localScale = new Vector3(1f, 1f, 1f);
                }
                else
                {
                    enemy.rectTransform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
                }
            }

            Spine.Unity.SkeletonAnimation knife = FindElement<Spine.Unity.SkeletonAnimation>(go, "NowPass/GrpEnemy/RawImage/GrpTitle/GrpKnife/Knife");
            // The knife is cloned from shadowGoRef[0] only when the node lacks one and all four
            // shadow assets are present.
            if (knife == null && shadowGoRef != null && shadowGoRef.Length == 4)
            {
                GameObject goClone = Instantiate<GameObject>(shadowGoRef[0]);
                goClone.name = "GrpKnife";
                goClone.transform.SetParent(go.transform.Find("NowPass/GrpEnemy/RawImage/GrpTitle"));
                goClone.transform.localPosition = Vector3.zero;
                goClone.transform.localScale = Vector3.one;
                knife = goClone.transform.GetChild(0).GetComponent<Spine.Unity.SkeletonAnimation>();
            }
            if (knife != null)
            {
                knife.sortOrder = SortingOrder + 1;
            }
        }
        else
        {
            UIUtility.SetVisible(go.transform, "NotPass", true);
            UIUtility.SetVisible(go.transform, "NotPass/GrpSmall/Small", false);
            UIUtility.SetVisible(go.transform, "NotPass/GrpBoss/Boss", false);
            UIUtility.SetVisible(go.transform, "NotPass/GrpBigBoss/BigBoss", false);
            Spine.Unity.SkeletonAnimation sa = null;
            // The silhouette index follows shadowRes: Boss uses 3 (GrpBigBoss), Elite uses 2
            // (GrpBoss) and the rest use 1 (GrpSmall).
            int shadowId = 1;
            if (dungeonItem.DungeonItem.DungeonType == EnumInfo.DungeonMonsterType.Boss)
            {
                sa = FindElement<Spine.Unity.SkeletonAnimation>(go, "NotPass/GrpBigBoss/BigBoss");
                shadowId = 3;
            }
            else if (dungeonItem.DungeonItem.DungeonType == EnumInfo.DungeonMonsterType.Elite)
            {
                sa = FindElement<Spine.Unity.SkeletonAnimation>(go, "NotPass/GrpBoss/Boss");
                shadowId = 2;
            }
            else
            {
                sa = FindElement<Spine.Unity.SkeletonAnimation>(go, "NotPass/GrpSmall/Small");
                shadowId = 1;
            }
            if (sa == null && shadowGoRef != null && shadowGoRef.Length == 4)
            {
                // The clone is renamed to the group name searched for above, so the next draw
                // finds it and does not clone it again.
                GameObject goClone = Instantiate<GameObject>(shadowGoRef[shadowId]);
                if (shadowId == 1)
                {
                    goClone.name = "GrpSmall";
                }
                else if (shadowId == 2)
                {
                    goClone.name = "GrpBoss";
                }
                else
                {
                    goClone.name = "GrpBigBoss";
                }
                goClone.transform.SetParent(go.transform.Find("NotPass"));
                goClone.transform.localPosition = Vector3.zero;
                goClone.transform.localScale = Vector3.one;
                sa = goClone.transform.GetChild(0).GetComponent<Spine.Unity.SkeletonAnimation>();
            }
            if (sa != null)
            {
                sa.gameObject.SetActive(true);
                sa.sortOrder = SortingOrder + 1;
                Text titleText = FindElement<Text>(sa.transform.parent.gameObject, "GrpTitle/Text");
                if (titleText != null)
                {
                    titleText.text = dungeonItem.DungeonItem.Name;
                }
            }
        }
    }

    /// <summary>
    /// Starts rendering the captain model of a dungeon into the given RawImage. The same dungeon id
    /// is skipped, and the image stays disabled until OnLoadEnemyModel supplies a texture.
    /// </summary>
    private void ShowEnemyModel(DungeonItem dungeon, RawImage enemy)
    {
        if (dungeon == null || enemy == null)
        {
            return;
        }

        if (mCurrentShowDungeonId == dungeon.Id)
        {
            return;
        }
        mCurrentShowDungeonId = dungeon.Id;

        rawImgEnemy = enemy;

        if (rawImgEnemy != null)
        {
            rawImgEnemy.enabled = false;
            rawImgEnemy.gameObject.layer = LayerMask.NameToLayer("HeroShow");
        }

        mShowPlayer = mAdventureData.GetShowCaptainModel(dungeon);
        if (mShowPlayer != null)
        {
            ResMgr.Instance.LoadMonsterAsset(mShowPlayer.AvatarData.prefab, OnLoadEnemyModel);
        }
    }

    /// <summary>
    /// Waits one physics step after loading, then widens the skinned mesh bounds around (0, 1, 0)
    /// with size 2 and darkens the material and rim colours. Only a renderer on the root object is
    /// adjusted.
    /// </summary>
    private IEnumerator SetModelInfo(GameObject go)
    {
        if (go == null)
        {
            yield break;
        }

        yield return new WaitForFixedUpdate();
        SkinnedMeshRenderer smr = go.GetComponent<SkinnedMeshRenderer>();
        if (smr != null)
        {
            smr.localBounds = new Bounds(new Vector3(0f, 1f, 0f), new Vector3(2f, 2f, 2f));//解决，加载模型时，需要做的边界膨胀设置
            foreach (var mat in smr.materials)
            {
                mat.SetColor("_Color", new Color(0.5f, 0.5f, 0.5f));
                mat.SetColor("_RimColor", new Color(0.23f, 0.16f, 0.07f));
            }
        }
    }

    /// <summary>
    /// Renders the loaded model through a private orthographic camera placed far off at (-3000,
    /// -3000) into a 256x256 temporary texture, which the enemy RawImage then shows. The previous
    /// model and the camera's previous texture are released first, so only one of each is kept.
    /// </summary>
    private void OnLoadEnemyModel(GameObject go)
    {
        if (go == null)
        {
            return;
        }

        go.layer = LayerMask.NameToLayer("HeroShow");

        StartCoroutine(SetModelInfo(go));
        if (goCamera == null)
        {
            goCamera = new GameObject();
        }

        if (mGoEnemyModel != null)
        {
            Destroy(mGoEnemyModel);
        }
        mGoEnemyModel = go;

        goCamera.transform.position = new Vector3(-3000f, -3000f, 0f);
        Camera cam = goCamera.GetComponent<Camera>();
        if (cam == null)
        {
            cam = goCamera.AddComponent<Camera>();
        }
        cam.clearFlags = CameraClearFlags.Color;
        cam.orthographic = true;
        if (rawImgEnemy != null)
        {
            cam.orthographicSize = 2f;
        }
        
        cam.farClipPlane = 20;
        // The near plane is negative so that geometry slightly behind the camera is still drawn.
        cam.nearClipPlane = -5f;

        if (cam.targetTexture != null)
        {
            RenderTexture rt = cam.targetTexture;
            cam.targetTexture = null;
            RenderTexture.ReleaseTemporary(rt);
        }

        RenderTextureFormat format = RenderTextureFormat.Default;
        float yPos = -2f;
        // For this one prefab name the model sits slightly higher, at -1.8 instead of -2, and its
        // particle systems are switched off.
        if (mShowPlayer != null && mShowPlayer.AvatarData.prefab == "DavyJones_Skin_Prefab")
        {
            yPos = -1.8f;
            ParticleSystem[] partSys = mGoEnemyModel.transform.GetComponentsInChildren<ParticleSystem>();
            if (partSys != null && partSys.Length > 0)
            {
                foreach (ParticleSystem part in partSys)
                {
                    part.gameObject.SetActive(false);
                }
            }
        }

        targetTexture = RenderTexture.GetTemporary(256, 256, 24, format);
        DontDestroyOnLoad(targetTexture);

        go.transform.SetParent(goCamera.transform);
        // The model sits 1 unit in front of the camera, turned 60 degrees about Y, and mirrored on
        // Z by the -1 scale.
        go.transform.localPosition = new Vector3(0f, yPos, 1f);
        go.transform.localEulerAngles = new Vector3(0f, 60f, 0f);
        go.transform.localScale = new Vector3(1f, 1f, -1f);

        cam.targetTexture = targetTexture;
        if (rawImgEnemy != null) {
            rawImgEnemy.enabled = true;
            rawImgEnemy.texture = targetTexture;
        }
    }

    /// <summary>
    /// Called by name through InvokeRepeating in SetSubMapImage, so renaming this method silently
    /// stops the bubble.
    /// </summary>
    private void ShowDialogue()
    {
        if (goDialogue == null) {
            return;
        }

        showCoroutine = StartCoroutine(ShowDialogueIEnumerator(goDialogue));
    }

    /// <summary>
    /// Shows the bubble for diaShowTime seconds, then hides it and clears the stored coroutine
    /// handle.
    /// </summary>
    private IEnumerator ShowDialogueIEnumerator(GameObject go)
    {
        if (go == null) {
            yield break;
        }
        
        go.SetActive(true);
        yield return new WaitForSeconds(diaShowTime);
        go.SetActive(false);
        if (showCoroutine != null)
        {
            StopCoroutine(showCoroutine);
        }
        showCoroutine = null;
    }

    /// <summary>
    /// Handles a tap on dungeon node subIndex of the open chapter. A passed non-Boss dungeon shows
    /// a notice. An open dungeon, or a passed Boss, opens the formation page with the scene and
    /// dungeon ids. Anything else reports that the dungeon is not open.
    /// </summary>
    private void OnClickSubMap(object subIndex)
    {
        AdventureSceneItem sceneItem = mListAllSceneItem[mIndexSelectMap];
        int index = (int)subIndex;

        if (index < 0 || index >= sceneItem.AdventureDungeonItems.Count)
        {
            return;
        }

        JSONObject jsd = new JSONObject();
        if (sceneItem.AdventureDungeonItems[index].DungeonStatus == (int)EnumInfo.DungeonOpenStatus.Passed && sceneItem.AdventureDungeonItems[index].DungeonItem.DungeonType != EnumInfo.DungeonMonsterType.Boss)
        {//已经通关过的副本，BOSS关卡是不能再次挑战的
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("ADVENTURE_NOTICE_DUNGEON_HAD_PASSED"));
        }
        else if (sceneItem.AdventureDungeonItems[index].DungeonStatus == (int)EnumInfo.DungeonOpenStatus.Opened || (sceneItem.AdventureDungeonItems[index].DungeonStatus == (int)EnumInfo.DungeonOpenStatus.Passed && sceneItem.AdventureDungeonItems[index].DungeonItem.DungeonType == EnumInfo.DungeonMonsterType.Boss))
        {//当前可以挑战的副本，更新一个副本的组队界面；或则是，已经通关过的BOSS关卡，可以切换侧边布阵
            jsd.AddField("overlap", true);
            jsd.AddField("type", (int)ShareData.PageMap.AFF_formation);
            jsd.AddField("sceneId", sceneItem.SceneItem.Id);
            jsd.AddField("dungeonId", sceneItem.AdventureDungeonItems[index].DungeonItem.Id);
            jsd.AddField("isFirst", true);
            UIManager.Instance.OpenPage((int)UIPageData.UIPageID.PAGE_SET_FORMATION, jsd);
        }
        else
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("ADVENTURE_NOTICE_DUNGEON_NOT_OPEN"));
        }
    }

    /// <summary>
    /// Writes the bottom progress label. While sweep time remains it shows the sweeping chapter's
    /// name with wrapping. Otherwise it shows "scene-dungeon" progress without wrapping, or the
    /// no-progress text. The status parameter is not read.
    /// </summary>
    private void FillBottomProgessInfo(TheWorldOfAdventureData.SweepStatus sweepStatus = TheWorldOfAdventureData.SweepStatus.Sweeping)
    {
        if (mSweepRemainTime > 0)
        {
            if (mCurrentSweepSceneItem != null)
            {
                mTextNowProgress.horizontalOverflow = HorizontalWrapMode.Wrap;
                UIBasePage.FillText(mTextNowProgress, string.Format("{0}", mCurrentSweepSceneItem.SceneItem.Name));
            }
        }
        else
        {
            if (mProgressSceneItem != null && mProgressDungeonItem != null)
            {
                mTextNowProgress.horizontalOverflow = HorizontalWrapMode.Overflow;
                UIBasePage.FillText(mTextNowProgress, string.Format("{0}-{1}", mProgressSceneItem.SceneItem.Name, mProgressDungeonItem.DungeonItem.Name));
            }
            else
            {
                mTextNowProgress.horizontalOverflow = HorizontalWrapMode.Overflow;
                UIBasePage.FillText(mTextNowProgress, string.Format(KeywordsMgr.T("ADVENTURE_SHOW_NO_PROGRESS")));
            }
        }
    }

    /// <summary>
    /// 初始化物品获取预制
    /// </summary>
    private void InitFillInfoGrpRewardList()
    {
        if (mCurrentSweepRewardDic != null)
        {
            if (mCurrentSweepRewardGosDic != null && mCurrentSweepRewardGosDic.Count > 0)
            {
                return;
            }
            foreach (KeyValuePair<int, VirtualItem> item in mCurrentSweepRewardDic)
            {
                if (mGoGrpBottom != null)
                {
                    GameObject templateBagItem = mGoGrpBottom.transform.Find("GrpItem/Mask/List/ItemYes").gameObject;
                    if (templateBagItem != null)
                    {
                        GameObject goTempalte = GameObject.Instantiate(templateBagItem, templateBagItem.transform.position, templateBagItem.transform.rotation, templateBagItem.transform.parent) as GameObject;//实例化一份物品预制出来方便管理
                        Image imgBg = goTempalte.transform.Find("ImgItem").GetComponent<Image>();
                        Image imgFrame = goTempalte.transform.Find("ImgItem/ImgFrame").GetComponent<Image>();
                        Text txtCount = goTempalte.transform.Find("ImgItem/Amount").GetComponent<Text>();
                        Text txtChangeContent = goTempalte.transform.Find("ImgItem/GrpChange/ImgPropertyBG/LblContent").GetComponent<Text>();

                        UIUtility.FillFrame(item.Value, imgFrame);
                        UIUtility.FillIcon(item.Value, imgBg);
                        txtCount.text = item.Value.Count.ToString();
                        if (mCurrentSweepRewardGosDic == null)
                        {
                            mCurrentSweepRewardGosDic = new Dictionary<int, GameObject>();
                        }
                        mCurrentSweepRewardGosDic.Add(item.Key, goTempalte);

                        goTempalte.SetActive(true);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 延迟隐藏显示物品增量文本
    /// </summary>
    /// <param name="go"></param>
    /// <returns></returns>
    private IEnumerator DelayHideGameObject(GameObject go)
    {
        yield return new WaitForSeconds(5f);

        if (go != null)
        {
            go.SetActive(false);
        }
    }

    /// <summary>
    /// Redraws the bottom bar. It covers the sweep progress on the strip, the reward slots and the
    /// sweep button's text, sprite and cost for the current sweep state. It ends by reattaching red
    /// points.
    /// </summary>
    private void FillInfoBottom()
    {
        TheWorldOfAdventureData.SweepStatus sweepStatus = mAdventureData.GetSweepStatus();

        GameObject goGrpItem = mGoGrpBottom.transform.Find("GrpItem").gameObject;
        GameObject goRemainTime = mGoGrpBottom.transform.Find("Time").gameObject;
        
        //显示当前章节扫荡情况
        if (sweepStatus == TheWorldOfAdventureData.SweepStatus.Sweeping)
        {
            // A finished sweep clears the tracked sweep position, hides progress and reward rows,
            // and destroys the slots, because the reward is now claimed from the button instead.
            if (mAdventureData.IsCanGetReward())
            {
                mCurrentSweepSceneItem = null;
                mCurrentSweepDungeonItem = null;
                mLastSweepSceneItem = null;
                mLastSweepDungeonItem = null;

                this.FillSweepMapProgress(sweepStatus);
                if (goGrpItem != null && goGrpItem != null && goGrpItem != null)
                {
                    goGrpItem.SetActive(false);
                    goRemainTime.gameObject.SetActive(false);
                }

                DestroyRewardGosAndDic();
            }
            else
            {
                AdventureSceneItem currentSweepSceneItem;
                AdventureDungeonItem currentSweepDungeonItem;
                int currentSweepSceneIndex;
                float currentSweepScenePercent;
                // The current sweep dungeon, chapter index and chapter percentage are derived from
                // the remaining time. The progress bar is drawn only when that lookup succeeds.
                if (mAdventureData.GetCurrentAdventureSweepDungeon(out currentSweepSceneItem, out currentSweepDungeonItem, out currentSweepSceneIndex, out currentSweepScenePercent, mAdventureData.GetCurrentSweepRemainTime()))
                {
                    this.FillSweepMapProgress(sweepStatus, currentSweepSceneIndex, currentSweepScenePercent);
                }
                if (goGrpItem != null && goGrpItem != null && goGrpItem != null)
                {
                    goGrpItem.SetActive(true);
                    goRemainTime.gameObject.SetActive(true);
                }

                InitFillInfoGrpRewardList();
            }
        }
        //扫荡已获得奖励该干什么就干什么，现在是隐藏不相关的内容
        else if ((sweepStatus == TheWorldOfAdventureData.SweepStatus.GotReward || sweepStatus == 0))
        {
            if (goGrpItem != null && goGrpItem != null && goGrpItem != null)
            {
                goGrpItem.SetActive(false);
                goRemainTime.gameObject.SetActive(false);
            }
        }

        this.FillBottomProgessInfo(sweepStatus);

        // Hidden first and shown again below only in the branches where sweep time remains.
        UIUtility.SetGameObjectActive(mGoSweepRemainTime, false);

        //可以领取奖励
        if (mAdventureData.IsCanGetReward())
        {
            mSweepRemainTime = 0;
            if (mDiamond)
            {
                mDiamond.SetActive(false);
            }
            UIBasePage.FillText(mTextSweepCount, KeywordsMgr.T("ADVENTURE_SHOW_GET_REWARD"));
            mTextSweepCount.gameObject.SetActive(true);
            if (spriteBtnColor[1] == null)
            {
                spriteBtnColor[1] = ResMgr.Instance.LoadSprite("res/atlas_newcommon", "btn_yellow");
            }
            if (spriteBtnColor[1] != null && mBtnSweep != null)
            {
                UIUtility.FillImage(mBtnSweep.transform, null, spriteBtnColor[1]);
            }
        }
        else
        {
            int maxCount = mAdventureData.GetSceneSweepInitCount();
            int currentCount = mAdventureData.GetCurrentSweepCount();
            int currentFreeCount = mAdventureData.GetCurrentFreeSweepCount();
            int freeRewardCount = mAdventureData.GetSceneSweepFreeRewardCount();
            mSweepRemainTime = mAdventureData.GetCurrentSweepRemainTime(); // 剩余时间
            // With no sweep running, the button shows the sweeps left. For example, a max of 5
            // with 2 used shows 3 of 5 in green on the normal sprite, and 5 used shows 0 of 5 in
            // red on the grey sprite. The count never goes below 0.
            if (mSweepRemainTime <= 0)
            {// 没时间
                if (mDiamond)
                {
                    mDiamond.SetActive(false);
                }
                string countColor = "#a8ee39";
                if (maxCount - currentCount > 0)
                {
                    if (spriteBtnColor[0] == null)
                    {
                        spriteBtnColor[0] = ResMgr.Instance.LoadSprite("res/atlas_newcommon", "btn_normal");
                    }
                    if (spriteBtnColor[0] != null && mBtnSweep != null)
                    {
                        UIUtility.FillImage(mBtnSweep.transform, null, spriteBtnColor[0]);
                    }
                }
                else
                {
                    countColor = "#f43e35";
                    if (spriteBtnColor[2] == null)
                    {
                        spriteBtnColor[2] = ResMgr.Instance.LoadSprite("res/atlas_newcommon", "btn_grey");
                    }
                    if (spriteBtnColor[2] != null && mBtnSweep != null)
                    {
                        UIUtility.FillImage(mBtnSweep.transform, null, spriteBtnColor[2]);
                    }
                }
                UIBasePage.FillText(mTextSweepCount, string.Format(KeywordsMgr.T("ADVENTURE_SHOW_SWEEP_COUNT"), countColor, ((maxCount - currentCount) <= 0 ? 0 : (maxCount - currentCount)), maxCount));
                mTextSweepCount.gameObject.SetActive(true);
            }
            else
            {//还有时间
                // While free finishes remain (allowed free count above used free count), finishing
                // is free and the timer stays visible. Otherwise the diamond cost of finishing now
                // is shown in place of the text.
                if (freeRewardCount > currentFreeCount)
                {//还有免费的时间
                    if (mDiamond)
                    {
                        mDiamond.SetActive(false);
                    }
                    UIBasePage.FillText(mTextSweepCount, KeywordsMgr.T("ADVENTURE_SHOW_FREE_FILISH_NOW"));
                    mTextSweepCount.gameObject.SetActive(true);
                    UIUtility.SetGameObjectActive(mGoSweepRemainTime, true);
                    if (spriteBtnColor[1] == null)
                    {
                        spriteBtnColor[1] = ResMgr.Instance.LoadSprite("res/atlas_newcommon", "btn_yellow");
                    }
                    if (spriteBtnColor[1] != null && mBtnSweep != null)
                    {
                        UIUtility.FillImage(mBtnSweep.transform, null, spriteBtnColor[1]);
                    }
                }
                else
                {
                    if (mDiamond)
                    {
                    	UIBasePage.FillText(mDiamond.transform.Find("Cost").GetComponent<Text>(), string.Format(KeywordsMgr.T("ADVENTURE_SHOW_FILISH_NOW"), mAdventureData.GetCurrentSweepRemainCost()));
                        mDiamond.SetActive(true);
                    }
                    mTextSweepCount.gameObject.SetActive(false);
                    UIUtility.SetGameObjectActive(mGoSweepRemainTime, true);
                    if (spriteBtnColor[1] == null)
                    {
                        spriteBtnColor[1] = ResMgr.Instance.LoadSprite("res/atlas_newcommon", "btn_yellow");
                    }
                    if (spriteBtnColor[1] != null && mBtnSweep != null)
                    {
                        UIUtility.FillImage(mBtnSweep.transform, null, spriteBtnColor[1], true);
                    }
                }
            }
        }

        CheckRedPoint();
    }

    /// <summary>
    /// 扫荡进度条显示，
    /// </summary>
    /// <param name="sweepStatus"></param>
    /// <param name="currentSweepSceneIndex"></param>
    /// <param name="currentSweepScenePercent"></param>
    private void FillSweepMapProgress(TheWorldOfAdventureData.SweepStatus sweepStatus, int currentSweepSceneIndex = -1, float currentSweepScenePercent = -1)
    {
        //显示当前章节扫荡
        if (sweepStatus == TheWorldOfAdventureData.SweepStatus.Sweeping && mSweepRemainTime > 0)
        {
            if (mGoGrpMap != null && mGoGrpMap.transform.childCount > currentSweepSceneIndex && currentSweepSceneIndex >= 0)
            {
                GameObject goSweep = mGoGrpMap.transform.GetChild(currentSweepSceneIndex).Find("Sweep").gameObject;
                if (goSweep != null)
                {
                    Image progressBarFill = goSweep.transform.Find("SliderExp/Fill").GetComponent<Image>();
                    Text progressbarPercent = goSweep.transform.Find("SliderExp/Percent").GetComponent<Text>();
                    if (progressBarFill != null && progressbarPercent != null)
                    {
                        progressBarFill.fillAmount = currentSweepScenePercent;
                        progressbarPercent.text = string.Format("{0}%", Mathf.FloorToInt(currentSweepScenePercent * 100f));
                        progressBarFill.gameObject.SetActive(true);
                        progressbarPercent.gameObject.SetActive(true);
                        goSweep.SetActive(true);
                    }
                }
            }
        }
        //扫荡已获得奖励该干什么就干什么，现在是隐藏不相关的内容
        else
        {
            // With the default index of -1 this condition always holds, so every map's bar is
            // hidden.
            if (mGoGrpMap != null && mGoGrpMap.transform.childCount > currentSweepSceneIndex)
            {
                //显示所有已经完成章节的字样
                for (int i = 0; i < mGoGrpMap.transform.childCount; i++)
                {
                    GameObject goFinish = mGoGrpMap.transform.GetChild(i).Find("Finish").gameObject;
                    GameObject goSweep = mGoGrpMap.transform.GetChild(i).Find("Sweep").gameObject;
                    if (goSweep != null && goFinish != null)
                    {
                        GameObject progressBarFill = goSweep.transform.Find("SliderExp/Fill").gameObject;
                        GameObject progressbarPercent = goSweep.transform.Find("SliderExp/Percent").gameObject;
                        progressBarFill.gameObject.SetActive(false);
                        progressbarPercent.gameObject.SetActive(false);
                        goSweep.SetActive(false);
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// 关闭界面回调
    /// </summary>
    [NoToLua]
    private void OnBtnCloseClick()
    {
        if (mIndexSelectMap == -1)
        {
            Close(null);
        }
        else
        {
            mIndexSelectMap = -1;
            FillInfoPage();

            if (mDanmuManager != null)
            {
                mDanmuManager.StopDanmu();
            }

            if (bossRank != null) {
                bossRank.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 关闭界面
    /// </summary>
    public override int Close(JSONObject parameter)
    {
        mLocalPlayerData = null;

        if (mGoEnemyModel != null)
        {
            Destroy(mGoEnemyModel);
        }

        if (goCamera != null)
        {
            Destroy(goCamera);
        }

        if (targetTexture != null)
        {
            RenderTexture.ReleaseTemporary(targetTexture);
            targetTexture = null;
        }
        mGoEnemyModel = null;
        mCurrentShowDungeonId = -1;
        goCamera = null;
        mFromBattle = false;
        mIsOpenNewScene = false;

        return base.Close(parameter);
    }

    /// <summary>
    /// 注册监听
    /// </summary>
    private void RegisterEvent()
    {
        EventMgr.Instance.AddEventListener(EventID.SUB_MAP_DRAGGING, OnSubMapDrag);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_THE_WORLD_OF_ADVENTURE_GET_SCENE_LIST, OnGetSceneList);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_THE_WORLD_OF_ADVENTURE_GET_SWEEP_LIST, OnGetSweepList);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_THE_WORLD_OF_ADVENTURE_OPEN_NEW_SCENE, OnOpenNewScene);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_THE_WORLD_OF_ADVENTURE_START_SWEEP, OnStartSweep);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_THE_WORLD_OF_ADVENTURE_BUY_SWEEP, OnBuySweep);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_THE_WORLD_OF_ADVENTURE_GET_SWEEP_REWARD, OnGetSweepReward);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_THE_WORLD_OF_ADVENTURE_GET_SCENE_PASSED_BOX_LIST, OnGetScenePassedBoxList);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_THE_WORLD_OF_ADVENTURE_GET_SCENE_PASSED_REWARD, OnGetScenePassedReward);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_THE_WORLD_OF_ADVENTURE_GET_DUNGEON_PASSED_REWARD, OnGetDungeonPassedReward);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_ADVENTURE_SHOP_OPEN_OR_CLOSE, OnAdventureShopOpenOrClose);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_UI_REFRESH, OnRefreshUI);
    }

    /// <summary>
    /// 卸载监听
    /// </summary>
    private void UnregisterEvent()
    {
        EventMgr.Instance.RemoveEventListener(EventID.SUB_MAP_DRAGGING, OnSubMapDrag);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_THE_WORLD_OF_ADVENTURE_GET_SCENE_LIST, OnGetSceneList);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_THE_WORLD_OF_ADVENTURE_GET_SWEEP_LIST, OnGetSweepList);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_THE_WORLD_OF_ADVENTURE_OPEN_NEW_SCENE, OnOpenNewScene);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_THE_WORLD_OF_ADVENTURE_START_SWEEP, OnStartSweep);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_THE_WORLD_OF_ADVENTURE_BUY_SWEEP, OnBuySweep);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_THE_WORLD_OF_ADVENTURE_GET_SWEEP_REWARD, OnGetSweepReward);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_THE_WORLD_OF_ADVENTURE_GET_SCENE_PASSED_BOX_LIST, OnGetScenePassedBoxList);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_THE_WORLD_OF_ADVENTURE_GET_SCENE_PASSED_REWARD, OnGetScenePassedReward);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_THE_WORLD_OF_ADVENTURE_GET_DUNGEON_PASSED_REWARD, OnGetDungeonPassedReward);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_ADVENTURE_SHOP_OPEN_OR_CLOSE, OnAdventureShopOpenOrClose);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_UI_REFRESH, OnRefreshUI);
    }

    /// <summary>
    /// 点击进入二级地图
    /// </summary>
    /// <param name="index">地图的序列</param>
    private void OnClickBtnMap(object index)
    {
        if (index == null || (int)index < 0 || (int)index > MaxMapCount)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("ADVENTURE_NOTICE_SCENE_NOT_OPEN"));
            return;
        }
        if (mListAllSceneItem == null || mListAllSceneItem.Count <= (int)index)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("ADVENTURE_NOTICE_SCENE_NOT_OPEN"));
            return;
        }
        mSelectSceneItem = mListAllSceneItem[(int)index];

        //执行二级地图显示
        OpenSubMap((int)index);
    }

    /// <summary>
    /// A GameObject named "Map" + index under the root is taken as a loaded sub map and shown at
    /// once. Otherwise that prefab is loaded and OnLoadSubMaps shows it. Clearing mFromBattle keeps
    /// later fills from replaying battle-return animations.
    /// </summary>
    private void OpenSubMap(int index)
    {
        GameObject go = FindElementGo(mGoRoot, "Map" + index);
        mIndexSelectMap = index;
        mFromBattle = false;
        if (go != null)
        {
            ShowInfoSubMap();
        }
        else
        {
            ResMgr.Instance.LoadGameObjectAsset("ui/adventure", "Map" + index, OnLoadSubMaps);
        }
    }

    /// <summary>
    /// Stores the loaded sub map in the slot of the currently selected chapter and stretches it
    /// over the root. Sibling index 1 places it just after the root's first child, so later
    /// siblings draw above it.
    /// </summary>
    private void OnLoadSubMaps(GameObject go)
    {
        if (go != null)
        {
            mGosMapPrefab[mIndexSelectMap] = go;
            go.transform.SetParent(mGoRoot.transform);
            go.transform.SetSiblingIndex(1);
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
            InitSubMapGo(go);

            MapDragHelper helper = go.GetComponent<MapDragHelper>();
            if (helper == null) {
                //为了OnSubMapDrag方法不报错
                go.AddComponent<MapDragHelper>();
            }

            ShowInfoSubMap();
        }
    }

    /// <summary>
    /// Stretches the sub map over its parent and makes its GrpMap span the full width, anchored at
    /// the vertical middle.
    /// </summary>
    private void InitSubMapGo(GameObject go)
    {
        RectTransform rt = go.transform as RectTransform;
        rt.offsetMin = Vector2.zero;
        rt.offsetMax = Vector2.zero;
        RectTransform mapTrans = rt.Find("GrpMap") as RectTransform;
        if (mapTrans != null) {
            mapTrans.anchorMin = new Vector2(0, 0.5f);
            mapTrans.anchorMax = new Vector2(1f, 0.5f);
            mapTrans.offsetMin = Vector2.zero;
            mapTrans.offsetMax = Vector2.zero;
        }
    }

    /// <summary>
    /// 点击扫荡按钮
    /// </summary>
    private void OnClickBtnSweep()
    {
        if (mAdventureData.IsCanGetReward())
        {
            if (mAdventureData.RequestGetSweepReward() == 0)
            {
                mLoadingAdventureData = UIManager.Instance.PopupAnimLoading();
            }

            return;
        }
        int maxCount = mAdventureData.GetSceneSweepInitCount();
        int currentCount = mAdventureData.GetCurrentSweepCount();
        int freeRewardCount = mAdventureData.GetSceneSweepFreeRewardCount();
        int currentFreeCount = mAdventureData.GetCurrentFreeSweepCount();
        // This local copy of the remaining time leaves the field that Update counts down
        // unchanged.
        int mSweepRemainTime = mAdventureData.GetCurrentSweepRemainTime();
        if (mSweepRemainTime <= 0) {
            if (maxCount - currentCount > 0)
            {
                UIManager.Instance.MessageDialog(string.Format(KeywordsMgr.T("ADVENTURE_NOTICE_OPEN_SWEEP")), KeywordsMgr.T("BTN_YES"), KeywordsMgr.T("BTN_NO"), (btnCode) => {
                    OnClickSureSweep(btnCode);
                });
            }
            else
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("ADVENTURE_NOTICE_SWEEP_COUNT_NOT_ENOUGH"));
            }
        }
        else
        {
            if (freeRewardCount > currentFreeCount)
            {
                OnClickSureFinishSweep(1);
            }
            else
            {
                int cost = mAdventureData.GetCurrentSweepRemainCost();
                // With too little credit the player is offered the recharge page. With enough
                // credit the finish is bought at once, without a confirmation.
                if (GameMgr.Instance.LocalPlayerInfo.Credit < cost)
                {
                    UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_DIAMOND_NOT_ENOUGH_MSG"), KeywordsMgr.T("BTN_YES"), KeywordsMgr.T("BTN_NO"), (btnCode) =>
                    {
                        OnClickSurePayPage(btnCode);
                    });
                }
                else
                {
                    OnClickSureFinishSweep(1);
                }
            }
        }
    }

    /// <summary>
    /// 确定开始扫荡
    /// </summary>
    /// <param name="btnCode">1.是 0.否</param>
    private void OnClickSureSweep(int btnCode)
    {
        if (btnCode == 1)
        {
            if (mAdventureData.RequestStartAdventureSceneSweep() == 0)
            {
                mLoadingAdventureData = UIManager.Instance.PopupAnimLoading();
            }
        }
    }

    /// <summary>
    /// 确定登场扫荡
    /// </summary>
    /// <param name="btnCode">1.是 0.否</param>
    private void OnClickSureFinishSweep(int btnCode)
    {
        if (btnCode == 1)
        {
            int code = mAdventureData.RequestBuyAdventureSceneSweep();
            if (code == 0)
            {
                mLoadingAdventureData = UIManager.Instance.PopupAnimLoading();
            }
        }
    }

    /// <summary>
    /// 确定前往充值界面
    /// </summary>
    /// <param name="btnCode">1.是 0.否</param>
    private void OnClickSurePayPage(int btnCode)
    {
        if (btnCode == 1)
        {
            JSONObject jsd = new JSONObject();
            jsd.AddBoolField("overlap", true);
            jsd.AddField("VIPPart", 1);
            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_VIP_RECHARGE, jsd);
        }
    }

    private void OnClickBtnShop()
    {
        JSONObject jsd = new JSONObject();
        jsd.AddField("overlap", true);
        jsd.AddField("shopType", (int)EnumInfo.ShopType.ADVENTURE);
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_SHOP, jsd);
    }

    //当冒险商店界面打开时，须将快捷栏和顶部菜单栏都隐藏
    private void OnAdventureShopOpenOrClose(CoreEvent evt)
    {
        if ((int)evt.Data == 1 && mGoTopMenu != null)
        {
            UIBasePage.DisActiveGo(mGoTopMenu);
        }
        else if ((int)evt.Data == 2 && mGoTopMenu != null)
        {
            UIBasePage.ActiveGo(mGoTopMenu);
            FillMenu(mGoTopMenu);
        }
    }

    /// <summary>
    /// Only a full refresh redraws the bottom bar, and other refresh types are ignored here.
    /// </summary>
    private void OnRefreshUI(CoreEvent evt)
    {
        int refreshType = (int)evt.Data;

        if (refreshType == (int)UIEventData.refreshUIType.All)
        {
            this.FillInfoBottom();
        }
    }

    private void OnClickBtnRank()
    {
        JSONObject jsd = new JSONObject();
        jsd.AddField("overlap", true);
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_ADVENTURE_RANK, jsd);
    }

    private void OnClickBtnTeam()
    {
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_DUNGEON_SELECT_TEAM, null);
    }

    /// <summary>
    /// Handles a tap on a strip chapter box with the same state rule as FillInfoSceneBox. It
    /// previews the rewards while locked or unfinished, claims when state 1 is reached after a full
    /// pass, and reports an opened box for state 2.
    /// </summary>
    private void OnClickBtnPassedSceneBox(object id)
    {
        if (id == null)
        {
            return;
        }
        int sceneId = (int)id;

        AdventureSceneItem sceneItem = mAdventureData.GetAdventureSceneItemById(sceneId);
        if (sceneItem != null)
        {
            List<BoxData> boxList = sceneItem.BoxDataList;
            if (boxList != null && boxList.Count > 0)
            {//显示章节的经验宝箱以及奖励内容
                if (boxList[0].State == 0 || ((boxList[0].State == 1) && (!sceneItem.IsAllDungeonPassed(EnumInfo.DungeonOpenStatus.Passed))))
                {
                    JSONObject jsd = new JSONObject();
                    jsd.AddField("overlap", true);
                    jsd.AddField("title", KeywordsMgr.T("ADVENTURE_SHOW_SCENE_BOX_REWARD"));
                    jsd.AddField("boxId", boxList[0].ID);
                    UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_BOXREWORD, jsd);
                }
                else if (boxList[0].State == 1)
                {
                    int code = mAdventureData.RequestGetAdventureBoxReward(sceneItem.SceneItem.Id);
                    if (code == 0)
                    {
                        mLoadingAdventureData = UIManager.Instance.PopupAnimLoading();
                    }
                }
                else if (boxList[0].State == 2)
                {
                    UIManager.Instance.MessagePopUp(KeywordsMgr.T("ADVENTURE_NOTICE_HAD_OPEONING_SCENE_BOX"));
                }
            }
        }
    }

    /// <summary>
    /// Handles a dungeon box in the open chapter, either from a tap or automatically from
    /// FillInfoSubMap. State 0 previews, 1 claims by scene and dungeon id, and 2 reports it already
    /// opened. An out-of-range index is ignored.
    /// </summary>
    private void OnClickBtnPassedDungeonBox(object dungeonIndex)
    {
        if (mIndexSelectMap == -1)
        {
            return;
        }

        if (mListAllSceneItem == null)
        {
            return;
        }

        if (mListAllSceneItem.Count <= mIndexSelectMap)
        {
            return;
        }

        int dungeonIdx = (int)dungeonIndex;
        if (mListAllSceneItem[mIndexSelectMap] != null && mListAllSceneItem[mIndexSelectMap].AdventureDungeonItems.Count > dungeonIdx)
        {
            BoxData boxData = mListAllSceneItem[mIndexSelectMap].AdventureDungeonItems[dungeonIdx].BoxData;
            if (boxData != null)
            {
                if (boxData.State == 0)
                {
                    JSONObject jsd = new JSONObject();
                    jsd.AddField("overlap", true);
                    jsd.AddField("title", KeywordsMgr.T("ADVENTURE_SHOW_DUNGEON_BOX_REWARD"));
                    jsd.AddField("boxId", boxData.ID);
                    UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_BOXREWORD, jsd);
                }
                else if(boxData.State == 1)
                {                    
                    int code = mAdventureData.RequestGetAdventureBoxReward(mListAllSceneItem[mIndexSelectMap].SceneItem.Id, mListAllSceneItem[mIndexSelectMap].AdventureDungeonItems[dungeonIdx].DungeonItem.Id);
                    if (code == 0)
                    {
                        mLoadingAdventureData = UIManager.Instance.PopupAnimLoading();
                    }
                }
                else if (boxData.State == 2)
                {
                    UIManager.Instance.MessagePopUp(KeywordsMgr.T("ADVENTURE_NOTICE_HAD_OPEONING_SCENE_BOX"));
                }
            }
        }
    }

    /// <summary>
    /// 请求的章节列表回来后的回调
    /// </summary>
    private void OnGetSceneList(CoreEvent evt)
    {
        if (mLoadingAdventureData > 0)
        {
            UIManager.Instance.CleanAnimLoading(mLoadingAdventureData);
        }

        object[] args = evt.Data as object[];
        int serverCode = (int)args[0];
        if (serverCode == (int)ServerMessageMap.SUCCESS)
        {
            mListAllSceneItem = mAdventureData.GetAdventureSceneItemList();
            mNextDungeonItem = mAdventureData.GetCurrentCanEnterDungeonItem();
            mCurrentSceneItem = mAdventureData.GetCurrentCanEnterSceneItem();
            mProgressSceneItem = mAdventureData.GetCurrentProgressSceneItem();
            mProgressDungeonItem = mAdventureData.GetCurrentProgressDungeonItem();
            FillInfoPage();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(serverCode);
        }
    }

    /// <summary>
    /// 请求的扫荡列表回来后的回调
    /// </summary>
    private void OnGetSweepList(CoreEvent evt)
    {
        int serverCode = (int)evt.Data;
        if (serverCode == (int)ServerMessageMap.SUCCESS)
        {
            FillInfoBottom();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(serverCode);
            FillInfoBottom();
        }
    }

    /// <summary>
    /// 开启新章节的时候执行相应的函数
    /// </summary>
    /// <param name="evt"></param>
    private void OnOpenNewScene(CoreEvent evt)
    {
        object[] args = evt.Data as object[];
        int serverCode = (int)args[0];
        if (serverCode == (int)ServerMessageMap.SUCCESS)
        {
            mIsOpenNewScene = true;
            mListAllSceneItem = mAdventureData.GetAdventureSceneItemList();
            mNextDungeonItem = mAdventureData.GetCurrentCanEnterDungeonItem();
            mCurrentSceneItem = mAdventureData.GetCurrentCanEnterSceneItem();
            mProgressSceneItem = mAdventureData.GetCurrentProgressSceneItem();
            mProgressDungeonItem = mAdventureData.GetCurrentProgressDungeonItem();
            FillInfoPage();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(serverCode);
        }
    }

    /// <summary>
    /// 开始扫荡后的回调
    /// </summary>
    private void OnStartSweep(CoreEvent evt)
    {
        if (mLoadingAdventureData > 0)
        {
            UIManager.Instance.CleanAnimLoading(mLoadingAdventureData);
        }

        mSweepRemainTime = mAdventureData.GetCurrentSweepRemainTime();

        int serverCode = (int)evt.Data;
        if (serverCode == (int)ServerMessageMap.SUCCESS)
        {
            if (mCurrentSweepRewardDic != null)
            {
                mCurrentSweepRewardDic.Clear();
            }

            if (mAdventureData.GetSweepStatus() == TheWorldOfAdventureData.SweepStatus.Sweeping)
            {
                mCurrentSweepRewardDic = mAdventureData.GetCurrentSweepRewardDic();
            }

            ResMgr.Instance.LoadGameObjectAsset("ui/adventure", "StartSweepUIPage", (go) => {
                StartCoroutine(ShowStartSweepUI(go));
            });
            SetCurrentBigMapOnCenter(0);
            FillInfoBottom();
        }
        else if (serverCode == (int)ServerMessageMap.ADVENTURE_SWEEP_SET_NOT_IN_TEAM_FIRST)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("ADVENTURE_NOTICE_NO_SCENE_TO_SWEEP"));
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(serverCode);
            FillInfoBottom();
        }
    }

    /// <summary>
    /// 立即完成扫荡
    /// </summary>
    private void OnBuySweep(CoreEvent evt)
    {
        if (mLoadingAdventureData > 0)
        {
            UIManager.Instance.CleanAnimLoading(mLoadingAdventureData);
        }
        int serverCode = (int)evt.Data;
        if (serverCode == (int)ServerMessageMap.SUCCESS)
        {
            mCurrentSweepSceneItem = null;
            mCurrentSweepDungeonItem = null;
            mLastSweepSceneItem = null;
            mLastSweepDungeonItem = null;
            mSweepRemainTime = 0;
            FillSweepMapProgress(TheWorldOfAdventureData.SweepStatus.Sweeping);
            if (mCurrentSweepRewardDic != null)
            {
                mCurrentSweepRewardDic.Clear();
            }

            if (mCurrentSweepRewardGosDic != null)
            {
                foreach (GameObject go in mCurrentSweepRewardGosDic.Values)
                {
                    UnityEngine.Object.Destroy(go);
                }
                mCurrentSweepRewardGosDic.Clear();
            }

            FillMenu(mGoTopMenu);
            FillInfoBottom();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(serverCode);
            FillInfoBottom();
        }
    }

    /// <summary>
    /// 领取扫荡奖励后的回调
    /// </summary>
    private void OnGetSweepReward(CoreEvent evt)
    {
        if (mLoadingAdventureData > 0)
        {
            UIManager.Instance.CleanAnimLoading(mLoadingAdventureData);
        }
        int serverCode = (int)evt.Data;
        if (serverCode == (int)ServerMessageMap.SUCCESS)
        {
            FillMenu(mGoTopMenu);
            FillInfoBottom();

            //显示获得物品奖励
            List<VirtualItem> itemList = mAdventureData.GetRewardByRewardType(EnumInfo.DungeonRewardType.SweepSceneDrop);
            ProtoItemInfo[] itemArr = RewardProcess.TransformVirtualItemListToProtoItemInfoArray(itemList);
            Dictionary<int, AdventureSweepInfo> dicAdventureSweep = mAdventureData.TestGet();


            if (itemArr != null && itemArr.Length > 0)
            {
                JSONObject jsd = new JSONObject();
                jsd.AddField("overlap", true);
                jsd.AddField("rewardType", (int)EnumInfo.DungeonRewardType.SweepSceneDrop);
                jsd.AddField("proto_items", ProtoItemInfo.SummaryArrayToJson(itemArr));
                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_ADVENTURE_POP_GET, jsd);
            }
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(serverCode);
            FillInfoBottom();
        }
    }

    /// <summary>
    /// 获取章节宝箱奖励列表后的回调
    /// </summary>
    private void OnGetScenePassedBoxList(CoreEvent evt)
    {
        int serverCode = (int)evt.Data;
        if (serverCode == (int)ServerMessageMap.SUCCESS)
        {
            FillMenu(mGoTopMenu);
            FillInfoMap();
            CheckRedPoint();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(serverCode);
        }
    }

    /// <summary>
    /// 领取章节宝箱奖励的回调
    /// </summary>
    private void OnGetScenePassedReward(CoreEvent evt)
    {
        if (mLoadingAdventureData > 0)
        {
            UIManager.Instance.CleanAnimLoading(mLoadingAdventureData);
        }
        int serverCode = (int)evt.Data;
        if (serverCode == (int)ServerMessageMap.SUCCESS)
        {
            FillMenu(mGoTopMenu);
            mFromBattle = false;
            FillInfoMap();
            //显示获得物品奖励
            List<VirtualItem> itemList = mAdventureData.GetRewardByRewardType(EnumInfo.DungeonRewardType.SceneBoxDrop);
            ProtoItemInfo[] itemArr = RewardProcess.TransformVirtualItemListToProtoItemInfoArray(itemList);
            if (itemArr != null && itemArr.Length > 0)
            {
                JSONObject jsd = new JSONObject();
                jsd.AddField("overlap", true);
                jsd.AddField("rewardType", (int)EnumInfo.DungeonRewardType.SceneBoxDrop);
                jsd.AddField("proto_items", ProtoItemInfo.SummaryArrayToJson(itemArr));
                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_ADVENTURE_POP_GET, jsd);
            }
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(serverCode);
        }
    }

    /// <summary>
    /// 领取副本宝箱奖励的回调
    /// </summary>
    private void OnGetDungeonPassedReward(CoreEvent evt)
    {
        if (mLoadingAdventureData > 0)
        {
            UIManager.Instance.CleanAnimLoading(mLoadingAdventureData);
        }
        int serverCode = (int)evt.Data;
        if (serverCode == (int)ServerMessageMap.SUCCESS)
        {
            FillMenu(mGoTopMenu);
            FillInfoSubMap();
            //显示获得物品奖励
            List<VirtualItem> itemList = mAdventureData.GetRewardByRewardType(EnumInfo.DungeonRewardType.SceneBoxDrop);
            ProtoItemInfo[] itemArr = RewardProcess.TransformVirtualItemListToProtoItemInfoArray(itemList);
            if (itemArr != null && itemArr.Length > 0)
            {
                JSONObject jsd = new JSONObject();
                jsd.AddField("overlap", true);
                jsd.AddField("rewardType", (int)EnumInfo.DungeonRewardType.SceneBoxDrop);
                jsd.AddField("proto_items", ProtoItemInfo.SummaryArrayToJson(itemArr));
                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_ADVENTURE_POP_GET, jsd);
            }
        }
        else if (serverCode == (int)ServerMessageMap.ADVENTURE_DUNGEON_NOT_PASSED)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("ADVENTURE_SHOW_CURRENT_NOT_PASS"));
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(serverCode);
        }
    }

    /// <summary>
    /// Drag on the sub map. evt.Data is the pointer event. Every parallax layer moves by its
    /// SpeedRate times the pointer's X delta. The first pass cancels the whole drag once any
    /// non-circulating layer sits at the bound in the drag's direction, within 0.0001, which keeps
    /// all layers in step.
    /// </summary>
    private void OnSubMapDrag(CoreEvent evt)
    {
        PointerEventData pointData = (PointerEventData)evt.Data;

        if (mIndexSelectMap != -1)
        {
            if (mGosMapPrefab[mIndexSelectMap] != null)
            {
                mSpeedMaps = mGosMapPrefab[mIndexSelectMap].transform.GetComponentsInChildren<AdventureMapSpeedRate>();

                if (mSpeedMaps != null && mSpeedMaps.Length > 0) {
                    foreach (AdventureMapSpeedRate speed in mSpeedMaps) {
                        if (!speed.IsCirculation) {
                            rt = speed.gameObject.GetComponent<RectTransform>();

                            if ((pointData.delta.x > 0 && rt.anchoredPosition.x >= MaxSubMapPoxX - 0.0001f) ||
                                (pointData.delta.x < 0 && rt.anchoredPosition.x <= MinSubMapPosX + 0.0001f)) {
                                return;
                            }
                        }
                    }

                    foreach (AdventureMapSpeedRate speed in mSpeedMaps) {
                        rt = speed.gameObject.GetComponent<RectTransform>();

                        deltaX = rt.anchoredPosition.x + speed.SpeedRate * pointData.delta.x;
                        deltaY = rt.anchoredPosition.y;
                        // Circulating layers wrap by 1280 rather than stopping, so -1300 becomes
                        // -20 and 30 becomes -1250, while the others are clamped into [-1280, 0].
                        if (speed.IsCirculation) {
                            if (deltaX < MinSubMapPosX) {
                                deltaX = deltaX + (-MinSubMapPosX);
                            } else if (deltaX > MaxSubMapPoxX) {
                                deltaX = deltaX - (-MinSubMapPosX);
                            }
                        } else {
                            deltaX = Mathf.Clamp(deltaX, MinSubMapPosX, MaxSubMapPoxX);
                        }

                        speed.gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(deltaX, deltaY);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Tween version of the drag, called from Update with a precomputed delta. The step is skipped
    /// for this frame if any non-circulating layer would leave [-1280, 0].
    /// </summary>
    private void OnSubMapDrag(float dx) {
        if (mIndexSelectMap != -1) {
            if (mGosMapPrefab[mIndexSelectMap] != null) {
                mSpeedMaps = mGosMapPrefab[mIndexSelectMap].transform.GetComponentsInChildren<AdventureMapSpeedRate>();

                if (mSpeedMaps != null && mSpeedMaps.Length > 0) {
                    foreach (AdventureMapSpeedRate speed in mSpeedMaps) {
                        if (!speed.IsCirculation) {
                            rt = speed.gameObject.GetComponent<RectTransform>();
                            deltaX = rt.anchoredPosition.x + speed.SpeedRate * dx;

                            if (deltaX < MinSubMapPosX || deltaX > MaxSubMapPoxX) {
                                return;
                            }
                        }
                    }

                    foreach (AdventureMapSpeedRate speed in mSpeedMaps) {
                        rt = speed.gameObject.GetComponent<RectTransform>();

                        deltaX = rt.anchoredPosition.x + speed.SpeedRate * dx;
                        deltaY = rt.anchoredPosition.y;
                        if (deltaX < MinSubMapPosX || deltaX > MaxSubMapPoxX) {
                            if (!speed.IsCirculation) {
                                continue;
                            }
                            // Here a circulating layer past a bound snaps to the opposite bound
                            // instead of keeping its offset, so -1290 becomes 0 and 10 becomes
                            // -1280.
                            if (deltaX < MinSubMapPosX) {
                                deltaX = 0;
                            } else {
                                deltaX = MinSubMapPosX;
                            }
                        }

                        speed.gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(deltaX, deltaY);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Called every frame while sweep time remains. Every 0.5 s it switches the button between
    /// free-finish text and the current diamond cost, so the cost label follows the shrinking
    /// remaining time.
    /// </summary>
    private void RefreshDiamondCostView()
    {
        if (refreshDiamonInterval <= 0)
        {
            int currentCount = mAdventureData.GetCurrentSweepCount();
            int currentFreeCount = mAdventureData.GetCurrentFreeSweepCount();
            int freeRewardCount = mAdventureData.GetSceneSweepFreeRewardCount();
            if (freeRewardCount > currentFreeCount)
            {
                if (mDiamond)
                {
                    mDiamond.SetActive(false);
                }
                UIBasePage.FillText(mTextSweepCount, KeywordsMgr.T("ADVENTURE_SHOW_FREE_FILISH_NOW"));
                mTextSweepCount.gameObject.SetActive(true);
                refreshDiamonInterval = 0.5f;
            }
            else
            {
                if (mDiamond)
                {
                    UIBasePage.FillText(mDiamond.transform.Find("Cost").GetComponent<Text>(), string.Format(KeywordsMgr.T("ADVENTURE_SHOW_FILISH_NOW"), mAdventureData.GetCurrentSweepRemainCost()));
                    mDiamond.SetActive(true);
                    mTextSweepCount.gameObject.SetActive(false);
                }
                refreshDiamonInterval = 0.5f;
            }
        }
        refreshDiamonInterval -= Time.deltaTime;
    }

    /// <summary>
    /// Recomputes the sweep position for the given remaining time and raises the change hooks when
    /// it moves to a new dungeon. The previous pair is saved first as "last", so the hooks can show
    /// and credit the dungeon that just finished. On the first call both ids are -1, so both hooks
    /// fire while the last pair is still empty.
    /// </summary>
    private void RefreshCurrentSweepData(float mSweepRemainTime)
    {
        if (mAdventureData != null)
        {
            int lastSweepDungeonId = -1;
            int currentSweepSceneId = -1;
            if (mCurrentSweepDungeonItem != null)
            {
                // The last items are rebuilt from the scene id, and the dungeon is then looked up
                // by its id in that new scene item.
                mLastSweepDungeonItem = new AdventureSceneItem(mCurrentSweepSceneItem.SceneItem.Id).GetAdventureDungeonItem(mCurrentSweepDungeonItem.DungeonItem.Id);
                lastSweepDungeonId = mCurrentSweepDungeonItem.DungeonItem.Id;
            }
            if (mCurrentSweepSceneItem != null)
            {
                mLastSweepSceneItem = new AdventureSceneItem(mCurrentSweepSceneItem.SceneItem.Id);
                currentSweepSceneId = mCurrentSweepSceneItem.SceneItem.Id;
            }
            int currentSweepSceneIndex;
            float currentSweepScenePercent;
            if (mAdventureData.GetCurrentAdventureSweepDungeon(out mCurrentSweepSceneItem, out mCurrentSweepDungeonItem, out currentSweepSceneIndex, out currentSweepScenePercent, mSweepRemainTime))
            {
                if (mCurrentSweepSceneItem != null && mCurrentSweepDungeonItem != null)
                {
                    if (lastSweepDungeonId != mCurrentSweepDungeonItem.DungeonItem.Id || lastSweepDungeonId == -1)
                    {
                        // A chapter change is handled before the dungeon change, so the bottom
                        // label shows the new chapter first.
                        bool isSceneChanged = currentSweepSceneId != mCurrentSweepSceneItem.SceneItem.Id || currentSweepSceneId == -1;
                        if (isSceneChanged)
                        {
                            OnSweepSceneChanged(currentSweepSceneIndex, currentSweepScenePercent);
                        }
                        OnSweepDungeonChanged(currentSweepSceneIndex, currentSweepScenePercent, isSceneChanged);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 扫荡进度条显示，
    /// </summary>
    private void RefreshSweepMapProgress(int currentSweepSceneIndex, float currentSweepScenePercent, bool isSceneChanged)
    {
        //把旧章节的扫荡删除
        if (isSceneChanged && mGoGrpMap != null && mGoGrpMap.transform.childCount > currentSweepSceneIndex && currentSweepSceneIndex - 1 >= 0)
        {
            GameObject goFinish = mGoGrpMap.transform.GetChild(currentSweepSceneIndex - 1).Find("Finish").gameObject;
            GameObject goSweep = mGoGrpMap.transform.GetChild(currentSweepSceneIndex - 1).Find("Sweep").gameObject;
            if (goSweep != null && goFinish != null)
            {
                GameObject progressBarFillOld = goSweep.transform.Find("SliderExp/Fill").gameObject;
                GameObject progressbarPercentOld = goSweep.transform.Find("SliderExp/Percent").gameObject;
                if (progressBarFillOld != null && progressbarPercentOld != null)
                {
                    progressBarFillOld.gameObject.SetActive(false);
                    progressbarPercentOld.gameObject.SetActive(false);
                    goSweep.SetActive(false);
                }
            }
        }
        //更新新章节的扫荡进度
        if (mGoGrpMap != null && mGoGrpMap.transform.childCount > currentSweepSceneIndex && currentSweepSceneIndex >= 0)
        {
            GameObject goSweep = mGoGrpMap.transform.GetChild(currentSweepSceneIndex).Find("Sweep").gameObject;
            if (goSweep != null)
            {
                //显示新章节的扫荡进度
                Image progressBarFill = goSweep.transform.Find("SliderExp/Fill").GetComponent<Image>();
                Text progressbarPercent = goSweep.transform.Find("SliderExp/Percent").GetComponent<Text>();
                if (progressBarFill != null && progressbarPercent != null)
                {
                    progressBarFill.fillAmount = currentSweepScenePercent;
                    progressbarPercent.text = string.Format("{0}%", Mathf.FloorToInt(currentSweepScenePercent * 100f));
                    progressBarFill.gameObject.SetActive(true);
                    progressbarPercent.gameObject.SetActive(true);
                    goSweep.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Destroys every reward slot and empties the slot dictionary. The reward totals dictionary is
    /// left untouched.
    /// </summary>
    private void DestroyRewardGosAndDic()
    {
        if (mCurrentSweepRewardGosDic != null && mCurrentSweepRewardGosDic.Count > 0)
        {
            foreach (KeyValuePair<int, GameObject> item in mCurrentSweepRewardGosDic)
            {
                if (item.Value != null)
                {
                    UnityEngine.Object.Destroy(item.Value);
                }
            }
            mCurrentSweepRewardGosDic.Clear();
        }
    }

    /// <summary>
    /// Credits the rewards of the dungeon that just finished sweeping. An existing slot adds to its
    /// total, so a slot at 10 that gets 3 more shows 13 with a "+3" badge. A new item gets a cloned
    /// slot. Each badge hides itself after 5 s.
    /// </summary>
    private void RefreshFillInfoGrpRewardList()
    {
        if (mGoGrpBottom != null && mLastSweepSceneItem != null && mLastSweepDungeonItem != null)
        {
            List<VirtualItem> currentRewardList = mAdventureData.GetCurrentSweepDungeonItemList(mLastSweepSceneItem.SceneItem.Id, mLastSweepDungeonItem.DungeonItem.Id);
            if (currentRewardList != null)
            {
                for (int i = 0; i < currentRewardList.Count; i++)//执行扫荡实时更新进度的对应内容
                {
                    if (currentRewardList[i] != null)
                    {
                        if (mCurrentSweepRewardGosDic == null)
                        {
                            mCurrentSweepRewardGosDic = new Dictionary<int, GameObject>();
                        }
                        if (mCurrentSweepRewardDic == null)
                        {
                            mCurrentSweepRewardDic = new Dictionary<int, VirtualItem>();
                        }

                        if (mCurrentSweepRewardGosDic.ContainsKey(currentRewardList[i].ID))
                        {
                            GameObject goCurrentPrefab = mCurrentSweepRewardGosDic[currentRewardList[i].ID];
                            GameObject goChange = goCurrentPrefab.transform.Find("ImgItem/GrpChange").gameObject;
                            Text txtCount = goCurrentPrefab.transform.Find("ImgItem/Amount").GetComponent<Text>();
                            Text txtChangeContent = goCurrentPrefab.transform.Find("ImgItem/GrpChange/ImgPropertyBG/LblContent").GetComponent<Text>();
                            txtCount.text = (mCurrentSweepRewardDic[currentRewardList[i].ID].Count + currentRewardList[i].Count).ToString();
                            mCurrentSweepRewardDic[currentRewardList[i].ID].Count += currentRewardList[i].Count;
                            txtChangeContent.text = string.Format("+{0}", currentRewardList[i].Count.ToString());
                            goChange.SetActive(true);
                            StartCoroutine(DelayHideGameObject(goChange));
                        }
                        else
                        {
                            GameObject templateBagItem = mGoGrpBottom.transform.Find("GrpItem/Mask/List/ItemYes").gameObject;
                            GameObject goTempalte = GameObject.Instantiate(templateBagItem, templateBagItem.transform.position, templateBagItem.transform.rotation, templateBagItem.transform.parent) as GameObject;//实例化一份物品预制出来方便管理
                            GameObject goChange = goTempalte.transform.Find("ImgItem/GrpChange").gameObject;
                            Image imgBg = goTempalte.transform.Find("ImgItem").GetComponent<Image>();
                            Image imgFrame = goTempalte.transform.Find("ImgItem/ImgFrame").GetComponent<Image>();
                            Text txtCount = goTempalte.transform.Find("ImgItem/Amount").GetComponent<Text>();
                            Text txtChangeContent = goTempalte.transform.Find("ImgItem/GrpChange/ImgPropertyBG/LblContent").GetComponent<Text>();
                            UIUtility.FillIcon(currentRewardList[i], imgBg);
                            UIUtility.FillFrame(currentRewardList[i], imgFrame);
                            txtCount.text = currentRewardList[i].Count.ToString();
                            txtChangeContent.text = string.Format("+{0}", currentRewardList[i].Count.ToString());
                            // The list's own VirtualItem is stored, so later drops raise its Count
                            // in place.
                            mCurrentSweepRewardDic.Add(currentRewardList[i].ID, currentRewardList[i]);
                            mCurrentSweepRewardGosDic.Add(currentRewardList[i].ID, goTempalte);
                            goChange.SetActive(true);
                            goTempalte.SetActive(true);
                            StartCoroutine(DelayHideGameObject(goChange));
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Dungeon change hook: it moves the bar, flashes the finished dungeon's name and adds that
    /// dungeon's rewards to the slots.
    /// </summary>
    private void OnSweepDungeonChanged(int currentSweepSceneIndex, float currentSweepScenePercent, bool isSceneChanged = false)
    {
        // 更新进度条
        if (mCurrentSweepSceneItem != null && mCurrentSweepDungeonItem != null)
        {
            RefreshSweepMapProgress(currentSweepSceneIndex, currentSweepScenePercent, isSceneChanged);
            StartCoroutine(RefreshSweepDungeonProgress());
            RefreshFillInfoGrpRewardList();

            Debug.Log(string.Format("#####当前章节扫荡百分比:{0}", Mathf.CeilToInt(currentSweepScenePercent * 100f)));
            Debug.Log("#########换地图啦!!! name:" + mCurrentSweepDungeonItem.DungeonItem.Name);
        }
    }

    /// <summary>
    /// 显示当前扫荡地图的名字
    /// </summary>
    /// <returns></returns>
    private IEnumerator RefreshSweepDungeonProgress()
    {
        if (mGoGrpBottom != null && mLastSweepDungeonItem != null)
        {
            GameObject dungeonChange = mGoGrpBottom.transform.Find("GrpChange").gameObject;
            Text dungeonName = dungeonChange.transform.Find("ImgPropertyBG/LblContent").GetComponent<Text>();

            dungeonName.text = mLastSweepDungeonItem.DungeonItem.Name;
            dungeonChange.SetActive(true);
            yield return new WaitForSeconds(3f);
            dungeonChange.SetActive(false);
        }
    }

    /// <summary>
    /// Chapter change hook: it refreshes the bottom label, which shows the new sweep chapter's name
    /// while time remains.
    /// </summary>
    private void OnSweepSceneChanged(int currentSweepSceneIndex, float currentSweepScenePercent)
    {
        // 如果"章节标题进度" 布局有变化的话,可在这里处理.
        if (mCurrentSweepSceneItem != null && mCurrentSweepDungeonItem != null)
        {
            FillBottomProgessInfo();
        }
    }

    /// <summary>
    /// Per-frame driver. It counts down the sweep, refreshing the cost every 0.5 s and the sweep
    /// position about every 25 frames, and it slides the strip and sub map toward their tween
    /// targets.
    /// </summary>
    private void Update()
    {
        if (mSweepRemainTime > 0)
        {
            RefreshDiamondCostView();

            if (currFrame >= 25)
            {//定时更新进度条
                RefreshCurrentSweepData(mSweepRemainTime);
                currFrame = 0;
            }
            currFrame++;

            // The timer is built from whole seconds. For example, 3725.8 prints "01:02:05", 125
            // prints "02:05" and 9 prints "09".
            ts = new TimeSpan(0, 0, (int)mSweepRemainTime);
            if (ts.Hours > 0)
            {
                UIBasePage.FillText(mTextSweepRemainTime, string.Format("{0:00}:{1:00}:{2:00}", ts.Hours, ts.Minutes, ts.Seconds));
            }
            else if (ts.Minutes > 0)
            {
                UIBasePage.FillText(mTextSweepRemainTime, string.Format("{0:00}:{1:00}", ts.Minutes, ts.Seconds));
            }
            else
            {
                UIBasePage.FillText(mTextSweepRemainTime, string.Format("{0:00}", ts.Seconds));
            }
            mSweepRemainTime -= Time.deltaTime;
            // When time runs out the timer is hidden and the bottom bar is refilled, which
            // switches the button to its state for a finished sweep.
            if (mSweepRemainTime <= 0)
            {
                UIUtility.SetGameObjectActive(mGoSweepRemainTime, false);
                FillInfoBottom();
            }
        }

        if (mIsMoveBigMap)
        {
            // The strip moves 1000 units per second and snaps to the target when it would
            // overshoot, so a slide from 0 to -1230 takes about 1.23 s.
            if (mStartBigMapX > mEndBigMapX)
            {
                mStartBigMapX -= Time.deltaTime * mSpeedBigMap;
                if (mStartBigMapX < mEndBigMapX) {
                    mStartBigMapX = mEndBigMapX;
                    mIsMoveBigMap = false;
                }
            }
            else
            {
                mStartBigMapX += Time.deltaTime * mSpeedBigMap;
                if (mStartBigMapX > mEndBigMapX)
                {
                    mStartBigMapX = mEndBigMapX;
                    mIsMoveBigMap = false;
                }
            }
            mRectBigMap.anchoredPosition = new Vector2(mStartBigMapX, mRectBigMap.anchoredPosition.y);
        }

        if (mIsMoveSmallMap)
        {
            float moveDx = 0f;
            // The sub map moves its reference layer 1000 units per second. Once it passes the
            // target, the step becomes mStartSmallMapX - mEndSmallMapX and the tween stops.
            if (mStartSmallMapX > mEndSmallMapX)
            {
                moveDx = -Time.deltaTime * mSpeedSmallMap;
                mStartSmallMapX += moveDx;
                if (mStartSmallMapX < mEndSmallMapX)
                {
                    moveDx = mStartSmallMapX - mEndSmallMapX;
                    mIsMoveSmallMap = false;
                }
            }
            else
            {
                moveDx = Time.deltaTime * mSpeedSmallMap;
                mStartSmallMapX += moveDx;
                if (mStartSmallMapX > mEndSmallMapX)
                {
                    moveDx = mEndSmallMapX - mStartSmallMapX;
                    mIsMoveSmallMap = false;
                }
            }
            // Dividing by the reference layer's speed rate makes OnSubMapDrag move that layer by
            // exactly moveDx, while the other layers move in proportion to their own rates.
            OnSubMapDrag(moveDx / mSpeedSmallMapDungeon);
        }
    }
}
