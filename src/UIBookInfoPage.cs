/*
 * Shows one fellow's collection details on a single page, with stars, marks and name on the left,
 * common and special collection bonuses on the right, and the fellow's 3D model on a shared
 * hero-show stage. InitOpenParam reads the requested fellow ID and caches the sorted fellow list.
 * InitializePage then resolves the actor, finds its position in that list and wires the buttons.
 * FillContent draws both panels and starts the LoadAvatar coroutine, which reuses models cached by
 * prefab name or loads them through a callback. The arrows cycle through the list and redraw
 * everything, unlock results arrive as an event that refreshes the special group, and closing
 * destroys the cached models.
 */
using System.Collections;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// A page component built by Creator; InitOpenParam must run before InitializePage, which must run
/// before FillContent, because each reads fields the previous one sets.
/// </summary>
public class UIBookInfoPage : UIBasePage
{
    #region member
    /// <summary>
    /// Carries an int result code as event data; OnUnlockBookBuff treats 0 as success and ignores
    /// other codes.
    /// </summary>
    private const int CE_UNLOCK_BOOKBUFF_SUCCESS = GameEventIDs.EID_GET_UNLOCK_BOOK_BUFF;

    /// <summary>
    /// Dispatched by ExitToMainCity only after this page has started closing.
    /// </summary>
    private const int CE_RETURN_MAINCITY = GameEventIDs.EID_BOOK_INFO_BACKTO_MAINCITY;

    /// <summary>
    /// Dispatched in OnClickChange right after the Lua main city has rebuilt its player view.
    /// </summary>
    private const int CE_SHOW_MAINCITYFELLOW_REFRESH = GameEventIDs.EID_BOOK_INFO_BACKTO_MAINCITY_RESET_CAMERA;

    private FellowData mFellowData;

    /// <summary>
    /// Inventory fellows in the order left by FellowData.Sort; the arrow buttons index into this
    /// list through mIndex.
    /// </summary>
    private System.Collections.Generic.List<PlayerActor> mPlayers;

    /// <summary>
    /// Either the inventory entry for mFellowID or, when the fellow is not owned, an actor built
    /// from the ID alone; both are cast to HeroPlayerActor.
    /// </summary>
    private HeroPlayerActor mCurActor;

    private GameObject mGrpAttribute;

    private GameObject mGrpAttributeDetail;

    private GameObject mGrpCommonCollect;

    private GameObject mGrpCommonNotMaxCollect;

    private GameObject mGrpCommonMaxCollect;

    private GameObject mGrpSpecialCollect;

    private int mFellowID;

    /// <summary>
    /// Position of mCurActor in mPlayers; stays 0 when the opened fellow is not in the list, so the
    /// first arrow press starts from the list's first entry.
    /// </summary>
    private int mIndex;

    private Material mGreyMaterial;

    private Material mMaterial;

    private GameObject mGoArrow;

    private Image mLeftArrow, mRightArrow;

    private GameObject mArrowLeft, mArrowRight;

    private BookData mBook;

    /// <summary>
    /// Non-null while LoadAvatar runs; callers check it so only one load coroutine runs, and the
    /// coroutine clears it when it finishes.
    /// </summary>
    private Coroutine mLoadAvartar;

    private GameObject mSceneParent, mFellowInstance;

    /// <summary>
    /// Polled every frame by LoadAvatar while a model loads; OnAvatarLoaded sets it back to false.
    /// </summary>
    private bool mIsLoadingAvatar = false;

    private GameObject mPlatForm;

    private GameObject mNoBuff;

    /// <summary>
    /// Read once in InitializePage to show or hide the whole arrow group.
    /// </summary>
    private bool mIsShowArrow = true;

    private bool mIsHideFind = false;

    /// <summary>
    /// Time.time of the last accepted main-city change on this page, seeded from the book data;
    /// OnClickChange enforces a 3 second gap against it.
    /// </summary>
    private float mPreChangeTime;

    private LocalPlayerInfoData mLocalPlayer;

    private string mActivatedColor = "#2A1B04";

    private string mNotActivatedColor = "#9b6a3f";


    #endregion

    /// <summary>
    /// Attaches the page to the UIManager object and sets its ID, asset bundle entry and animation
    /// types; auto-dispose is the inverse of IsResidentPage.
    /// </summary>
    public static UIBasePage Creator()
    {
        UIBookInfoPage page = UIManager.Instance.gameObject.AddComponent<UIBookInfoPage>();
        page.PageID = UIPageIDs.PAGE_ID_BOOK_INFO;
        page.IsLoadFromResource = false;
        page.IsTop = true;
        page.IsAutoDispose = !page.IsResidentPage;
        page.IsShow3DBackground = false;
        page.PageAnimInType = 1;
        page.PageAnimOutType = 2;
        page.StrAssetBundle = new string[] {"ui/fellow:BookInfoUIPage"};
        return page;
    }

    /// <summary>
    /// Hides the base FillTopMenu and points the menu filler at this page's own TopMenu node.
    /// </summary>
    private new void FillTopMenu()
    {
        var go = FindElementGo("BookInfoUIPage/TopMenu");
        FillMenu(go);
    }

    /// <summary>
    /// The ID field is a JSON number read through .n and truncated to int; without an ID, mFellowID
    /// stays 0. The inventory is sorted before GetAllFellow so arrow order follows that sort.
    /// </summary>
    public override void InitOpenParam()
    {
        base.InitOpenParam();
        if (OpenPara != null)
        {
            if (OpenPara.HasField("ID"))
            {
                mFellowID = (int) OpenPara.GetField("ID").n;
            }
        }

        mLocalPlayer = GameMgr.Instance.LocalPlayerInfo;
        mFellowData = mLocalPlayer.FellowInventory;
        mFellowData.Sort();
        mPlayers = mFellowData.GetAllFellow();
    }

