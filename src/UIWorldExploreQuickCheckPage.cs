/*
 * Confirmation dialog that shows a diamond cost supplied when the page opens. OK sends the
 * world-explore quick-go request and closes the page, while Cancel only closes it. InitOpenParam
 * must run before InitializePage, because InitializePage writes mCost into the cost label.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIWorldExploreQuickCheckPage : UIBasePage
{
    public UIWorldExploreQuickCheckPage() : base()
    {
        
    }
     static public UIBasePage Creator()
    {
        UIWorldExploreQuickCheckPage page = UIManager.Instance.gameObject.AddComponent<UIWorldExploreQuickCheckPage>();
        page.PageID = UIPageIDs.PAGE_ID_WORLD_EXPLORE_QUICK_CHECK;
        page.IsLoadFromResource = false;
        page.IsTop = true;
        // The page is auto-disposed only when it is not a resident page.
        page.IsAutoDispose = !page.IsResidentPage;
        page.IsShow3DBackground = false;
        page.PageAnimInType = (int)UIPageActionType.Side;
        page.PageAnimOutType = (int)UIPageActionType.Down;
        page.StrAssetBundle = new string[] { "ui/activity:WorldExploreQuickCheckUIPage" };

        return page;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();
        if (OpenPara != null)
        {
            if (OpenPara.HasField("Cost"))
            {
                // mCost stays 0 when the open parameters carry no "Cost" field, and the label then
                // shows 0.
                mCost = (int)OpenPara.GetField("Cost").n;
            }
        }
    }

    private GameObject mRoot;
    private int mCost;
    public override void InitializePage()
    {
        base.InitializePage();

        mRoot = FindElementGo("WorldExploreQuickCheckUIPage");

        Text txt = FindElement<Text>(mRoot, "GrpFrame/LblContent/DiamondCost");
        FillText(txt, mCost);

        Button button = FindElement<Button>(mRoot, "GrpFrame/BtnOK");
        AddButtonEventListener(button, OnClickOk);

        button = FindElement<Button>(mRoot, "GrpFrame/BtnCancel");
        AddButtonEventListener(button, OnClickCancle);
    }

    void OnClickOk()
    {
        // The request is sent first and the page is closed after it.
        WorldExploreData.Instance.RequestWorldExploreQuickGo();
        Close();
    }

    void OnClickCancle()
    {
        Close();
    }

    public override void Dispose()
    {
        if(IsDisposed)
        {
            return;
        }

        mRoot = null;

        base.Dispose();
    }

    public override void FillContent()
    {
        base.FillContent();
        Show();
    }

    public override void Show()
    {
        base.Show();
    }
}
