/*
 * Shows a reward popup for the items passed in the open parameters and reveals them one at a time.
 * InitOpenParam reads the numbered fields into mBoxContent, and InitializePage then starts the
 * FillItems coroutine. For each fellow item the coroutine opens a separate fellow page and waits
 * until OnGetPageCloseEvt sets the shared isstop flag. Once every item is placed, it dispatches
 * EVENT_PAGE_SERVERED.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIPopupTaskGetPage : UIBasePage
{
    private const int HeroGetPageCloseEvent = GameEventIDs.EID_CLOSE_GET_HERO;

    private List<VirtualItem> mBoxContent;
    /// <summary>
    /// This is false while a fellow page is open. It becomes true for a non-fellow item, or when
    /// the close event reports success, and that releases the wait loop in FillItems.
    /// </summary>
    private bool isstop;

    public UIPopupTaskGetPage()
    {
    }

    /// <summary>
    /// 面板内容创建器
    /// </summary>
    /// <returns>面板的实例</returns>
    public static UIBasePage Creator()
    {
        UIPopupTaskGetPage uiPage = UIManager.Instance.gameObject.AddComponent<UIPopupTaskGetPage>();
        uiPage.PageID = UIPageIDs.PAGE_ID_TASK_POPUPGET;
        uiPage.IsAutoDispose = true;
        uiPage.IsLoadFromResource = false;
        uiPage.IsTop = true;
        uiPage.PageAnimInType = UIBasePage.ANIM_TOPIN;
        uiPage.PageAnimOutType = UIBasePage.ANIM_NO;
        uiPage.StrAssetBundle = new string[] { UIConstCommon.BundleUITask + "TaskRewardUIPage" };
        return uiPage;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();
        mBoxContent = new List<VirtualItem>();
        // Indices are read from 0 upward and stop at the first missing boxItemID, so they must be
        // contiguous. For example, boxItemID0 and boxItemID2 without boxItemID1 yield only one
        // item.
        for (int i = 0; OpenPara.HasField("boxItemID" + i); i++)
        {
            mBoxContent.Add( VirtualItem.Creator( (int)OpenPara.GetField("boxItemID" + i).n,
                (int)OpenPara.GetField("boxItemType" + i).n,
                (int)OpenPara.GetField("boxItemNumber" + i).n));
            // Each pass adds exactly one entry, so index i is the item just added. Fellow items
            // always display a count of 1, whatever number was sent.
            if ((int)OpenPara.GetField("boxItemType" + i).n == (int)EItemType.FELLOW)
                mBoxContent[i].Count = 1;
        }
    }

    public override void InitializePage()
    {
        base.InitializePage();
        EventMgr.Instance.AddEventListener(HeroGetPageCloseEvent, OnGetPageCloseEvt);
        Button btnBack = FindElement<Button>("TaskRewardUIPage/Image/BtnClose");
        AddButtonEventListener(btnBack, OnBtnBack);
        GameObject _MaskList = FindElementGo("TaskRewardUIPage/Image/Mask/List");
        GameObject _itemtemp = FindElementGo(_MaskList, "item");
        // The template row stays hidden so only its clones appear as rewards.
        _itemtemp.SetActive(false);
        GameObject _Effect = FindElementGo("TaskRewardUIPage/fx_shenglichuxian_prefab");
        DisActiveGo(_Effect);
        UIUtility.SetParticleSortingOrder(_Effect.transform, SortingOrder + 1);
        UIUtility.ShowUIEffect(_Effect, 1);

        // This relies on InitOpenParam having already filled mBoxContent.
        StartCoroutine(FillItems(mBoxContent));
    }

    public override void Dispose()
    {
        // Removing the listener keeps later close events from reaching a disposed page.
        EventMgr.Instance.RemoveEventListener(HeroGetPageCloseEvent, OnGetPageCloseEvt);
        base.Dispose();
    }

    private IEnumerator FillItems(List<VirtualItem> items)
    {
        GameObject ItemList = FindElementGo("TaskRewardUIPage/Image/Mask/List");
        GameObject origItem = FindElementGo(ItemList, "item");
        origItem.SetActive(false);
        // The loop is bounded by mBoxContent but reads Type from items, which works because both
        // are the same list passed in from InitializePage.
        for (int i = 0; i < mBoxContent.Count; i++)
        {
            GameObject item = GameObject.Instantiate(origItem);
            // Placing the clone under the template's parent puts it in the same list container.
            item.transform.SetParent(origItem.transform.parent);
            item.transform.localScale = origItem.transform.localScale;
            item.name = "RewordItem" + i;
            Image img = FindElement<Image>(item, "ImgIco");
            Image imgFrame = FindElement<Image>(item, "ImgFrame");
            UIUtility.FillIcon(mBoxContent[i], img);
            UIUtility.FillFrame(mBoxContent[i], imgFrame);
            Text tex = FindElement<Text>(item, "LblNumber");
            FillNumber(tex, mBoxContent[i].Count);
            item.SetActive(true);
            if (items[i].Type == (int)EItemType.FELLOW)
            {
                isstop = false;
                JSONObject obj = new JSONObject();
                obj.AddField(UIConstCommon.Overlap, true);
                obj.AddField(UIConstCommon.FellowID, items[i].ID);
                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_FELLOW_GET_SCROLL, obj);
            }
            else
            {
                isstop = true;
            }

            // This yields one frame per pass until isstop turns true. A non-success close code
            // leaves it false, so the loop keeps waiting.
            while (isstop == false)
            {
                yield return 1;
            }
            // Each revealed item is followed by a 0.1 second pause before the next one.
            yield return new WaitForSeconds(0.1f);
        };
        Debug.Log("领取任务奖励加载完成");
        EventMgr.Instance.DispatchEvent(new CoreEvent(EventEnum.EVENT_PAGE_SERVERED, 0));
        yield return 1;
    }

    /// <summary>
    /// 英雄获取界面关闭
    /// </summary>
    private void OnGetPageCloseEvt(CoreEvent evt)
    {
        // A success code releases the wait, and any other code goes to the server error handler.
        if ((int)evt.Data == (int)UIReturnCode.Success)
        {
            isstop = true;
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }


    public override void FillContent()
    {
        base.FillContent();

        Show();
    }

    private void OnBtnBack()
    {
        Close();
    }
}
