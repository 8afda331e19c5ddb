/*
 * Shows a popup page for a newly opened function. Opening reads an integer from OpenPara.n into
 * level, InitializePage finds the grid and makes the background close the page, and FillContent
 * just shows it.
 */
using UnityEngine;
using UnityEngine.UI;

/* 开启新功能界面 */
public class UINewFunctionPage : UIBasePage
{
    private GameObject GridContent = null;
    private int level;
  
    public static UIBasePage Creator()
    {
        UINewFunctionPage page = UIManager.Instance.UIRoot.AddComponent<UINewFunctionPage>();
        page.PageID = UIPageIDs.PAGE_ID_NEW_FUNCTION;
        page.PageAnimInType = 16; 			// 动画设置
        page.IsLoadFromResource = false; // 配置成资源动态更新
        page.IsAutoDispose = true; 		// 窗口资源自动销毁
        // strAssetBundle
        page.StrAssetBundle = new string[]
        {
            "ui/pages:NewFunctionUIPage"
        };

        page.mIsNotify = true;
        return page;
    }
    public override void InitOpenParam()
    {
        // The open parameter is cast straight to int.
        level = (int)OpenPara.n;
    }
    public override void Dispose()
    {
        // Makes a second Dispose call a no-op.
        if (IsDisposed == true)
        {
            return;
        }

        // 窗口资源自动销毁
        GridContent = null;

        base.Dispose();
    }
    /// <summary>
    /// 初始化界面
    /// </summary>
    public override void InitializePage()
    {
      base.InitializePage();
      GridContent = FindElementGo("NewFunctionUIPage/ImgBackground/GridContent");
      // The background image itself is the close button, so a tap anywhere on it closes the page.
      Button _btnBg = this.FindElement<Button>("NewFunctionUIPage/ImgBackground");
      AddButtonEventListener(_btnBg, OnClickClose);
    }
    /// <summary>
    /// 填充界面
    /// </summary>
    public override void FillContent()
    {
        base.FillContent();
        Show();
    }
    
    void OnClickClose()
    {
        Close(null);
    }
}
