/*
 * Shows the rewards from a card draw as a popup list, one row at a time. InitOpenParam reads the
 * reward entries from the open parameters, and InitializePage finds the hidden row templates.
 * FillContent then starts one display coroutine, chosen from three paths: proto items (shown in
 * pages of ten for common and quick-expedition types), a single fellow id, or the box-content
 * list. When a fellow reward comes up, the coroutine opens a fellow scroll page and waits on
 * isstop, which the event handlers set. The close button stays disabled until the coroutine ends;
 * clicking it either shows the next page of proto items or closes the popup.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class UIDalmCardPopupGetPage : UIBasePage
{

    /// <summary>
    /// Open types come from the "openType" parameter. Common and ExpeditionQuick cap the list at
    /// ten rows and page the rest. Task clamps the scroll to the bottom and hides item names. Badge
    /// and Crystal pick their own row templates in the proto-item path.
    /// </summary>
    public const int OpenTypeCommon = 0;
    public const int OpenTypeTask = 1;
    public const int OpenTypeBadge = 2;
    public const int OpenTypeCrystal = 3;//宝石类型
    public const int OpenTypeExpeditionQuick = 4;//远征快速战斗类型

    /// <summary>
    /// Rewards parsed from the boxItemID/boxItemType/boxItemNumber fields; only ShowReward reads
    /// them.
    /// </summary>
    List<VirtualItem> mBoxContent;

    int mCurType = OpenTypeCommon;

    /// <summary>
    /// Row clones created by this page, both in InitData and in ShowProtoItems; CleanData destroys
    /// every entry and empties the list.
    /// </summary>
    List<GameObject> mInstGOList = new List<GameObject>();

    private GameObject mRoot;
    private GameObject mMask;
    private GameObject mMaskList;
    private GameObject mMaskOrgItem;
    private GameObject mMaskBadgeOrigeItem;
    private GameObject mMaskCrystalOrigeItem;
    
    private Button btnClose;
    
    private ScrollRect mScroll;
    
    /// <summary>
    /// Fellow id of the hero being presented, set by FillHeroPanel; the close-event handlers read
    /// it and reset it to 0 once handled.
    /// </summary>
    private int mHeroID2Peace = 0;
    
    /// <summary>
    /// Running display coroutine; while it is non-null, OnBtnBack returns at once, so the user
    /// cannot close or page mid-animation.
    /// </summary>
    private Coroutine mShow = null;
    
    /// <summary>
    /// Effect prefab names handed to every ShowEffectByVirtualItem call; that call decides which
    /// one applies to an item.
    /// </summary>
    private string[] mEffectPONames = new string[] {
        "EFX_popupget_huodewupin_purple_prefab",
        "EFX_popupget_huodewupin_yellow_prefab",
        "EFX_popupget_huode_s_prefab",
        "EFX_popupget_huode_ss_prefab"
    };
    
    /// <summary>
    /// When non-null, takes precedence over both the fellow id and the box-content list in
    /// FillContent.
    /// </summary>
    private ProtoItemInfo[] protoItems;
    /// <summary>
    /// Index of the last proto item filled, used for paging. With 25 common items: the first pass
    /// fills 0..9 and stores 9, the next click fills 10..19, the next fills 20..24 and stores 24
    /// (Length - 1), so the following click closes the page.
    /// </summary>
    private int lastShowItemInfoIdx = 0;

    int mFellowId;

    /// <summary>
    /// Handshake flag: a coroutine sets it false before opening the fellow scroll page and loops
    /// frame by frame until OnGetPageCloseEvt or OnRequestCloseHeroPeace sets it true, or until the
    /// page fails to open.
    /// </summary>
    bool isstop = false;
    /// <summary>
    /// Copied from the cross-service resource manager when a reward string is present; it shows or
    /// hides the ImgDouble mark on each row, and OnBtnBack clears the shared flag after closing.
    /// </summary>
    bool mIsDouble = false;

    /// <summary>
    /// Adds the page as a component on the UIManager object and sets it up as a top page loaded
    /// from the listed asset bundle entry.
    /// </summary>
    public static UIBasePage Creator()
    {
        UIDalmCardPopupGetPage ret = UIManager.Instance.gameObject.AddComponent<UIDalmCardPopupGetPage>();

        ret.PageID = UIPageIDs.PAGE_ID_DalmCardPopupGetPage;
        ret.IsAutoDispose = !ret.IsResidentPage;
        ret.IsLoadFromResource = false;
        ret.IsTop = true;
        ret.PageAnimInType = (int)EnumInfo.UIPageAnimType.ScroolLeft; 
        ret.PageAnimOutType = (int)EnumInfo.UIPageAnimType.ScroolUp; 

        ret.StrAssetBundle = new string[]
        {
            "ui/commprefab:DalmCardPopupGet",
        };

        return ret;
    }

    /// <summary>
    /// Reads boxItemID0, boxItemID1, … in order and stops at the first index whose ID field is
    /// missing, so a gap in numbering ends the list.
    /// </summary>
    public override void InitOpenParam()
    {
		base.InitOpenParam();

        mBoxContent = new List<VirtualItem>();
        for (int index = 0; OpenPara.HasField("boxItemID" + index); ++index)
        {
            mBoxContent.Add(VirtualItem.Creator(
                (int)OpenPara.GetField("boxItemID" + index).n,
                (int)OpenPara.GetField("boxItemType" + index).n,
                (int)OpenPara.GetField("boxItemNumber" + index).n
                ));

            // mBoxContent starts empty, so mBoxContent[index] is always the entry just added.
            if ((int)OpenPara.GetField("boxItemType" + index).n == (int)EnumInfo.VItemType.VIT_Fellow)
            {
                // 英雄的数量固定为1
                mBoxContent[index].Count = 1;
            }
        }

        if (OpenPara.HasField("openType"))
        {
            mCurType = (int)OpenPara.GetField("openType").n;
        }

        if (OpenPara.HasField("proto_items"))
        {
            protoItems = ProtoItemInfo.ParseArray(OpenPara["proto_items"]);
        }
        else
        {
            // Reset explicitly so a reused page does not show the proto items of a previous
            // opening.
            protoItems = null;
        }

        if(OpenPara.HasField("fellowID"))
        {
            mFellowId = (int)OpenPara.GetField("fellowID").n;
        }
    }

    /// <summary>
    /// Row clones are destroyed before the base close runs.
    /// </summary>
    public override int Close(JSONObject parameter)
    {
        CleanData();

        return base.Close(parameter);
    }
    
    /// <summary>
    /// Removes the three listeners added in InitializePage; the IsDisposed guard keeps a second
    /// Dispose from running this again.
    /// </summary>
    public override void Dispose()
    {
        if (IsDisposed)
        {
            return;
        }
        
        EventMgr.Instance.RemoveEventListener(CoreEvent.RequestCloseHeroPeaceWnd, OnRequestCloseHeroPeace);

        EventMgr.Instance.RemoveEventListener(CoreEvent.GetCloseTip, OnGetPageCloseEvt);

        EventMgr.Instance.RemoveEventListener(CoreEvent.FellowShowScrollUnlock, OnFellowGetScrollCloseEvt);

        mRoot = null;
        
        mMask = null;
        
        mMaskList = null;
        
        mMaskOrgItem = null;
        
        mMaskBadgeOrigeItem = null;
        
        mMaskCrystalOrigeItem = null;

        base.Dispose();
    }
    
    /// <summary>
    /// Templates are hidden right away so that only their clones appear in the list. The root
    /// button starts non-interactable and is enabled only by the end of a display coroutine.
    /// </summary>
    public override void InitializePage()
    {
		base.InitializePage();

        EventMgr.Instance.AddEventListener(CoreEvent.RequestCloseHeroPeaceWnd, OnRequestCloseHeroPeace);

        EventMgr.Instance.AddEventListener(CoreEvent.GetCloseTip, OnGetPageCloseEvt);

        EventMgr.Instance.AddEventListener(CoreEvent.FellowShowScrollUnlock, OnFellowGetScrollCloseEvt);

        mRoot = FindElementGo("DalmCardPopupGet");
        
        mMask = FindElementGo(mRoot, "ImgOBJList/Mask");
        
        mMaskList = FindElementGo(mMask, "List");
        
        mMaskOrgItem = FindElementGo(mRoot, "ImgOBJList/item");
        DisActiveGo(mMaskOrgItem);
        
        mMaskBadgeOrigeItem = FindElementGo(mRoot, "ImgOBJList/Badge");
        DisActiveGo(mMaskBadgeOrigeItem);
        
        mMaskCrystalOrigeItem = FindElementGo(mRoot, "ImgOBJList/Crystal");
        DisActiveGo(mMaskCrystalOrigeItem);

        btnClose = mRoot.GetComponent<Button>();
        btnClose.interactable = false;
        AddButtonEventListener(btnClose, OnBtnBack);

        mScroll = mMask.GetComponent<ScrollRect>(); 
    }

    /// <summary>
    /// InitData must run before the coroutine starts, because ShowReward finds its rows by the
    /// names InitData gives them.
    /// </summary>
    public override void FillContent()
    {
		base.FillContent();

        InitData();

        Show();

        //---------------------------------------------------
        // 特效 
        //
        EffectUtility.Instance.ShowEffectNewSync(mRoot, EffectCfg, "fx_TreasureWakeUp_2_prefab", SortingOrder, true);
        EffectUtility.Instance.ShowEffectNewSync(mRoot, EffectCfg, "fx_hero_zhanshi_prefab", SortingOrder, true);
        //---------------------------------------------------
        
        Text txt = FindElement<Text>(mRoot, "ImgOBJList/GetFrom");
        var crossRes = GameMgr.Instance.LocalPlayerInfo.CrossServiceResourceMgr;
        if(!string.IsNullOrEmpty (crossRes.FreightGetRewardStr))
        {
            FillText(txt, crossRes.FreightGetRewardStr);
            // Clearing the shared string makes the source text one-shot, so a later popup does not
            // repeat it.
            crossRes.FreightGetRewardStr = string.Empty;
            
            mIsDouble = crossRes.IsDouble;
        }
        else
        {
            FillText(txt, string.Empty);
        }
        
        // Path order: proto items first, then a positive fellow id, otherwise the box-content
        // list.
        if (protoItems != null)
        {
            mShow = StartCoroutine(ShowProtoItems());
        }
        else 
        {
            if (mFellowId > 0)
            {
                mShow = StartCoroutine(FillGotHero(mFellowId));
            }
            else
            {
                mShow = StartCoroutine(ShowReward());
            }
        }

        txt = FindElement<Text>(mRoot, "ImgOBJList/CardInfo/Text");
        FillText(txt, NewDalmCard.Instance.LastRewardsNumLevel);

        List<int> lastSelect = NewDalmCard.Instance.Last_CardsSelected;
        NewDalmCard.Instance.Last_CardsSelected = new List<int>();

        DalmCardInformation[] allCards = NewDalmCard.Instance.LastCards_All;
        GameObject cardMask = FindElementGo(mRoot, "ImgOBJList/CardInfo/Mask");
        // Card slots Item1..Item3 map to LastCards_All[0..2]. Each slot shows as many tex icons as
        // cardInfo.Count; with Count 2, tex1 and tex2 are shown and tex3 is hidden. Color 1/2/3
        // tints the icon red/green/blue, and Form 1/2/3 picks the sprite; any other value leaves
        // the icon unchanged.
        for (int index = 1; index <= 3; ++index)
        {
            GameObject cardItem = FindElementGo(cardMask, "Item" + index);
            if (cardItem != null)
            {
                GameObject cardImage = FindElementGo(cardItem, "Image");
                DalmCardInformation cardInfo = allCards[index - 1];
                for (int texIndex = 1; texIndex <= 3; ++texIndex)
                {
                    Image icon = FindElement<Image>(cardImage, "tex" + texIndex + "/Image");
                    if (texIndex <= cardInfo.Count)
                    {
                        if (icon != null)
                        {
                            switch ((int)cardInfo.Color)
                            {
                                case 1:
                                    icon.color = Color.red;
                                    break;
                                case 2:
                                    icon.color = Color.green;
                                    break;
                                case 3:
                                    icon.color = Color.blue;
                                    break;
                            }

                            switch ((int)cardInfo.Form)
                            {
                                case 1:
                                    icon.sprite = ResMgr.Instance.LoadSprite("res/atlas_darfurma", "darfurma_icon_niu_c");
                                    break;
                                case 2:
                                    icon.sprite = ResMgr.Instance.LoadSprite("res/atlas_darfurma", "darfurma_icon_sd_c");
                                    break;
                                case 3:
                                    icon.sprite = ResMgr.Instance.LoadSprite("res/atlas_darfurma", "darfurma_icon_ya_c");
                                    break;
                            }
                        }

                        ActiveGo(icon.gameObject.transform.parent.gameObject);
                    }
                    else
                    {
                        DisActiveGo(icon.gameObject.transform.parent.gameObject);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Destroys earlier clones, then makes hidden copies of the common template named RewordItem0,
    /// RewordItem1, … under the list. The copy takes the template's local scale after reparenting,
    /// so its size matches the template. Seven box rewards make seven rows, and fifteen make ten
    /// for the common and quick-expedition types.
    /// </summary>
    void InitData()
    {
        CleanData();

        ActiveGo(mMask);

        // Effect set on the template with no item, before cloning, so each clone starts from the
        // same effect state.
        EffectUtility.Instance.ShowEffectByVirtualItem(mMaskOrgItem, null, EffectCfg, mEffectPONames, SortingOrder, true);
        
        int loopCount = mBoxContent.Count;
        
        if (OpenTypeCommon == mCurType && loopCount > 10)
        {
            loopCount = 10;
        }

        if (OpenTypeExpeditionQuick == mCurType && loopCount > 10)
        {
            loopCount = 10;
        }
        
        for (int index = 0; index < loopCount; ++index)
        {
            GameObject instGO = GameObject.Instantiate(mMaskOrgItem) as GameObject;
            instGO.transform.SetParent(mMaskList.transform);
            instGO.transform.localScale = mMaskOrgItem.transform.localScale;
            instGO.name = "RewordItem" + index;
            instGO.SetActive(false);
            mInstGOList.Add(instGO);
        }
    }
    
    /// <summary>
    /// Each clone is destroyed and the list is cleared, so calling this twice in a row does nothing
    /// the second time.
    /// </summary>
    void CleanData()
    {
        if (mInstGOList == null)
        {
            return;
        }
        for (int i=0; i<mInstGOList.Count; i++)
        {
            GameObject.Destroy(mInstGOList[i]);
        }
        mInstGOList.Clear();
    }

    /// <summary>
    /// For each box reward, fills icon, frame, count, name and effect, then waits for any fellow
    /// presentation to finish. If the hero was turned into shards, the row is redrawn as the soul
    /// stone with id 10000 + fellow id; for fellow 25, that is item 10025 with the count from the
    /// hero combine table. Each row waits 0.1 s. After the last row, the list scroll is set,
    /// BackupIDG is sent, and after one more second the close button is enabled.
    /// </summary>
    IEnumerator ShowReward()
    {
        // InitData may have built only 10 rows, so the loop stops at the last row.
        for (int index = 0; index < mBoxContent.Count && index < mInstGOList.Count; ++index)
        {
            VirtualItem vi = mBoxContent[index];
            
            GameObject item = FindElementGo(mMaskList, "RewordItem" + index);
            
            ActiveGo(item);
            
            Image img = FindElement<Image>(item, "ImgIco");
            
            Image imgFrame = FindElement<Image>(item, "ImgFrame");
          
            UIUtility.FillIcon(vi, img);
            
            UIUtility.FillFrame(vi, imgFrame); 
            
            Text tex = FindElement<Text>(item, "LblNumber");
            
            FillNumber(tex, vi.Count);
            
            tex = FindElement<Text>(item, "name");
            
            // Quality indexes the color table from 1, so Quality 1 uses entry 0. Other open types
            // hide the name label.
            if (OpenTypeCommon == mCurType || OpenTypeExpeditionQuick == mCurType)
            {
                FillText(tex, string.Format("<color={0}>{1}</color>",
                                            EnumInfo.FontColorInfo.ColorQualitiy[vi.Quality - 1],
                                            vi.Name));
            }
            else
            {
                DisActiveGo(((MonoBehaviour)tex).gameObject);
            }

            var tipGo = FindElementGo(item, "ImgDouble");
            if (mIsDouble)
            {
                ActiveGo(tipGo);
            }
            else
            {
                DisActiveGo(tipGo);
            }

            EffectUtility.Instance.ShowEffectByVirtualItem(item, vi, EffectCfg, mEffectPONames, SortingOrder);

            // The hero id is stored for the close-event handlers before the scroll page opens,
            // because those handlers use it to choose the follow-up display.
            if ( (int)EnumInfo.VItemType.VIT_Fellow == vi.Type )
            {
                isstop = false;

                JSONObject param = new JSONObject();
                param.AddField("overlap", true);
                param.AddField("fellowID", vi.ID);
                param.AddField("sortingOrder", SortingOrder + 2);

                FillHeroPanel(vi.ID);

                UIBasePage page = UIManager.Instance.OpenPageWithRet(UIPageIDs.PAGE_ID_FELLOW_GET_SCROLL, param);
                if ( null == page )
                {
                    // open failed 
                    isstop = true;
                }
            }
            else
            {
                isstop = true;
            }
            
            // Each yield waits one frame; non-fellow rows set isstop beforehand, so they pass
            // straight through.
            while ( !isstop )
            {
                yield return 1;
            }

            // The id is removed once handled, so a later row or check does not redraw the same
            // hero as shards again.
            if (GameMgr.Instance.LocalPlayerInfo.FellowInventory.AllFellowToPeaceID.Contains(vi.ID))
            {
                GameMgr.Instance.LocalPlayerInfo.FellowInventory.AllFellowToPeaceID.Remove(vi.ID);
                yield return new WaitForSeconds(0.2f);
                int count = DataTableMgr.Instance.GetHeroCombineStoneNum(vi.ID);
                var soulStone = VirtualItem.Creator(10000 + vi.ID);
                soulStone.Count = count;

                UIUtility.FillIcon(soulStone, img);
                UIUtility.FillFrame(soulStone, imgFrame);
                FillText(FindElement<Text>(item, "LblNumber"), soulStone.Count.ToString());
                EffectUtility.Instance.ShowEffectByVirtualItem(item, soulStone, EffectCfg, mEffectPONames, SortingOrder);
            }

            yield return new WaitForSeconds(0.1f);
        }
        
        //加载列表滑到底部
        if (mScroll != null)
        {
            // For Task, the list is clamped and jumped to the bottom (normalized position 0);
            // other types keep an elastic list at its current position.
            mScroll.movementType = mCurType == OpenTypeTask ? ScrollRect.MovementType.Clamped : ScrollRect.MovementType.Elastic;
            if (mCurType == OpenTypeTask)
            {
                mScroll.verticalNormalizedPosition = 0;
            }
        }

        // mShow is cleared before the final one-second wait, but the button stays disabled until
        // that wait ends, so clicks still cannot arrive earlier.
        mShow = null;
        
        EventMgr.Instance.DispatchEvent(new CoreEvent(CoreEvent.BackupIDG));

        yield return new WaitForSeconds(1.0f);
        
        btnClose.interactable = true;
    }


    /// <summary>
    /// Fills one page of proto items starting at startIdx, reusing rows named relative to the page
    /// start, so every page uses RewordItem0 upward. A missing row is cloned from the template for
    /// the current type. Each fill coroutine is awaited, so rows appear one by one.
    /// </summary>
    IEnumerator ShowProtoItems(int startIdx = 0)
    {
        if (mMaskList == null)
        {
            yield break;
        }
        
        if (mMaskOrgItem == null)
        {
            yield break;
        }

        // Every existing row is hidden first, so rows left over from a longer previous page stay
        // hidden.
        for (int idx = 0; idx < mMaskList.transform.childCount; ++idx)
        {
            mMaskList.transform.GetChild(idx).gameObject.SetActive(false);
        }

        for (int index = startIdx; index < protoItems.Length; ++index)
        {
            GameObject item = FindElementGo(mMaskList, "RewordItem" + (index - startIdx));
            if (item == null)
            {
                if (OpenTypeBadge == mCurType)
                {
                    item = GameObject.Instantiate(mMaskBadgeOrigeItem) as GameObject;
                }
                else if (OpenTypeCrystal == mCurType)
                {
                    item = GameObject.Instantiate(mMaskCrystalOrigeItem) as GameObject;
                }
                else
                {
                    item = GameObject.Instantiate(mMaskOrgItem) as GameObject;
                }
                
                item.transform.SetParent(mMaskList.transform);
                
                if (OpenTypeBadge == mCurType)
                {
                    item.transform.localScale = mMaskBadgeOrigeItem.transform.localScale;
                }
                else if (OpenTypeCrystal == mCurType)
                {
                    item.transform.localScale = mMaskCrystalOrigeItem.transform.localScale;
                }
                else
                {
                    item.transform.localScale = mMaskOrgItem.transform.localScale;
                }

                item.name = "RewordItem" + (index - startIdx);
                
                item.SetActive(false);
                
                mInstGOList.Add(item);
            }

            // Yielding on the nested coroutine keeps this loop paused until that row, including
            // any fellow presentation, has finished.
            if (OpenTypeBadge == mCurType)
            {
                // 胸针
                yield return StartCoroutine(FillProtoBadgeItem(item, protoItems[index]));
            }
            else if (OpenTypeCrystal == mCurType)
            {
                // 宝石
                yield return StartCoroutine(FillProtoCrystalItem(item, protoItems[index]));
            }
            else
            {
                // 普通
                yield return StartCoroutine(FillProtoItem(item, protoItems[index]));
            }
            
            lastShowItemInfoIdx = index;

            // Ten items per page: starting at 10, the loop stops after index 19, because 19 - 10 =
            // 9.
            if (OpenTypeCommon == mCurType && (lastShowItemInfoIdx - startIdx) >= 9)
            {
                break;
            }

            if (OpenTypeExpeditionQuick == mCurType && (lastShowItemInfoIdx - startIdx) >= 9)
            {
                break;
            }
        }

        //加载列表滑到底部
        mScroll.movementType = mCurType == OpenTypeTask ? ScrollRect.MovementType.Clamped : ScrollRect.MovementType.Elastic;

        if (mCurType == OpenTypeTask)
        {
            if (mScroll != null)
            {
                mScroll.verticalNormalizedPosition = 0;
            }
        }

        EventMgr.Instance.DispatchEvent(new CoreEvent(CoreEvent.BackupIDG));

        yield return new WaitForSeconds(1.0f); 

        // Cleared only after the one-second wait, so OnBtnBack ignores clicks until then.
        mShow = null;

        btnClose.interactable = true;
    }

    /// <summary>
    /// Fills a generic proto row. Items 901 through 907 show no count. Fellow rewards follow the
    /// same open, wait and shard-redraw sequence as ShowReward, with the shard id 10000 + item id.
    /// </summary>
    IEnumerator FillProtoItem(GameObject itemGo, ProtoItemInfo itemInfo)
    {
        ActiveGo(itemGo);
        
        Image img = FindElement<Image>(itemGo, "ImgIco");
        
        Image imgFrame = FindElement<Image>(itemGo, "ImgFrame");
        
        Text tex = FindElement<Text>(itemGo, "LblNumber");

        Text name = FindElement<Text>(itemGo, "name");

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
        
        // The count label is blanked for ids 901–907 inclusive; every other id shows its item
        // number.
        if (itemInfo.item_id >= 901 && itemInfo.item_id <= 907)
        {
            FillText(tex, string.Empty);
        }
        else
        {
            FillNumber(tex, itemInfo.item_num);
        }

        VirtualItem vi = VirtualItem.Creator(itemInfo.item_id);
        EffectUtility.Instance.ShowEffectByVirtualItem(itemGo, vi, EffectCfg, mEffectPONames, SortingOrder);
        
        if (name != null)
        {
            if (OpenTypeTask == mCurType)
            {
                DisActiveGo(name.gameObject);
            }
            else
            {
                FillText(name, string.Format("<color={0}>{1}</color>",
                                             EnumInfo.FontColorInfo.ColorQualitiy[vi.Quality - 1],
                                             vi.Name));
                ActiveGo(name.gameObject);
            }
        }

        if ((int)EnumInfo.VItemType.VIT_Fellow == itemInfo.item_type)
        {
            isstop = false;

            JSONObject param = new JSONObject();
            param.AddField("overlap", true);
            param.AddField("fellowID", itemInfo.item_id);
            param.AddField("sortingOrder", SortingOrder + 2);

            FillHeroPanel(itemInfo.item_id);
            UIBasePage page = UIManager.Instance.OpenPageWithRet(UIPageIDs.PAGE_ID_FELLOW_GET_SCROLL, param);
            if (null == page)
            {
                isstop = true;
            }
        }
        else
        {
            isstop = true;
        }

        while (!isstop)
        {
            yield return 1;
        }

        // 判断该英雄是否转化为碎片了
        if (GameMgr.Instance.LocalPlayerInfo.FellowInventory.AllFellowToPeaceID.Contains(itemInfo.item_id))
        {
            GameMgr.Instance.LocalPlayerInfo.FellowInventory.AllFellowToPeaceID.Remove(itemInfo.item_id);
            yield return new WaitForSeconds(0.2f);
            UIUtility.FillIcon(10000 + itemInfo.item_id, img);
            UIUtility.FillFrameByID(10000 + itemInfo.item_id, imgFrame);
            FillText(tex, DataTableMgr.Instance.GetHeroCombineStoneNum(itemInfo.item_id));
            EffectUtility.Instance.ShowEffectByVirtualItem(itemGo, VirtualItem.Creator(10000 + itemInfo.item_id), EffectCfg, mEffectPONames, SortingOrder);
        }

        yield return new WaitForSeconds(0.1f);
    }

    /// <summary>
    /// Fills a badge row without a count. Star0..Star5 are shown while BadgeStar &gt; i, so
    /// BadgeStar 3 shows Star0..Star2. The detail text of the badge instance found by UID appears
    /// only when exactly one proto item was given.
    /// </summary>
    IEnumerator FillProtoBadgeItem(GameObject itemGo, ProtoItemInfo itemInfo)
    {
        ActiveGo(itemGo);


        Image img = FindElement<Image>(itemGo, "ImgIco");
        
        Image imgFrame = FindElement<Image>(itemGo, "ImgFrame");

        Text tex = FindElement<Text>(itemGo, "LblNumber");

        Text name = FindElement<Text>(itemGo, "name");
        UIUtility.FillIcon(itemInfo.item_id, img);
        
        UIUtility.FillFrameByID(itemInfo.item_id, imgFrame);
        
        FillText(tex, string.Empty);

        VirtualItem vi = VirtualItem.Creator(itemInfo.item_id);
        EffectUtility.Instance.ShowEffectByVirtualItem(itemGo, vi, EffectCfg, mEffectPONames, SortingOrder);
        
        if (name != null)
        {
            if (OpenTypeTask == mCurType)
            {
                DisActiveGo(name.gameObject);
            }
            else
            {
                FillText(name, string.Format("<color={0}>{1}</color>",
                    EnumInfo.FontColorInfo.ColorQualitiy[vi.Quality - 1],
                    vi.Name));
                ActiveGo(name.gameObject);
            }
        }

        var currentItem = BadgeManager.Instance.GetBadgeItemByInstanceID(itemInfo.UID);
        var grpStar = FindElementGo(itemGo, "GrpStar");

        for (int i = 0; i < 6; ++i)
        {
            var star = FindElementGo(grpStar, "Star" + i);
            if (itemInfo.BadgeStar > i)
            {
                ActiveGo(star);
            }
            else
            {
                DisActiveGo(star);
            }
        }

        var lblDes = FindElement<Text>(itemGo, "Effect");
        var tableItem = DataTableMgr.Instance.GetBadgeTableItem(itemInfo.item_id, itemInfo.BadgeLevel);
        if (protoItems.Length == 1)
        {
            FillText(lblDes, currentItem.DetailString);
        }
        else
        {
            FillText(lblDes, string.Empty);
        }
        
        yield return new WaitForSeconds(0.1f);
    }
    
    /// <summary>
    /// Fills a crystal row with its count, quality-colored name and item description; the name is
    /// shown even for Task type.
    /// </summary>
    IEnumerator FillProtoCrystalItem(GameObject itemGo, ProtoItemInfo itemInfo)
    {
        ActiveGo(itemGo);

        Image img = FindElement<Image>(itemGo, "ImgIco");

        Image imgFrame = FindElement<Image>(itemGo, "ImgFrame");

        Text name = FindElement<Text>(itemGo, "name");
        UIUtility.FillIcon(itemInfo.item_id, img);

        UIUtility.FillFrameByID(itemInfo.item_id, imgFrame);

        Text lbl = FindElement<Text>(itemGo, "LblNumber");
        FillText(lbl, itemInfo.item_num);

        VirtualItem vi = VirtualItem.Creator(itemInfo.item_id);
        EffectUtility.Instance.ShowEffectByVirtualItem(itemGo, vi, EffectCfg, mEffectPONames, SortingOrder);

            FillText(name, string.Format("<color={0}>{1}</color>",
                EnumInfo.FontColorInfo.ColorQualitiy[vi.Quality - 1],
                vi.Name));

        Text lblDes = FindElement<Text>(itemGo, "Effect");
        FillText(lblDes, vi.Description);

       
        yield return new WaitForSeconds(0.1f);
    }

    /// <summary>
    /// Presents a single hero, waits for the handshake, drops the hero from the shard list if
    /// present, then closes the popup by itself.
    /// </summary>
    IEnumerator FillGotHero(int fellowId)
    {
        isstop = false;

        JSONObject param = new JSONObject();
        param.AddField("overlap", true);
        param.AddField("fellowID", fellowId);
        param.AddField("sortingOrder", SortingOrder + 2);

        FillHeroPanel(fellowId);

        UIBasePage page = UIManager.Instance.OpenPageWithRet(UIPageIDs.PAGE_ID_FELLOW_GET_SCROLL, param);
        if(null == page)
        {
            // open failed 
            isstop = true;
        }
        while (!isstop)
        {
            yield return 1;
        }
        if (GameMgr.Instance.LocalPlayerInfo.FellowInventory.AllFellowToPeaceID.Contains(fellowId))
        {
            GameMgr.Instance.LocalPlayerInfo.FellowInventory.AllFellowToPeaceID.Remove(fellowId);
            yield return new WaitForSeconds(0.2f);
        }
        // Must be cleared before OnBtnBack, which would otherwise return without closing.
        mShow = null;
        
        OnBtnBack();
    }
    
    /// <summary>
    /// Stores the id that the close-event handlers use to decide between the shard message and the
    /// fellow-get page.
    /// </summary>
    void FillHeroPanel(int FellowID)
    {
        mHeroID2Peace = FellowID;
    }
    
    /// <summary>
    /// Ignored while a display coroutine runs. For common and quick-expedition types with proto
    /// items left, it shows the next page instead of closing. Otherwise it warns about an
    /// overflowing temp inventory, sends PrevFlashTip, hides the effects and closes. It then clears
    /// the double flag and shows the stamina-overflow dialog once, resetting that flag.
    /// </summary>
    void OnBtnBack()
    {
        if (mShow != null)
        {
            return;
        }

        if (OpenTypeCommon == mCurType
            && protoItems != null && lastShowItemInfoIdx < (protoItems.Length - 1))
        {
            mShow = StartCoroutine(ShowProtoItems(lastShowItemInfoIdx + 1));
            return;
        }
        if (OpenTypeExpeditionQuick == mCurType
            && protoItems != null && lastShowItemInfoIdx < (protoItems.Length - 1))
        {
            mShow = StartCoroutine(ShowProtoItems(lastShowItemInfoIdx + 1));
            return;
        }
        
		// 检查是否有到期的临时背包
		if (GameMgr.Instance.LocalPlayerInfo.TempInventory.IsShowTempInventory)
		{
			UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_INVENTORY_OVERFLOW"));
		}

        EventMgr.Instance.DispatchEvent(new CoreEvent(CoreEvent.PrevFlashTip));

        EffectUtility.Instance.HideEffectByGameObject(mMask);
        
        Close(null);

        GameMgr.Instance.LocalPlayerInfo.CrossServiceResourceMgr.IsDouble = false;

        if (GameMgr.Instance.LocalPlayerInfo.IsShowStaminaOverflow)
        {
            GameMgr.Instance.LocalPlayerInfo.IsShowStaminaOverflow = false;
            UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_STAMINA_HAVE_OVERFLOW"), KeywordsMgr.T("BTN_OK"));
            
        }
    }

    /// <summary>
    /// On success, shows the shard message if the stored hero was converted, otherwise opens the
    /// fellow-get page, and then clears the stored id. It does not set isstop, so the waiting
    /// coroutine keeps looping until a later event releases it.
    /// </summary>
    void OnFellowGetScrollCloseEvt(CoreEvent evt)
    {
        if(!mIsShowed)
        {
            return;
        }

        if ((int)evt.Data == (int)ERRORCODEID.NOERR)
        {
            if(0 != mHeroID2Peace && GameMgr.Instance.LocalPlayerInfo.FellowInventory.AllFellowToPeaceID.Contains(mHeroID2Peace))
            {
                UIMessage.Instance.ShowGetHeroToPeace(mHeroID2Peace, SortingOrder + 2);    
            }
            else if(0 != mHeroID2Peace)
            {
                JSONObject param = new JSONObject();
                param.AddField("overlap", true);
                param.AddField("fellowID", mHeroID2Peace);
                param.AddField("sortingOrder", SortingOrder + 2);
            
                UIManager.Instance.OpenPage(UIPageIDs.PID_FELLOW_GET, param);
            }
            mHeroID2Peace = 0;
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    /// <summary>
    /// On success, either shows the shard message, leaving the wait for OnRequestCloseHeroPeace to
    /// end, or releases the waiting coroutine at once. In both cases the stored hero id is cleared.
    /// </summary>
    void OnGetPageCloseEvt(CoreEvent evt)
    {
        if (!mIsShowed)
            return;

        if ((int)evt.Data == (int)ERRORCODEID.NOERR)
        {
            if (0 != mHeroID2Peace && GameMgr.Instance.LocalPlayerInfo.FellowInventory.AllFellowToPeaceID.Contains(mHeroID2Peace))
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

    /// <summary>
    /// Ends the coroutine's wait once the shard message reports success; any error code goes to the
    /// server-error handler instead.
    /// </summary>
    void OnRequestCloseHeroPeace(CoreEvent evt)
    {
        if(!mIsShowed)
        {
            return;
        }
        if ((int)evt.Data == (int)ERRORCODEID.NOERR)
        {
            isstop = true;
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }
}