    public override void InitializePage()
    {
        base.InitializePage();
        // Paired with the RemoveEventListener in Dispose; both must use the same handler so the
        // listener does not outlive the page.
        EventMgr.Instance.AddEventListener(CE_UNLOCK_BOOKBUFF_SUCCESS, OnUnlockBookBuff);

        // An unowned fellow falls back to a freshly created actor, so the page can describe a
        // fellow the player does not have.
        mCurActor = (HeroPlayerActor)mFellowData.GetFellow(mFellowID);
        if (mCurActor == null)
        {
            mCurActor = (HeroPlayerActor)PlayerActor.CreatePlayerActor(mFellowID);
        }

        mBook = GameMgr.Instance.LocalPlayerInfo.Book;
        mPreChangeTime = mBook.PreChangeTime;

        GameObject menu = FindElementGo("BookInfoUIPage/TopMenu");
        InitMenu(TopMenu);

        Button close = FindElement<Button>(menu, "BtnBack");
        // Existing listeners are cleared first so a second initialization does not stack close
        // handlers.
        RemoveAllButtonListeners(close);
        AddButtonEventListener(close, OnClickClose);

        GameObject adjust = FindElementGo("BookInfoUIPage/GrpMid/ImgFrame");
        GameObject list = FindElementGo(adjust, "GrpRight/Mask/List");

        mGrpCommonCollect = FindElementGo(list, "GrpCommonCollect");
        mGrpCommonNotMaxCollect = FindElementGo(mGrpCommonCollect, "GrpCommonPart");
        mGrpCommonMaxCollect = FindElementGo(mGrpCommonCollect, "GrpCommonMaxPart");
        mGrpSpecialCollect = FindElementGo(list, "GrpSpecialCollect");
        mNoBuff = FindElementGo(mGrpSpecialCollect, "GrpCollectItem/NoBuff");

        Button change = FindElement<Button>("BookInfoUIPage/GrpMid/BtnChange");
        AddButtonEventListener(change, OnClickChange);
        Button left = FindElement<Button>(adjust, "Arrow/Left");
        AddButtonEventListener(left, OnClickLeft);
        Button right = FindElement<Button>(adjust, "Arrow/Right");
        AddButtonEventListener(right, OnClickRight);

        mGoArrow = FindElementGo(adjust, "Arrow");
        UIUtility.SetGameObjectActive(mGoArrow, mIsShowArrow);
        mRightArrow = FindElement<Image>(adjust, "Arrow/Right/Image");
        mLeftArrow = FindElement<Image>(adjust, "Arrow/Left/Image");

        mArrowLeft = FindElementGo(adjust, "Arrow/Left");
        mArrowRight = FindElementGo(adjust, "Arrow/Right");

        // Loaded from Resources by path; the arrow image's current material is kept next to it as
        // the normal one.
        mGreyMaterial = Resources.Load<Material>("Res/UI/Material/SpritesGreyMaterial");
        mMaterial = mLeftArrow.material;

        if (mPlayers != null)
        {
            // Linear search that stops at the first matching ID, giving the starting index for
            // arrow navigation.
            for (int i = 0; mPlayers != null && i < mPlayers.Count; i++)
            {
                if (mPlayers[i].ID == mFellowID)
                {
                    mIndex = i;
                    break;
                }
            }
        }

        // The model stage is a shared pooled object; its Show child holds the platform, the plane
        // and the lights used below.
        mSceneParent = FindElementGo(UIGameObjectPool.HeroShow, "Show");
        GameObject grpbg = FindElementGo("BookInfoUIPage/ImgBackground");
        // Dragging anywhere on the background rotates the model platform through OnDragFellow.
        grpbg.AddComponent<UIEventTriggerListener>().onDrag = OnDragFellow;
    }

    /// <summary>
    /// Returns early if already disposed, so the listener is removed and the coroutine stopped only
    /// once.
    /// </summary>
    public override void Dispose()
    {
        if (IsDisposed)
        {
            return;
        }
        EventMgr.Instance.RemoveEventListener(CE_UNLOCK_BOOKBUFF_SUCCESS, OnUnlockBookBuff);

        mFellowData = null;
        mPlayers = null;
        mCurActor = null;
        mGrpAttribute = null;
        mGrpAttributeDetail = null;
        mGreyMaterial = null;
        mMaterial = null;
        mGoArrow = null;
        mLeftArrow = null;
        mRightArrow = null;
        mArrowLeft = null;
        mArrowRight = null;
        mFellowInstance = null;
        mPlatForm = null;

        // Only the reference is dropped here; the cached models themselves are destroyed in
        // OnClickClose.
        if (mLoadedAvatars != null)
        {
            mLoadedAvatars = null;
        }
        // Stops a pending load so LoadAvatar does not touch scene objects after the page is gone.
        if (mLoadAvartar != null)
        {
            StopCoroutine(mLoadAvartar);
            mLoadAvartar = null;
        }

        base.Dispose();
    }

    #region fill UI

    /// <summary>
    /// InitHeroScene starts the model load before the panels are filled, so the model can stream in
    /// while the text is drawn.
    /// </summary>
    public override void FillContent()
    {
        base.FillContent();
        FillTopMenu();

        Show();
        InitHeroScene();
        FillRightInfo();
        FillLeftInfo();
    }

