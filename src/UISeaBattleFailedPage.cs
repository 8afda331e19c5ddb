using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Defeat page: shows when opened and returns to the city or map on a tap of its background or device back, as the
/// victory page (304) does.
/// </summary>
public class UISeaBattleFailedPage : UIBasePage
{
    /// <summary>
    /// Uses the same page flags as the mission list and its own asset bundle prefab.
    /// </summary>
    public static UIBasePage Creator()
    {
        UISeaBattleFailedPage p = UIManager.Instance.UIRoot.AddComponent<UISeaBattleFailedPage>();
        p.PageID = UIPageIDs.PAGE_ID_SEA_BATTLE_FAILED;
        p.PageAnimInType = 1;
        p.PageAnimOutType = 2;
        p.IsLoadFromResource = false;
        p.IsAutoDispose = true;
        p.IsTop = true;
        p.StrAssetBundle = new string[]
        {
            "ui/seabattle:UISeaBattleFailedPage",
        };
        return p;
    }

    public override void InitializePage()
    {
        base.InitializePage();
        Button btn = UIUtility.GetComponentByPath<Button>(this.PageBody, "UISeaBattleFailedPage/ImgBackground", true);
        btn.onClick.RemoveAllListeners();
        btn.onClick.AddListener(new UnityAction(this.OnClick));
        this.Show();
    }

    private void OnClick()
    {
        TranscriptTool.Instance.ReturnToMainCityOrWorldMap(14, null);
    }

    public override void NotifyDeviceBackClicked()
    {
        this.OnClick();
    }
}
