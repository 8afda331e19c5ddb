/*
 * Full-screen top page: Open sets the page type and top flag before the base open and the window
 * sorting order after it. Close only hides and clears the opened flag. Show enables input, then
 * shows the canvas or reports page state before dispatching a page event.
 */
using UnityEngine;

public class UIBaseScreen : UIBasePage
{

    public override int Open(JSONObject parameter )
    {
        PageType = (int) EnumPageType.FULL_SCREEN;
        IsTop = true;
        int ret = base.Open(parameter);
        SortingOrder = EnumSortingOrder.UI_WINDOW;
        return ret;
    }

    public override int Close( JSONObject parameter )
    {
        Hide();

        //进入到操作网络障界面了，会出现面板是开始的情况。在这里重置一下
        mIsOpened = false;

        return 0;
    }

    public override void Show()
    {
        EnableGroupInteraction();

        if (UIManager.Instance.IsNetworkWarningPopup)
        {
            if (PageID != (int)NGUIExt.EPopType.WebError && PageID != (int)NGUIExt.EPopType.None)
            {
                // While a network warning is up, every page except the web error or None page
                // stays hidden and keeps its opened flag.
                return;
            }
        }

        mIsOpened = true;

        if (!mIsShowed)
        {
            CanvasEnabled = true;
            mIsShowed = true;
        }
        else
        {
            // On a repeated Show the canvas is already on, so only the page state is reported.
            UIManager.Instance.SetPageState((int)EnumPageState.PAGE_ON);
        }

        CorePageEvent evt = UIManager.Instance.PopCorePageEvent( PageID, PageUniqueID , true );
        evt.PageType = PageType;
        UIManager.Instance.DispatchCoreEvent(evt);
    }

    public bool IsShow
    {
        get
        {
            return mIsShowed;
        }
    }

}