    /// <summary>
    /// Fills the name and both section titles, then rebuilds the common and special collection
    /// groups for mCurActor.
    /// </summary>
    private void FillRightInfo()
    {
        GameObject list = FindElementGo("BookInfoUIPage/GrpMid/ImgFrame/GrpRight/Mask/List");
        GameObject name = FindElementGo(list, "GrpTrait/GrpKind/GrpName");
        Text text = FindElement<Text>(name, "Text");
        FillText(text, mCurActor.Name);

        text = FindElement<Text>(list, "GrpCommonCollect/GrpTitle/Text");
        FillText(text, KeywordsMgr.T("MSG_BOOK_COMMON_COLLECT_NAME"));

        text = FindElement<Text>(list, "GrpSpecialCollect/GrpTitle/Text");
        FillText(text, KeywordsMgr.T("MSG_BOOK_SPECIAL_COLLECT_NAME"));

        FillRightCommonCollect();
        FillRightSpecialCollect();
    }

    /// <summary>
    /// Each buff entry is a list read as [attribute ID, kind, value]; kind 0 prints the value as
    /// is, any other kind prints value/100 with a percent sign. At most five entries are joined
    /// with commas. Below max star two rows show the current and next star; at max star a separate
    /// group shows one row.
    /// </summary>
    private void FillRightCommonCollect()
    {

        int star = mCurActor.Star;
        int maxStar = mCurActor.MaxStar;

        if (star != maxStar)
        {
            // The same book lookup is made for the current star and the next star, so both rows
            // share one format.
            System.Collections.Generic.List<System.Collections.Generic.List<int>> nowbuffs = mBook.GetHeroicAttr(mCurActor.ID, star);
            System.Collections.Generic.List<System.Collections.Generic.List<int>> nextbuffs = mBook.GetHeroicAttr(mCurActor.ID, star + 1);

            string nowStr = string.Empty;
            string nextStr = string.Empty;

            // Example: entries [A,0,50] and [B,1,1550] become name(A) + "50" + "," + name(B) +
            // "15%".
            for (int i = 0; i < Mathf.Min(nowbuffs.Count, 5); i++)
            {
                System.Collections.Generic.List<int> nowbuff = nowbuffs[i];
                nowStr += EquipAttributeDate.GetAttrName(nowbuff[0]);
                if (nowbuff[1] == 0)
                {
                    nowStr += nowbuff[2];
                }
                else
                {
                    // Integer division drops the fraction, so 1550 becomes 15 and 99 becomes 0.
                    nowStr += nowbuff[2] / 100 + "%";
                }
                if (i != nowbuffs.Count - 1)
                {
                    nowStr += ","; ;
                }
            }

            for (int i = 0; i < Mathf.Min(nextbuffs.Count, 5); i++)
            {
                System.Collections.Generic.List<int> nowbuff = nextbuffs[i];
                nextStr += EquipAttributeDate.GetAttrName(nowbuff[0]);
                if (nowbuff[1] == 0)
                {
                    nextStr += nowbuff[2];
                }
                else
                {
                    nextStr += nowbuff[2] / 100 + "%";
                }
                if (i != nextbuffs.Count - 1)
                {
                    nextStr += ","; ;
                }
            }

            // Only one of the two common groups is visible at a time; the max group is hidden
            // while a next star exists.
            ActiveGo(mGrpCommonNotMaxCollect);
            DisActiveGo(mGrpCommonMaxCollect);

            // Six star slots; FillNewBookStar receives the star count and the slot index for each.
            for (int i = 0; i < 6; i++)
            {
                GameObject star1 = FindElementGo(mGrpCommonNotMaxCollect, "Item0/Star/Star" + i);
                UIUtility.FillNewBookStar(star1, star, i);
            }

            Text item1des = FindElement<Text>(mGrpCommonNotMaxCollect, "Item0/Text");
            FillText(item1des, string.Format(KeywordsMgr.T("MSG_BOOK_COMMON_NOWBUFF_DES"), nowStr));

            // A local copy is raised so the second row draws the next star; mCurActor is
            // unchanged.
            star = star + 1;
            for (int i = 0; i < 6; i++)
            {
                GameObject star2 = FindElementGo(mGrpCommonNotMaxCollect, "Item1/Star/Star" + i);
                UIUtility.FillNewBookStar(star2, star, i);
            }

            item1des = FindElement<Text>(mGrpCommonNotMaxCollect, "Item1/Text");
            FillText(item1des, string.Format(KeywordsMgr.T("MSG_BOOK_COMMON_NEXTBUFF_DES"), nextStr));
        }
        else
        {
            // At max star there is no next level, so only the current bonus is formatted.
            System.Collections.Generic.List<System.Collections.Generic.List<int>> nowbuffs = mBook.GetHeroicAttr(mCurActor.ID, star);
            string nowStr = string.Empty;

            for (int i = 0; i < Mathf.Min(nowbuffs.Count, 5); i++)
            {
                System.Collections.Generic.List<int> nowbuff = nowbuffs[i];
                nowStr += EquipAttributeDate.GetAttrName(nowbuff[0]);
                if (nowbuff[1] == 0)
                {
                    nowStr += nowbuff[2];
                }
                else
                {
                    nowStr += nowbuff[2] / 100 + "%";
                }
                if (i != nowbuffs.Count - 1)
                {
                    nowStr += ","; ;
                }
            }

            DisActiveGo(mGrpCommonNotMaxCollect);
            ActiveGo(mGrpCommonMaxCollect);

            for (int i = 0; i < 6; i++)
            {
                GameObject star1 = FindElementGo(mGrpCommonMaxCollect, "Item1/Star/Star" + i);
                UIUtility.FillNewBookStar(star1, star, i);
            }

            Text item1des = FindElement<Text>(mGrpCommonMaxCollect, "Item1/Text");
            FillText(item1des, string.Format(KeywordsMgr.T("MSG_BOOK_COMMON_NOWBUFF_DES"), nowStr));
        }
    }

