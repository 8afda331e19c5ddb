/*
 * Shows the rewards of a selective box, lets the player pick one, and lets them choose how many
 * boxes to open at once before requesting them. The open parameters give the box id, the title and
 * the number of boxes held, which limits the count to at most 50. The four count buttons only set
 * mDownFlag on pointer down and clear it on pointer up. Update does the stepping while a button is
 * held: it writes the new count into the input field and calls FillInfoBottom, which greys buttons
 * at the limits and scales the shown reward amounts. The open request reads the count back from
 * the input text, and the chest-open response closes the page or shows the server error.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UISelectiveBoxQuickPage : UIBasePage
{
    /// <summary>
    /// Values stored in mDownFlag to tell Update which button is held; 0 means no button is held.
    /// </summary>
    public const int POINT_MINUS_ONE = 1;
    public const int POINT_MINUS_TEN = 2;
    public const int POINT_ADD_ONE = 3;
    public const int POINT_ADD_TEN = 4;

    private int mMaxNum = 1;
    /// <summary>
    /// Upper limit for the count. InitializePage lowers it to the number of boxes held when that
    /// number is smaller.
    /// </summary>
    private int MAX_USE_BOX_NUM = 50;

     private GameObject mRoot;

    private int mBoxID;
    private int mChooseIndex = -1;
    private BoxData[] mBoxs = new BoxData[3];
    private bool[] mBoxOpenStates = new bool[3];
    private GameObject[] mBoxGo = new GameObject[3];
    /// <summary>
    /// Reward entries from the box's ChangeList; this is null when the box has no item table.
    /// </summary>
    private ChangeObject[] mBoxItems;

    private Text mItemNameLbl;
    LocalPlayerInfoData mLocal = null;

    private GlobalRankBoxGroupTable mGroupTable = null;

    private int mOpenType;
    private bool mbRequesting = false;
    private int mOpenIndex;

    private string mTitleName;

    private int mItemCount;
    private int mOpenCount;
    GameObject operateInfoGo = null;
    InputField mInput = null;
    Text mBuyNumLbl = null;

    private int mSellNum = 0;  //选择要购买的数量

    /// <summary>
    /// mGreyMaterial is applied to buttons that have reached a limit. mMaterial is taken from the
    /// -1 button image at start and restores the normal look.
    /// </summary>
    Material mGreyMaterial = null;
    Material mMaterial = null;
    /// <summary>
    /// Press timing: mDownTime is how long the current button has been held, and mDoTime counts
    /// down to the next step. OnClickUp resets both, along with mDownFlag, together.
    /// </summary>
    float mDownTime = 0f;
    float mDoTime = 0f;
    float mDownFlag = 0f;

    private GameObject mOpenBoxGo;
    private int openingChestPoint;

    public static UIBasePage Creator()
    {
        UISelectiveBoxQuickPage page = UIManager.Instance.UIRoot.AddComponent<UISelectiveBoxQuickPage>();

        page.PageID = UIPageIDs.PAGE_ID_SELECTIVE_BOX_QUICK;
        page.PageAnimInType = UIBasePage.ANIM_SCALEIN;
        page.PageAnimOutType = UIBasePage.ANIM_NO;
        page.IsLoadFromResource = false;
        page.IsTop = true;

        page.StrAssetBundle = new string[]{
                AssetBundleUtility.commPrefab + ":" + "SelectiveBoxQuickUIPage",
        };
        return page;
    }

    /// <summary>
    /// Reads the box id, title and box count from the open parameters. InitializePage uses all
    /// three, so this must run before it. A missing count leaves mItemCount at 0.
    /// </summary>
    public override void InitOpenParam()
    {
        base.InitOpenParam();
        if (OpenPara != null && OpenPara.HasField("boxID"))
        {
            mBoxID = (int)OpenPara["boxID"].n;
        }

        if (OpenPara != null && OpenPara.HasField("title"))
        {
            mTitleName = OpenPara["title"].str;
        }

        if (OpenPara != null && OpenPara.HasField("count"))
        {
            mItemCount = (int)OpenPara["count"].n;
        }

    }

    public override void InitializePage()
    {
        base.InitializePage();
        // While registered, every chest-open response reaches OnGetRequest; Dispose removes the
        // listener.
        EventMgr.Instance.AddEventListener((int)EGameEvent.EventEngine_RespondChestOpen, OnGetRequest);
        mLocal = GameMgr.Instance.LocalPlayerInfo;
        mRoot = FindElementGo("SelectiveBoxQuickUIPage/ImgFrame");
        mItemNameLbl = FindElement<Text>(mRoot, "GrpItem/bgTitle/Name");
        FillText(mItemNameLbl, string.Empty);
        mOpenCount = 1; 
        FillText(FindElement<Text>(mRoot, "Text"), mTitleName);
         //绑定数据
        operateInfoGo = FindElementGo(mRoot, "ImgOperateInfoBG");
        mInput = FindElement<InputField>(operateInfoGo, "ImgSellNumBG");
        mBuyNumLbl = FindElement<Text>(operateInfoGo, "ImgSellNumBG/LblSellNum");
        if (mInput != null)
        {
            // The input text is the single source of the box count; Update and the open request
            // both parse it, and neither acts while it holds no number.
            mInput.text = "1";
            mSellNum = 1;
        }

        // Example: holding 8 boxes gives a cap of 8, while holding 80 keeps the cap at 50. With no
        // count field the cap is 0, and every +1 or +10 step then only shows the max message.
        MAX_USE_BOX_NUM = Mathf.Min(MAX_USE_BOX_NUM, mItemCount);
        mGreyMaterial = Resources.Load<Material>("Res/UI/Material/SpritesGreyMaterial");
        Image bottom = FindElement<Image>(operateInfoGo, "BtnMinus/Image");
        if (bottom != null)
        {
            mMaterial = bottom.material;
        }
        //减
        Button minusOne = FindElement<Button>(operateInfoGo, "BtnMinus");
        // Each count button gets an event trigger listener, reusing one if it is already present.
        // Pointer down sets the direction and pointer up stops it, so the repeat in Update is
        // driven by holding the button. The handlers are assigned rather than added, so running
        // this again replaces them.
        if (minusOne != null)
        {
            UIEventTriggerListener eventListener = minusOne.gameObject.GetComponent<UIEventTriggerListener>();
            if (eventListener == null)
            {
                eventListener = minusOne.gameObject.AddComponent<UIEventTriggerListener>();
            }
            eventListener.onPointerDown = OnClickMinusOneDown;
            eventListener.onPointerUp = OnClickUp;
        }

        Button minusTen = FindElement<Button>(operateInfoGo, "BtnMinusTen");
        if (minusTen != null)
        {
            UIEventTriggerListener eventListener = minusTen.gameObject.GetComponent<UIEventTriggerListener>();
            if (eventListener == null)
            {
                eventListener = minusTen.gameObject.AddComponent<UIEventTriggerListener>();
            }
            eventListener.onPointerDown = OnClickMinusTenDown;
            eventListener.onPointerUp = OnClickUp;
        }
        //加
        Button addOne = FindElement<Button>(operateInfoGo, "BtnAdd");
        if (addOne != null)
        {
            UIEventTriggerListener eventListener = addOne.gameObject.GetComponent<UIEventTriggerListener>();
            if (eventListener == null)
            {
                eventListener = addOne.gameObject.AddComponent<UIEventTriggerListener>();
            }
            eventListener.onPointerDown = OnClickAddOneDown;
            eventListener.onPointerUp = OnClickUp;
        }
        Button addTen = FindElement<Button>(operateInfoGo, "BtnAddTen");
        if (addTen != null)
        {
            UIEventTriggerListener eventListener = addTen.gameObject.GetComponent<UIEventTriggerListener>();
            if (eventListener == null)
            {
                eventListener = addTen.gameObject.AddComponent<UIEventTriggerListener>();
            }
            eventListener.onPointerDown = OnClickAddTenDown;
            eventListener.onPointerUp = OnClickUp;
        }

        FillText(FindElement<Text>(mRoot, "GrpItem/bgTitle/Text"), KeywordsMgr.T("MSG_INVENTORY_SELECTIVE_DES"));

        ItemTable table = DataTableMgr.Instance.GetItemTable(mBoxID);
        if (table != null)
        {
            // mBoxItems is sized to the full ChangeList, rows with fewer than three values are
            // skipped, and the array is then trimmed to the rows actually filled.
            mBoxItems = new ChangeObject[table.ChangeList.Length];
            int index = 0;
            for (var i = 0; i < table.ChangeList.Length; ++i)
            {
                int[] data = table.ChangeList[i];
                if (data.Length > 2)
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


        Button closeBtn = FindElement<Button>(mRoot, "BtnClose");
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
            for (int i = 0; i < mBoxs.Length; ++i)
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
    /// Binds each reward to a slot named reward0, reward1 and so on, cloning reward0 when a slot is
    /// missing, and hides the leftover slots. The amounts shown here are for one box until
    /// FillInfoBottom rescales them.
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
            if (subGo == null)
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
                // Reused icons have their tap and long-press listeners cleared before new ones are
                // added, so repeated calls do not stack handlers.
                Button btn = icon.GetComponent<Button>();
                if (btn == null)
                {
                    btn = icon.gameObject.AddComponent<Button>();
                }
                else
                {
                    RemoveAllButtonListeners(btn);
                }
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
        // Hides leftover slots by name, from the first unused index up to the child count.
        for (int i = mBoxItems.Length; i < childCount; ++i)
        {
            GameObject empty = FindElementGo(grp, "reward" + i);
            DisActiveGo(empty);


        }

    }

    /// <summary>
    /// Rewrites each slot's amount as the per-box count times boxCount. For example, a reward of 5
    /// per box with 3 boxes shows 15. Slots that cannot be found are skipped.
    /// </summary>
    private void RefreshItemNum(int boxCount)
    {
        if (mBoxItems == null)
            return;

        GameObject grp = FindElementGo(mRoot, "GrpItem/grpRewards");
        for (int i = 0; i < mBoxItems.Length; ++i)
        {
            GameObject subGo = FindElementGo(grp, "reward" + i);
            if (subGo != null)
            {
                ChangeObject item = mBoxItems[i];
                int curNum = item.count * boxCount;
                FillText(FindElement<Text>(subGo, "Amount"), GetNumberText(curNum));  //数量
            }
        }
    }

    /// <summary>
    /// Turns off the Effect child of the previously picked slot and turns on the new one. It also
    /// shows the item's name when its item table is found.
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
        if (table != null)
        {
            FillText(mItemNameLbl, table.Name);
        }

    }

    /// <summary>
    /// Sends the picked reward as one row of type, id and count, together with the number parsed
    /// from the input. For example, an input of "7" asks to open seven boxes.
    /// </summary>
    private void OnClickOpenSelectiveBox()
    {
        if (mChooseIndex == -1)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_INVENTORY_USE_SELECTIVE_BOX"));
            return;
        }
        ChangeObject item = mBoxItems[mChooseIndex];
        int[] data = new[] { item.type, item.id, item.count };
        int[][] finalData = new[] { data };

        // The count is read from the input text at send time; the request is skipped if that text
        // is not a valid integer.
        string inputText = mInput.text;
        int inputNum;
        if (!int.TryParse(inputText, out inputNum))
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_INVENTORY_USE_MIN"));
            return;
        }

        Log.d("num=" + inputNum);
        int result = mLocal.Inventory.RequestSelectiveChestItem((int)ClientSourceType.Box, mBoxID, finalData, inputNum);
        // Only a zero result shows the loading animation; other results return with no message
        // from this page.
        if (result == 0)
        {
            mAnimActionId = UIManager.Instance.PopupAnimLoading();
        }
    }

    /// <summary>
    /// Every pointer up clears the held button and both timers, so the next press steps on its
    /// first frame.
    /// </summary>
    private void OnClickUp()
    {
        mDownTime = 0f;
        mDownFlag = 0f;
        mDoTime = 0f;
    }

    //减 1
    private void OnClickMinusOneDown()
    {
        mDownFlag = POINT_MINUS_ONE;
    }

    private void OnClickMinusTenDown()
    {
        mDownFlag = POINT_MINUS_TEN;
    }

    //加 1
    private void OnClickAddOneDown()
    {
        mDownFlag = POINT_ADD_ONE;
    }

    private void OnClickAddTenDown()
    {
        mDownFlag = POINT_ADD_TEN;
    }

    /// <summary>
    /// Runs the hold-to-repeat each frame, but only while a button is held and the input holds an
    /// integer. mDoTime starts at 0, so a press steps at once. After that it steps every 0.1 s
    /// while the button has been held under one second, and every 0.01 s after that, at most once
    /// per frame. Example for +1 starting from 3: the first frame gives 4, 0.1 s later it gives 5,
    /// and so on until the cap, where the max message shows instead.
    /// </summary>
    private void Update()
    {
        if (operateInfoGo != null && mInput != null && mDownFlag != 0 && int.TryParse(mInput.text, out _))
        {
            if (mDownFlag == POINT_ADD_ONE)
            {
                mDownTime += Time.deltaTime;
                mDoTime -= Time.deltaTime;
                if (mDoTime <= 0)
                {
                    string inputText = mInput.text;
                    int inputNum = int.Parse(inputText);
                    if (inputNum < MAX_USE_BOX_NUM)
                    {
                        // Example: after 0.5 s held, the next step waits 0.1 s; after 1.2 s held,
                        // it waits 0.01 s.
                        float tmpTime = (1 - mDownTime) > 0 ? 0.1f : 0.01f;
                        mDoTime = tmpTime;
                        inputNum += 1;
                        mInput.text = inputNum.ToString();
                        FillInfoBottom();
                    }
                    else
                    {
                        UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_INVENTORY_USE_MAX"));
                        return;
                    }
                }
            }
            else if (mDownFlag == POINT_ADD_TEN)
            {
                mDownTime += Time.deltaTime;
                mDoTime -= Time.deltaTime;
                if (mDoTime <= 0)
                {
                    string inputText = mInput.text;
                    int inputNum = int.Parse(inputText);
                    if (inputNum < MAX_USE_BOX_NUM)
                    {
                        float tmpTime = (1 - mDownTime) > 0 ? 0.1f : 0.01f;
                        mDoTime = tmpTime;
                        // After four seconds held, +10 jumps straight to the cap; otherwise it
                        // adds 10. With a cap of 50 and 45 in the field, 55 is written and then
                        // replaced by 50 with the max message. FillInfoBottom re-reads the text,
                        // so it sees the clamped value.
                        if (mDownTime >= 4.0f)
                        {
                            inputNum = MAX_USE_BOX_NUM;
                        }
                        else
                        {
                            inputNum += 10;
                        }
                        mInput.text = inputNum.ToString();
                        if (inputNum >= MAX_USE_BOX_NUM)
                        {
                            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_INVENTORY_USE_MAX"));
                            mInput.text = MAX_USE_BOX_NUM + string.Empty;
                        }
                        FillInfoBottom();
                    }
                    else
                    {
                        UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_INVENTORY_USE_MAX"));
                        return;
                    }
                }
            }
            else if (mDownFlag == POINT_MINUS_ONE)
            {
                mDownTime += Time.deltaTime;
                mDoTime -= Time.deltaTime;
                if (mDoTime <= 0)
                {
                    string inputText = mInput.text;
                    int inputNum = int.Parse(inputText);
                    // -1 stops at 1 and shows the min message instead of going lower.
                    if (inputNum > 1)
                    {
                        float tmpTime = (1 - mDownTime) > 0 ? 0.1f : 0.01f;
                        mDoTime = tmpTime;
                        inputNum -= 1;
                        mInput.text = inputNum.ToString();
                        FillInfoBottom();
                    }
                    else
                    {
                        UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_INVENTORY_USE_MIN"));
                        return;
                    }
                }
            }
            else if (mDownFlag == POINT_MINUS_TEN)
            {
                mDownTime += Time.deltaTime;
                mDoTime -= Time.deltaTime;
                if (mDoTime <= 0)
                {
                    string inputText = mInput.text;
                    int inputNum = int.Parse(inputText);
                    if (inputNum > 1)
                    {
                        float tmpTime = (1 - mDownTime) > 0 ? 0.1f : 0.01f;
                        mDoTime = tmpTime;
                        // After four seconds held, -10 drops to 1; otherwise it subtracts 10. For
                        // example, 5 becomes -5, which is then replaced by "1" with the min
                        // message. FillInfoBottom re-parses the text and so uses 1.
                        if (mDownTime >= 4.0f)
                        {
                            inputNum = 1;
                        }
                        else
                        {
                            inputNum -= 10;
                        }
                        mInput.text = inputNum.ToString();
                        if (inputNum <= 1)
                        {
                            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_INVENTORY_USE_MIN"));
                            mInput.text = "1";
                        }
                        FillInfoBottom();
                    }
                    else
                    {
                        UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_INVENTORY_USE_MIN"));
                        return;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Greys the minus buttons at a count of 1 or less and the plus buttons at the cap, restoring
    /// mMaterial otherwise. It then rescales the reward amounts to the current count. Only the
    /// stepping in Update calls it, so until the first step the buttons keep their prefab materials
    /// and the amounts stay per box.
    /// </summary>
    private void FillInfoBottom()
    {

        Image addImg = FindElement<Image>(operateInfoGo, "BtnAdd/Image");
        Image addTenImg = FindElement<Image>(operateInfoGo, "BtnAddTen/Image");
        Image minusImg = FindElement<Image>(operateInfoGo, "BtnMinus/Image");
        Image minusTenImg = FindElement<Image>(operateInfoGo, "BtnMinusTen/Image");

        // If the text does not parse, TryParse sets inputNum to 0 and the button materials stay as they
        // are, but the amounts are still refilled with 0.
        int inputNum = 1;
        if (mInput != null && int.TryParse(mInput.text, out inputNum))
        {
            if (inputNum <= 1)
            {
                minusTenImg.material = mGreyMaterial;
                minusImg.material = mGreyMaterial;
            }
            else
            {
                minusImg.material = mMaterial;
                minusTenImg.material = mMaterial;
            }

            if (inputNum >= MAX_USE_BOX_NUM)
            {
                addTenImg.material = mGreyMaterial;
                addImg.material = mGreyMaterial;
            }
            else
            {
                addTenImg.material = mMaterial;
                addImg.material = mMaterial;
            }
        }

        RefreshItemNum(inputNum);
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
