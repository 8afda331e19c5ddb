using UnityEngine;

/// <summary>
/// The page of one equipment's details (UIEquipMasterPage opens it) (page 130; UIProtocol registers its Creator).
/// </summary>
public class UIEquipDetailPage : UIBasePage
{
    public static UIBasePage Creator()
    {
        var page = UIManager.Instance.gameObject.AddComponent<UIEquipDetailPage>();
        page.PageID = 130;
        page.IsLoadFromResource = false;
        page.IsAutoDispose = true;
        page.StrAssetBundle = new string[] { "ui/equipment:EquipDetailUIPage" };
        return page;
    }
}
