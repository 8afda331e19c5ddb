/*
 * Shows the detail panel for one fellow-rank entry, together with a skill-info popup loaded from a
 * second asset bundle. InitOpenParam stores the pooled hero display's transform, if one exists,
 * and InitializePage uses that field, so it must already be set. InitializePage gives the
 * FellowRankDetail panel this page, the popup and the manager's SelectDetail, then passes it the
 * hero display. The close button turns two children of that display back on before Close.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIFellowRankDetailPage : UIBasePage
{
    private PopupSkillInfo popupSkillInfo;
    private FellowRankDetail fellowRankDetail;
    /// <summary>
    /// Null when no pooled hero display existed at open time; the panel only receives it when it is
    /// non-null.
    /// </summary>
    private Transform heroShow;

    public static UIBasePage Creator()
    {
        UIFellowRankDetailPage oInfo = UIManager.Instance.UIRoot.AddComponent<UIFellowRankDetailPage>();

        oInfo.PageID = UIPageIDs.PAGE_ID_RANK_FELLOW_DETAIL;
        oInfo.PageAnimInType = UIBasePage.ANIM_LEFTIN;
        oInfo.PageAnimOutType = UIBasePage.ANIM_RIGHTOUT;
        oInfo.IsLoadFromResource = false;
        oInfo.IsTop = true;
        oInfo.StrAssetBundle = new string[] { "ui/rank:FellowRankUIPage", "ui/commprefab:PopupSkillInfo" };
        oInfo.heroShow = null;
        return oInfo;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();
        if (UIGameObjectPool.HeroShow != null)
        {
            heroShow = UIGameObjectPool.HeroShow.transform;
        }
    }

    public override void InitializePage()
    {
        base.InitializePage();
        popupSkillInfo = UIUtility.GetComponentByPath<PopupSkillInfo>(PageBody, "PopupSkillInfo", true);
        fellowRankDetail = UIUtility.GetComponentByPath<FellowRankDetail>(PageBody, "FellowRankUIPage/GrpFrame", true);
        if (fellowRankDetail != null)
        {
            fellowRankDetail.basepage = this;
            fellowRankDetail.popupSkillInfo = popupSkillInfo;
            // The selection is read once here, so FellowRankDataMgr must hold it before the page
            // initializes.
            fellowRankDetail.DetailData = FellowRankDataMgr.Instance.SelectDetail;
            if (heroShow != null)
            {
                fellowRankDetail.OnHeroShowReady(heroShow);
            }
        }
        SetButtonEventListener(UIUtility.GetComponentByPath<Button>(PageBody.transform, "FellowRankUIPage/GrpFrame/BtnClose", false), delegate()
        {
            UIUtility.SetVisible(heroShow, "Show/BGCamera", true);
            UIUtility.SetVisible(heroShow, "Show/Hero_platform", true);
            Close();
            return;
        });
        SetButtonEventListener(UIUtility.GetComponentByPath<Button>(PageBody.transform, "PopupSkillInfo/PopupSkillInfo/BtnClose", false), new ButtonListenerNoParam(OnClickClosePopup));
        Show();
        // Show runs before the popup is hidden, so the popup starts closed; FellowRankDetail holds
        // the same reference and OnClickClosePopup hides it again.
        if (popupSkillInfo != null)
        {
            popupSkillInfo.gameObject.SetActive(false);
        }
        Canvas canvas = UIUtility.GetComponentByPath<Canvas>(PageBody, "PopupSkillInfo", false);
        // Keeps the popup above the page. If its canvas overrides sorting at or below the page
        // order, it is raised by one: page 10 and popup 5 give 11. Otherwise, including an
        // override that is already higher, the canvas is moved to last among its siblings.
        if ((canvas != null) && (canvas.overrideSorting && (canvas.sortingOrder <= SortingOrder)))
        {
            canvas.sortingOrder = SortingOrder + 1;
        }
        else if (canvas != null)
        {
            canvas.transform.SetAsLastSibling();
        }
    }

    public override void Dispose()
    {
        // The guard makes a second Dispose a no-op; the three references are dropped before the
        // base teardown.
        if (!IsDisposed)
        {
            popupSkillInfo = null;
            fellowRankDetail = null;
            heroShow = null;
            base.Dispose();
        }
    }

    private void OnClickClosePopup()
    {
        if (popupSkillInfo != null)
        {
            popupSkillInfo.gameObject.SetActive(false);
        }
    }
}
