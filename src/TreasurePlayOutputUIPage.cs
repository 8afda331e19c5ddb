/*
 * Defines a close-only page. Creator attaches it to UIManager's game object and sets its id and
 * prefab entry, InitializePage wires the close button, and FillContent shows the page after the
 * base fill, with nothing of its own to fill.
 */
using UnityEngine.UI;

/// <summary>
/// A page that UIProtocol registers under UIPageIDs.PAGE_ID_TREASURE_PLAY_CHOOSE_DUNGEON; its content is built by its own prefab.
/// </summary>
public class TreasurePlayOutputUIPage : UIBasePage
{
    public static UIBasePage Creator()
    {
        TreasurePlayOutputUIPage page = UIManager.Instance.gameObject.AddComponent<TreasurePlayOutputUIPage>();
        page.PageID = UIPageIDs.PAGE_ID_TREASURE_PLAY_CHOOSE_DUNGEON;
        page.IsLoadFromResource = false;
        page.IsAutoDispose = true;
        page.StrAssetBundle = new string[] { "ui/treasure:TreasurePlayOutputUIPage" };
        return page;
    }

    public override void InitializePage()
    {
        base.InitializePage();
        AddButtonEventListener(FindElement<Button>("TreasurePlayOutputUIPage/BtnClose"), OnClickClose);
    }

    void OnClickClose()
    {
        Close();
    }

    public override void FillContent()
    {
        base.FillContent();
        Show();
    }
}
