/*
 * Shows an equipment-scroll reveal for the item given by "equipID", with an optional
 * "sortingOrder" override. Opening dispatches a lobby event to display the top currency bar. The
 * back button dispatches the matching hide event and then closes the page. The big image comes
 * from the equipment table and the name from the item table, both keyed by the same ID.
 * FillContent fills these, shows the page, plays the "GetHeroScroll" animation and sets a
 * 0.5-second delay on the effect object.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UIEquipGetScrollPage类
/// </summary>
public class UIEquipGetScrollPage : UIBasePage
{
    #region field
    int mEquipID;
    GameObject mGoRoot;
    GameObject mGoImgFrame;
    Image mImgHeroPaint;
    Text mTxtName;
    Button mBtnBack;
    /// <summary>
    /// Stays 0 unless passed in; only a positive value replaces the page's SortingOrder in Show.
    /// </summary>
    int sortingOrder;

    #endregion
    public UIEquipGetScrollPage()
    {
    }

    public static UIBasePage Creator()
    {
        UIEquipGetScrollPage page = UIManager.Instance.gameObject.AddComponent<UIEquipGetScrollPage>();
        page.PageID = UIPageIDs.PAGE_ID_EQUIP_GET_SCROLL;
        page.IsLoadFromResource = false;
        page.IsAutoDispose = true;
        page.IsTop = true;
        page.PageAnimInType = 1;
        page.PageAnimOutType = 2;
        page.StrAssetBundle = new string[] { "ui/equipment:" + "GetEquipScrollUIPage" };
        return page;
    }

  
    public override void ConnectionLost(int type)
    {
        base.ConnectionLost(type);
    }
    
    public override void InitOpenParam()
    {
        base.InitOpenParam();
        if (OpenPara.HasField("equipID"))
        {
            mEquipID = (int)OpenPara["equipID"].n;
        }
        if(OpenPara.HasField("sortingOrder"))
        {
            sortingOrder = (int)OpenPara["sortingOrder"].n;
        }
        // Sent on every open; OnCloseButtonClick sends the matching hide event.
        EventMgr.Instance.DispatchEvent(new CoreEvent((int)GameEventID.LOBBY_DISPLAY_TOPCURRENCE, 0));
    }

 
    public override void InitializePage()
    {
        base.InitializePage();
        mGoRoot = FindElementGo("GetEquipScrollUIPage");
        mGoImgFrame = FindElementGo(mGoRoot, "ImgFrame");
        mImgHeroPaint = this.FindElement<Image>(mGoImgFrame, "HeroPaint");
        mTxtName = this.FindElement<Text>(mGoImgFrame, "Name");
        mBtnBack = this.FindElement<Button>(mGoRoot, "BtnBack");
        AddButtonEventListener(mBtnBack, OnCloseButtonClick);
    }

    /// <summary>
    /// Fill content block
    /// </summary>
    public override void FillContent()
    {
        base.FillContent();
        // The content is filled before Show so the page appears already populated.
        FillEquipInfo();
        Show();

        Animator mAnim = this.FindElement<Animator>("GetEquipScrollUIPage");
        mAnim.Play("GetHeroScroll");
        DelayActiveChild delayCircle = this.FindElement<DelayActiveChild>(mGoRoot, "EFX_getheroscroll_prefab");
        // Sets delayTime to 0.5 seconds on the DelayActiveChild component of the scroll effect
        // object.
        delayCircle.delayTime = 0.5f;
    }
    
    public override void Show()
    {
        base.Show();
        // Applied after base.Show, so a passed value of 10 leaves SortingOrder at 10; 0 or a
        // negative value keeps the default.
        if(sortingOrder > 0)
        {
            SortingOrder = sortingOrder;
        }
    }
 
    public override void Dispose()
    {
        // Returning early makes repeated Dispose calls harmless.
        if (IsDisposed)
        {
            return;
        }
        mGoRoot = null;
        mGoImgFrame = null;
        mImgHeroPaint = null;
        mTxtName = null;
        mBtnBack = null;

        base.Dispose();
    }

    void OnCloseButtonClick()
    {
        // The hide event is dispatched before Close, pairing with the display event from
        // InitOpenParam.
        EventMgr.Instance.DispatchEvent(new CoreEvent((int)GameEventID.LOBBY_HIDE_TOPCURRENCE,0));
        Close();
    }

    void FillEquipInfo()
    {
        EquipTable table = DataTableMgr.Instance.GetEquipTable(mEquipID);
        // The two lookups are independent; a missing entry leaves that element unchanged.
        if (table != null)
        {
            FillImage(mImgHeroPaint, "res/bigequips", table.BigImage);
        }
        ItemTable itemTable = DataTableMgr.Instance.GetItemTable(mEquipID);
        if(itemTable != null)
        {
            FillText(mTxtName, itemTable.Name);
        }
    }
}
