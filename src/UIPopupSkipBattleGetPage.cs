using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Reward pop-up for skipped battles. Items appear one at a time, and a companion reward pauses the
/// sequence until its reveal page closes.
/// </summary>
public class UIPopupSkipBattleGetPage : UIBasePage
{
    private const int HeroGetPageCloseEvent = GameEventIDs.EID_GET_FELLOW_CLOSE;

    private int mCurType;
    private GameObject mRoot;
    private ProtoItemInfo[] mProtoItems;

    private string[] mEffectPONames = new string[] { "EFX_popupget_huodewupin_purple_prefab", "EFX_popupget_huodewupin_yellow_prefab",
        "EFX_popupget_huode_s_prefab", "EFX_popupget_huode_ss_prefab"};
    private Coroutine mShow;

    private GameObject mParentGo;

    private GameObject mOrigItem;

    /// <summary>
    /// 描述
    /// </summary>
    private string mDes;

    /// <summary>
    /// 获得的武魂id,只有获得物品的时候取，会有其他的弹出
    /// </summary>
    private int mHeroID2Peace;

    public UIPopupSkipBattleGetPage()
    {
    }

    /// <summary>
    /// 面板内容创建器
    /// </summary>
    /// <returns>面板的实例</returns>
    public static UIBasePage Creator()
    {
        UIPopupSkipBattleGetPage uiPage = UIManager.Instance.gameObject.AddComponent<UIPopupSkipBattleGetPage>();
        uiPage.PageID = UIPageIDs.PAGE_ID_SKIP_BATTLE_GET;
        uiPage.IsAutoDispose = true;
        uiPage.IsLoadFromResource = false;
        uiPage.IsTop = true;
        uiPage.PageAnimInType = UIBasePage.ANIM_TOPIN;
        uiPage.PageAnimOutType = UIBasePage.ANIM_NO;
        uiPage.StrAssetBundle = new string[] { UIConstCommon.BundleUITreasure + "TreasureRewardUIPage" };
        return uiPage;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();
        if (OpenPara.HasField(UIConstCommon.ProtoItems))
        {
            mProtoItems = ProtoItemInfo.ParseArray(OpenPara[UIConstCommon.ProtoItems]);
        }
        else
        {
            mProtoItems = null;
        }

        if (OpenPara.HasField("Des"))
        {
            mDes = OpenPara["Des"].str;
        }
        else
        {
            mDes = null;
        }
    }

