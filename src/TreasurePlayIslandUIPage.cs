/*
 * Runs the treasure island selection page, where the player scrolls sideways through the treasure
 * scenes, picks one, and then enters it or sweeps it. InitializePage registers the event
 * listeners, builds one button per scene, and asks the scene manager for data. The info event then
 * picks the current island and scrolls to it. While the player drags, Update rescales and fades
 * the two islands around the scroll position. Releasing the drag snaps to the nearest island,
 * capped at the highest unlocked index. The choose-level response opens the dungeon page and sets
 * a flag so Show restores the layout on return. Update also counts down the myst timer.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

//藏宝岛主页面

public class TreasurePlayIslandUIPage : UIBasePage
{
    #region//成员
    /// <summary>
    /// Cached local player data; sweep checks read VIP level, level and energy from it.
    /// </summary>
    private LocalPlayerInfoData mLocal;
    private TreasurePlaySceneMgr mTreasurePlayDataMgr;
    private GameObject mRoot;
    /// <summary>
    /// Island shown in the bottom panel and targeted by the Go and Sweep buttons; replaced by
    /// tapping an island, by drag snapping, or by the info event.
    /// </summary>
    private TreasureSceneItem mCurrentIsland;
    /// <summary>
    /// Item ID taken from the open parameters; an island whose drop list contains it shows its
    /// ImgWay marker.
    /// </summary>
    private int mFindID;
    /// <summary>
    /// Seconds, not frames, accumulated since the myst label was last refreshed, compared against
    /// mUpdateSeconds.
    /// </summary>
    private float mUpdateFrames;
    private DateTime mMystEndTime;
    private Text mLblMystRestTime;
    private bool mIsShowMyst;
    private GameObject mGrpElite;
    private List<GameObject> mIslandGoList;
    private bool mHasEnter;
    private ScrollRect mScroll;
    /// <summary>
    /// True between a drag event and its end; while set, Update recomputes the island visuals every
    /// frame.
    /// </summary>
    private bool mIsDrag;
    private int mIslandCount;
    /// <summary>
    /// Highest island index seen unlocked by FillIslandInfo; it only grows, and drag snapping never
    /// goes past it.
    /// </summary>
    private int mUnLockIndex;
    /// <summary>
    /// Open parameter forwarded unchanged to the dungeon selection page.
    /// </summary>
    private bool mHideTeamBtn;
    private GameObject mOpenMystPart;
    /// <summary>
    /// Energy total for sweeping the remaining dungeons, computed in FillBottom and checked in
    /// OnBtnGoSweep.
    /// </summary>
    private int mSweepCost;
    private float mUpdateSeconds = 1f;
    #endregion

    #region//基类方法

    /// <summary>
    /// Adds the page component to the UI root and sets its page ID, animations and asset bundle
    /// before returning it to the UI manager.
    /// </summary>
    public static UIBasePage Creator()
    {
        TreasurePlayIslandUIPage pInstance = UIManager.Instance.UIRoot.AddComponent<TreasurePlayIslandUIPage>();
        pInstance.PageID = UIPageIDs.PAGE_ID_TREASURE_PLAY_CHOOSE_ISLAND;
        pInstance.IsLoadFromResource = false;
        pInstance.IsTop = true;
        pInstance.IsShow3DBackground = false;
        pInstance.IsAutoDispose = true;
        pInstance.PageAnimInType = UIBasePage.ANIM_SCALEIN;
        pInstance.PageAnimOutType = (int)PageAnimType.PushToUp;
        pInstance.StrAssetBundle = new string[]{"ui/treasure:TreasureIslandUIPage"};
        return pInstance;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();
        // Both open parameters are optional; when absent, mFindID stays 0 and mHideTeamBtn stays
        // false.
        if( null != OpenPara && OpenPara.HasField("findItemID") )
        {
            mFindID = (int)OpenPara.GetField("findItemID").n;
        }
        if (null != OpenPara && OpenPara.HasField("HideTeamBtn"))
        {
            mHideTeamBtn = OpenPara.GetField("HideTeamBtn").b;
        }
    }

    public override void ConnectionLost(int type)
    {
        base.ConnectionLost(type);
    }

    public override void Dispose()
    {
        // Guards against a second dispose, so the listeners are removed and the references cleared
        // only once.
        if (IsDisposed) return;

        //事件
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_UI_REFRESH, OnMoneyChange);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_TREASURE_PLAY_GET_INFO, OnGetTreasurePlayInfo);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_TREASURE_PLAY_CHOOSE_SCENE, OnEnterScene);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_GETREWARD_CLOSE, CloseGetEvt);

        mOpenMystPart = null;
        mRoot = null;
        mLblMystRestTime = null;
        mGrpElite = null;
        if (null != mIslandGoList)
        {
            mIslandGoList.Clear();
            mIslandGoList = null;
        }
        mScroll = null;
        mLocal = null;
        mTreasurePlayDataMgr = null;
        mCurrentIsland = null;
        base.Dispose();
    }

    public override void InitializePage()
    {
        base.InitializePage();

        //事件
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_UI_REFRESH, OnMoneyChange);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_TREASURE_PLAY_GET_INFO, OnGetTreasurePlayInfo);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_TREASURE_PLAY_CHOOSE_SCENE, OnEnterScene);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_GETREWARD_CLOSE, CloseGetEvt);
        //本地信息
        mLocal = GameMgr.Instance.LocalPlayerInfo;
        mTreasurePlayDataMgr = mLocal.SceneMgr.TreasurePlaySceneMgr;

        mRoot = FindElementGo("TreasureIslandUIPage");
        mScroll = FindElement<ScrollRect>(mRoot, "MaskContent");

        GameObject goDrop = FindElementGo(mRoot, "MaskContent");
        UIEventTriggerListener go = goDrop.GetComponent<UIEventTriggerListener>();
        if (null == go)
        {
            go = goDrop.AddComponent<UIEventTriggerListener>();
        }
        // Drag callbacks go on the scroll content: dragging turns on per-frame scaling in Update,
        // and ending the drag snaps to an island.
        go.onDrag = OnDragIsland;
        go.onEndDrag = OnDragIslandEnd;

        // Button count follows the number of treasure scenes, so list index i always maps to
        // AllTreasureScenes[i].
        mIslandCount = mTreasurePlayDataMgr.AllTreasureScenes.Count;
        mIslandGoList = new List<GameObject>(mIslandCount);

        GameObject goGrpDungeon = FindElementGo(mRoot, "MaskContent/GrpDungeon");
        GameObject goBtnDungeon0 = FindElementGo(goGrpDungeon, "BtnDungeon0");
        for (int i = 0; i < mIslandCount; i++)
        {
            // Reuses a button already in the layout when one exists; otherwise it clones
            // BtnDungeon0 and gives the clone the same naming pattern, so later lookups by name
            // find it.
            GameObject goBtnDungeon = FindElementGo(mRoot, "MaskContent/GrpDungeon/BtnDungeon" + i);
            if (null == goBtnDungeon)
            {
                goBtnDungeon = GameObject.Instantiate(goBtnDungeon0) as GameObject;
                goBtnDungeon.transform.SetParent(goGrpDungeon.transform);
                goBtnDungeon.transform.localScale = Vector3.one;
                goBtnDungeon.name = "BtnDungeon" + i;
            }

            Image img = FindElement<Image>(goBtnDungeon, "Paint");
            // Island art cycles through four sprites: i = 5 gives (5 % 4) + 1 = 2, so the name
            // ends in 2.
            FillImage(img, "res/atlas_treasureisland", "wrecksbay_island0" + ((i % 4) + 1));

            img = FindElement<Image>(goBtnDungeon, "Paint/GrpName/Image");
            MLManager.SetImage(img, "wrecksbay_text_" + (i + 1));

            mIslandGoList.Add(goBtnDungeon);

            if (null != goBtnDungeon)
            {
                Button btn = goBtnDungeon.GetComponent<Button>();
                RemoveAllButtonListeners(btn);
                // The index is passed as the click parameter, which OnClickGoScene casts back to
                // int to pick the scene.
                int index = i;
                AddButtonEventListener(btn, OnClickGoScene, index);
            }
        }

        //上部菜单
        GameObject goTopMenu = FindElementGo(mRoot, "TopMenu"); ;
        InitMenu(goTopMenu);
        FillTopMenu();
        Button btnBack = FindElement<Button>(goTopMenu, "BtnBack");
        AddButtonEventListener(btnBack, OnBtnBack);

        Button btnGoScene = FindElement<Button>(mRoot, "GrpChoose/BtnGo");
        AddButtonEventListener(btnGoScene, OnBtnGoScene);

        Button btnShop = FindElement<Button>(mRoot, "GrpChoose/BtnShop");
        AddButtonEventListener(btnShop, OnBtnGoShop);

        Button btnSweep = FindElement<Button>(mRoot, "GrpChoose/BtnSweep");
        AddButtonEventListener(btnSweep, OnBtnGoSweep);

        // Shows the loading animation only if no request is already pending; the request is sent
        // either way, and OnGetTreasurePlayInfo clears the animation.
        if (!mTreasurePlayDataMgr.IsRequesting)
        {
            mAnimActionId = UIManager.Instance.PopupAnimLoading();
        }
        mTreasurePlayDataMgr.RequestGetTreasurePlayInfo();
    }

    public override void FillContent()
    {
        base.FillContent();
        FillTopMenu();
        Show();
    }

    public override void Show()
    {
        base.Show();
        // mHasEnter is set only after a successful scene entry, so returning from the dungeon page
        // rebuilds the island layout once and then clears the flag.
        if (mHasEnter)
        {
            SetCurrentIslandPosition();
            mHasEnter = false;
        }
    }
    #endregion

    #region//Content填充

    /// <summary>
    /// Fills every island button and finds the index of mCurrentIsland, which stays 0 if it is not
    /// in the list. It then scrolls there, applies the neighbour scaling, and refreshes the bottom
    /// panel.
    /// </summary>
    private void SetCurrentIslandPosition()
    {
        int tmpIndex = 0;
        for (int i = 0; i < mIslandCount; i++)
        {
            GameObject go = FindElementGo(mRoot, "MaskContent/GrpDungeon/BtnDungeon" + i);
            TreasureSceneItem tsItem = mTreasurePlayDataMgr.AllTreasureScenes[i];
            // Filling every island here also raises mUnLockIndex before any drag can snap.
            FillIslandInfo(go, tsItem, i, (tsItem == mCurrentIsland));
            if (tsItem == mCurrentIsland)
            {
                tmpIndex = i;
            }
        }

        // Maps the index onto the 0..1 scroll range: with 5 islands, index 2 gives 2 / 4 = 0.5.
        mScroll.horizontalNormalizedPosition = ((float)tmpIndex / (mIslandCount - 1));

        int tmpNext = tmpIndex + 1;
        if (tmpIndex > 0)
        {
            FillIslandChange(tmpIndex - 1);
        }

        FillIslandChange(tmpIndex);

        if (tmpIndex < mIslandCount - 1)
        {
            FillIslandChange(tmpNext);
        }

        // FillIslandChange hides the way and elite markers, so the current island is filled again
        // to restore them and its highlighted scale.
        FillIslandInfo(mIslandGoList[tmpIndex], mCurrentIsland, tmpIndex, true);
        FillBottom();
    }

    private void OnDragIsland()
    {
        mIsDrag = true;
    }

    /// <summary>
    /// Snaps the scroll to the nearest island once the drag ends and makes that island current.
    /// </summary>
    private void OnDragIslandEnd()
    {
        mIsDrag = false;
        if (null != mScroll)
        {
            float value = mScroll.horizontalNormalizedPosition;
            if (value > 1)
            {
                value = 1;
            }
            else if (value < 0)
            {
                value = 0;
            }

            // With 5 islands and position 0.6, 0.6 × 4 = 2.4 rounds to 2. If mUnLockIndex is 1,
            // the result becomes 1 and the scroll moves to 0.25. Math.Round rounds halves to even,
            // so 2.5 becomes 2.
            int newIndex = Mathf.Min(((int)Math.Round(value * (mIslandCount - 1))), mUnLockIndex);
            mScroll.horizontalNormalizedPosition = ((float)newIndex / (mIslandCount - 1));

            mCurrentIsland = mTreasurePlayDataMgr.AllTreasureScenes[newIndex];
            FillBottom();

            if (newIndex > 0)
            {
                FillIslandChange(newIndex - 1);
            }

            FillIslandChange(newIndex);

            int tmpNext = newIndex + 1;
            if (newIndex < mIslandCount - 1)
            {
                FillIslandChange(tmpNext);
            }

            // Restores the markers and highlight that FillIslandChange removed from the snapped
            // island.
            FillIslandInfo(mIslandGoList[newIndex], mCurrentIsland, newIndex, true);
        }
    }

    #region//上部菜单
    private void FillTopMenu()
    {
        GameObject go = FindElementGo(mRoot, "TopMenu");
        FillMenu(go);
    }
    #endregion//上部菜单
    #endregion//Content



    #region//按钮回调
    private void OnBtnBack()
    {
        // Clears the manager's selected scene before closing, so nothing keeps this page's choice.
        mTreasurePlayDataMgr.CurrentTreasureScene = null;
        this.Close(null);
    }

    /// <summary>
    /// Go button: a locked current island shows a message instead of sending a request.
    /// </summary>
    private void OnBtnGoScene()
    {
        if (!mCurrentIsland.CheckUnlock())
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_TREASURE_PLAY_ISLAND_LOCKED"));
            return;
        }
        int error = mTreasurePlayDataMgr.RequestTreasurePlayChooseLevel(mCurrentIsland.IslandID, mCurrentIsland.DifficultyID);
        // A zero result means the request was sent; OnEnterScene clears the loading animation when
        // the response arrives.
        if (0 == error)
        {
            mAnimActionId = UIManager.Instance.PopupAnimLoading();
        }
    }

    /// <summary>
    /// Tapping an island ignores locked ones without a message; otherwise the tapped island becomes
    /// current and is requested straight away.
    /// </summary>
    private void OnClickGoScene(object param)
    {
        TreasureSceneItem tsItem = mTreasurePlayDataMgr.AllTreasureScenes[(int)param];
        if (!tsItem.CheckUnlock())
        {
            return;
        }
        else
        {
            this.mCurrentIsland = tsItem;
            int error = mTreasurePlayDataMgr.RequestTreasurePlayChooseLevel(mCurrentIsland.IslandID, mCurrentIsland.DifficultyID);
            if (0 == error)
            {
                mAnimActionId = UIManager.Instance.PopupAnimLoading();
            }
        }
    }

    private void OnBtnGoShop()
    {
        JSONObject obj = new JSONObject();
        // Opens the limited shop with the overlap flag set.
        obj.AddBoolField("overlap", true);
        obj.AddField("shopType", (int)ShopType.LIMITED);
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_SHOP, obj);
    }

    /// <summary>
    /// Sweep checks run in order: island passed, level gate, total sweep energy, then the entry
    /// cost of the current dungeon. Any failing check shows a prompt and stops the sweep.
    /// </summary>
    private void OnBtnGoSweep()
    {
        int leftEnergy = GameMgr.Instance.LocalPlayerInfo.Energy;

        if (!mCurrentIsland.IsPass)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_TREASURE_PLAY_ISLAND_NO_PASS"));
            return;
        }
        else if (mLocal.VIPLv < 5 && mLocal.Level < 50)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_TREASURE_PLAY_ISLAND_SWEEP_LEVEL"));
            return;
        }
        else if (leftEnergy < mSweepCost)
        {
            // Remaining energy purchases are the VIP allowance minus purchases already made; at
            // zero, the not-enough tip replaces the buy dialog.
            if ((GameMgr.Instance.LocalPlayerInfo.VIP.CurVipItem.BuyEnergyCnt - GameMgr.Instance.LocalPlayerInfo.EnergyBuyCnt) == 0)
            {
                UITipsMgr.Instance.ShowNotEnoughTip(NotEnoughType.ENERGY_NOT_ENOUGH, null);
            }
            else
            {
                UITipsMgr.Instance.ShowBuyEnergyDlg(true);
            }
            return;
        }
        else
        {
            TreasureGameSceneTable tgsTable = DataTableMgr.Instance.GetTreasureGameSceneTable(mCurrentIsland.CurrentDungeonID);
            if (tgsTable != null)
            {
                int enterEnergy = tgsTable.EnterCost;
                if (enterEnergy > leftEnergy)
                {
                    if ((GameMgr.Instance.LocalPlayerInfo.VIP.CurVipItem.BuyEnergyCnt - GameMgr.Instance.LocalPlayerInfo.EnergyBuyCnt) == 0)
                    {
                        UITipsMgr.Instance.ShowNotEnoughTip(NotEnoughType.ENERGY_NOT_ENOUGH, null);
                    }
                    else
                    {
                        UITipsMgr.Instance.ShowBuyEnergyDlg(true);
                    }
                    return;
                }
            }
        }

        // Before the sweep request, the manager's current scene is set to the special myst topview
        // story scene, with the selected island's fight scene as its dungeon.
        SceneItem tmpSI = new SceneItem((int)SpecialSceneId.TREASURE_COMMON_TOPVIEW_MYST_ISLAND, (int)SceneType.STORY_SCENE);
        mLocal.SceneMgr.CurSceneItem = tmpSI;

        // The fight scene ID is read from the island currently selected on this page.
        DungeonItem tmpDI = new DungeonItem((int)SpecialSceneId.TREASURE_COMMON_TOPVIEW_MYST_ISLAND, mCurrentIsland.CurrentFightSceneID);
        mLocal.SceneMgr.CurSceneItem.CurrentDungeon = tmpDI;

        // Records the swept island in the manager before the request is sent.
        mTreasurePlayDataMgr.CurrentTreasureScene = mCurrentIsland;

        int error = mTreasurePlayDataMgr.RequestTreasurePlaySweepDungeon();
        if (0 == error)
        {
            mAnimActionId = UIManager.Instance.PopupAnimLoading();
        }
    }
    #endregion

    #region//填充UI
    /// <summary>
    /// Sets an island button's locked or unlocked look. With isShow, it also highlights the island,
    /// shows the drop marker and starts the myst countdown; without it, the island is shrunk and
    /// dimmed. Null inputs return early.
    /// </summary>
    private void FillIslandInfo(GameObject go, TreasureSceneItem island, int index, bool isShow)
    {
        if (null == go || null == island)
        {
            return;
        }
        GameObject goPaint = FindElementGo(go, "Paint");
        GameObject goWay = FindElementGo(goPaint, "ImgWay");
        GameObject goName = FindElementGo(goPaint, "GrpName");
        GameObject goLblCondition = FindElementGo(goPaint, "LblCondition");
        Text lblCondtion = FindElement<Text>(goPaint, "LblCondition");
        Image imgDifficult = FindElement<Image>(goName, "Image");
        GameObject goElite = FindElementGo(goPaint, "GrpElite");

        RectTransform rtrPaint = FindElement<RectTransform>(go, "Paint");
        Image imgPaint = FindElement<Image>(go, "Paint");

        if (island.CheckUnlock())
        {
            // Unlocked islands raise mUnLockIndex, which limits how far drag snapping can go.
            mUnLockIndex = Mathf.Max(index, mUnLockIndex);
            DisActiveGo(goLblCondition);
            ActiveGo(goName);
        }
        else
        {
            FillText(lblCondtion, island.UnlockConditionDes);
            ActiveGo(goLblCondition);
            DisActiveGo(goName);
        }

        if (isShow)
        {
            MLManager.SetImage(imgDifficult, island.DifficultyDescription);
            if (null != rtrPaint)
            {
                rtrPaint.localScale = new Vector3(1.3f, 1.3f, 1.0f);
            }
            if (null != imgPaint)
            {
                imgPaint.color.SetAlpha(1f);
            }

            bool isNeed = false;
            for (int i = 0; i < island.DropIDList.Count; i++)
            {
                if (island.DropIDList[i].ID == mFindID)
                {
                    isNeed = true;
                }
            }

            if (isNeed)
            {
                ActiveGo(goWay);
            }
            else
            {
                DisActiveGo(goWay);
            }

            // Stored so Update can hide the elite group when the countdown runs out.
            mGrpElite = goElite;

            if (0 != island.MystID)
            {
                ActiveGo(goElite);

                mLblMystRestTime = FindElement<Text>(goElite, "Text");

                // 计算结束时间
                long totalTime = mCurrentIsland.MystTotalTime;
                this.mMystEndTime = DateTimeUtil.fromUTP(mCurrentIsland.MystOpenTime).AddSeconds(totalTime);
                // Starting at 1 lets the next Update, with any positive deltaTime, pass the
                // 1-second check and fill the label at once.
                this.mUpdateFrames = 1;
                this.mIsShowMyst = true;
            }
            else
            {
                mIsShowMyst = false;
                DisActiveGo(goElite);
            }
        }
        else
        {
            if (null != rtrPaint)
            {
                rtrPaint.localScale = Vector3.one;
            }
            if (null != imgPaint)
            {
                imgPaint.color.SetAlpha(150f / 255);
            }

            DisActiveGo(goWay);
            DisActiveGo(goElite);
        }
    }

    /// <summary>
    /// Loads the myst panel asynchronously the first time; after that, the cached instance is just
    /// shown again.
    /// </summary>
    private void ShowOpenMystPart()
    {
        if(null == mOpenMystPart)
        {
            ResMgr.Instance.LoadGameObjectAsset("ui/treasure", "TreasureBossUIPage", OnOpenMystPartLoad);
        }
        else
        {
            ActiveGo(mOpenMystPart);
        }
    }

    private void OnOpenMystPartLoad(GameObject go)
    {
        if(go)
        {
            mOpenMystPart = go;
            go.transform.SetParent(PageBody.transform);
            RectTransform goRectTransform = go.GetComponent<RectTransform>();
            // Zero offsets stretch the panel to fill the page body.
            goRectTransform.offsetMin = Vector2.zero;
            goRectTransform.offsetMax = Vector2.zero;
            go.transform.localScale = Vector3.one;
            Button btnClose = FindElement<Button>(go, "BtnBack");
            AddButtonEventListener(btnClose, OnClickCloseOpenMystPart);

            Canvas goMyCanvas = mOpenMystPart.GetComponent<Canvas>();
            if(null == goMyCanvas)
            {
                // GraphicRaycaster requires a Canvas, so adding it also adds one; the panel's own
                // canvas then receives clicks and can sort separately.
                mOpenMystPart.AddComponent<GraphicRaycaster>();
                goMyCanvas = mOpenMystPart.GetComponent<Canvas>();
            }
            if(null != goMyCanvas)
            {
                goMyCanvas.overrideSorting = true;
                // Sorting 3 above the page draws the panel over the page content.
                goMyCanvas.sortingOrder = SortingOrder + 3;
            }
        }
    }

    private void OnClickCloseOpenMystPart()
    {
        DisActiveGo(mOpenMystPart);
    }

    private void FillBottom()
    {
        GameObject goGrpOutput = FindElementGo(mRoot, "GrpChoose/GrpOutput");
        GameObject goList = FindElementGo(goGrpOutput, "List");

        GameObject goItem0 = FindElementGo(goList, "Item0");
        // Fills one slot per drop, cloning Item0 when a numbered slot is missing.
        for (int i = 0; i < mCurrentIsland.DropIDList.Count; i++)
        {
            ItemData itemData = mCurrentIsland.DropIDList[i];
            GameObject goItem = FindElementGo(goList, "Item" + i);
            if (null == goItem)
            {
                goItem = GameObject.Instantiate(goItem0) as GameObject;
                goItem.transform.SetParent(goList.transform);
                goItem.transform.localPosition = Vector3.zero;
                goItem.transform.localScale = goItem0.transform.localScale;
                goItem.name = "Item" + i;
            }

            Image imgIcon = FindElement<Image>(goItem, "ImgIcon");
            UIUtility.FillIcon(itemData.ID, imgIcon);

            imgIcon = FindElement<Image>(goItem, "ImgFrame");
            UIUtility.FillFrameByID(itemData.ID, imgIcon);

            Text lblCount = FindElement<Text>(goItem, "LblNumber");
            FillText(lblCount, itemData.Count);

            Button btn = goItem.GetComponent<Button>();
            if (null == btn)
            {
                btn = goItem.AddComponent<Button>();
            }
            else
            {
                RemoveAllButtonListeners(btn);
            }

            // itemData is declared inside the loop, so each closure keeps its own item ID.
            AddButtonEventListener(btn, (b) => 
            {
                OnCilckShowItemInfo(b, itemData.ID);
            });

            ActiveGo(goItem);
        }

        int itemTran = goList.transform.childCount;
        // Hides slots left over from an island with more drops; slots are found by name up to the
        // child count.
        for (int i = mCurrentIsland.DropIDList.Count; i < itemTran; i++)
        {
            GameObject goItem = FindElementGo(goList, "Item" + i);
            if (null != goItem)
            {
                DisActiveGo(goItem);
            }
        }

        Text lblRecommend = FindElement<Text>(mRoot, "GrpChoose/ImgAdvice/LblNum");
        FillText(lblRecommend, mCurrentIsland.RecommendedMight);

        GameObject goChallenge = FindElementGo(mRoot, "GrpChoose/ImgChallenge");

        // The challenge label appears only when no myst is active and the island ID is in the
        // manager's EnterList. With no table row for the dungeon, it shows an empty name.
        if (0 == mCurrentIsland.MystID && mTreasurePlayDataMgr.EnterList.Contains(mCurrentIsland.IslandID))
        {
            ActiveGo(goChallenge);
            Text lblChallenge = FindElement<Text>(goChallenge, "LblNum");
            string name = string.Empty;
            TreasureGameSceneTable tgsTable = DataTableMgr.Instance.GetTreasureGameSceneTable(mCurrentIsland.CurrentCommonDungeonID);
            if (tgsTable != null)
            {
                name = tgsTable.SceneName;
            }
            FillText(lblChallenge, name);
        }
        else
        {
            DisActiveGo(goChallenge);
        }

        Text lblSweepCost = FindElement<Text>(mRoot, "GrpChoose/BtnSweep/GrpCost1/LblPrice");
        mSweepCost = 0;
        // Sums entry energy for dungeons whose ID is above PreDungeonID. For IDs 101, 102 and 103
        // with PreDungeonID 101, it adds the costs of 102 and 103. IDs without a table row add
        // nothing.
        for (int i = 0; i < mCurrentIsland.DungeonIDs.Count; i++)
        {
            int did = mCurrentIsland.DungeonIDs[i];
            if (did > mCurrentIsland.PreDungeonID)
            {
                TreasureGameSceneTable tgsTable = DataTableMgr.Instance.GetTreasureGameSceneTable(did);
                if (tgsTable != null)
                {
                    mSweepCost += tgsTable.EnterEnergy;
                }
            }
        }

        FillText(lblSweepCost, mSweepCost);

        GameObject goBtnSweep = FindElementGo(mRoot, "GrpChoose/BtnSweep");

        // 自动扫荡
        if (mCurrentIsland.IsPass && 0 == mCurrentIsland.MystID)
        {
            ActiveGo(goBtnSweep);
        }
        else
        {
            DisActiveGo(goBtnSweep);
        }
    }
    #endregion

    #region//逻辑事件

    /// <summary>
    /// After a reward dialog closes with status 0, a pending myst opening on the selected scene is
    /// consumed and its panel is shown.
    /// </summary>
    private void CloseGetEvt(CoreEvent evt)
    {
        int status = (int)evt.Data;
        if(0 == status)
        {
            if (null != mTreasurePlayDataMgr && null != mTreasurePlayDataMgr.CurrentTreasureScene
                && mTreasurePlayDataMgr.CurrentTreasureScene.IsOpenMyst)
            {
                mTreasurePlayDataMgr.CurrentTreasureScene.IsOpenMyst = false;
                ShowOpenMystPart();
            }
        }
    }

    /// <summary>
    /// Response to the choose-level request. On success, the island is recorded as current and the
    /// dungeon page opens. mHasEnter makes Show rebuild the layout when this page is shown again.
    /// </summary>
    private void OnEnterScene(CoreEvent evt)
    {
        UIManager.Instance.CleanAnimLoading(mAnimActionId);
        int error = (int)evt.Data;

        if (0 == error)
        {
            mTreasurePlayDataMgr.CurrentTreasureScene = mCurrentIsland;

            mHasEnter = true;

            JSONObject obj = new JSONObject();
            obj.AddField("islandID", mCurrentIsland.IslandID);
            obj.AddBoolField("HideTeamBtn", mHideTeamBtn);
            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_TREASURE_PLAY_CHOOSE_DUNGEON, obj);
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(error);
        }
    }

    /// <summary>
    /// Response to the info request: takes the manager's current scene as the selected island and
    /// lays out the list around it.
    /// </summary>
    private void OnGetTreasurePlayInfo(CoreEvent evt)
    {
        UIManager.Instance.CleanAnimLoading(mAnimActionId);
        int error = (int)evt.Data;

        if (0 == error)
        {
            mCurrentIsland = mTreasurePlayDataMgr.CurrentTreasureScene;
            SetCurrentIslandPosition();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(error);
        }
    }

    /// <summary>
    /// Redraws the top menu currency on a refresh event, or passes a nonzero code to the server
    /// error handler.
    /// </summary>
    private void OnMoneyChange(CoreEvent evt)
    {
        int error = (int)evt.Data;

        if (0 == error)
        {
            FillTopMenu();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(error);
        }
    }
    #endregion

    #region//界面变化

    /// <summary>
    /// Sets scale, alpha and vertical offset from the island's distance d to the scroll centre
    /// (mIslandCount − 1) × value. With 5 islands at 0.5 the centre is 2. Index 2 gets scale 1.3,
    /// alpha 1 and offset 0. Index 1 or 3 (d = 1) gets scale 1.0, alpha 150/255 and offset 118.
    /// Out-of-range indices return early.
    /// </summary>
    private void FillIslandChange(int index)
    {
        if (null == mIslandGoList || mIslandGoList.Count <= index || null == mScroll)
        {
            return;
        }
        // The scroll position can overshoot 0..1 while elastic scrolling, so it is clamped before
        // use.
        float value = mScroll.horizontalNormalizedPosition;
        if (value > 1)
        {
            value = 1;
        }
        else if (value < 0)
        {
            value = 0;
        }

        GameObject go = mIslandGoList[index];
        GameObject goPaint = FindElementGo(go, "Paint");
        GameObject goWay = FindElementGo(goPaint, "ImgWay");
        GameObject goElite = FindElementGo(goPaint, "GrpElite");

        RectTransform rtrPaint = FindElement<RectTransform>(go, "Paint");
        Image imgPaint = FindElement<Image>(go, "Paint");

        // The way and elite markers appear only on the highlighted island, restored by
        // FillIslandInfo, so neighbours always hide them.
        DisActiveGo(goWay);
        DisActiveGo(goElite);

        if (null != rtrPaint)
        {
            if (index <= (mIslandCount - 1) * value)
            {
                rtrPaint.localScale = new Vector3(1.3f + 0.3f * (index - (mIslandCount - 1) * value), 1.3f + 0.3f * (index - (mIslandCount - 1) * value), 1.0f);
            }
            else
            {
                rtrPaint.localScale = new Vector3(1.3f + 0.3f * ((mIslandCount - 1) * value - index), 1.3f + 0.3f * ((mIslandCount - 1) * value - index), 1.0f);
            }
        }

        if (null != imgPaint)
        {
            if (index <= (mIslandCount - 1) * value)
            {
                imgPaint.color = new Color(1, 1, 1, (255 + 105f * (index - (mIslandCount - 1) * value)) / 255);
            }
            else
            {
                imgPaint.color = new Color(1, 1, 1, (255 + 105f * ((mIslandCount - 1) * value - index)) / 255);
            }
        }

        if (index <= (mIslandCount - 1) * value)
        {
            rtrPaint.anchoredPosition = new Vector2(rtrPaint.anchoredPosition.x, 118 * ((mIslandCount - 1) * value - index));
        }
        else
        {
            rtrPaint.anchoredPosition = new Vector2(rtrPaint.anchoredPosition.x, 118 * (index - (mIslandCount - 1) * value));
        }
    }

    /// <summary>
    /// Each frame while dragging, updates only the two islands around the scroll position. Once a
    /// second while a myst is shown, refreshes the countdown.
    /// </summary>
    void Update()
    {
        if (null == mIslandGoList || mIslandGoList.Count == 0)
        {
            return;
        }

        if (null != mScroll && mIsDrag)
        {
            float value = mScroll.horizontalNormalizedPosition;
            if (value > 1)
            {
                value = 1;
            }
            else if (value < 0)
            {
                value = 0;
            }

            // With 5 islands at 0.6, floor(2.4) = 2, so islands 2 and 3 are updated; at the last
            // island there is no right neighbour.
            int indexLeft = (int)Math.Floor(value * (mIslandCount - 1));
            int indexRight = indexLeft + 1;


            FillIslandChange(indexLeft);

            if (indexLeft < mIslandCount - 1)
            {
                FillIslandChange(indexRight);
            }
        }

        if (!mIsShowMyst) return;

        mUpdateFrames += Time.deltaTime;
        if (mUpdateFrames > mUpdateSeconds)
        {
            // Remaining time is the stored end time minus server time, in ticks, so the local
            // clock is not used.
            long time = mMystEndTime.Ticks - TimeSync.ServerDateTime.Ticks;
            if (time > 0)
            {
                // The tick difference is formatted as a time of day, which shows only minutes and
                // seconds.
                DateTime restTime = new DateTime(time);
                string szTimeString = restTime.ToString("mm:ss");
                FillText(mLblMystRestTime, szTimeString);
            }
            else
            {
                // On expiry, the island loses its myst and counts as passed, and the countdown
                // stops.
                mCurrentIsland.MystID = 0;
                this.mIsShowMyst = false;
                DisActiveGo(mGrpElite);
                mCurrentIsland.IsPass = true;
            }

            mUpdateFrames = 0;
        }

    }
    #endregion
}
