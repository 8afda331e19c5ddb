/// <summary>
/// A page that UIProtocol registers under UIPageIDs.PID_EQUIP_DETAIL; its content is built by its own prefab.
/// </summary>
public class UIEquipDetailPage : UIBasePage
{
    public static UIBasePage Creator()
    {
        UIEquipDetailPage page = UIManager.Instance.gameObject.AddComponent<UIEquipDetailPage>();
        page.PageID = UIPageIDs.PID_EQUIP_DETAIL;
        page.IsLoadFromResource = false;
        page.IsAutoDispose = true;
        page.StrAssetBundle = new string[] { "ui/equip:EquipDetailUIPage" };
        return page;
    }
}