    public override void Dispose()
    {
        base.Dispose();
        EventMgr.Instance.RemoveEventListener(EventEnum.EVENT_REQUEST_CLOSE_HEROPEACE, OnRequestCloseHeroPeace);
        // 加载英雄弹出完成 
        EventMgr.Instance.RemoveEventListener(HeroGetPageCloseEvent, OnGetPageCloseEvt);

        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_FELLOW_GET_SCROLL_CLOSE, OnFellowGetScrollCloseEvt);
    }

    public override void InitializePage()
    {
        base.InitializePage();
        EventMgr.Instance.AddEventListener(EventEnum.EVENT_REQUEST_CLOSE_HEROPEACE, OnRequestCloseHeroPeace);
        // 加载英雄弹出完成 
        EventMgr.Instance.AddEventListener(HeroGetPageCloseEvent, OnGetPageCloseEvt);

        EventMgr.Instance.AddEventListener(GameEventIDs.EID_FELLOW_GET_SCROLL_CLOSE, OnFellowGetScrollCloseEvt);

        mRoot = FindElementGo("TreasureRewardUIPage");
        mParentGo = FindElementGo(mRoot, "ImgFrame/GrpReward/ScrollRectItemPanel/GridItemPanel");
        mOrigItem = FindElementGo(mParentGo, "item0");

        Text Desc = FindElement<Text>(mRoot, "ImgFrame/LblContent");
        FillText(Desc, mDes);
        EffectUtility.Instance.ShowEffectByVirtualItem(mOrigItem, null, EffectCfg, mEffectPONames, SortingOrder, true);
        mOrigItem.SetActive(false);
    }

    public override void FillContent()
    {
        base.FillContent();

        Show();

        EffectUtility.Instance.ShowEffectNewSync(mRoot, EffectCfg, "fx_TreasureWakeUp_2_prefab", SortingOrder, true);
        EffectUtility.Instance.ShowEffectNewSync(mRoot, EffectCfg, "fx_hero_zhanshi_prefab", SortingOrder, true);

        if (mProtoItems != null)
        {
            mShow = StartCoroutine(ShowProtoItems());
        }

    }

    /// <summary>
    /// Each item waits on FillProtoItem before the next begins. Slots are reused by name "item0",
    /// "item1"…, so with startIdx 2 the item at index 2 goes into "item0". All children are hidden
    /// first so slots left over from a longer list stay hidden.
    /// </summary>
    private IEnumerator ShowProtoItems(int startIdx = 0)
    {
        for (int i = 0; i < mParentGo.transform.childCount; i++)
        {
            mParentGo.transform.GetChild(i).gameObject.SetActive(false);
        }

        for (int i = startIdx; i < mProtoItems.Length; i++)
        {
            GameObject go = FindElementGo(mParentGo, "item" + (i - startIdx));
            if (go == null)
            {
                // Missing slots are cloned from the hidden template and kept inactive until
                // FillProtoItem activates them.
                go = GameObject.Instantiate(mOrigItem);
                go.transform.SetParent(mParentGo.transform);
                go.transform.localScale = mOrigItem.transform.localScale;
                go.name = "item" + (i - startIdx);
                DisActiveGo(go);
            }
            yield return StartCoroutine(FillProtoItem(go, mProtoItems[i]));
        };

        // Clearing mShow is what lets OnBtnBack close the page. The close buttons are only wired
        // here, after every item has been shown.
        mShow = null;
        EventMgr.Instance.DispatchEvent(new CoreEvent(EventEnum.EVENT_PAGE_SERVERED, 0));
        Button btnClose = FindElement<Button>(mRoot, "BtnGo");
        AddButtonEventListener(btnClose, OnBtnBack);

        btnClose = FindElement<Button>(mRoot, "ImgFrame/BtnClose");
        AddButtonEventListener(btnClose, OnBtnBack);
    }

    private IEnumerator FillProtoItem(GameObject itemGo, ProtoItemInfo itemInfo)
    {
        ActiveGo(itemGo);
        Image img = FindElement<Image>(itemGo, "ImgIcon");
        Image imgFrame = FindElement<Image>(itemGo, "ImgFrame");
        Text tex = FindElement<Text>(itemGo, "LblNumber");

        UIUtility.FillIcon(itemInfo.item_id, img);
        UIUtility.FillFrameByID(itemInfo.item_id, imgFrame);
        FillNumber(tex, itemInfo.item_num);

        VirtualItem vi = VirtualItem.Creator( itemInfo.item_id);
        EffectUtility.Instance.ShowEffectByVirtualItem(itemGo, vi, EffectCfg, mEffectPONames, SortingOrder, true);

        // A companion reward sets isstop to false and opens the companion reveal page. The loop
        // below then spins until one of the event handlers sets isstop back to true.
        if (itemInfo.item_type == (int)EItemType.FELLOW)
        {
            isstop = false;
            JSONObject param = new JSONObject();
            param.AddField(UIConstCommon.Overlap, true);
            param.AddField(UIConstCommon.FellowID, itemInfo.item_id);
            // Remembers the companion id so the close handlers can tell whether it turned into
            // fragments.
            FillHeroPanel(itemInfo.item_id);
            UIManager.Instance.OpenPage(UIPageIDs.PID_FELLOW_GET, param);
        }
        else
        {
            isstop = true;
        }

        while (isstop == false)
        {
            yield return 1;
        }

        // A companion listed in AllFellowToPeaceID was a duplicate. It is removed from that set so
        // it is only converted once, and after a short pause the slot is redrawn as the fragment
        // item (ICON_HEROPEACE plus the companion id) with its fragment count.
        if(GameMgr.Instance.LocalPlayerInfo.FellowInventory.AllFellowToPeaceID.Contains(itemInfo.item_id))
        {
            GameMgr.Instance.LocalPlayerInfo.FellowInventory.AllFellowToPeaceID.Remove(itemInfo.item_id);
            yield return new WaitForSeconds(0.2f);
            UIUtility.FillIcon(UIConst.ICON_HEROPEACE + itemInfo.item_id, img);
            UIUtility.FillFrameByID(UIConst.ICON_HEROPEACE + itemInfo.item_id, imgFrame);

            FillText(tex, DataTableMgr.Instance.GetHeroCombineStoneNum(itemInfo.item_id));
            EffectUtility.Instance.ShowEffectByVirtualItem(itemGo, VirtualItem.Creator( UIConst.ICON_HEROPEACE + itemInfo.item_id), EffectCfg, mEffectPONames, SortingOrder, true);
        }

        yield return new WaitForSeconds(0.1f);
    }

    /// <summary>
    /// 设置英雄武魂数据
    /// </summary>
    private void FillHeroPanel(int FellowID)
    {
        mHeroID2Peace = FellowID;
    }

    private void OnBtnBack()
    {
        // Closing is ignored while the reveal coroutine is still running.
        if (mShow != null)
        {
            return;
        }

        // Warns before closing when rewards spilled into the temporary inventory.
        if (GameMgr.Instance.LocalPlayerInfo.TempInventory.IsShowTempInventory)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_INVENTORY_OVERFLOW"));
        }

        EventMgr.Instance.DispatchEvent(new CoreEvent(EventEnum.EVENT_BATTLE_CONTINUE_WON, 0));
        EffectUtility.Instance.HideEffectByGameObject(mParentGo);
        Close();
    }

    /// <summary>
    /// 英雄获取界面关闭
    /// </summary>
    private void OnGetPageCloseEvt(CoreEvent evt)
    {
        // On success, a duplicate companion first shows the fragment-conversion message, and the
        // wait continues until UpdatePeaceHero arrives. Otherwise the wait ends at once. Either
        // way the remembered id is cleared so a later event does not act on it again.
        if ((int)evt.Data == (int)UIReturnCode.Success)
        {
            if (mHeroID2Peace != 0 && GameMgr.Instance.LocalPlayerInfo.FellowInventory.AllFellowToPeaceID.Contains(mHeroID2Peace))
            {
                UIMessage.Instance.ShowGetHeroToPeace(mHeroID2Peace, 0);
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
    /// 英雄获取界面关闭
    /// </summary>
    private void OnFellowGetScrollCloseEvt(CoreEvent evt)
    {
        if ((int)evt.Data == (int)UIReturnCode.Success)
        {
            // A duplicate companion shows the fragment message. A new one opens the companion
            // scroll page next. Neither branch sets isstop, so the reveal still waits for a later
            // event.
            if (mHeroID2Peace != 0 && GameMgr.Instance.LocalPlayerInfo.FellowInventory.AllFellowToPeaceID.Contains(mHeroID2Peace))
            {
                UIMessage.Instance.ShowGetHeroToPeace(mHeroID2Peace, 0);
            }
            else if (mHeroID2Peace != 0)
            {
                JSONObject param = new JSONObject();
                param.AddField(UIConstCommon.Overlap, true);
                param.AddField(UIConstCommon.FellowID, mHeroID2Peace);
                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_FELLOW_GET_SCROLL, param);
            }
            mHeroID2Peace = 0;
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    private int lastShowItemInfoIdx;
    private bool isstop = false;
    /// <summary>
    /// The fragment-conversion message has closed, so the waiting item sequence may continue.
    /// </summary>
    private void OnRequestCloseHeroPeace(CoreEvent evt)
    {
        if ((int)evt.Data == (int)UIReturnCode.Success)
        {
            isstop = true;
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }
}