    /// <summary>
    /// Builds one entry per special collection ID by cloning the hidden BuffItem template or
    /// reusing clones named BuffItem0, BuffItem1 and so on. Each entry shows up to nine member
    /// icons, a name, and controls chosen by checkBuffActiveState. Entries past the current count
    /// are hidden, and the template is hidden at the end.
    /// </summary>
    private void FillRightSpecialCollect()
    {
        GameObject colitem = FindElementGo(mGrpSpecialCollect, "GrpCollectItem");
        GameObject buffitem = FindElementGo(mGrpSpecialCollect, "GrpCollectItem/BuffItem");
        System.Collections.Generic.List<int> heroicids = mBook.GetHeroicIdList(mCurActor.ID);

        if (heroicids != null)
        {
            DisActiveGo(mNoBuff);
            for (int i = 0; i < heroicids.Count; i++)
            {
                int id = heroicids[i];
                // Clones are found by name, so redraws after an arrow press or an unlock reuse
                // earlier clones instead of making new ones.
                GameObject item = FindElementGo(colitem, "BuffItem" + i);
                if (item == null)
                {
                    // SetParent keeps world placement, so local scale is reset to one and the name
                    // is set for later lookups.
                    item = Instantiate(buffitem);
                    item.transform.SetParent(colitem.transform);
                    item.transform.localScale = Vector3.one;
                    item.name = "BuffItem" + i;
                }

                System.Collections.Generic.List<int> ills = mBook.GetHeroicIllustrationsFellowList(id);

                // Nine fixed icon slots; slots past the member count are hidden.
                for (int j = 0; j < 9; j++)
                {
                    GameObject fellow = FindElementGo(item, "Fellow/Fellow" + j);
                    if (j < ills.Count)
                    {
                        Image icon = FindElement<Image>(item, "Fellow/Fellow" + j + "/ImgEquipment");
                        RoleTable role = DataTableMgr.Instance.GetRoleTable(ills[j]);
                        // Members missing from the role table get a placeholder icon and a plain
                        // frame instead of a quality frame.
                        if (role != null)
                        {
                            icon.sprite = UIUtility.LoadSprite("ui/comm/herolib", "icon-" + ills[j]);
                            Image quality = FindElement<Image>(item, "Fellow/Fellow" + j + "/ImgFrame");
                            UIUtility.FillFrame(mFellowData.GetFellow(ills[j]), quality);
                        }
                        else
                        {
                            icon.sprite = UIUtility.LoadSprite("ui/comm/herolib", "icon-000002");
                            Image quality = FindElement<Image>(item, "Fellow/Fellow" + j + "/ImgFrame");
                            quality.sprite=UIUtility.LoadSprite("ui/comm/framelib", "border_item_1");
                        }
                        
                        ActiveGo(fellow);
                    }
                    else
                    {
                        DisActiveGo(fellow);
                    }
                }

                Text fellowName = FindElement<Text>(item, "ImgFrame/Text");
                FillText(fellowName, mBook.GetHeroicIllustrationsName(id));
                System.Collections.Generic.List<System.Collections.Generic.List<int>> buffs = mBook.GetHeroicIllustrationsBuff(id);
                Button info = FindElement<Button>(item, "BtnInfo");
                GameObject gInfo = FindElementGo(item, "BtnInfo");
                // Copied into a local for the parameter array built in the unlocked branch.
                int idTemp = id;
                ActiveGo(item);

                GameObject unlock = FindElementGo(item, "Unlock");
                GameObject on = FindElementGo(item, "On");
                Button lighton = FindElement<Button>(item, "On");
                GameObject starGo = FindElementGo(item, "Star");

                // State 0 means not every member fellow is owned; the first bonus description is
                // shown and the unlock button and stars are hidden.
                if (checkBuffActiveState(id) == 0)
                {
                    Text first = FindElement<Text>(item, "InfoText");
                    FillText(first, mBook.GetFirstSpecialBuffDsc(id, mCurActor.MaxStar));
                    ActiveGo(unlock);
                    DisActiveGo(on);
                    DisActiveGo(starGo);
                }
                else if (checkBuffActiveState(id) == 1)
                {
                    //计算拥有羁绊星级
                    var calculateStar = mBook.GetCalculateBuffStar(id);
                    for (int j = 0; j < 6; j++)
                    {
                        GameObject star = FindElementGo(item, "Star/Star" + j);
                        UIUtility.FillNewBookStar(star, calculateStar, j);
                    }
                    string str = string.Empty;

                    //计算灰色部分星级
                    int temStar = mBook.GetCalculateSpecialBuffStar(id);
                    // Bonus entries are one-based by star, so a special star of 3 reads buffs[2]
                    // and shows the RoleBuffTable description of its first value; a star of 0
                    // leaves the text empty.
                    if ((buffs != null) && (buffs.Count != 0))
                    {
                        if (temStar != 0)
                        {
                            System.Collections.Generic.List<int> temBuff = buffs[temStar - 1];
                            if (temBuff != null)
                            {
                                int buffId = temBuff[0];
                                str = DataTableMgr.Instance.GetRoleBuffTable(buffId).Description;
                            }
                            else
                            {
                                // A null entry at that star falls back to the first bonus
                                // description.
                                str = mBook.GetFirstSpecialBuffDsc(id, mCurActor.MaxStar);
                            }
                        }
                    }

                    Text infoText = FindElement<Text>(item, "InfoText");
                    FillText(infoText, str);

                    DisActiveGo(unlock);
                    ActiveGo(on);
                    ActiveGo(starGo);

                    // Listeners are cleared before adding so repeated redraws do not fire several
                    // unlock requests per click.
                    int idTemp2 = id;
                    RemoveAllButtonListeners(lighton);
                    AddButtonEventListener(lighton, OnClickUnlockBuff, idTemp2);
                }
                else
                {
                    //计算拥有羁绊星级
                    var calculateStar = mBook.GetCalculateBuffStar(id);
                    for (int j = 0; j < 6; j++)
                    {
                        GameObject star = FindElementGo(item, "Star/Star" + j);
                        UIUtility.FillNewBookStar(star, calculateStar, j);
                    }
                    string str = string.Empty;

                    //计算灰色部分星级
                    int temStar = mBook.GetCalculateSpecialBuffStar(id);
                    if ((buffs != null) && (buffs.Count != 0))
                    {
                        if (temStar != 0)
                        {
                            System.Collections.Generic.List<int> temBuff = buffs[temStar - 1];
                            if (temBuff != null)
                            {
                                int buffId = temBuff[0];
                                str = DataTableMgr.Instance.GetRoleBuffTable(buffId).Description;
                            }
                        }
                    }

                    Text infoText = FindElement<Text>(item, "InfoText");
                    FillText(infoText, str);
                    
                    // The order GameObject, star, ID must match the casts in OnClickBuffInfo.
                    object param = new object[] {gInfo, temStar, idTemp};
                    RemoveAllButtonListeners(info);
                    AddButtonEventListener(info, OnClickBuffInfo, param);

                    // Only unlocked entries wire the info button; both the unlock badge and the
                    // unlock button are hidden.
                    DisActiveGo(unlock);
                    DisActiveGo(on);
                    ActiveGo(starGo);
                }
            }

            // The template is a child of the same parent, hence the +1 and -1; for example 3 IDs
            // leave BuffItem3 onward hidden, and indices with no matching child are skipped by the
            // null check.
            int childCount = colitem.transform.childCount;
            if (childCount > heroicids.Count + 1)
            {
                for (int i = heroicids.Count; i < childCount - 1; i++)
                {
                    GameObject item = FindElementGo(colitem, "BuffItem" + i);
                    if (item != null)
                    {
                        DisActiveGo(item);
                    }
                }
            }
        }
        else
        {
            // With no collection IDs, every clone from BuffItem0 up is hidden and the empty marker
            // is shown.
            ActiveGo(mNoBuff);
            int childCount = colitem.transform.childCount;
            Log.d("childCount:" + childCount);
            for (int i = 1; i < childCount; i++)
            {
                GameObject item = FindElementGo(colitem, "BuffItem" + (i - 1));
                if (item != null)
                {
                    DisActiveGo(item);
                }
            }
        }

        // The template stays hidden; it is only the source for clones.
        DisActiveGo(buffitem);
    }

