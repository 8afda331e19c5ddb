using UnityEngine.UI;

/// <summary>
/// A page that UIProtocol registers under UIPageIDs.PAGE_ID_VIEW_FELLOW; its content is built by its own prefab.
/// Opened with "FellowId" (UIPublicChatPage.OpenViewFellowPage); it shows that fellow.
/// </summary>
public class UIViewFellowPage : UIBasePage
{
    int mFellowId;

    public static UIBasePage Creator()
    {
        UIViewFellowPage page = UIManager.Instance.gameObject.AddComponent<UIViewFellowPage>();
        page.PageID = UIPageIDs.PAGE_ID_VIEW_FELLOW;
        page.IsLoadFromResource = false;
        page.IsAutoDispose = true;
        page.StrAssetBundle = new string[] { "ui/pages:ViewFellowUIPage" };
        return page;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();
        if (OpenPara != null && OpenPara.HasField("FellowId"))
        {
            mFellowId = (int)OpenPara["FellowId"].n;
        }
    }

    public override void InitializePage()
    {
        base.InitializePage();
        AddButtonEventListener(FindElement<Button>("ViewFellowUIPage/BtnClose"), OnClickClose);
    }

    void OnClickClose()
    {
        Close();
    }

    public override void FillContent()
    {
        base.FillContent();
        UIUtility.FillIcon(mFellowId, FindElement<Image>("ViewFellowUIPage/GrpFellow/ImgFellow"));
        Show();
    }
}
