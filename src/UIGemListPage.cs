/*
 * Drives a page that shows the local player's gems in two modes. List mode shows every gem plus a
 * greyed guide grid, and resolve mode shows only unworn gems so up to ten can be picked for
 * melting. InitializePage finds the UI nodes, wires the buttons and subscribes to fragment, menu
 * and melt events, and FillContent asks for fragment info before Show draws the grid. Every
 * refresh goes through FillAllGemInfo, which rebuilds mGemList and redraws rows cloned from hidden
 * templates and reused by name. Picks live in mMeltList: OnClickToMelt opens a detail panel,
 * OnClickDecideMelt sends the request, and the melt event plays per-gem effects before
 * CloseResolveDetail restores the view.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class UIGemListPage : UIBasePage
{


    /// <summary>
    /// Values of mCurrentType, read from the "openPart" open parameter: OPEN_LIST shows every gem
    /// plus the guide grid, while OPEN_RESOLVE shows only unworn gems with pick controls.
    /// </summary>
    public const int OPEN_LIST = 0;
    public const int OPEN_RESOLVE = 1;
    /// <summary>
    /// Used only as the denominator of the amount label; for example, 37 gems in mGemList gives
    /// "37/300".
    /// </summary>
    private const int BADGE_LIMIT = 300;
    /// <summary>
    /// Gems at this level or higher can't be melted unless their Quality equals QUALITY_GREEN. For
    /// example, a level 4 gem of quality 4 is locked, while a level 6 gem of quality 3 or a level 3
    /// gem of quality 5 can be picked.
    /// </summary>
    private const int BADGE_FULL_LEVEL = 4;
    /// <summary>
    /// Cap on mMeltList, checked for single clicks and for quality picks; it is also the slot count
    /// that FillChooseMeltEquipItems hides beyond the picks.
    /// </summary>
    private const int BADGE_MELT_MAX = 10;
    /// <summary>
    /// Quality codes that the green, blue and purple buttons pass to ChooseByQuality, compared
    /// against GemItem.Quality.
    /// </summary>
    private const int QUALITY_GREEN = 3;
    private const int QUALITY_BLUE = 4;
    private const int QUALITY_PURPLE = 5;
    private const int GEM_FRAG_COUNT = 6;
    private LocalPlayerInfoData mPlayerData;
    private UnityEngine.GameObject mRoot;

    /// <summary>
    /// Parent of both the owned-gem grid and the guide grid; both templates below are found under
    /// it.
    /// </summary>
    private UnityEngine.GameObject mGrpContent;

    /// <summary>
    /// Hidden template row for owned gems. Its clones are named "treasure" plus a list index, sit
    /// under the same parent and are reused on every refill.
    /// </summary>
    private UnityEngine.GameObject mOrigeGem;

    /// <summary>
    /// Hidden template row for the guide grid. Its clones are named "treasure" plus the guide
    /// entry's ID, so each clone stays bound to one entry.
    /// </summary>
    private UnityEngine.GameObject mOrigeGemGuide;

    /// <summary>
    /// Bottom bar with the cancel, go and quality-pick buttons, shown only in resolve mode.
    /// </summary>
    private UnityEngine.GameObject mGrpBottomResolveGo;

    /// <summary>
    /// Resolve button, shown only in list mode; InitializePage looks up the same path again to wire
    /// OnClickInherit.
    /// </summary>
    private UnityEngine.GameObject mGrpBottomBtnGo;

    private UnityEngine.GameObject mGrpEmpty;

    /// <summary>
    /// Panel that lists the picked gems and the melt output, and holds the decide button.
    /// </summary>
    private UnityEngine.GameObject mGrpResolveDetail;

    private UnityEngine.GameObject mGrpResolveConfirm;

    private UnityEngine.UI.Button mDecideMeltBtn;

    /// <summary>
    /// Image of the go button: it gets the grey sprite while mMeltList is empty and the normal
    /// sprite otherwise.
    /// </summary>
    private UnityEngine.UI.Image mGoMeltImg;
    private int mCurrentType;

    /// <summary>
    /// When true, the back button closes the page straight from resolve mode instead of switching
    /// back to list mode.
    /// </summary>
    private bool mIsFromInventory;

    /// <summary>
    /// Unworn gems, sorted by GetNoWearGems; mGemList points to this list in resolve mode.
    /// </summary>
    private List<GemItem> mNoWearGemList = new List<GemItem>();


    /// <summary>
    /// Rows being shown. This is a reference to either GemMgr.AllGems or mNoWearGemList, not a
    /// copy, so row index i maps to mGemList[i].
    /// </summary>
    private List<GemItem> mGemList;
    /// <summary>
    /// Gems chosen to melt, at most BADGE_MELT_MAX. Contains and Remove on it are used to check and
    /// undo picks.
    /// </summary>
    private List<GemItem> mMeltList = new List<GemItem>();

    /// <summary>
    /// Effect clones made by InstantiateEffect, kept in creation order so entry i is the object
    /// named "Item" plus i; Dispose destroys them.
    /// </summary>
    private List<UnityEngine.GameObject> mMeltEffects;

    /// <summary>
    /// Melt output that GemMgr.GetMeltMeterials computes for the current mMeltList; Dispose
    /// disposes each entry.
    /// </summary>
    private List<VirtualItem> mMaterial;

    /// <summary>
    /// GrpAnimation children of the detail-panel slots, one per picked gem in pick order.
    /// ShowEffect hides them one by one and CloseResolveDetail shows them again.
    /// </summary>
    private List<UnityEngine.GameObject> mMeltGemItems;

    /// <summary>
    /// Factory for the page: it attaches the component to the UIManager object and sets the page
    /// ID, bundle path and display flags. The node lookups in InitializePage search under the
    /// prefab named here.
    /// </summary>
    public static UIBasePage Creator()
    {
        UIGemListPage page = UIManager.Instance.gameObject.AddComponent<UIGemListPage>();
        page.PageID = UIPageIDs.PAGE_ID_GEMLIST;

        page.IsLoadFromResource = false;
        page.IsAutoDispose = true;
        page.IsTop = true;

        page.PageAnimInType = 1;
        page.PageAnimOutType = 2;

        page.IsShow3DBackground = false;

        page.StrAssetBundle = new string[] { "ui/treasure:TreasureListUIPage" };
        return page;
    }

    /// <summary>
    /// Reads the open parameters. With no "openPart" field, mCurrentType stays 0 (OPEN_LIST); with
    /// no "fromInventory" field, mIsFromInventory stays false.
    /// </summary>
    public override void InitOpenParam()
    {
        base.InitOpenParam();

        if (OpenPara != null && OpenPara.HasField("openPart"))
        {
            // The JSON number is a float and is cast to int, so 1 selects OPEN_RESOLVE.
            mCurrentType = (int)OpenPara["openPart"].n;
        }

        if (OpenPara != null && OpenPara.HasField("fromInventory"))
        {
            mIsFromInventory = OpenPara["fromInventory"].b;
        }
    }

    /// <summary>
    /// Clears the gem manager's IsRequesting flag when the connection drops, so the flag doesn't
    /// stay set by a request that was still waiting.
    /// </summary>
    public override void ConnectionLost(int type)
    {
        base.ConnectionLost(type);
        GameMgr.Instance.LocalPlayerInfo.GemMgr.IsRequesting = false;
    }

    /// <summary>
    /// Finds the UI nodes once, hides the two templates, wires every button and subscribes to
    /// events; Dispose removes the listeners added here.
    /// </summary>
    public override void InitializePage()
    {
        base.InitializePage();

        mPlayerData = GameMgr.Instance.LocalPlayerInfo;
        mRoot = FindElementGo("TreasureListUIPage");

        mGrpContent = FindElementGo(mRoot, "AnimeMidRect/ScrollRectContent/VerticalContent");
        mOrigeGem = FindElementGo(mGrpContent, "UnlockGridContent/GrpPortrait");
        // The template is hidden so it never shows as a row of its own; FillGemList clones it.
        DisActiveGo(mOrigeGem);
        mOrigeGemGuide = FindElementGo(mGrpContent, "LockGridContent/GrpPortrait");
        DisActiveGo(mOrigeGemGuide);
        mGrpBottomResolveGo = FindElementGo(mRoot, "AnimeMidRect/GrpBtn");
        mGrpBottomBtnGo = FindElementGo(mRoot, "AnimeMidRect/BtnResolve");
        mGrpEmpty = FindElementGo(mRoot, "GrpEmpty");
        mGrpResolveDetail = FindElementGo(mRoot, "GrpResolveDetail");
        mGrpResolveConfirm = FindElementGo(mRoot, "GrpResolveConfirm");

        // button事件初始化
        //熔炼界面
        Button btn = FindElement<Button>(mGrpBottomResolveGo, "BtnCancel");
        // Cancel in the resolve bar: OnClickReturnList clears the picks and the quality
        // checkmarks.
        AddButtonEventListener(btn, OnClickReturnList);
        btn = FindElement<Button>(mGrpBottomResolveGo, "BtnGo");
        // Kept so the go button's sprite and label colour can switch between grey and normal as
        // the picks change.
        mGoMeltImg = btn.gameObject.GetComponent<Image>();
        AddButtonEventListener(btn, OnClickToMelt);
        btn = FindElement<Button>(mGrpBottomResolveGo, "BtnGreen");
        AddButtonEventListener(btn, OnClickChooseGreen);
        btn = FindElement<Button>(mGrpBottomResolveGo, "BtnBlue");
        AddButtonEventListener(btn, OnClickChooseBlue);
        btn = FindElement<Button>(mGrpBottomResolveGo, "BtnPurple");
        AddButtonEventListener(btn, OnClickChoosePurple);
        //熔炼获得界面
        btn = FindElement<Button>(mGrpResolveDetail, "ImgFrame/BtnClose");
        AddButtonEventListener(btn, OnCloseMeltGet);
        mDecideMeltBtn = FindElement<Button>(mGrpResolveDetail, "ImgFrame/BtnGo");
        AddButtonEventListener(mDecideMeltBtn, OnClickDecideMelt);
        //熔炼目标品质确认界面
        btn = FindElement<Button>(mGrpResolveConfirm, "ImgFrame/BtnClose");
        AddButtonEventListener(btn, OnCloseConfirm);
        btn = FindElement<Button>(mGrpResolveConfirm, "ImgFrame/BtnGo");
        AddButtonEventListener(btn, OnClickDecideConfirm);

        //顶部菜单
        btn = FindElement<Button>(mRoot, "TopMenu/BtnBack");
        AddButtonEventListener(btn, OnClickClose);
        // This path is the same object as mGrpBottomBtnGo; clicking it switches the page to
        // resolve mode.
        btn = FindElement<Button>(mRoot, "AnimeMidRect/BtnResolve");
        AddButtonEventListener(btn, OnClickInherit);
        UnityEngine.GameObject grpMenu = FindElementGo(mRoot, "TopMenu");
        InitMenu(grpMenu);

        // Sets mGemList early for the starting mode; FillAllGemInfo sets it again on every refill.
        if (mCurrentType == OPEN_LIST)
        {
            mGemList = mPlayerData.GemMgr.AllGems;
        }
        else
        {
            GetNoWearGems();
        }

        //碎片信息消息
        EventMgr.Instance.AddEventListener(EventID.PLAYER_FRAGMENTINFO_GREW, OnFragmentInfoGotEvt);
        // Both fragment events lead to OnFragmentInfoGotEvt, which clears the loading animation
        // and redraws the grid.
        EventMgr.Instance.AddEventListener(EventID.PLAYER_FRAGMENTINFO_GET, OnFragmentInfoGotEvt);
        EventMgr.Instance.AddEventListener(EventID.SMALL_MENU_FRESH, OnMenuFreshEvt);
        //宝石熔炼确认消息
        EventMgr.Instance.AddEventListener(EventID.PLAYER_GEM_MELT, OnRequestGemMeltSuccess);
    }

    /// <summary>
    /// Refreshes the top menu whenever the small-menu event fires.
    /// </summary>
    private void OnMenuFreshEvt(CoreEvent evt)
    {
        FillTopMenu();
    }



    /// <summary>
    /// Draws the menu, asks the gem manager for fragment info, and draws the grid at once from
    /// current data. When the request returns ERR_SUCCEED, a loading animation is shown; its ID is
    /// saved in mAnimActionId and cleared when a fragment event arrives.
    /// </summary>
    public override void FillContent()
    {
        base.FillContent();

        FillTopMenu();

        int result = mPlayerData.GemMgr.RequestFragmentInfo();
        if (result == ErrorCode.ERR_SUCCEED)
        {
            mAnimActionId = UIManager.Instance.PopupAnimLoading();
        }

        Show();
    }

    /// <summary>
    /// The IsDisposed check makes a second call return at once, so listeners aren't removed twice.
    /// base.Dispose runs last, after the fields are released.
    /// </summary>
    public override void Dispose()
    {
        if (IsDisposed) return;
        EventMgr.Instance.RemoveEventListener(EventID.PLAYER_FRAGMENTINFO_GREW, OnFragmentInfoGotEvt);
        EventMgr.Instance.RemoveEventListener(EventID.PLAYER_FRAGMENTINFO_GET, OnFragmentInfoGotEvt);
        EventMgr.Instance.RemoveEventListener(EventID.SMALL_MENU_FRESH, OnMenuFreshEvt);
        EventMgr.Instance.RemoveEventListener(EventID.PLAYER_GEM_MELT, OnRequestGemMeltSuccess);
        mRoot = null;
        mGrpContent = null;
        mOrigeGem = null;
        mOrigeGemGuide = null;
        mGrpBottomResolveGo = null;
        mGrpBottomBtnGo = null;
        mGrpEmpty = null;
        mGrpResolveDetail = null;
        mGrpResolveConfirm = null;
        mDecideMeltBtn = null;
        mGoMeltImg = null;
        if (mMeltGemItems != null)
        {
            mMeltGemItems.Clear();
            mMeltGemItems = null;
        }
        // Effect clones are destroyed here rather than just dropped from the list, because they
        // are live children of the detail panel.
        if (mMeltEffects != null)
        {
            for (int i = 0; i < mMeltEffects.Count; i++)
            {
                if(mMeltEffects[i])
                {
                    mMeltEffects[i].Destroy();
                    mMeltEffects[i] = null;
                }
            }
            mMeltEffects.Clear();
            mMeltEffects = null;
        }
        if (mMeltList != null)
        {
            mMeltList.Clear();
            mMeltList = null;
        }
        if (mNoWearGemList != null)
        {
            mNoWearGemList.Clear();
            mNoWearGemList = null;
        }
        if (mMaterial != null)
        {
            for (int i = 0; i < mMaterial.Count; i++)
            {
                if (mMaterial[i] != null)
                {
                    mMaterial[i].Dispose();
                    mMaterial[i] = null;
                }
            }
            mMaterial.Clear();
            mMaterial = null;
        }
        mPlayerData = null;
        mGemList = null;
        base.Dispose();
    }

    /// <summary>
    /// Every show redraws from current gem data through FillAllGemInfo.
    /// </summary>
    public override void Show()
    {
        base.Show();
        FillAllGemInfo();
    }

    /// <summary>
    /// Rebuilds mNoWearGemList from GemMgr.AllGems, keeping only gems whose WearFellow is 0, then
    /// sorts it and points mGemList at it.
    /// </summary>
    private void GetNoWearGems()
    {
        if (mNoWearGemList == null)
        {
            mNoWearGemList = new List<GemItem>();
        }
        else
        {

            mNoWearGemList.Clear();
        }

        List<GemItem> allGems = mPlayerData.GemMgr.AllGems;
        for (int i = 0; i < allGems.Count; i++)
        {
            GemItem gem = allGems[i];
            if (gem.WearFellow == 0)
            {
                mNoWearGemList.Add(gem);
            }
        }
        // Exchange sort, ascending by GemQuality, then Level, then GemID: on each pass i, any
        // later smaller entry is swapped into slot i. For example, qualities 5, 3, 4: at i=0, 5
        // and 3 swap to give 3, 5, 4, and 3 against 4 stays; at i=1, 5 and 4 swap to give 3, 4, 5.
        for (int i = 0; i < mNoWearGemList.Count - 1; i++)
        {
            for (int j = i + 1; j < mNoWearGemList.Count; j++)
            {
                if (mNoWearGemList[i].GemQuality > mNoWearGemList[j].GemQuality)
                {
                    GemItem gem = mNoWearGemList[i];
                    mNoWearGemList[i] = mNoWearGemList[j];
                    mNoWearGemList[j] = gem;
                }
                else if (mNoWearGemList[i].GemQuality == mNoWearGemList[j].GemQuality)
                {
                    if (mNoWearGemList[i].Level > mNoWearGemList[j].Level)
                    {
                        GemItem gem = mNoWearGemList[i];
                        mNoWearGemList[i] = mNoWearGemList[j];
                        mNoWearGemList[j] = gem;
                    }
                    else if (mNoWearGemList[i].Level == mNoWearGemList[j].Level)
                    {
                        if (mNoWearGemList[i].GemID > mNoWearGemList[j].GemID)
                        {
                            GemItem gem = mNoWearGemList[i];
                            mNoWearGemList[i] = mNoWearGemList[j];
                            mNoWearGemList[j] = gem;
                        }
                    }
                }
            }
        }
        mGemList = mNoWearGemList;
    }

    /// <summary>
    /// The single refresh path. It sets mGemList for the mode, shows or hides the bottom bars, the
    /// guide grid and the empty panel, then redraws the rows.
    /// </summary>
    private void FillAllGemInfo()
    {

        UnityEngine.GameObject grpLockContent = FindElementGo(mGrpContent, "LockGridContent");
        UnityEngine.GameObject grpImgLockBg = FindElementGo(mGrpContent, "ImgLockBG");
        if (mCurrentType == OPEN_LIST)
        {
            // List mode points at GemMgr.AllGems itself, so added or removed gems appear on the
            // next refill.
            mGemList = mPlayerData.GemMgr.AllGems;
            //底部弹出页面
            DisActiveGo(mGrpBottomResolveGo);
            ActiveGo(mGrpBottomBtnGo);
            ActiveGo(grpLockContent);
            ActiveGo(grpImgLockBg);
            FillGemGuideList();
            DisActiveGo(mGrpEmpty);
        }
        else
        {

            GetNoWearGems();
            //底部弹出页面
            ActiveGo(mGrpBottomResolveGo);
            DisActiveGo(mGrpBottomBtnGo);
            DisActiveGo(grpLockContent);
            DisActiveGo(grpImgLockBg);
            // In resolve mode with no unworn gems, the empty panel is shown; FillGemList then sets
            // the amount label and returns before drawing any rows.
            if (mGemList.Count == 0)
            {
                ActiveGo(mGrpEmpty);
            }
        }
        FillGemList();
    }

    private void FillTopMenu()
    {
        UnityEngine.GameObject grp = FindElementGo(mRoot, "TopMenu");
        FillMenu(grp);
    }

    /// <summary>
    /// Draws one row per entry in mGemList by reusing or cloning the template, after updating the
    /// amount label and, in resolve mode, the go button.
    /// </summary>
    private void FillGemList()
    {
        if (mOrigeGem == null)
        {
            return;
        }
        // HideChild runs on the rows' parent first, and only the first mGemList.Count clones are
        // activated again below, so rows left over from a longer list stay hidden.
        HideChild(mOrigeGem.transform.parent);
        Text currentAmount = FindElement<Text>(mRoot, "AnimeMidRect/Amount/Amount");
        FillText(currentAmount, mGemList.Count + "/" + BADGE_LIMIT);
        if (mGemList.Count == 0)
        {
            return;
        }
        if (mCurrentType == OPEN_RESOLVE)
        {
            Text txt = FindElement<Text>(mGoMeltImg.gameObject, "Text");
            if (mMeltList.Count == 0) //没有选择装备时
            {
                FillImage(mGoMeltImg, "res/atlas_newcommon", "btn_grey");
                FillText(txt, string.Format("<color={0}>{1}</color>", "#b4ab9f", KeywordsMgr.T("MSG_CONFIRM")));
            }
            else
            {
                FillImage(mGoMeltImg, "res/atlas_newcommon", "btn_normal");
                FillText(txt, string.Format("<color={0}>{1}</color>", "#fffaea", KeywordsMgr.T("MSG_CONFIRM")));
            }
        }
        for (int i = 0; i < mGemList.Count; i++)
        {
            // Rows are looked up by their index name. A new clone has its GrpGo and GrpUp parts
            // hidden.
            UnityEngine.GameObject item = FindElementGo(mOrigeGem.transform.parent.gameObject, "treasure" + i);
            if (item == null)
            {
                item = UnityEngine.Object.Instantiate<UnityEngine.GameObject>(mOrigeGem);
                item.name = "treasure" + i;
                item.transform.SetParent(mOrigeGem.transform.parent);
                item.transform.localScale = mOrigeGem.transform.localScale;
                UnityEngine.GameObject grpGo = FindElementGo(item, "GrpGo");
                DisActiveGo(grpGo);
                UnityEngine.GameObject grpUp = FindElementGo(item, "GrpUp");
                DisActiveGo(grpUp);
            }
            Button btn = item.GetComponent<Button>();
            // Old listeners are dropped because the gem at this index can differ from the last
            // refill; the GemID is passed as the click parameter.
            RemoveAllButtonListeners(btn);
            AddButtonEventListener(btn, OnClickGem, mGemList[i].GemID);
            ActiveGo(item);
            FillGemHaveItem(item, mGemList[i]);
        }
        // Red points are added by a coroutine that waits half a second first.
        StartCoroutine(ShowGrewRedPoint(mGemList));
    }

    /// <summary>
    /// After a 0.5 second wait, adds a grew red point to each row found by index, keyed by the
    /// GemID from the list that was passed in.
    /// </summary>
    private IEnumerator ShowGrewRedPoint(List<GemItem> items)
    {
        yield return new WaitForSeconds(0.5f);
        for (int i = 0; i < items.Count; i++)
        {
            UnityEngine.GameObject item = FindElementGo(mOrigeGem.transform.parent.gameObject, "treasure" + i);
            if (item != null)
            {
                RectTransform rectTransform = item.GetComponent<RectTransform>();
                RedPointMgr.Instance.AddRedPoint(item, rectTransform, ERedPointIDs.ERD_TREASURE_LIST_GREW, items[i].GemID);
            }

        }
    }

    /// <summary>
    /// Fills one owned-gem row. In resolve mode it sets the pick checkmark and lock; in list mode
    /// it sets the new marker. It also fills the name, icon, frame, wearer label and fight power,
    /// and hides the fragment parts.
    /// </summary>
    private void FillGemHaveItem(UnityEngine.GameObject item, GemItem gem)
    {
        FillGemInfo(gem, item);
        //new
        UnityEngine.GameObject grpNew = FindElementGo(item, "New");
        UnityEngine.GameObject btnChoose = FindElementGo(item, "BtnChoose");
        UnityEngine.GameObject grpLock = FindElementGo(item, "ImgLock");
        if (mCurrentType == OPEN_RESOLVE)
        {
            DisActiveGo(grpNew);
            // 选中标记
            UnityEngine.GameObject grpNike = FindElementGo(btnChoose, "Nike");
            // The checkmark follows membership in mMeltList, so a refill after a quality pick or a
            // cancel shows the right marks.
            if (mMeltList.Contains(gem) && !grpNike.activeSelf)
            {
                ActiveGo(grpNike);
            }
            else if (!mMeltList.Contains(gem) && grpNike.activeSelf)
            {
                DisActiveGo(grpNike);
            }
            //红蓝紫选择
            if (gem.Level < BADGE_FULL_LEVEL || gem.Quality == QUALITY_GREEN)
            {
                DisActiveGo(grpLock);
                ActiveGo(btnChoose);
            }
            else
            {
                DisActiveGo(btnChoose);
                ActiveGo(grpLock);
            }

        }
        else
        {
            DisActiveGo(grpLock);
            DisActiveGo(btnChoose);
            if (gem.IsNew)
            {

                ActiveGo(grpNew);
            }
            else
            {
                DisActiveGo(grpNew);
            }
        }

        UnityEngine.GameObject imgBar = FindElementGo(item, "ImgEquipment/ImgBar");
        Text lblWearer = FindElement<Text>(item, "ImgBG/LblUser");
        // WearFellow 0 means no wearer here, matching the filter in GetNoWearGems; otherwise the
        // role name fills the localized format.
        if (gem.WearFellow == 0)
        {
            DisActiveGo(lblWearer.gameObject);
            DisActiveGo(imgBar);
        }
        else
        {

            ActiveGo(lblWearer.gameObject);
            ActiveGo(imgBar);
            string wearer = PlayerActorUtil.GetRoleName(gem.WearFellow);

            FillText(lblWearer, string.Format(KeywordsMgr.T("MSG_BADGE_EQUIP_BY"), wearer));
        }
        Text lblLv = FindElement<Text>(item, "LblFight");
        FillText(lblLv, gem.FightPower);
        UnityEngine.GameObject grpPieceBG = FindElementGo(item, "GrpPieceBG");
        DisActiveGo(grpPieceBG);
        UnityEngine.GameObject grpPiece = FindElementGo(item, "GrpPiece");
        DisActiveGo(grpPiece);
    }

    private void FillGemPiece(UnityEngine.GameObject item, int fragid)
    {
        SetGemGoState(item, true, fragid);
        GemItem gem = new GemItem(fragid, 0);
        FillGemInfo(gem, item);
        Image img = FindElement<Image>(item, "ImgEquipment");
        UIUtility.FillGreyMaterial(img);
        List<FragmentItem> fragments = mPlayerData.GemMgr.GetFragment(fragid);
        UnityEngine.GameObject[] grpPieceItem = new UnityEngine.GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            grpPieceItem[i] = FindElementGo(item, "GrpPiece/Piece" + i);
            DisActiveGo(grpPieceItem[i]);
            img = FindElement<Image>(item, "GrpPieceBG/Piece" + i);
            UIUtility.FillGreyMaterial(img);
        }
        if (fragments != null)
        {
            for (int i = 0; i < fragments.Count; i++)
            {
                ActiveGo(grpPieceItem[fragments[i].Pos - 1]);
            }
        }
        UnityEngine.GameObject grpGo = FindElementGo(item, "GrpGo" + fragid);
        UnityEngine.GameObject grpUp = FindElementGo(item, "GrpUp" + fragid);
        if (fragments != null && fragments.Count >= GEM_FRAG_COUNT)
        {
            ActiveGo(grpUp);
            DisActiveGo(grpGo);
        }
        else
        {
            DisActiveGo(grpUp);
            ActiveGo(grpGo);
        }

        UnityEngine.GameObject imgBar = FindElementGo(item, "ImgEquipment/ImgBar");
        DisActiveGo(imgBar);
    }

    private void SetGemGoState(UnityEngine.GameObject go, bool isfragment, int id)
    {
        UnityEngine.GameObject lframe = FindElementGo(go, "LblFight");
        UnityEngine.GameObject grpUp = FindElementGo(go, "GrpUp" + id);
        UnityEngine.GameObject grpGo = FindElementGo(go, "GrpGo" + id);
        UnityEngine.GameObject grpPiece = FindElementGo(go, "GrpPiece");
        if (lframe == null || grpGo == null || grpPiece == null || grpUp == null)
        {
            Log.e("null gameobject");
            return;
        }
        lframe.SetActive(!isfragment);
        grpUp.SetActive(!isfragment);
        grpGo.SetActive(isfragment);
        grpPiece.SetActive(isfragment);
    }

    /// <summary>
    /// Draws the guide grid from GemMgr.AllGemGuide with greyed icons and fight power. Rows are
    /// keyed by guide ID, so the click listener is added only once, when the clone is made.
    /// </summary>
    private void FillGemGuideList()
    {
        if (mOrigeGemGuide == null)
        {
            return;
        }
        List<GemItem> gemGuide = mPlayerData.GemMgr.AllGemGuide;
        HideChild(mOrigeGemGuide.transform.parent);
        for (int i = 0; i < gemGuide.Count; i++)
        {
            UnityEngine.GameObject item = FindElementGo(mOrigeGemGuide.transform.parent.gameObject, "treasure" + gemGuide[i].ID);
            if (item == null)
            {
                item = UnityEngine.Object.Instantiate<UnityEngine.GameObject>(mOrigeGemGuide);
                item.name = "treasure" + gemGuide[i].ID;
                item.transform.SetParent(mOrigeGemGuide.transform.parent);
                item.transform.localScale = mOrigeGemGuide.transform.localScale;
                Button btn = item.GetComponent<Button>();
                AddButtonEventListener(btn, OnClickGuide, gemGuide[i].ID);
            }
            ActiveGo(item);
            FillGemInfo(gemGuide[i], item);
            Image img = FindElement<Image>(item, "ImgEquipment");
            UIUtility.FillGreyMaterial(img);
            UnityEngine.GameObject imgBar = FindElementGo(item, "ImgEquipment/ImgBar");
            DisActiveGo(imgBar);
            Text lblLv = FindElement<Text>(item, "LblFight");
            FillText(lblLv, gemGuide[i].FightPower);
        }
        // Reset is called on the MaskUI under the scroll rect after the guide rows are redrawn.
        MaskUI mask = FindElement<MaskUI>(mRoot, "AnimeMidRect/ScrollRectContent");
        if (mask != null)
        {
            mask.Reset();
        }
    }

    /// <summary>
    /// Shared by owned rows and guide rows: fills the name, icon and frame from the given gem.
    /// </summary>
    private void FillGemInfo(GemItem gem, UnityEngine.GameObject item)
    {
        Text gemNmae = FindElement<Text>(item, "ImgBG/LblName");
        UIUtility.FillGemName(gem, gemNmae);

        Image img = FindElement<Image>(item, "ImgEquipment");
        UIUtility.FillIcon(gem, img);
        img = FindElement<Image>(item, "ImgEquipment/ImgFrame");
        UIUtility.FillFrame(gem, img);
    }

    /// <summary>
    /// Guide clicks pass the guide ID boxed as an int and open the detail popup for it.
    /// </summary>
    private void OnClickGuide(object param)
    {
        int gemtype = (int)param;
        UIMessage.Instance.ShowDetailInfoByID(gemtype);
    }

    /// <summary>
    /// In list mode, opens the gem info page. In resolve mode, toggles the clicked gem in mMeltList
    /// based on whether the row's checkmark is active.
    /// </summary>
    private void OnClickGem(Button btn, object param)
    {
        if (mCurrentType == OPEN_LIST)
        {
            JSONObject info = new JSONObject();
            // In list mode the param boxed by FillGemList is a long GemID; the info page reads its gem.
            info.AddField("gem", mPlayerData.GemMgr.GetGem((long)param));
            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_GEM_INFO, info);
        }
        else
        {
            GemItem gem = mPlayerData.GemMgr.GetGem((long)param);
            // Locked gems ignore clicks; for example, a gem at level 5 with quality 4 returns
            // here.
            if (gem.Level >= BADGE_FULL_LEVEL && gem.Quality != QUALITY_GREEN)
            {
                return;
            }
            UnityEngine.GameObject grpNike = FindElementGo(btn.gameObject, "BtnChoose/Nike");
            if (!grpNike.activeSelf)
            {
                // A new pick is refused with a message once BADGE_MELT_MAX gems (ten) are chosen.
                if (mMeltList.Count < BADGE_MELT_MAX)
                {
                    ActiveGo(grpNike);
                    mMeltList.Add(gem);
                    Text txt = FindElement<Text>(mGoMeltImg.gameObject, "Text");
                    if (mMeltList.Count == 0) //没有选择装备时
                    {
                        FillImage(mGoMeltImg, "res/atlas_newcommon", "btn_grey");
                        FillText(txt, string.Format("<color={0}>{1}</color>", "#b4ab9f", KeywordsMgr.T("MSG_CONFIRM")));
                    }
                    else
                    {
                        FillImage(mGoMeltImg, "res/atlas_newcommon", "btn_normal");
                        FillText(txt, string.Format("<color={0}>{1}</color>", "#fffaea", KeywordsMgr.T("MSG_CONFIRM")));
                    }
                }
                else
                {
                    UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_GEM_HAVE_MAX_MELT"));
                }
            }
            else
            {
                // Unpicking removes the gem and greys the go button again if the list becomes
                // empty.
                DisActiveGo(grpNike);
                mMeltList.Remove(gem);
                Text txt = FindElement<Text>(mGoMeltImg.gameObject, "Text");
                if (mMeltList.Count == 0) //没有选择装备时
                {
                    FillImage(mGoMeltImg, "res/atlas_newcommon", "btn_grey");
                    FillText(txt, string.Format("<color={0}>{1}</color>", "#b4ab9f", KeywordsMgr.T("MSG_CONFIRM")));
                }
                else
                {
                    FillImage(mGoMeltImg, "res/atlas_newcommon", "btn_normal");
                    FillText(txt, string.Format("<color={0}>{1}</color>", "#fffaea", KeywordsMgr.T("MSG_CONFIRM")));
                }
            }
        }
    }

    private void OnClickSnatch(object param)
    {
        JSONObject info = new JSONObject();
        info.AddField("id", (int)param);
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_SNATCH_FRAGMENT, info);
    }

    /// <summary>
    /// Switches the page to resolve mode and redraws; mMeltList is left as it is.
    /// </summary>
    private void OnClickInherit()
    {
        mCurrentType = OPEN_RESOLVE;
        FillAllGemInfo();
    }

    /// <summary>
    /// Handles both fragment events: clears the loading animation started in FillContent and
    /// redraws the grid.
    /// </summary>
    private void OnFragmentInfoGotEvt(CoreEvent evt)
    {
        UIManager.Instance.CleanAnimLoading(mAnimActionId);
        FillAllGemInfo();
    }

    /// <summary>
    /// Clears all picks and the three quality checkmarks, then redraws in whatever mode
    /// mCurrentType holds; OnClickClose sets OPEN_LIST before calling it.
    /// </summary>
    private void OnClickReturnList()
    {
        mMeltList.Clear();
        DisActiveGo(FindElementGo(mGrpBottomResolveGo, "BtnGreen/ImgNike"));
        DisActiveGo(FindElementGo(mGrpBottomResolveGo, "BtnBlue/ImgNike"));
        DisActiveGo(FindElementGo(mGrpBottomResolveGo, "BtnPurple/ImgNike"));
        FillAllGemInfo();
    }

    /// <summary>
    /// With at least one pick, fills and opens the detail panel and prepares one effect slot per
    /// pick.
    /// </summary>
    private void OnClickToMelt()
    {
        if (mMeltList.Count == 0)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_GEM_NOTHING_SELECT_MELT"));
        }
        else
        {
            FillMeltGet();
            ActiveGo(mGrpResolveDetail);
            InstantiateEffect();
        }
    }

    /// <summary>
    /// The template "Item" gets the decomposition effect attached if it lacks one, and the effect
    /// is hidden, so each clone made afterwards carries its own hidden copy. Clones are created in
    /// index order and added to mMeltEffects, so entry i is "Item" plus i. Existing clones are
    /// reused, and all get a particle sorting order one above the page.
    /// </summary>
    private void InstantiateEffect()
    {
        UnityEngine.GameObject grpEffects = FindElementGo(mGrpResolveDetail, "ImgFrame/GrpResolve/GrpEffects");
        UnityEngine.GameObject eff = FindElementGo(grpEffects, "Item");
        DisActiveGo(eff);
        UnityEngine.GameObject meltEffect = FindElementGo(eff, "fx_decomposition_prefab");
        if (meltEffect == null)
        {
            if (EffectCfg != null)
            {
                EffectCfg.ShowEffect("fx_decomposition_prefab", eff.transform, SortingOrder);
            }
            meltEffect = FindElementGo(eff, "fx_decomposition_prefab");
        }
        DisActiveGo(meltEffect);
        if (mMeltEffects == null)
        {
            mMeltEffects = new List<UnityEngine.GameObject>();
        }
        for (int i = 0; i < mMeltList.Count; i++)
        {
            UnityEngine.GameObject item = FindElementGo(grpEffects, "Item" + i);
            if (item == null)
            {
                item = UnityEngine.Object.Instantiate<UnityEngine.GameObject>(eff);
                item.name = "Item" + i;
                item.transform.SetParent(eff.transform.parent);
                item.transform.localScale = eff.transform.localScale;
                mMeltEffects.Add(item);
            }
            UIUtility.SetParticleSortingOrder(item.transform, SortingOrder + 1);
            ActiveGo(item);
        }
    }

    /// <summary>
    /// Recomputes the materials for the current picks and redraws both lists in the detail panel;
    /// it runs again each time a pick is cancelled there.
    /// </summary>
    private void FillMeltGet()
    {
        mMaterial = mPlayerData.GemMgr.GetMeltMeterials(mMeltList);
        FillChooseMeltEquipItems(mMeltList);
        FillMaterial(mMaterial);
    }

    private void FillMaterial(List<VirtualItem> materials)
    {
        UnityEngine.GameObject grpOutputList = FindElementGo(mGrpResolveDetail, "ImgFrame/GrpOutput/Mask/List");
        UnityEngine.GameObject origeItem = FindElementGo(grpOutputList, "Item");
        DisActiveGo(origeItem);
        // Counted before any cloning, so it includes the template. With the template and k clones
        // it is k + 1, and the hide loop below covers indices from materials.Count up to k - 1.
        int childs = grpOutputList.transform.childCount;
        for (int i = 0; i < materials.Count; i++)
        {
            UnityEngine.GameObject item = FindElementGo(grpOutputList, "Item" + i);
            if (item == null)
            {
                item = UnityEngine.Object.Instantiate<UnityEngine.GameObject>(origeItem);
                item.name = "Item" + i;
                item.transform.SetParent(origeItem.transform.parent);
                item.transform.localScale = origeItem.transform.localScale;
            }
            Image img = FindElement<Image>(item, "ImgIcon");
            Image img_f = FindElement<Image>(item, "ImgFrame");
            Text lblNum = FindElement<Text>(item, "LblNum");
            UIUtility.FillIcon(materials[i], img);
            UIUtility.FillFrame(materials[i], img_f);
            FillText(lblNum, materials[i].Count.ToString());
            ActiveGo(item);
        }
        for (int i = materials.Count; i < childs - 1; i++)
        {
            UnityEngine.GameObject item = FindElementGo(grpOutputList, "Item" + i);
            if (item != null)
            {
                DisActiveGo(item);
            }
        }
    }

    /// <summary>
    /// Fills one detail slot per picked gem with the icon, frame and a "+level" label, and wires
    /// the slot's clear button to cancel that gem by GemID.
    /// </summary>
    private void FillChooseMeltEquipItems(List<GemItem> gems)
    {
        UnityEngine.GameObject grpResoveList = FindElementGo(mGrpResolveDetail, "ImgFrame/GrpResolve/Mask/List");
        UnityEngine.GameObject origeItem = FindElementGo(grpResoveList, "Item");
        DisActiveGo(origeItem);
        if (mMeltGemItems == null)
        {
            mMeltGemItems = new List<UnityEngine.GameObject>();
        }
        else
        {
            // The list is rebuilt on each call so its order matches gems; ShowEffect pairs it with
            // mMeltEffects by index.
            mMeltGemItems.Clear();
        }
        for (int i = 0; i < gems.Count; i++)
        {
            UnityEngine.GameObject item = FindElementGo(grpResoveList, "Item" + i);
            if (item == null)
            {
                item = UnityEngine.Object.Instantiate<UnityEngine.GameObject>(origeItem);
                item.name = "Item" + i;
                item.transform.SetParent(origeItem.transform.parent);
                item.transform.localScale = origeItem.transform.localScale;
            }
			UnityEngine.GameObject grpAnimation = FindElementGo(item, "GrpAnimation");
			Image img = FindElement<Image>(grpAnimation, "ImgIcon");
            Image img_f = FindElement<Image>(grpAnimation, "ImgFrame");
            UIUtility.FillIcon(gems[i], img);
            UIUtility.FillFrame(gems[i], img_f);
            Text lblLv = FindElement<Text>(grpAnimation, "LblLv");
            FillText(lblLv, "+" + gems[i].Level);
            Button btnClear = FindElement<Button>(grpAnimation, "BtnClear");
            RemoveAllButtonListeners(btnClear);
            // Boxed as a long so OnClickCancelMelt can unbox it with (long).
            object objGemid = gems[i].GemID;
            AddButtonEventListener(btnClear, OnClickCancelMelt, objGemid);
            mMeltGemItems.Add(grpAnimation);
            ActiveGo(item);
        }
        // Slots after the picks, up to BADGE_MELT_MAX, are hidden.
        for (int i = gems.Count; i < BADGE_MELT_MAX; i++)
        {
            UnityEngine.GameObject item = FindElementGo(grpResoveList, "Item" + i);
            if (item != null)
            {
                DisActiveGo(item);
            }
        }
    }

    /// <summary>
    /// Removes one gem from the picks. When none remain, it redraws the grid, clears the quality
    /// checkmarks and closes the detail panel; otherwise it refills the panel.
    /// </summary>
    private void OnClickCancelMelt(object param)
    {
        GemItem gem = mPlayerData.GemMgr.GetGem((long)param);
        mMeltList.Remove(gem);
        if (mMeltList.Count == 0)
        {
            FillAllGemInfo();
            DisActiveGo(FindElementGo(mGrpBottomResolveGo, "BtnGreen/ImgNike"));
            DisActiveGo(FindElementGo(mGrpBottomResolveGo, "BtnBlue/ImgNike"));
            DisActiveGo(FindElementGo(mGrpBottomResolveGo, "BtnPurple/ImgNike"));
            DisActiveGo(mGrpResolveDetail);
        }
        else
        {
            FillMeltGet();
        }
    }

    /// <summary>
    /// Disables the decide button until the melt event arrives, so the request can't be sent twice,
    /// then sends the picked GemIDs. The loading animation shows only when the send returns
    /// ERR_SUCCEED.
    /// </summary>
    private void OnClickDecideMelt()
    {
        mDecideMeltBtn.enabled = false;
        List<long> meltGems = new List<long>();
        for (int i = 0; i < mMeltList.Count; i++)
        {
            meltGems.Add(mMeltList[i].GemID);
        }

        int result = mPlayerData.GemMgr.RequestGemItemMelt(meltGems);
        if (result == ErrorCode.ERR_SUCCEED)
        {
            mAnimActionId = UIManager.Instance.PopupAnimLoading();
        }
    }

    private void FillResolveConfirm(List<GemItem> gems)
    {
        UnityEngine.GameObject grpOutputList = FindElementGo(mGrpResolveConfirm, "ImgFrame/GrpOutput/Mask/List");
        UnityEngine.GameObject origeItem = FindElementGo(grpOutputList, "Item");
        for (int i = 0; i < gems.Count; i++)
        {
            UnityEngine.GameObject item = FindElementGo(grpOutputList, "Item" + i);
            if (item == null)
            {
                item = UnityEngine.Object.Instantiate<UnityEngine.GameObject>(origeItem);
                item.name = "Item" + i;
                item.transform.SetParent(grpOutputList.transform);
                item.transform.localScale = origeItem.transform.localScale;
            }
            Image img = FindElement<Image>(item, "ImgIcon");
            UIUtility.FillIcon(gems[i], img);
            img = FindElement<Image>(item, "ImgFrame");
            UIUtility.FillFrame(gems[i], img);
            ActiveGo(item);
        }
        int childs = grpOutputList.transform.childCount;
        for (int i = gems.Count; i < childs; i++)
        {
            UnityEngine.GameObject item = FindElementGo(grpOutputList, "Item" + i);
            if (item != null)
            {
                DisActiveGo(item);
            }
        }
        DisActiveGo(origeItem);
        Text lblText = FindElement<Text>(mGrpResolveConfirm, "ImgFrame/Text");
        FillText(lblText, string.Format(KeywordsMgr.T("MSG_GEM_MELT_CONFIRM"), ColorInfo.red, gems.Count));
        ActiveGo(mGrpResolveConfirm);
    }

    /// <summary>
    /// Confirm in the quality panel: hides it and opens the detail panel the same way OnClickToMelt
    /// does.
    /// </summary>
    private void OnClickDecideConfirm()
    {
        DisActiveGo(mGrpResolveConfirm);
        FillMeltGet();
        ActiveGo(mGrpResolveDetail);
        InstantiateEffect();
    }

    private void OnCloseConfirm()
    {
        DisActiveGo(mGrpResolveConfirm);
    }

    /// <summary>
    /// Closing the detail panel keeps mMeltList, so the picks stay checked after the redraw.
    /// </summary>
    private void OnCloseMeltGet()
    {
        FillAllGemInfo();
        DisActiveGo(mGrpResolveDetail);
    }

    private void OnClickChooseGreen(Button btn)
    {
        ChooseByQuality(btn, QUALITY_GREEN);
    }

    private void OnClickChooseBlue(Button btn)
    {
        ChooseByQuality(btn, QUALITY_BLUE);
    }

    private void OnClickChoosePurple(Button btn)
    {
        ChooseByQuality(btn, QUALITY_PURPLE);
    }

    /// <summary>
    /// Toggles picks by quality, based on the button's ImgNike checkmark. When the checkmark is
    /// off, it adds each unpicked gem of that Quality that passes the lock rule until mMeltList
    /// holds BADGE_MELT_MAX; when it is on, it removes each picked gem of that Quality. Either way
    /// the grid is redrawn.
    /// </summary>
    private void ChooseByQuality(Button btn, int chooseQuality)
    {
        int chooseCount = 0;
        bool hasResolveQuality = false;
        UnityEngine.GameObject grpNike = FindElementGo(btn.gameObject, "ImgNike");
        if (!grpNike.activeSelf)
        {
            for (int i = 0; i < mGemList.Count; i++)
            {
                GemItem item = mGemList[i];
                if (!mMeltList.Contains(item) && item.Quality == chooseQuality)
                {
                    hasResolveQuality = true;
                    // Reaching the cap stops the scan with a message; gems already added in this
                    // pass stay picked.
                    if (mMeltList.Count < BADGE_MELT_MAX)
                    {
                        if (item.Level < BADGE_FULL_LEVEL || item.Quality == QUALITY_GREEN)
                        {
                            chooseCount++;
                            mMeltList.Add(item);
                        }
                    }
                    else
                    {
                        UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_GEM_HAVE_MAX_MELT"));
                        break;
                    }
                }
            }
            // The checkmark turns on only if at least one gem was added. The no-suitable message
            // shows only when no unpicked gem of that quality was found.
            if (chooseCount == 0)
            {
                if (!hasResolveQuality) UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_GEM_NOTHING_SUIT"));
            }
            else
            {
                ActiveGo(grpNike);
            }
        }
        else
        {
            // i holds the remaining count; after a removal both j and i go down, so the element
            // shifted into slot j is checked. For example, qualities 4, 4, 3 with choice 4: j=0
            // removes one to leave 4, 3; j=0 removes again to leave 3; j=0 keeps 3, and the loop
            // ends.
            for (int i = mMeltList.Count, j = 0; j < i; j++)
            {
                if (mMeltList[j].Quality == chooseQuality)
                {
                    mMeltList.Remove(mMeltList[j]);
                    j--;
                    i--;
                }
            }
            DisActiveGo(grpNike);
        }

        FillAllGemInfo();
    }

    /// <summary>
    /// Back button: in resolve mode not opened from the inventory, it switches to list mode and
    /// clears the picks; otherwise the page closes.
    /// </summary>
    private void OnClickClose()
    {
        if (mCurrentType == OPEN_RESOLVE && !mIsFromInventory)
        {
            mCurrentType = OPEN_LIST;
            OnClickReturnList();
        }
        else
            Close();
    }

    /// <summary>
    /// 熔炼成功
    /// </summary>
    /// <param name="eventData"></param>
    private void OnRequestGemMeltSuccess(CoreEvent eventData)
    {
        // Melt reply handler; the event data is an int error code. On ERR_SUCCEED the picks are
        // cleared and ShowEffect runs on GameMgr's coroutine runner; otherwise the decide button
        // is enabled again for a retry.
        UIManager.Instance.CleanAnimLoading(mAnimActionId);
        int error = (int)eventData.Data;
        if (error == ErrorCode.ERR_SUCCEED)
        {
            mMeltList.Clear();
            GameMgr.Instance.StartCoroutine(ShowEffect(mMeltGemItems));
        }
        else
        {
            mDecideMeltBtn.enabled = true;
        }
    }

    /// <summary>
    /// Hides the picked-gem slots one at a time every 0.1 seconds, showing the matching effect for
    /// each, then waits 0.5 seconds more; three picks take about 0.8 seconds. It runs on GameMgr
    /// rather than on this page, so IsDisposed is checked before the panel is touched.
    /// </summary>
    IEnumerator ShowEffect(List<UnityEngine.GameObject> meltGemItems)
    {
        for (int i = 0; meltGemItems != null && i < meltGemItems.Count; ++i)
        {
            UnityEngine.GameObject gem = meltGemItems[i];
            DisActiveGo(gem);
            if (mMeltEffects.Count > i)
            {
                UnityEngine.GameObject meltEffect = FindElementGo(mMeltEffects[i], "fx_decomposition_prefab");
                // A clone without the effect child gets it loaded asynchronously under the gem
                // slot instead.
                if (meltEffect == null)
                {
                    if (EffectCfg != null)
                    {
                        EffectCfg.ShowEffectAsync("fx_decomposition_prefab", gem.transform);
                    }
                }
                else
                {
                    ActiveGo(meltEffect);
                }
            }
            yield return new WaitForSeconds(0.1f);
        }

        yield return new WaitForSeconds(0.5f);
        if (IsDisposed) yield break;
        CloseResolveDetail();
        mDecideMeltBtn.enabled = true;

        yield return 1;
    }

    /// <summary>
    /// Restores the resolve view after a melt: redraws the grid and menu, hides the detail panel,
    /// clears the quality checkmarks, and shows the gem slots again with their effects hidden,
    /// ready for the next melt.
    /// </summary>
    private void CloseResolveDetail()
    {
        FillAllGemInfo();
        DisActiveGo(mGrpResolveDetail);
        FillTopMenu();
        DisActiveGo(FindElementGo(mGrpBottomResolveGo, "BtnGreen/ImgNike"));
        DisActiveGo(FindElementGo(mGrpBottomResolveGo, "BtnBlue/ImgNike"));
        DisActiveGo(FindElementGo(mGrpBottomResolveGo, "BtnPurple/ImgNike"));
        for (int i = 0; i < mMeltGemItems.Count; i++)
        {
            ActiveGo(mMeltGemItems[i]);
            DisActiveGo(FindElementGo(mMeltEffects[i], "fx_decomposition_prefab"));
        }
    }
}
