/*
 * Shows the possible rewards of a selective box and lets the player pick one and request it. The
 * open parameters supply the box id and title. InitializePage reads the box's ChangeList from its
 * item table into mBoxItems, fills one reward slot per entry and wires up the buttons. Tapping a
 * slot stores its index in mChooseIndex and highlights it. The go button then requests that single
 * reward for one box, and the chest-open response event either closes the page on success or shows
 * the server error.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISelectiveBoxPage : UIBasePage
{
    private GameObject mRoot;

    private int mBoxID;
    /// <summary>
    /// Index into mBoxItems of the picked reward. The value -1 means nothing has been picked yet
    /// and blocks the open request.
    /// </summary>
    private int mChooseIndex = -1;

    private BoxData[] mBoxs = new BoxData[3]; 
    private bool[] mBoxOpenStates = new bool[3]; 
    private GameObject[] mBoxGo = new GameObject[3];
    /// <summary>
    /// Reward entries built from the box's ChangeList. This stays null when the box has no item
    /// table, and FillBoxItems then returns without touching the slots.
    /// </summary>
    private ChangeObject[] mBoxItems;

    /// <summary>
    /// Shows the name of the picked reward; it starts empty.
    /// </summary>
    private Text mItemNameLbl; 
    LocalPlayerInfoData mLocal = null;

    private int mBoxNum;
    private int mBoxGroupID;
    private GlobalRankBoxGroupTable mGroupTable = null;

    private int mOpenType;
    private bool mbRequesting = false;
    private int mOpenIndex;

    private string mTitleName;

    private GameObject mOpenBoxGo;
    private int openingChestPoint;

  
    /// <summary>
    /// Factory that attaches the page as a component on the UI root. It configures the page to load
    /// the SelectiveBoxUIPage prefab from the common asset bundle rather than from Resources, to
    /// scale in when opened, and to close with no animation.
    /// </summary>
    public static UIBasePage Creator()
    {
        UISelectiveBoxPage page = UIManager.Instance.UIRoot.AddComponent<UISelectiveBoxPage>();

        page.PageID = UIPageIDs.PAGE_ID_SELECTIVE_BOX;
        page.PageAnimInType = UIBasePage.ANIM_SCALEIN;
        page.PageAnimOutType = UIBasePage.ANIM_NO;
        page.IsLoadFromResource = false;
        page.IsTop = true;

        page.StrAssetBundle = new string[]{
                AssetBundleUtility.commPrefab + ":" + "SelectiveBoxUIPage",
        };
        return page;
    }

    /// <summary>
    /// Reads the box id and title from the open parameters. InitializePage uses both, so this has
    /// to run before it. A missing field leaves mBoxID at 0 or mTitleName null.
    /// </summary>
    public override void InitOpenParam()
    {
        base.InitOpenParam();
        if (OpenPara != null && OpenPara.HasField("boxID"))
        {
            mBoxID = (int)OpenPara["boxID"].n;
        }
        
        if(OpenPara != null && OpenPara.HasField("title"))
        {
            mTitleName = OpenPara["title"].str;
        }

    }

    public override void InitializePage()
    {
        base.InitializePage();
        // Registered here and removed in Dispose. While registered, every chest-open response
        // reaches OnGetRequest, whichever request caused it.
        EventMgr.Instance.AddEventListener((int)EGameEvent.EventEngine_RespondChestOpen, OnGetRequest);
        mLocal = GameMgr.Instance.LocalPlayerInfo;
        mRoot = FindElementGo("SelectiveBoxUIPage/ImgFrame");
        mItemNameLbl = FindElement<Text>(mRoot, "GrpItem/bgTitle/Name");
        FillText(mItemNameLbl, string.Empty);


        FillText(FindElement<Text>(mRoot, "Text"), mTitleName);

        FillText(FindElement<Text>(mRoot, "GrpItem/bgTitle/Text"), KeywordsMgr.T("MSG_INVENTORY_SELECTIVE_DES"));
       
        // mBoxItems is sized to the full ChangeList, rows with fewer than three values are
        // skipped, and the array is then trimmed to the rows actually filled.
        ItemTable table = DataTableMgr.Instance.GetItemTable(mBoxID);
        if(table != null)
        {
            mBoxItems = new ChangeObject[table.ChangeList.Length];
            int index = 0;
            for(var i = 0; i < table.ChangeList.Length ; ++i)
            {
                int[] data = table.ChangeList [i];
                if(data.Length > 2)
                { 
                    // Each kept row passes its second, first and third values to ChangeObject, in
                    // that order.
                    ChangeObject item = mBoxItems[index++] = new ChangeObject(data[1], data[0], data[2]);
                }
            }
            System.Array.Resize(ref mBoxItems, index);
        }
        FillBoxItems();

        
        Button yesBtn = FindElement<Button>(mRoot, "BtnGo"); 
        AddButtonEventListener(yesBtn, OnClickOpenSelectiveBox);

      
        Button closeBtn =  FindElement<Button>(mRoot, "BtnClose");
        AddButtonEventListener(closeBtn, OnClickClose);
    }

    /// <summary>
    /// Removes the event listener and drops the page's references. The IsDisposed check keeps a
    /// second call from repeating this.
    /// </summary>
    public override void Dispose()
    {
        if (IsDisposed == true)
            return;
        EventMgr.Instance.RemoveEventListener((int)EGameEvent.EventEngine_RespondChestOpen, OnGetRequest);
        mRoot = null;
        mLocal = null; 
        mOpenBoxGo = null;
        mGroupTable = null;
        if (mBoxs != null)
        {
            for (int i = 0; i<mBoxs.Length; ++i)
                mBoxs[i] = null;
            mBoxs = null;
        }
        if (mBoxGo != null)
        {
            for (int i = 0; i < mBoxGo.Length; ++i)
                mBoxGo[i] = null; 
            mBoxGo = null;
        }
       
        base.Dispose();
    }


    public override void FillContent()
    {
        base.FillContent();
        Show();
    }

    /// <summary>
    /// Binds each reward to a slot named reward0, reward1 and so on under grpRewards, cloning
    /// reward0 when a slot is missing, then hides the slots past the last reward. Example: with 5
    /// rewards and 3 existing slots, reward3 and reward4 are cloned, the child count becomes 5, and
    /// nothing is hidden.
    /// </summary>
    public void FillBoxItems()
    {
        if (mBoxItems == null)
            return;

      
        GameObject grp = FindElementGo(mRoot, "GrpItem/grpRewards");
        GameObject tempgo = FindElementGo(grp, "reward0");
        for (int i = 0; i < mBoxItems.Length; ++i)
        {
            

            GameObject subGo = FindElementGo(grp, "reward" + i);
            if(subGo == null)
            {
                subGo = GameObject.Instantiate(tempgo) as GameObject;
                subGo.transform.SetParent(grp.transform);
                // SetParent keeps the world transform by default, so the scale is reset to one
                // after reparenting.
                subGo.transform.localScale = Vector3.one; 
                subGo.name = "reward" + i;
            } 
            
 
            ChangeObject item = mBoxItems[i];
            Image icon = FindElement<Image>(subGo, "Image");//平常有个icon
            UIUtility.FillIcon(item.id, icon);

            UIUtility.FillFrameByID(item.id, FindElement<Image>(subGo, "ImageFrame"));
            FillText(FindElement<Text>(subGo, "Amount"), GetNumberText(item.count));  //数量

            // 显示物品详情tips
            if (icon != null)
            {
                icon.raycastTarget = true;
                Button btn = icon.GetComponent<Button>();
                // Reused buttons have their listeners cleared before new ones are added, so
                // calling this method again does not stack tap handlers; the long-press handlers
                // below are cleared the same way.
                if (btn == null)
                {
                    btn = icon.gameObject.AddComponent<Button>();
                }
                else
                {
                    RemoveAllButtonListeners(btn);
                }
                // This slot index is the argument OnClickChooseItem receives when the icon is
                // tapped.
                int index = i;
                AddButtonEventListener(btn, OnClickChooseItem, index);
                LongPressButton longBtn = icon.GetComponent<LongPressButton>();
                if (longBtn == null)
                {
                    longBtn = icon.gameObject.AddComponent<LongPressButton>();
                }
                else
                {
                    longBtn.onLongPress.RemoveAllListeners();
                }
                if (longBtn != null)
                {
                    // Declared inside the loop body so each long-press lambda shows the details of
                    // its own item.
                    int itemID = item.id;
                    longBtn.onLongPress.AddListener(() =>
                    {
                        
                        UIMessage.Instance.ShowDetailInfoByID(itemID, btn.gameObject.GetComponent<RectTransform>());
                    });
                }
            }
            ActiveGo(subGo);
        }
        int childCount = grp.transform.childCount;
        // Hides slots left over from a longer list. They are found by name from the first unused
        // index up to the child count.
        for (int i = mBoxItems.Length; i < childCount; ++i)
        {
            GameObject empty = FindElementGo(grp, "reward" + i);
            DisActiveGo(empty);
        
           
        }
       
    }
    /// <summary>
    /// Moves the highlight: it turns off the Effect child of the previously picked slot, turns on
    /// the new one, and shows the item's name when its item table is found.
    /// </summary>
    private void OnClickChooseItem(object obj)
    {
         
        int index = (int)obj;
        if (mBoxItems == null || index >= mBoxItems.Length)
            return;
        if (mChooseIndex >= 0)
        {
            DisActiveGo(FindElementGo(mRoot, "GrpItem/grpRewards/reward" + mChooseIndex + "/Effect"));

        }

        mChooseIndex = index;
        ActiveGo(FindElementGo(mRoot, "GrpItem/grpRewards/reward" + mChooseIndex + "/Effect"));

        ItemTable table = DataTableMgr.Instance.GetItemTable(mBoxItems[index].id);
        if(table != null)
        {
            FillText(mItemNameLbl, table.Name);
        }

    }
    /// <summary>
    /// Sends the picked reward as a single row of type, id and count, opening one box. A zero
    /// result shows a loading animation, and OnGetRequest clears it through mAnimActionId.
    /// </summary>
    private void OnClickOpenSelectiveBox()
    {
        if(mChooseIndex == -1)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_INVENTORY_USE_SELECTIVE_BOX"));
            return;
        }
        ChangeObject item = mBoxItems[mChooseIndex];
        int[] data = new[]{item.type, item.id, item.count };
        int[][] finalData = new [] { data };
        int result = mLocal.Inventory.RequestSelectiveChestItem((int)ClientSourceType.Box, mBoxID, finalData, 1);
        if (result == 0)
        {
            mAnimActionId = UIManager.Instance.PopupAnimLoading() ;
        }
    }
  
    private void OnClickClose()
    {
        Close();
    }

   
    /// <summary>
    /// Clears the loading animation first. On success it closes the page; otherwise it passes the
    /// result code to the server error handler.
    /// </summary>
    private void OnGetRequest(CoreEvent eventData)
    {
       
        UIManager.Instance.CleanAnimLoading(mAnimActionId); 
        int result = (int)eventData.Data;
        if (result == (int)ServerConstants.Success)
        {
            Close();
          }
        else
        {
            UIManager.Instance.DealServerErrorMessage(result);
        }

    }


}