    //1 可解锁 0 不够羁绊上限 2 已解锁
    private int checkBuffActiveState(int buffId)
    {
        // Starts at 1 (unlockable), becomes 2 if the player already has this collection, otherwise
        // becomes 0 if any member ID is missing from the inventory. An empty member list therefore
        // gives 1. Example: members {5, 7} with only 5 owned gives 0.
        System.Collections.Generic.List<int> idlist = mBook.GetHeroicIllustrationsFellowList(buffId);
        int active = 1;
        if (mLocalPlayer.HasIlluStrations(buffId))
        {
            active = 2;
        }
        else
        {
            for (int i = 0; i < idlist.Count; i++)
            {
                // 没有达到解锁条件
                if (!mFellowData.ContainsID(idlist[i]))
                {
                    active = 0;
                }
            }
        }

        return active;
    }

    /// <summary>
    /// ID of the last collection sent for unlock, -1 before any request; OnUnlockBookBuff passes it
    /// to the activation page.
    /// </summary>
    private int mNowBuff = -1;

    /// <summary>
    /// Sends a request only if the collection is not yet owned; the result comes back later through
    /// the unlock event, not from this call.
    /// </summary>
    private void OnClickUnlockBuff(object p)
    {
        int buffId = (int) p;
        if (!mLocalPlayer.HasIlluStrations(buffId))
        {
            mNowBuff = buffId;
            Log.d("mNowBuff:" + mNowBuff);
            mBook.RequestUnlockBuff(buffId);
        }
    }

    /// <summary>
    /// Unpacks the array built in FillRightSpecialCollect and opens the bonus popup anchored at the
    /// info button's position and rect.
    /// </summary>
    private void OnClickBuffInfo(object p)
    {
        object[] temObj = (object[]) p;
        GameObject go = (GameObject) temObj[0];
        int star = (int) temObj[1];
        int id = (int) temObj[2];
        
        Vector3 pos = go.transform.position;
        var arg = mCurActor;

        RectTransform rectTrans = go.GetComponent<RectTransform>();

        UIManager.Instance.ShowBookBuffInfo(arg, this, pos, rectTrans, false, star, id);
    }

