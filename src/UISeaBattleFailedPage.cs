using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Defeat page. Only its factory settings are defined here.
/// </summary>
public class UISeaBattleFailedPage : UIBasePage
{
    /// <summary>
    /// Uses the same page flags as the mission list and its own asset bundle prefab.
    /// </summary>
    public static UIBasePage Creator()
    {
        UISeaBattleFailedPage p = UIManager.Instance.UIRoot.AddComponent<UISeaBattleFailedPage>();
        p.PageID = (int)UIPageIDs.PAGE_ID_SEA_BATTLE_FAILED;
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
}
