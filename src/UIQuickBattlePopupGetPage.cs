/*
 * Shows a popup of battle rewards and fills its rows one at a time, each row in its own coroutine.
 * Creator configures the page. InitOpenParam reads the type, the items, the battle record and the
 * win flag from OpenPara. InitializePage finds and hides the row templates and registers
 * listeners. FillContent then starts ShowProtoItems, which reuses or clones rows named
 * "RewordItem"+n and waits on a fill routine per row. For Common and ExpeditionQuick it stops
 * after ten rows, and OnBtnBack pages through the rest before closing. A fellow item stalls
 * filling until an event handler sets isstop, so mShow, isstop, lastShowItemInfoIdx and
 * mHeroID2Peace are shared between the coroutines and listeners.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class UIQuickBattlePopupGetPage : UIBasePage
{
    /// <summary>
    /// Values of the openType parameter. Badge and Crystal choose their own row template and fill
    /// routine. Common and ExpeditionQuick show ten rows per page. Task hides item names and
    /// scrolls elastically to the bottom.
    /// </summary>
    public const int OpenTypeCommon = 0;
    public const int OpenTypeTask = 1;
    public const int OpenTypeBadge = 2;
    public const int OpenTypeCrystal = 3;
    public const int OpenTypeExpeditionQuick = 4;
    private int mCurType = 0;
    private GameObject mRoot;
    private GameObject mMask;
    private GameObject mMaskList;
    private GameObject mMaskOrgItem;
    private GameObject mMaskBadgeOrigeItem;
    private GameObject mMaskCrystalOrigeItem;
    private Button btnClose;
    private ScrollRect mScroll;
    private List<GameObject> mInstGOList = new List<GameObject>();
    /// <summary>
    /// Fellow ID waiting for its follow-up popup. FillHeroPanel sets it, the event handlers clear
    /// it, and 0 means none is pending.
    /// </summary>
    private int mHeroID2Peace = 0;

    /// <summary>
    /// Running reveal coroutine. It is non-null while rows are being filled, and OnBtnBack ignores
    /// clicks until ShowProtoItems sets it back to null.
    /// </summary>
    private Coroutine mShow = null;

    ProtoItemInfo[] protoItems = null;

    /// <summary>
    /// Index into the item array of the last row filled. OnBtnBack resumes the next page from one
    /// past it.
    /// </summary>
    private int lastShowItemInfoIdx;

    private bool mIsWon = false;
    private JSONObject mRecordJson;
    
    public static UIBasePage Creator()
    {
        var page = UIManager.Instance.gameObject.AddComponent<UIQuickBattlePopupGetPage>();
        
        page.PageID = UIPageIDs.PAGE_ID_QUICK_BATTLE_POPUPGET;
        
        // The page is disposed on close unless the base marks it resident.
        page.IsAutoDispose = !page.IsResidentPage;
        page.IsLoadFromResource = false;
        
        page.IsTop = true;
        
        page.PageAnimInType = (int)UIPageAnimType.LeftToScreen;
        page.PageAnimOutType = (int)UIBasePage.ANIM_FADEOUT;
        
        page.StrAssetBundle = new string[] { "ui/commprefab:QuickBattlePopupGet" };
        
        return page;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();
        
        // If openType is absent, mCurType keeps its earlier value, which is 0 (Common) on first
        // use; isWon behaves the same way.
        if(OpenPara.HasField("openType"))
        {
            mCurType = (int)(OpenPara.GetField("openType").n);
        }

        if(OpenPara.HasField("proto_items"))
        {
            protoItems = ProtoItemInfo.ParseArray(OpenPara["proto_items"]);
        }
        else
        {
            // An empty array rather than null, so the Length checks in ShowProtoItems and
            // OnBtnBack still work when no items are sent.
            protoItems = new ProtoItemInfo[0];
        }
        
        if(OpenPara.HasField("recordJson"))
        {
            mRecordJson = OpenPara["recordJson"];
        }
        else
        {
            mRecordJson = null;
        }
        
        if(OpenPara.HasField("isWon"))
        {
            mIsWon = OpenPara.GetField("isWon").b;
        }
    }

    public override int Close(JSONObject parameter)
    {
        // Destroys the cloned rows before the base close runs.
        CleanData();

        return base.Close(parameter);
    }

    public override void Dispose()
    {
        // Guards against a second Dispose, so the listeners are removed only once.
        if (IsDisposed == true)
        {
            return;
        }
        
        // These three listeners are registered in InitializePage, so each must be removed here as
        // well.
        EventMgr.Instance.RemoveEventListener(EventEnum.EVENT_REQUEST_CLOSE_HEROPEACE, OnRequestCloseHeroPeace);
        EventMgr.Instance.RemoveEventListener(EventEnum.EVENT_SERVER_PAGE_CLOSE, OnGetPageCloseEvt);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_FELLOW_GET_SCROLL_CLOSE, OnFellowGetScrollCloseEvt);

        mRoot = null;
        mMask = null;
        mMaskList = null;
        mMaskOrgItem = null;
        mMaskBadgeOrigeItem = null;
        mMaskCrystalOrigeItem = null;
        
        base.Dispose();
    }

    public override void InitializePage()
    {
        base.InitializePage();
        
        EventMgr.Instance.AddEventListener(EventEnum.EVENT_REQUEST_CLOSE_HEROPEACE, OnRequestCloseHeroPeace);
        EventMgr.Instance.AddEventListener(EventEnum.EVENT_SERVER_PAGE_CLOSE, OnGetPageCloseEvt);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_FELLOW_GET_SCROLL_CLOSE, OnFellowGetScrollCloseEvt);
        
        mRoot = FindElementGo("QuickBattlePopupGet");
        
        mMask = FindElementGo(mRoot, "ImgOBJList/Mask");
        
        mMaskList = FindElementGo(mMask, "List");
        
        mMaskOrgItem = FindElementGo(mRoot, "ImgOBJList/item");
        // The templates are hidden so that only their clones appear in the list.
        DisActiveGo(mMaskOrgItem);

        mMaskBadgeOrigeItem = FindElementGo(mRoot, "ImgOBJList/Badge");
        DisActiveGo(mMaskBadgeOrigeItem);
        
        mMaskCrystalOrigeItem = FindElementGo(mRoot, "ImgOBJList/Crystal");
        DisActiveGo(mMaskCrystalOrigeItem);
        
        // The close button sits on the root itself. It stays non-interactable until ShowProtoItems
        // finishes a page, so the player cannot close mid-reveal.
        btnClose = FindElement<Button>(mRoot, string.Empty);
        btnClose.interactable = false;
        AddButtonEventListener(btnClose, OnBtnBack);

        var btnReplay = FindElement<Button>(mRoot, "BtnReplay");
        AddButtonEventListener(btnReplay, OnClickReplay);
        
        var btnComBatData = FindElement<Button>(mRoot, "BtnComBatData");
        AddButtonEventListener(btnComBatData, OnClickData);
        
        mScroll = FindElement<ScrollRect>(mMask, string.Empty);

        var titleImg = FindElement<Image>(mRoot, "ImgOBJList/ImgLabelBG");
        
        // The title image follows mIsWon as stored by InitOpenParam.
        if (mIsWon)
        {
            MLManager.SetImage(titleImg, "text_gongxihuode");
        }
        else
        {
            MLManager.SetImage(titleImg, "shipments_text_zdsb");
        }
    }

    public override void FillContent()
    {
        base.FillContent();
        InitData();
        Show();
        EffectUtility.Instance.ShowEffectNewSync(mRoot, EffectCfg, "fx_TreasureWakeUp_2_prefab", SortingOrder);
        EffectUtility.Instance.ShowEffectNewSync(mRoot, EffectCfg, "fx_hero_zhanshi_prefab", SortingOrder);

        var getFrom = FindElement<Text>(mRoot, "ImgOBJList/GetFrom");
        var temSR = GameMgr.Instance.LocalPlayerInfo.CrossServiceResourceMgr;

        // The reward-source text is shown once and then cleared on the shared manager, so a later
        // open does not repeat it. The double flag copied here drives the ImgDouble marker in
        // FillProtoItem.
        if (!string.IsNullOrEmpty(temSR.FreightGetRewardStr))
        {
            FillText(getFrom, temSR.FreightGetRewardStr);
            temSR.FreightGetRewardStr = string.Empty;
            mIsDouble = temSR.IsDouble;
        }
        else
        {
            FillText(getFrom, string.Empty);
        }
        
        // Keeping the handle marks the reveal as in progress for OnBtnBack.
        mShow = StartCoroutine(ShowProtoItems());
    }

    void InitData()
    {
        // Clears the rows left by an earlier showing before the new reveal starts.
        CleanData();
        ActiveGo(mMask);

        EffectUtility.Instance.ShowEffectByVirtualItem(mMaskOrgItem, null, EffectCfg, mEffectPONames, SortingOrder);
    }

    void CleanData()
    {
        if( mInstGOList == null )
        {
            return;
        }

        // Only clones created by ShowProtoItems are in this list, so the templates survive.
        for( int i = 0; i < mInstGOList.Count; ++i )
        {
            GameObject.Destroy( mInstGOList[i] );
        }

        mInstGOList.Clear();
    }

    /// <summary>
    /// startIdx is an index into the item array, while row names use i - startIdx. Each page
    /// therefore reuses RewordItem0 to RewordItem9. Example with 25 Common items: the pages cover
    /// 0–9, 10–19 and 20–24.
    /// </summary>
    IEnumerator ShowProtoItems(int startIdx = 0)
    {
        if ( mMaskList != null && mMaskOrgItem != null)
        {
            // Every row is hidden first, so on a short last page the unused rows stay hidden. For
            // example, when 5 items are left, RewordItem5 to RewordItem9 stay hidden.
            for( int i = 0; i < mMaskList.transform.childCount; ++i )
            {
                mMaskList.transform.GetChild(i).gameObject.SetActive(false);
            }
            
            if(mCurType == UIQuickBattlePopupGetPage.OpenTypeExpeditionQuick)
            {
                // The expedition list is the given items plus one extra consumable row holding the
                // player's current ExpeditionScore. For example, 3 items give 4 rows, and the
                // score is the last one.
                int protocnt = protoItems.Length;
                ProtoItemInfo[] addSpeItems = new ProtoItemInfo[protocnt + 1];
                
                for (int i = 0; i < protocnt; ++i)
                {
                    addSpeItems[i] = protoItems[i];
                }
                
                addSpeItems[protocnt] = new ProtoItemInfo((int)EItemID.ExpeditionScore, (int)EItemType.CONSUMABLE, GameMgr.Instance.LocalPlayerInfo.ExpeditionScore, null);
                
                for (int i = startIdx; i < addSpeItems.Length; i++)
                {
                    var itemGO = FindElementGo(mMaskList,"RewordItem" + (i - startIdx));
                    
                    if ( itemGO == null )
                    {
                        if (mCurType == UIQuickBattlePopupGetPage.OpenTypeBadge)
                        {
                            itemGO = GameObject.Instantiate(mMaskBadgeOrigeItem) as GameObject;
                        }
                        else if (mCurType == UIQuickBattlePopupGetPage.OpenTypeCrystal)
                        {
                            itemGO = GameObject.Instantiate(mMaskCrystalOrigeItem) as GameObject;
                        }
                        else
                        {
                            itemGO = GameObject.Instantiate(mMaskOrgItem) as GameObject;
                        }
                        
                        // SetParent keeps the world scale by default, which changes localScale.
                        // The template's localScale is copied back afterwards.
                        itemGO.transform.SetParent(mMaskList.transform);

                        if (mCurType == UIQuickBattlePopupGetPage.OpenTypeBadge)
                        {
                            itemGO.transform.localScale = mMaskBadgeOrigeItem.transform.localScale;
                        }
                        else if (mCurType == UIQuickBattlePopupGetPage.OpenTypeCrystal)
                        {
                            itemGO.transform.localScale = mMaskCrystalOrigeItem.transform.localScale;
                        }
                        else
                        {
                            itemGO.transform.localScale = mMaskOrgItem.transform.localScale;
                        }
                        
                        itemGO.name = "RewordItem" + (i - startIdx);
                        // Clones start hidden, and the fill routine activates them.
                        itemGO.SetActive(false);
                        mInstGOList.Add(itemGO);
                    }

                    if (mCurType == UIQuickBattlePopupGetPage.OpenTypeBadge)
                    {
                        // Yielding on StartCoroutine waits for each row's fill to finish,
                        // including its 0.1 second pause and any fellow wait, so rows appear in
                        // sequence.
                        yield return StartCoroutine(FillProtoBadgeItem(itemGO, addSpeItems[i]));
                    }
                    else if (mCurType == UIQuickBattlePopupGetPage.OpenTypeCrystal)
                    {
                        yield return StartCoroutine(FillProtoCrystalItem(itemGO, addSpeItems[i]));
                    }
                    else
                    {
                        yield return StartCoroutine(FillProtoItem(itemGO, addSpeItems[i]));
                    }
                    
                    lastShowItemInfoIdx = i;
                    // The break comes after the tenth row of a page (i - startIdx reaching 9).
                    if ((mCurType == UIQuickBattlePopupGetPage.OpenTypeCommon || mCurType == UIQuickBattlePopupGetPage.OpenTypeExpeditionQuick) && i - startIdx >= 9)
                    {
                        break;
                    }
                }
            }
            else
            {
                int protocnt = protoItems.Length;
            
                ProtoItemInfo[] cpProtoItems = new ProtoItemInfo[protocnt];
                for (int i = 0; i < protocnt; ++i)
                {
                    cpProtoItems[i] = protoItems[i];
                }
                
                for(int i = startIdx; i < cpProtoItems.Length; ++i)
                {
                    var itemGO = FindElementGo(mMaskList,"RewordItem" + (i - startIdx));
                    
                    if ( itemGO == null )
                    {
                        // A missing row is cloned from the template that matches the open type,
                        // then reparented, rescaled, named and recorded for CleanData.
                        if (mCurType == UIQuickBattlePopupGetPage.OpenTypeBadge)
                        {
                            itemGO = GameObject.Instantiate(mMaskBadgeOrigeItem) as GameObject;
                        }
                        else if (mCurType == UIQuickBattlePopupGetPage.OpenTypeCrystal)
                        {
                            itemGO = GameObject.Instantiate(mMaskCrystalOrigeItem) as GameObject;
                        }
                        else
                        {
                            itemGO = GameObject.Instantiate(mMaskOrgItem) as GameObject;
                        }
                        
                        itemGO.transform.SetParent(mMaskList.transform);

                        if (mCurType == UIQuickBattlePopupGetPage.OpenTypeBadge)
                        {
                            itemGO.transform.localScale = mMaskBadgeOrigeItem.transform.localScale;
                        }
                        else if (mCurType == UIQuickBattlePopupGetPage.OpenTypeCrystal)
                        {
                            itemGO.transform.localScale = mMaskCrystalOrigeItem.transform.localScale;
                        }
                        else
                        {
                            itemGO.transform.localScale = mMaskOrgItem.transform.localScale;
                        }
                        
                        itemGO.name = "RewordItem" + (i - startIdx);
                        itemGO.SetActive(false);
                        mInstGOList.Add(itemGO);
                    }

                    if (mCurType == UIQuickBattlePopupGetPage.OpenTypeBadge)
                    {
                        yield return StartCoroutine(FillProtoBadgeItem(itemGO, cpProtoItems[i]));
                    }
                    else if (mCurType == UIQuickBattlePopupGetPage.OpenTypeCrystal)
                    {
                        yield return StartCoroutine(FillProtoCrystalItem(itemGO, cpProtoItems[i]));
                    }
                    else
                    {
                        yield return StartCoroutine(FillProtoItem(itemGO, cpProtoItems[i]));
                    }
                    
                    lastShowItemInfoIdx = i;
                    if ((mCurType == UIQuickBattlePopupGetPage.OpenTypeCommon || mCurType == UIQuickBattlePopupGetPage.OpenTypeExpeditionQuick) && i - startIdx >= 9)
                    {
                        break;
                    }
                }
            }

            var linaLoseGo = FindElementGo(mRoot, "ImgOBJList/LoseText");
            var linaLose = FindElement<Text>(mRoot, "ImgOBJList/LoseText");
            
            // The no-reward message depends only on the given items, so an expedition page with no
            // items shows it alongside the score row.
            if (protoItems.Length == 0)
            {
                FillText(linaLose, KeywordsMgr.T("MSG_BATTLE_NO_REWARD"));
                ActiveGo(linaLoseGo);
            }
            else
            {
                DisActiveGo(linaLoseGo);
            }
            
            // Only Task scrolls elastically, and for Task the view is moved to
            // verticalNormalizedPosition 0.
            mScroll.movementType = (mCurType == UIQuickBattlePopupGetPage.OpenTypeTask) ? ScrollRect.MovementType.Elastic : ScrollRect.MovementType.Clamped;
            
            if(mCurType == UIQuickBattlePopupGetPage.OpenTypeTask && null != mScroll)
            {
                mScroll.verticalNormalizedPosition = 0;
            }

            // This is dispatched after every page, not only the first, and the close button
            // unlocks one second later.
            EventMgr.Instance.DispatchEvent( new CoreEvent(EventEnum.EVENT_PAGE_SERVERED, 0) );
            yield return new WaitForSeconds(1f);
            mShow = null;
            btnClose.interactable = true;
        }
    }

    /// <summary>
    /// Copied from CrossServiceResourceMgr in FillContent; shows or hides each common row's
    /// ImgDouble marker.
    /// </summary>
    bool mIsDouble = false;
    /// <summary>
    /// Effect prefab names passed with each row's item to ShowEffectByVirtualItem.
    /// </summary>
    private string[] mEffectPONames = { "EFX_popupget_huodewupin_purple_prefab", "EFX_popupget_huodewupin_yellow_prefab", "EFX_popupget_huode_s_prefab", "EFX_popupget_huode_ss_prefab"};
    /// <summary>
    /// Gate for the wait loop in FillProtoItem. Fellow items clear it, and OnGetPageCloseEvt or
    /// OnRequestCloseHeroPeace set it again.
    /// </summary>
    private bool isstop = false;
    
    IEnumerator FillProtoItem(GameObject itemGo, ProtoItemInfo itemInfo)
    {
        ActiveGo(itemGo);
        
        var img = FindElement<Image>(itemGo, "ImgIco");
        var imgFrame = FindElement<Image>(itemGo, "ImgFrame");
        var tex = FindElement<Text>(itemGo, "LblNumber");
        var name = FindElement<Text>(itemGo, "name");
        
        var tipGo = FindElementGo(itemGo, "ImgDouble");

        if (mIsDouble)
        {
            ActiveGo(tipGo);
        }
        else
        {
            DisActiveGo(tipGo);
        }
        
        UIUtility.FillIcon(itemInfo.item_id, img);
        UIUtility.FillFrameByID(itemInfo.item_id, imgFrame);
        FillNumber(tex, itemInfo.item_num);
        
        var vi = VirtualItem.Creator(itemInfo.item_id);

        EffectUtility.Instance.ShowEffectByVirtualItem(itemGo, vi, EffectCfg, mEffectPONames, SortingOrder);
        
        if (name != null)
        {
            if(mCurType == UIQuickBattlePopupGetPage.OpenTypeTask)
            {
                DisActiveGo(name.gameObject);
            }
            else
            {
                // The colour table is indexed by Quality - 1, so quality 1 uses entry 0.
                FillText(name, string.Format("<color={0}>{1}</color>", EnumInfo.FontColorInfo.ColorQualitiy[vi.Quality-1], vi.Name));
                ActiveGo(name.gameObject);
            }
        }
        
        // A fellow item records its ID and opens the fellow scroll page two sorting orders above
        // this one. If that page fails to open (null return), the wait is skipped.
        if(itemInfo.item_type == (int)EItemType.FELLOW)
        {
            isstop = false;
            
            JSONObject temJSArg = new JSONObject();
            temJSArg.AddField("overlap", true);
            temJSArg.AddField("fellowID", itemInfo.item_id);
            temJSArg.AddField("sortingOrder", SortingOrder + 2);
            
            FillHeroPanel(itemInfo.item_id);
            var tem = UIManager.Instance.OpenPageWithRet((int)(UIPageIDs.PAGE_ID_FELLOW_GET_SCROLL), temJSArg);
            if(tem == null)
            {
                isstop = true;
            }
        }
        else
        {
            isstop = true;
        }
        
        // Polls once per frame. A row is not finished, and later rows are not shown, until a
        // listener sets isstop.
        while (!isstop)
        {
            yield return 1;
        }

        var tepPlayer = GameMgr.Instance.LocalPlayerInfo;
        
        // If the fellow's ID is in AllFellowToPeaceID, it is removed from that set. After 0.2
        // seconds the row is redrawn as item 10000 + ID, with its count from
        // GetHeroCombineStoneNum. For example, fellow 123 is redrawn as item 10123.
        if (tepPlayer.FellowInventory.AllFellowToPeaceID.Contains(itemInfo.item_id))
        {
            tepPlayer.FellowInventory.AllFellowToPeaceID.Remove(itemInfo.item_id);
            
            yield return new WaitForSeconds(0.2f);
            UIUtility.FillIcon(10000 + itemInfo.item_id, img);
            UIUtility.FillFrameByID(10000 + itemInfo.item_id, imgFrame);
            FillText(tex, DataTableMgr.Instance.GetHeroCombineStoneNum(itemInfo.item_id));
            EffectUtility.Instance.ShowEffectByVirtualItem(itemGo, VirtualItem.Creator(10000 + itemInfo.item_id), EffectCfg, mEffectPONames, SortingOrder);
        }
        
        yield return new WaitForSeconds(0.1f);
    }

    IEnumerator FillProtoBadgeItem(GameObject itemGo, ProtoItemInfo itemInfo)
    {
        ActiveGo(itemGo);
        
        var img = FindElement<Image>(itemGo, "ImgIco");
        var imgFrame = FindElement<Image>(itemGo, "ImgFrame");
        var tex = FindElement<Text>(itemGo, "LblNumber");
        var name = FindElement<Text>(itemGo, "name");
        
        UIUtility.FillIcon(itemInfo.item_id, img);
        UIUtility.FillFrameByID(itemInfo.item_id, imgFrame);
        // Badge rows leave the number label blank.
        FillText(tex, string.Empty);
        
        var vi = VirtualItem.Creator(itemInfo.item_id);
        
        EffectUtility.Instance.ShowEffectByVirtualItem(itemGo, vi, EffectCfg, mEffectPONames, SortingOrder);
        
        if (name != null)
        {
            if(mCurType == UIQuickBattlePopupGetPage.OpenTypeTask)
            {
                DisActiveGo(name.gameObject);
            }
            else
            {
                FillText(name, string.Format("<color={0}>{1}</color>", EnumInfo.FontColorInfo.ColorQualitiy[vi.Quality-1], vi.Name));
                ActiveGo(name.gameObject);
            }
        }
        
        
        // The description comes from the badge instance found by the item's UID.
        BadgeItem currentItem = BadgeManager.Instance.GetBadgeItemByInstanceID(itemInfo.UID);

        var grpStar = FindElementGo(itemGo, "GrpStar");
        // Star0 to Star5 are shown when their index is below BadgeStar. For example, BadgeStar 3
        // lights Star0 to Star2 and hides the rest, and any value of 6 or more lights all six.
        for (int i = 0; i < 6; i++)
        {
            var starGo = FindElementGo(grpStar, "Star" + i);
            if(itemInfo.BadgeStar > i)
            {
                ActiveGo(starGo);
            }
            else
            {
                DisActiveGo(starGo);
            }
        }

        var lblDes = FindElement<Text>(itemGo, "Effect");
        var tableItem = DataTableMgr.Instance.GetBadgeTableItem(itemInfo.item_id, itemInfo.BadgeLevel);
        FillText(lblDes, currentItem.DetailString);

        yield return new WaitForSeconds(0.1f);
    }

    IEnumerator FillProtoCrystalItem(GameObject itemGo, ProtoItemInfo itemInfo)
    {
        ActiveGo(itemGo);
        
        var img = FindElement<Image>(itemGo, "ImgIco");
        var imgFrame = FindElement<Image>(itemGo, "ImgFrame");
        var name = FindElement<Text>(itemGo, "name");
        
        UIUtility.FillIcon(itemInfo.item_id, img);
        UIUtility.FillFrameByID(itemInfo.item_id, imgFrame);

        var lbl = FindElement<Text>(itemGo, "LblNumber");
        // Crystal rows show the raw item_num through FillText, instead of FillNumber as in
        // FillProtoItem.
        FillText(lbl, itemInfo.item_num);

        var vi = VirtualItem.Creator(itemInfo.item_id);
        
        EffectUtility.Instance.ShowEffectByVirtualItem(itemGo, vi, EffectCfg, mEffectPONames, SortingOrder);        
        
        FillText(name, string.Format("<color={0}>{1}</color>", EnumInfo.FontColorInfo.ColorQualitiy[vi.Quality-1], vi.Name));

        var lblDes = FindElement<Text>(itemGo, "Effect");
        FillText(lblDes, vi.Description);

        yield return new WaitForSeconds(0.1f);
    }

    /// <summary>
    /// Only stores the fellow ID for the event handlers to use.
    /// </summary>
    private void FillHeroPanel(int FellowID)
    {
        mHeroID2Peace = FellowID;
    }
    
    #region Listener

    void OnBtnBack()
    {
        // Clicks are ignored while a page of rows is still being revealed.
        if(mShow != null)
        {
            return;
        }
        
        // While items remain past the last shown index, a click shows the next page instead of
        // closing. Example: 25 items with index 9 shown start the page at index 10, and at index
        // 24 the page closes instead.
        if(mCurType == UIQuickBattlePopupGetPage.OpenTypeCommon && protoItems != null && lastShowItemInfoIdx < protoItems.Length - 1)
        {
            btnClose.interactable = false;
            mShow = StartCoroutine(ShowProtoItems(lastShowItemInfoIdx + 1));
            return;
        }

        if(mCurType == UIQuickBattlePopupGetPage.OpenTypeExpeditionQuick && protoItems != null && lastShowItemInfoIdx < protoItems.Length - 1)
        {
            btnClose.interactable = false;
            mShow = StartCoroutine(ShowProtoItems(lastShowItemInfoIdx + 1));
            return;
        }

        
        // Final close: show any overflow message, dispatch the continue event, hide the effects
        // under the mask and close.
        if(GameMgr.Instance.LocalPlayerInfo.TempInventory.IsShowTempInventory)
        {
            UIManager.Instance.MessagePopUp( KeywordsMgr.T( "MSG_INVENTORY_OVERFLOW" ));
        }
        
        EventMgr.Instance.DispatchEvent(new CoreEvent(EventEnum.EVENT_BATTLE_CONTINUE_WON, 0));

        EffectUtility.Instance.HideEffectByGameObject(mMask);

        Close(null);
        
        // Resets the shared double flag that FillContent copied into mIsDouble.
        GameMgr.Instance.LocalPlayerInfo.CrossServiceResourceMgr.IsDouble = false;
        
        if (GameMgr.Instance.LocalPlayerInfo.IsShowStaminaOverflow)
        {
            // The flag is cleared before the dialog, so the stamina message appears once.
            GameMgr.Instance.LocalPlayerInfo.IsShowStaminaOverflow = false;
            UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_STAMINA_HAVE_OVERFLOW"),KeywordsMgr.T("BTN_OK"));
        }
    }

    void OnClickData()
    {
        // Rebuilds the battle from the stored record and runs a simulation with the recorded seed
        // to produce statistics. The battle data page is then opened over this one.
        var recorder = new LogicBattleRecorder(mRecordJson);

        var startInfo = recorder.StartInfo;


        var cid = 0;
        var mid = 0;


        var leftFighters = startInfo.overrideLeftFighters;
        var leftActors = new PlayerActor[leftFighters.Count];
        for (var i = 0; i < leftFighters.Count; i++)
        {
            leftActors[i] = leftFighters[i].actor;
            // Captain IDs stay 0 when no captain is found; if several are flagged, the last one
            // wins.
            if (leftActors[i].IsCaptain)
            {
                cid = leftActors[i].ID;
            }
        }

        var rightFighters = startInfo.overrideRightFighters;
        var rightActors = new PlayerActor[rightFighters.Count];

        for (var i = 0; i < rightFighters.Count; i++)
        {
            rightActors[i] = rightFighters[i].actor;
            if (rightActors[i].IsCaptain)
            {
                mid = rightActors[i].ID;
            }
        }
        
        BattleShareData.SimulateAndShowStatistics(startInfo.SceneId, startInfo.DungeonId, recorder.Seed, leftActors, rightActors, cid, mid, startInfo.leftForce, startInfo.rightForce);

        //// Show Statistics
        var temJSPara = new JSONObject();
        temJSPara.AddField("overlap", true);
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_BATTLE_DATA_PAGE, temJSPara);
    }
    
    void OnClickReplay()
    {
        // Replays the battle from the same record that InitOpenParam stored.
        BattleShareData.ReplayBattle(mRecordJson);
    }
    
    void OnFellowGetScrollCloseEvt(CoreEvent evt)
    {
        // All three handlers do nothing unless the base page's mIsShowed flag is set.
        if (mIsShowed == false)
        {
            return;
        }

        // On success, a pending fellow either shows the peace message, if its ID is in
        // AllFellowToPeaceID, or opens the fellow page. This handler never sets isstop, so the
        // wait in FillProtoItem continues. A failure code goes to DealServerErrorMessage.
        if ((int)evt.Data == (int)ProtoErrorCode.SUCCESS)
        {
            if(mHeroID2Peace !=0 && GameMgr.Instance.LocalPlayerInfo.FellowInventory.AllFellowToPeaceID.Contains(mHeroID2Peace))
            {
                UIMessage.Instance.ShowGetHeroToPeace(mHeroID2Peace, SortingOrder + 2);
            }
            else if( mHeroID2Peace != 0)
            {
                JSONObject temJSArg = new JSONObject();
                
                temJSArg.AddField("overlap", true);
                temJSArg.AddField("fellowID", mHeroID2Peace);
                temJSArg.AddField("sortingOrder", SortingOrder + 2);
                
                UIManager.Instance.OpenPage((int)(UIPageIDs.PID_FELLOW_GET), temJSArg);
            }
            mHeroID2Peace = 0;
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    void OnGetPageCloseEvt(CoreEvent evt)
    {
        if ( mIsShowed == false )
        {
            return;
        }
        if ((int)evt.Data == (int)ProtoErrorCode.SUCCESS)
        {
            // If the fellow is still pending in the peace set, the peace message is shown and the
            // wait continues. Otherwise the row wait is released. Either way, the pending ID is
            // cleared.
            if(mHeroID2Peace !=0 && GameMgr.Instance.LocalPlayerInfo.FellowInventory.AllFellowToPeaceID.Contains(mHeroID2Peace))
            {
                UIMessage.Instance.ShowGetHeroToPeace(mHeroID2Peace, SortingOrder + 2);
            }
            else
            {
                isstop = true;
            }
            mHeroID2Peace = 0;
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }
    
    void OnRequestCloseHeroPeace(CoreEvent evt)
    {
        if ( mIsShowed == false )
        {
            return;
        }
        if ((int)evt.Data == (int)ProtoErrorCode.SUCCESS)
        {
            // A successful reply releases the wait in FillProtoItem.
            isstop = true;
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }
    #endregion
}
