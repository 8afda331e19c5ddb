/*
 * Creator attaches this page to UIManager's object with the prefab entry below. InitializePage
 * binds the close button to Close, and FillContent calls Show after the base fill.
 */
using UnityEngine.UI;

/// <summary>
/// A page that UIProtocol registers under UIPageIDs.PAGE_ID_EXPEDITION_END_SCENE; its content is built by its own prefab.
/// </summary>
public class UIExpeditionSceneEndPage : UIBasePage
{
    public static UIBasePage Creator()
    {
        UIExpeditionSceneEndPage page = UIManager.Instance.gameObject.AddComponent<UIExpeditionSceneEndPage>();
        page.PageID = UIPageIDs.PAGE_ID_EXPEDITION_END_SCENE;
        page.IsLoadFromResource = false;
        page.IsAutoDispose = true;
        // The text after the colon is repeated as the root of the button path in InitializePage,
        // so the two must change together.
        page.StrAssetBundle = new string[] { "ui/explore:ExpeditionSceneEndUIPage" };
        return page;
    }

    public override void InitializePage()
    {
        base.InitializePage();
        AddButtonEventListener(FindElement<Button>("ExpeditionSceneEndUIPage/BtnClose"), OnClickClose);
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
