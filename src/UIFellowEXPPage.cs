/*
 * Shows a list of the player's fellows and lets the player spend an experience item on them.
 * InitOpenParam picks the item and caches its count. InitializePage registers event handlers and
 * requests the fellow list, and the list reply calls FillContent, which clones one row per fellow
 * from a hidden template and gives each row a press handler. Uses recorded per fellow in
 * mdicItemUsed are flushed after a countdown in Update, and by Dispose before it releases
 * everything; both go through a coroutine that sends one request at a time and writes the cached
 * item count back to the inventory.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIFellowEXPPage : UIBasePage
{
    #region 变量
    //无限使用计时器
    private float mWaitTime;
    /// <summary>
    /// Hidden template row; clones are parented under its parent, so it stays in place until the
    /// page is disposed.
    /// </summary>
    private GameObject mInstanceFellow;

    private FellowData mFellow = null;
    /// <summary>
    /// Row objects, index-aligned with the list GetAllFellow returned at the last fill.
    /// </summary>
    private GameObject[] mFellowItems = null;

    /// <summary>
    /// Local remaining count of mCurItem; doClose copies it back into the item.
    /// </summary>
    private int mCurItemCount;

    private VirtualItem mCurItem;

    //伙伴物品使用信息key伙伴索引 value使用道具数量
    private Dictionary<int, int> mdicItemUsed;

    /// <summary>
    /// Clicks accumulated for the row named in mBtnName that have not been sent yet.
    /// </summary>
    private int mBtnClickNum;
    private int mUpdateUse;
    private string mBtnName = string.Empty;
    /// <summary>
    /// Handle of the loading animation; stays -1 when none was shown.
    /// </summary>
    private int mIndex1 = -1;
    #endregion
    //属性
    public float WaitTime
    {
        get
        {
            return this.mWaitTime;
        }
        set
        {
            this.mWaitTime = value;
        }
    }
    public int ExpItemCount
    {
        get
        {
            return mCurItemCount;
        }
        set
        {
            this.mCurItemCount = value;
        }
    }
    public VirtualItem ExpItem
    {
        get
        {
            return mCurItem;
        }
    }

    public Dictionary<int, int> DicItemUsed
    {
        get
        {
            return mdicItemUsed;
        }
    }
    //方法
    public static UIBasePage Creator()
    {
        // Attached to the shared UI root object; the settings below fix the page ID, its slide-in
        // and slide-out animations and the asset bundle path it loads from.
        UIFellowEXPPage page = UIManager.Instance.UIRoot.AddComponent<UIFellowEXPPage>();
        page.PageID = UIPageIDs.PAGE_ID_FELLOWEXPPAGE;
        page.PageAnimInType = UIBasePage.ANIM_LEFTIN;
        page.PageAnimOutType = UIBasePage.ANIM_RIGHTOUT;
        page.IsLoadFromResource = false;
        page.IsTop = true;

        page.StrAssetBundle = new string[]
        {
            "ui/fellow:FellowEXPUIPage"
        };

        return page;
    }

    public override void ConnectionLost(int type)
    {
        base.ConnectionLost(type);
        // Clears the fellow inventory's in-flight flag so a later InitializePage shows the loading
        // animation again.
        mFellow.IsRequesting = false;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();

        if (OpenPara.HasField("itemId"))
        {
            // Callers pass "itemId" here; mCurItem is read later by the click handler, the flush
            // coroutine and doClose.
            mCurItem = GameMgr.Instance.LocalPlayerInfo.Inventory.GetItem((int)OpenPara["itemId"].n);
            mCurItemCount = mCurItem.Count;
        }
    }

    /// <summary>
    /// Releasing is deferred: the coroutine first sends any uses still queued in mdicItemUsed,
    /// waiting for each reply, and only then does doClose(0) tear the page down and call
    /// base.Dispose.
    /// </summary>
    public override void Dispose()
    {
        //发送协议，使用道具未发送的
        StartCoroutine(RequestItemUseAndClose(0));
    }

    public override void InitializePage()
    {
        //分别注册消息返回的委托
        EventMgr.Instance.AddEventListener((int)GameGlobal.MESSAGEBACK_RETURN.MESSAGEBACK_PLAYER_USEITEM, OnMessageBack);
        EventMgr.Instance.AddEventListener(((int)GameGlobal.MESSAGEBACK_RETURN.MESSAGEBACK_FELLOW_RESPONSE_FELLOWLIST), OnRequestFellowList);

        //查找物品克隆对象并关闭
        mInstanceFellow = FindElementGo("FellowEXPUIPage/Image/GrpChangeFrame/Mask/List/Item");
        mInstanceFellow.SetActive(false);
        mdicItemUsed = new Dictionary<int, int>();

        Button btnBack = this.FindElement<Button>("FellowEXPUIPage/Image/GrpChangeFrame/BtnClose");
        AddButtonEventListener(btnBack, OnBtnBack);
        mFellow = GameMgr.Instance.LocalPlayerInfo.FellowInventory;

        // The loading animation is shown only if no fellow-list request is already in flight; the
        // request itself is made either way.
        if (!mFellow.IsRequesting)
        {
            mIndex1 = UIManager.Instance.PopupAnimLoading();
        }

        mFellow.RequestFellowList();
    }

    public override void FillContent()
    {
        // Destroys rows from any earlier fill so repeated list replies do not stack duplicate
        // rows.
        CleanContent(ref mFellowItems);
        List<PlayerActor> fellowlist =  mFellow.GetAllFellow();
        mFellowItems = FillItem(fellowlist);
        if (mFellowItems != null)
        {
            for (int i = 0; i < mFellowItems.Length; i++)
            {
                // Row i was built from fellowlist[i], so the two line up.
                PlayerActor fellow = fellowlist[i];
                // Rows cloned from the template may already carry the component, so it is reused
                // instead of being added twice.
                UseItemPointerEvent use = mFellowItems[i].GetComponent<UseItemPointerEvent>();
                if (use == null)
                {
                    use = mFellowItems[i].AddComponent<UseItemPointerEvent>();
                }

                use.mUIPage = this;

                use.mFellow = fellow;

                // Timing settings handed to the press handler before Initialize runs.
                use.PressTime = 1.2f;
                use.OnceTime = 0.3f;
                use.Acceleration = 0.07f;
                use.MinTime = 0.02f;
                use.Initialize();
            }
        }

        // Runs even when there are no fellows, so the page is still shown with an empty list.
        base.FillContent();
        Show();
    }
    //填充信息
    private GameObject[] FillItem(List<PlayerActor> items)
    {
        // Returning null leaves mFellowItems null, which FillContent and CleanContent both accept.
        if (items == null || items.Count == 0)
        {
            return null;
        }
        mFellowItems = new GameObject[items.Count];
        for (int i = 0; i < mFellowItems.Length; i++)
        {
            //使用克隆对象填充
            mFellowItems[i] = Instantiate(mInstanceFellow) as GameObject;
            // The "Hero" prefix is four characters; OnBtnFellowItem and SendExpUseMessage strip it
            // with Substring(4) to get the fellow ID back, e.g. "Hero57" gives 57.
            mFellowItems[i].name = "Hero" + items[i].ID;
            mFellowItems[i].transform.parent = mInstanceFellow.transform.parent;
            mFellowItems[i].transform.localScale = Vector3.one;

            //伙伴资源
            Slider sliderFellowStone = FindElement<Slider>(mFellowItems[i], "GrpPortrait/SliderFellowStone");
            // Float division gives the bar fraction, e.g. Exp 30 of ExpMax 120 gives 0.25 and the
            // label "30/120".
            sliderFellowStone.value = (float)items[i].Exp / (float)items[i].ExpMax;

            Text amount = FindElement<Text>(mFellowItems[i], "GrpPortrait/SliderFellowStone/Amount");
            FillText(amount, items[i].Exp + "/" + items[i].ExpMax);
            if (amount != null)
            {
                ActiveGo(amount.gameObject);
            }

            Image kind = FindElement<Image>(mFellowItems[i], "GrpPortrait/ImgBG/ImgKind");
            Text name = FindElement<Text>(mFellowItems[i], "GrpPortrait/ImgBG/LblName");

            UIUtility.FillFellowMark(items[i], kind);

            UIUtility.FillFellowName(items[i], name);

            mFellowItems[i].SetActive(true);

            GameObject gofellow = FindElementGo(mFellowItems[i], "GrpPortrait/GrpFellow");
            if (gofellow != null)
            {
                // The skin is only applied when the portrait holder already has a child to draw
                // into.
                if (gofellow.transform.childCount > 0)
                {
                    UIUtility.FillFellowSkin(items[i], gofellow.transform.GetChild(0).gameObject, true, true, 0);
                }
            }
        }
        return mFellowItems;
    }
    /// <summary>
    /// Taking the array by ref lets it null the caller's field after stripping each row's button
    /// listeners and destroying the row.
    /// </summary>
    private void CleanContent(ref GameObject[] content)
    {
        if (content == null || content.Length == 0)
        {
            return;
        }
        for (int i = 0; i < content.Length; i++)
        {
            Button btn = content[i].GetComponent<Button>();
            UIBasePage.RemoveAllButtonListeners(btn);
            Destroy(content[i]);
            content[i] = null;
        }
        content = null;
    }
    //按钮关闭
    private void OnBtnBack()
    {
        Close(null);
    }

    public override int Close(JSONObject parameter)
    {
        CleanContent(ref mFellowItems);

        return base.Close(parameter);
    }

    private void OnRequestFellowList(CoreEvent eventData)
    {
        // Only clears the loading animation if one was opened; the initial -1 fails this test.
        if (mIndex1 > 0)
            UIManager.Instance.CleanAnimLoading(mIndex1);

        // Data is the server result code. A result of 0 with a non-null list fills the page;
        // anything else goes to the shared error handler, including 0 with a null list.
        if ((int)eventData.Data == 0
            && mFellow.GetAllFellow() != null)
        {
            FillContent();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)eventData.Data);
        }
    }

    //发动使用道具消息
    private IEnumerator RequestItemUseAndClose(int index)
    {
        InventoryData inventory = GameMgr.Instance.LocalPlayerInfo.Inventory;

        // A fresh dictionary is swapped in before sending, so uses recorded while the coroutine
        // waits go into the next batch instead of changing the one being iterated.
        Dictionary<int, int> itemsUsed = mdicItemUsed;

        mdicItemUsed = new Dictionary<int, int>();

        foreach (KeyValuePair<int, int> kv in itemsUsed)
        {
            // Requests go out one at a time, each waiting until the inventory clears mbRequesting
            // before the next fellow's count is sent.
            inventory.RequestUseItem(mCurItem.Type, mCurItem.ID, kv.Value, kv.Key);
            while (inventory.mbRequesting)
            {
                //每帧等待
                yield return 194;
            }
        }

        itemsUsed.Clear();
        itemsUsed = null;

        // Index 0 comes from Dispose and releases the page; index 1 comes from the Update timer
        // and only syncs the count.
        doClose(index);
    }

    private void doClose(int index)
    {
        // Syncs the locally tracked remaining count into the inventory item on every flush.
        mCurItem.Count = mCurItemCount;
        GameMgr.Instance.LocalPlayerInfo.Inventory.SetItem(mCurItem);
        //释放资源
        if (index == 0)
        {
            mInstanceFellow = null;
            mFellow = null;
            CleanContent(ref mFellowItems);
            mFellowItems = null;
            mCurItem = null;
            mdicItemUsed.Clear();
            mdicItemUsed = null;

            EventMgr.Instance.RemoveEventListener(((int)GameGlobal.MESSAGEBACK_RETURN.MESSAGEBACK_FELLOW_RESPONSE_FELLOWLIST), OnRequestFellowList);
            EventMgr.Instance.RemoveEventListener((int)GameGlobal.MESSAGEBACK_RETURN.MESSAGEBACK_PLAYER_USEITEM, OnMessageBack);

            base.Dispose();
        }
    }

    private void OnBtnFellowItem(Button btn, PlayerActor actor)
    {
        // Disabled while the click is handled and re-enabled at the end, whichever branch ran.
        btn.enabled = false;
        int level = GameMgr.Instance.LocalPlayerInfo.Level;
        InventoryData bag = GameMgr.Instance.LocalPlayerInfo.Inventory;
        // Caps unsent clicks for one row at 10; beyond that the not-enough message appears until
        // the batch is sent and mBtnClickNum resets.
        int MaxUseNum = 10;
        if (level >= mCurItem.UseLevel)
        {
            // Needs at least one item left and a fellow that is not both at full experience and at
            // max level.
            if (mCurItemCount > 0 && (actor.Exp != actor.ExpMax || actor.Level != actor.LevelMax))
            {
                if (mBtnClickNum + 1 <= MaxUseNum)
                {
                    Text LblLv = FindElement<Text>(btn.gameObject, "PortraitPanel/LblLevel");
                    Image GearImg = FindElement<Image>(btn.gameObject, "GearPanel/EXPPipe/mask");
                    // Experience is applied to the local actor at once and the row is redrawn; the
                    // server is told later through a batched request.
                    actor.LevelUp(mCurItem.UseValue);                       
                    FillText(LblLv, actor.Level.ToString());
                    GearImg.fillAmount = (float)actor.Exp / (float)actor.ExpMax;

                    string objName = btn.gameObject.name;
                    // The first click on the page just records which row is being pressed.
                    if (mBtnName == string.Empty)
                    {
                        mBtnName = objName;
                    }
                    if (mBtnName != objName)
                    {
                        //如果按的按钮不同，发送前一个消息。并重新计算点击次数
                        mBtnClickNum = mBtnClickNum + 1;
                        // The current click is counted into the batch sent for the previous row,
                        // whose ID comes from its name. The count then restarts at zero for the
                        // new row.
                        bag.RequestUseItem(mCurItem.Type, mCurItem.ID, mBtnClickNum, int.Parse(mBtnName.Substring(4, mBtnName.Length - 4)));
                        Log.d("onclick");
                        mBtnClickNum = 0;
                        mBtnName = objName;
                    }
                    else
                    {
                        mBtnClickNum = mBtnClickNum + 1;
                    }

                }
                else
                {
                    UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_EXP_POTION_NOT_ENOUGH"));
                }
            }
            else
            {
                // Reached when no items remain or the fellow is fully maxed. The team-level tip
                // appears only in the maxed case, so a fellow with room but no items left gets no
                // popup here.
                if (MaxUseNum <= 0)
                {
                    UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_EXP_POTION_NOT_ENOUGH"));
                }
                else if (actor.Exp == actor.ExpMax && actor.Level == actor.LevelMax)
                {
                    //伙伴经验条满了，伙伴等级达到了队长等级
                    UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_FELLOWEXP_PAGE_TEAMLEVEL_TIPS"));
                }
            }
        }
        else
        {
            // The player's level is below the item's UseLevel.
            UIManager.Instance.MessagePopUp(KeywordsMgr.T ("MSG_FELLOWEXP_PAGE_PERMISSION_DENIED"));
        }
        btn.enabled = true;
    }

    #region 发送经验道具
    /// <summary>
    /// 发送经验道具使用信息。累加使用信息，延时发送
    /// </summary>
    private IEnumerator SendExpUseMessage()
    {
        InventoryData bag = GameMgr.Instance.LocalPlayerInfo.Inventory;
        // Waits one frame, then polls once a second for the life of the coroutine.
        yield return 1; //等待frame

        while (true)
        {
            yield return new WaitForSeconds(1);
            Log.d("协程onclick");
            // Sends pending clicks only when there are some, no inventory request is in flight and
            // a row has been pressed; a skipped tick keeps the count for the next second.
            if (mBtnClickNum > 0 && !bag.mbRequesting && mBtnName != string.Empty)
            {
                bag.RequestUseItem(mCurItem.Type, mCurItem.ID, mBtnClickNum, int.Parse(mBtnName.Substring(4, mBtnName.Length - 4)));
                mBtnClickNum = 0;
            }
        }
    }
    #endregion

    //消息返回
    private void OnMessageBack(CoreEvent evt)
    {
    }

    /// <summary>
    /// 创建休闲延时计时器
    /// </summary>
    private void Update()
    {

        // WaitTime starts at 0 and counts down only while at or below 2. With entries queued,
        // dropping below 0 sets it to 3 and flushes; at 3 it stops counting here until set to 2 or
        // less through WaitTime. While nothing is queued it keeps falling, so the first entry
        // recorded is flushed on the next frame.
        if (WaitTime <= 2f)
        {
            //计时减delayTime
            WaitTime -= Time.deltaTime;
            //减完后
            if (mdicItemUsed != null && mdicItemUsed.Count !=0)
            {
                if (WaitTime < 0)
                {              
                    //计时重新计时，消息发送
                    WaitTime = 3;
                    OnUseExpItem();
                }
            }
        }
    }

    //计时结束时发送消息
    private void OnUseExpItem()
    {
        // Flushes queued uses without disposing the page.
        StartCoroutine(RequestItemUseAndClose(1));
    }
}