    /// <summary>
    /// Redraws the six header stars, the mark and camp images, and the name for mCurActor, clearing
    /// the info button's old listener before adding the new one.
    /// </summary>
    private void FillLeftInfo()
    {
        int star = mCurActor.Star;
        for (int i = 0; i < 6; i++)
        {
            GameObject go = FindElementGo("BookInfoUIPage/GrpMid/Star/Star" + i);
            UIUtility.FillNewBookStar(go, star, i);
        }

        GameObject title = FindElementGo("BookInfoUIPage/GrpMid/GrpTitle");
        Button info = FindElement<Button>(title, "BtnInfo");
        RemoveAllButtonListeners(info);
        AddButtonEventListener(info, OnClickInfo);

        Image camp = FindElement<Image>(title, "GrpInfo/GrpKind0/Image");
        UIUtility.FillFellowMark(mCurActor, camp);
        camp = FindElement<Image>(title, "GrpInfo/GrpCamp");
        UIUtility.FillFellowMainCamp(mCurActor, camp);

        Text name = FindElement<Text>(title, "GrpInfo/GrpName/Text");
        FillText(name, mCurActor.Name);
    }

    /// <summary>
    /// Opens the public fellow info page with the current actor's ID as its ID field.
    /// </summary>
    private void OnClickInfo()
    {
        JSONObject data = new JSONObject();
        data.AddField("ID", mCurActor.ID);
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_PUBLIC_FELLOW_INFO, data);
    }

    /// <summary>
    /// For a fellow item, an owned fellow opens its info page, while an unowned one opens the
    /// material path page with item.ID + 10000 and the soul count needed. Any other item shows a
    /// detail popup if a gem with that ID is owned, and otherwise opens the path page.
    /// </summary>
    private void OnClickIcon(Button btn, object param)
    {
        VirtualItem item = (VirtualItem) param;
        if (item.Type == (int)EItemType.FELLOW)
        {
            PlayerActor fellow = mLocalPlayer.FellowInventory.GetFellow(item.ID);
            if (fellow == null)
            {
                JSONObject data = new JSONObject();
                data.AddField("ID", item.ID + 10000);
                data.AddField("needCount", PlayerActorUtil.GetSoulToFellow(item.ID));
                data.AddField("overlap", true);
                UIManager.Instance.OpenPage(UIPageIDs.PID_METERIAL_PATH_FIND, data);
            }
            else
            {
                JSONObject data = new JSONObject();
                data.AddField("fellowID", fellow.ID);
                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_FELLOW_INFO, data);
            }
        }
        else
        {
            System.Collections.Generic.List<GemItem> gems = mLocalPlayer.GemMgr.AllGems;
            bool result = false;
            // Scans every gem without stopping early; result is true if any gem ID matches.
            for (int i = 0; i < gems.Count; i++)
            {
                if (gems[i].ID == item.ID)
                {
                    result = true;
                }
            }

            if (result)
            {
                UIMessage.Instance.ShowDetailInfo(item, btn.GetComponent<RectTransform>(), 1f);
            }
            else
            {
                JSONObject data = new JSONObject();
                data.AddField("ID", item.ID);
                UIManager.Instance.OpenPage(UIPageIDs.PID_METERIAL_PATH_FIND, data);
            }
        }
    }

    #endregion

    #region ui event

    /// <summary>
    /// Only actor ID 9001 or actors with at least 12 stars qualify. The shown player is stored in
    /// PlayerPrefs under a key made of Cid, server ID and a fixed suffix, and choosing the already
    /// stored actor only shows a message. Otherwise changes closer than 3 seconds apart are
    /// refused. Example: last change at 10.0 and a click at 12.5 gives 2.5, which is refused.
    /// </summary>
    private void OnClickChange()
    {
        float time = Time.time;
        if (mCurActor.ID == 9001 || mCurActor.Star >= 12)
        {
            Log.d("差值为" + (time - mPreChangeTime));
            if (PlayerPrefs.GetInt(mLocalPlayer.Cid + "" + mLocalPlayer.CurServerId + "MainCityShowPlayer") !=
                mCurActor.ID)
            {
                if (time - mPreChangeTime < 3.0f)
                {
                    mLocalPlayer.ShowNameA = false;
                    UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_BOOK_CHANGE_MAINCITY_TIME_NOTREACH"));
                }
                else
                {
                    mLocalPlayer.ShowNameA = true;
                    // The accepted time becomes the new reference, so the log line that follows
                    // always reports a gap of 0.
                    mPreChangeTime = time;

                    Log.d("差值2为" + (time - mPreChangeTime));
                    Log.d("已将当前英雄由{0}转为{1}",PlayerPrefs.GetInt(mLocalPlayer.Cid + "" + mLocalPlayer.CurServerId + "MainCityShowPlayer"),mCurActor.ID);

                    PlayerPrefs.SetInt(
                        mLocalPlayer.Cid + "" + mLocalPlayer.CurServerId + "MainCityShowPlayer", mCurActor.ID);

                    // The Lua MainCity table's Instance field is read; only when it exists does
                    // the main city rebuild its player view and, outside the main city, switch
                    // scenes through MainScreen.
                    LuaTable mMainCity = LuaScriptMgr.Instance.GetLuaTable("MainCity");
                    mMainCity = (LuaTable) mMainCity["Instance"];
                    if (mMainCity != null)
                    {
                        LuaScriptMgr.Instance.DoString(string.Format("MainCity.Instance:InitPlayerView()"));
                        EventMgr.Instance.DispatchEvent(new CoreEvent(CE_SHOW_MAINCITYFELLOW_REFRESH, 0));

                        if (!GameMgr.Instance.IsInMainCity)
                        {
                            Log.d("不在主城中");
                            LuaScriptMgr.Instance.DoString("MainScreen:OnBtnSwitchSceneForBookInfo()");
                        }
                    }

                    // Runs whether or not the Lua instance exists, closing the page and
                    // dispatching the return event.
                    ExitToMainCity();
                }
            }
            else
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_BOOK_CHANGE_MAINCITY_ALREADY"));
            }
        }
        else
        {
            // not satisfy the condition.
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_BOOK_CHANGE_MAINCITY_NOTENOUGH"));
        }
    }

    /// <summary>
    /// Steps back one entry and wraps from index 0 to the last one; for example with 4 fellows,
    /// index 0 becomes 3. Both panels redraw, and a model load starts only when none is running.
    /// </summary>
    private void OnClickLeft()
    {
        if (mPlayers != null && mIndex > 0)
        {
            mIndex--;
            mCurActor = (HeroPlayerActor) mPlayers[mIndex];

            if (mLoadAvartar == null)
            {
                mLoadAvartar = StartCoroutine(LoadAvatar());
            }

            FillLeftInfo();
            FillRightInfo();
        }
        else if (mIndex == 0)
        {
            mIndex = mPlayers.Count - 1;
            mCurActor = (HeroPlayerActor) mPlayers[mIndex];

            if (mLoadAvartar == null)
            {
                mLoadAvartar = StartCoroutine(LoadAvatar());
            }
            FillLeftInfo();
            FillRightInfo();
        }
    }

    /// <summary>
    /// Steps forward and wraps from the last index to 0; for example with 4 fellows, index 3
    /// becomes 0. Redraws follow the same rules as the left arrow.
    /// </summary>
    private void OnClickRight()
    {
        if (mPlayers != null && mIndex < mPlayers.Count - 1)
        {
            mIndex++;
            mCurActor = (HeroPlayerActor) mPlayers[mIndex];

            if (mLoadAvartar == null)
            {
                mLoadAvartar = StartCoroutine(LoadAvatar());
            }

            FillLeftInfo();
            FillRightInfo();
        }
        else if (mIndex == mPlayers.Count - 1)
        {
            mIndex = 0;
            mCurActor = (HeroPlayerActor) mPlayers[mIndex];

            if (mLoadAvartar == null)
            {
                mLoadAvartar = StartCoroutine(LoadAvatar());
            }
            FillLeftInfo();
            FillRightInfo();
        }
    }

    #endregion


    #region hero scene

    /// <summary>
    /// Does nothing without the pooled stage. Otherwise it shows the stage and positions the
    /// platform, enables Light when GraphicLevel is 2 and LowLight for any other level, and then
    /// starts the model load.
    /// </summary>
    private void InitHeroScene()
    {
        if (UIGameObjectPool.HeroShow != null)
        {
            UIGameObjectPool.VisibleHeroShow = true;
            if (mSceneParent != null)
            {
                GameObject platform = FindElementGo(mSceneParent, "Hero_platform");
                if (platform != null)
                {
                    SetPlatFormPos(platform.transform);
                }
            }

            GameObject light = FindElementGo(UIGameObjectPool.HeroShow, "Show/Light");
            GameObject lowLight = FindElementGo(UIGameObjectPool.HeroShow, "Show/LowLight");
            if (GameSettings.Instance.GraphicLevel != 2)
            {
                ActiveGo(lowLight);
                DisActiveGo(light);
            }
            else
            {
                DisActiveGo(lowLight);
                ActiveGo(light);
            }

            ActiveGo(mSceneParent);

            if (mLoadAvartar == null)
            {
                mLoadAvartar = StartCoroutine(LoadAvatar());
            }
        }
    }

    /// <summary>
    /// Sets the stage style from the actor's mark and quality rank and hides the previous model. It
    /// then takes the model from the cache or loads it and waits frame by frame for OnAvatarLoaded.
    /// The model is parented to the platform, given its per-page offset and rotation, and shown.
    /// </summary>
    IEnumerator LoadAvatar()
    {
        UIGameObjectPool.SetHeroShowType(mCurActor.RoleMarkStr, PlayerActorUtil.GetQualityRank(mCurActor.Quality));
        if (mFellowInstance != null)
        {
            DisActiveGo(mFellowInstance);
        }
        mIsLoadingAvatar = true;
        // A null actor ends the coroutine early and clears the handle so later loads can start.
        if (mCurActor == null)
        {
            mLoadAvartar = null;
            yield break;
        }
        string prefabName = mCurActor.GetHeroShowPrefabName();
        bool hasEffect = false;
        GameObject heroshowGo;
        // Cache hit: no loading is needed and the waiting flag is cleared at once.
        if (mLoadedAvatars.TryGetValue(prefabName, out heroshowGo))
        {
            hasEffect = true;
            mIsLoadingAvatar = false;
            mFellowInstance = heroshowGo;
        }
        else
        {
            mIsLoadingAvatar = true;

            PlayerActorExtend.LoadHeroShowAssets(mCurActor, PageID, OnAvatarLoaded);
            // Yields once per frame until OnAvatarLoaded clears the flag.
            while (mIsLoadingAvatar)
            {
                yield return 0;
            }
            // Reads the cache by prefab name, while OnAvatarLoaded stores by the model's object
            // name; the two must match for this lookup.
            mFellowInstance = mLoadedAvatars[prefabName];
        }
        if (mFellowInstance != null)
        {
            mPlatForm = FindElementGo(mSceneParent, "Hero_platform");
            // Parenting under the platform makes the model turn with it when OnDragFellow rotates
            // the platform.
            mFellowInstance.transform.SetParent(mPlatForm.transform);
            AvatarSizeData.Instance.SetAvatarOffsetPosition(PageID, mFellowInstance.name, mFellowInstance);
            AvatarSizeData.Instance.SetAvatarRotation(mFellowInstance.name, mFellowInstance);
            ActiveGo(mFellowInstance);
        }
        // Waits one more frame before clearing the handle, so an arrow press in the same frame
        // cannot start a second load.
        yield return null;
        mLoadAvartar = null;
    }

    /// <summary>
    /// Clears the waiting flag even when loading gives null. A loaded model is moved to local x
    /// 1000 until LoadAvatar reparents it, and is cached under its object name; Dictionary.Add
    /// requires that name to be new, which holds because loading only happens on a cache miss.
    /// </summary>
    void OnAvatarLoaded(GameObject avatar)
    {
        mIsLoadingAvatar = false;
        if (avatar != null)
        {
            avatar.transform.localPosition = new Vector3(1000, 0f, 0);
            mLoadedAvatars.Add(avatar.name, avatar);
        }
        mFellowInstance = avatar;
    }

    /// <summary>
    /// Both branches overwrite the first assignment. ScreenType 1 puts the platform at z 1.83 and
    /// scales the plane to 0.905; any other type uses z 1.78 and scale 1.25, with the same plane
    /// position.
    /// </summary>
    void SetPlatFormPos(Transform platform)
    {
        if (platform != null)
        {
            var plane = FindElementGo(mSceneParent, "Plane");
            Log.d("GameSettings.Instance.ScreenType:" + GameSettings.Instance.ScreenType);

            platform.localPosition = new Vector3(0.85f, -0.10f, 1.78f);


            if (GameSettings.Instance.ScreenType == 1)
            {
                platform.localPosition = new Vector3(0.85f, -0.10f, 1.83f);
                if (plane)
                {
                    plane.transform.localPosition = new Vector3(0, 0.56f, 29.69f);
                    plane.transform.localScale = new Vector3(0.905f, 0.905f, 0.905f);
                }
            }
            else
            {
                platform.localPosition = new Vector3(0.85f, -0.10f, 1.78f);
                if (plane)
                {
                    plane.transform.localPosition = new Vector3(0, 0.56f, 29.69f);
                    plane.transform.localScale = new Vector3(1.25f, 1.25f, 1.25f);
                }
            }
        }
    }

    /// <summary>
    /// Drags of 2 pixels or less horizontally are ignored. Larger ones turn the platform's yaw by
    /// -delta.x/5 degrees, so a 10 pixel drag to the right turns it by -2. Before the first model
    /// is placed there is no platform, and nothing happens.
    /// </summary>
    void OnDragFellow()
    {
        Vector2 delta = UIEventTriggerListener.currentEventData.delta;
        if (delta.x > 2 || delta.x < -2)
        {
            if (mPlatForm == null)
            {
                return;
            }
            Vector3 rot = mPlatForm.transform.eulerAngles;
            mPlatForm.transform.eulerAngles = new Vector3(rot.x, rot.y - delta.x / 5, rot.z);
        }
    }

    /// <summary>
    /// Models loaded during this page's life, keyed by object name; OnClickClose destroys and
    /// clears them, while Dispose only drops the reference.
    /// </summary>
    Dictionary<string, GameObject> mLoadedAvatars = new Dictionary<string, GameObject>();

    #endregion

    /// <summary>
    /// On code 0 it opens the activation page one sorting order above this page with the requested
    /// ID, then redraws the special group so the entry shows as unlocked; other codes do nothing.
    /// </summary>
    private void OnUnlockBookBuff(CoreEvent evt)
    {
        int code = (int) evt.Data;
        if (code == 0)
        {
            //成功解锁buff  播放动画
            JSONObject data = new JSONObject();
            data.AddField("buffId", mNowBuff);
            data.AddField("sortingOrder", SortingOrder + 1);
            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_BOOK_BUFF_ACTIVE, data);
            FillRightSpecialCollect();
        }
    }

    /// <summary>
    /// Destroys every cached model and hides the shared hero show before closing.
    /// </summary>
    private void OnClickClose()
    {
        // The shown model is skipped inside the loop and destroyed once below, so it is never
        // destroyed twice.
        if (mLoadedAvatars != null)
        {
            foreach (GameObject cached in mLoadedAvatars.Values)
            {
                if (cached != null && cached != mFellowInstance)
                {
                    cached.Destroy();
                }
            }
            mLoadedAvatars.Clear();
        }
        if (mFellowInstance != null)
        {
            mFellowInstance.Destroy();
            mFellowInstance = null;
        }
        // The pooled stage is only hidden here, not destroyed, since other pages share it.
        if (UIGameObjectPool.HeroShow != null)
        {
            UIGameObjectPool.VisibleHeroShow = false;
        }

        Close(null);
    }
    
    /// <summary>
    /// Closes the page, including model cleanup, before dispatching the return event.
    /// </summary>
    private void ExitToMainCity()
    {
        OnClickClose();
        EventMgr.Instance.DispatchEvent(new CoreEvent(CE_RETURN_MAINCITY, 0));
    }
}
