/*
 * Shows acceleration details: the player's remaining uses out of 6, and the training data's
 * speed-up records filtered by type, chosen with tag toggles. InitOpenParam starts with the type 1
 * records. Toggling a tag refilters mCurrentData and dispatches the shared refresh event, whose
 * handler OnRefreshPage rebuilds the list through FillPage. Rows are filled through OnUpdateData,
 * and type 1 rows get a button that asks to accelerate that record's member. The training page
 * listens for the same event, so a toggle here also reaches that page while it is subscribed.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using UnityEngine.Assertions;

public class UIGuildAccelerationDetailsPage : UIBasePage
{
    private GameObject mRoot;
    private Text mTimes;

    private GuildTrainingData mTrainingData;

    private LoopVerticalScrollRect mScrollRect;

    private List<SpeedUpRecord> mCurrentData;
    private GuildItem mGuildData;
    private GameObject mRecord;
    public UIGuildAccelerationDetailsPage()
    {

    }

    public static UIBasePage Creator()
    {
        UIGuildAccelerationDetailsPage page = UIManager.Instance.UIRoot.AddComponent<UIGuildAccelerationDetailsPage>();
        page.PageID = UIPageIDs.PID_GUILD_ACCELERATION_DETAILS;
        page.PageAnimInType = 1;
        page.IsTop = true;
        page.IsLoadFromResource = false;
        page.IsShow3DBackground = false;
        page.StrAssetBundle = new string[] { "ui/guild:GuildAccelerationDetailsUIPage" };
        return page;
    }
    /// <summary>
    /// 从Json对象中获取打开Page的参数
    /// </summary>
    public override void InitOpenParam()
    {
        base.InitOpenParam();
        mTrainingData = GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem.TrainingData;
        mGuildData = GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem;
        // The default filter is type 1, the only type that OnUpdateData gives an accelerate
        // button.
        mCurrentData = GetSpeedUpRecordByType(1);
    }

    /// <summary>
    /// 释放资源
    /// </summary>
    public override void Dispose()
    {
        if (IsDisposed) return;

        EventMgr.Instance.RemoveEventListener(EventTypeEnum.OnRefreshGuildTrainingAcceleration.ToInt(), OnRefreshPage);
        mRoot = null;
        mCurrentData = null;
        mScrollRect = null;
        base.Dispose();
    }

    /// <summary>
    /// 初始化页面
    /// </summary>
    public override void InitializePage()
    {
        base.InitializePage();
        // Removing the listener before adding it again at the end of this method keeps
        // OnRefreshPage registered only once.
        EventMgr.Instance.RemoveEventListener(EventTypeEnum.OnRefreshGuildTrainingAcceleration.ToInt(), OnRefreshPage);

        mRoot = FindElementGo("GuildAccelerationDetailsUIPage");
        //关闭按钮
        Button closeBtn = FindElement<Button>(mRoot, "BtnClose");
        mTimes = FindElement<Text>(mRoot, "Foot/Times/Text");//加速次数
        mScrollRect = FindElement<LoopVerticalScrollRect>(mRoot, "Scroll");
        mScrollRect.CellCallback = OnUpdateData;

        //标签
        GameObject tags = FindElementGo(mRoot, "Center/Tags");
        for (int i = 0; i < tags.transform.childCount; i++)
        {
            GameObject item = FindElementGo(tags, "Tag" + i);
            if (item != null)
            {
                Toggle toggle = item.GetComponent<Toggle>();

                // Tags map to types in reverse order: with two tags, "Tag0" selects type 1 and
                // "Tag1" selects type 0. The value is copied into tmp so each lambda keeps its own
                // value instead of sharing the loop variable.
                int tmp = tags.transform.childCount - 1 - i;
                AddToggleEventListener(toggle, (IsOn) =>
                {
                    OnToggleChanged(IsOn, tmp);
                });
            }
        }

        AddButtonEventListener(closeBtn, OnClickClose);
        EventMgr.Instance.AddEventListener(EventTypeEnum.OnRefreshGuildTrainingAcceleration.ToInt(), OnRefreshPage);

        mRecord = FindElementGo(mRoot, "NoRecord");
    }

    private void OnUpdateData(GameObject itemGo, int idx)
    {
        if (idx < 0 || idx >= mCurrentData.Count)
        {
            return;
        }
        SpeedUpRecord data = mCurrentData[idx];
        itemGo.name = "Item" + idx;

        Button accelerateBtn = FindElement<Button>(itemGo, "BtnSpeed");
        RemoveAllButtonListeners(accelerateBtn);
        // The member is looked up by the record's Cid, and the button passes that member to
        // OnClickAccelerate.
        GuildMemberData mem = mGuildData.GetMember(data.Cid);
        AddButtonEventListener(accelerateBtn, OnClickAccelerate, mem);

        Text text = FindElement<Text>(itemGo, "Text");
        // Only type 1 records show the accelerate button; rows of any other type hide it.
        if (data.Type == 1)
        {
            FillText(text, string.Format(KeywordsMgr.T("MSG_GUILD_TRAIN_ACCELERATED_NAME"), data.NickName));
            ActiveGo(accelerateBtn.gameObject);
        }
        else
        {
            FillText(text, string.Format(KeywordsMgr.T("MSG_GUILD_MY_TRAIN_ACCELERATED_MEMBER"), data.NickName));
            DisActiveGo(accelerateBtn.gameObject);
        }

    }

    private void OnClickAccelerate(object param)
    {

        // The same checks as on the training page: 6 for how often the target was accelerated, and
        // 6 for the player's own uses.
        GuildMemberData data = (GuildMemberData)param;
        if (data.BeAcceleratedCount == 6)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_GUILD_TRAIN_BE_ACCELERATED_NO_NUMBER"));
            return;
        }
        if (mTrainingData.AcceleratedOtherNum == 6)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_GUILD_TRAIN_ACCELERATED_NO_NUMBER"));
            return;
        }

        int ret = mTrainingData.RequestAccelerateTraining(data.ID);
        if (ret == (int)ErrorCode.ERR_SUCCEED)
        {
            mAnimActionId = UIManager.Instance.PopupAnimLoading();
        }
    }

    private void OnToggleChanged(bool isOn, int type)
    {
        Log.W("IsOn：{0},type:{1}", isOn, type);
        // The filtered list is rebuilt from the training data on every toggle change, whether the
        // toggle turned on or off.
        mCurrentData = GetSpeedUpRecordByType(type);
        if (isOn)
        {
            if (mCurrentData != null)
            {
                mCurrentData.Clear();
                mCurrentData = GetSpeedUpRecordByType(type);
            }
        }
        // Dispatches the refresh event with 0 as its data. OnRefreshPage closes the loading
        // animation and compares that value with ERR_SUCCEED before refilling.
        EventMgr.Instance.DispatchEvent(new CoreEvent(EventTypeEnum.OnRefreshGuildTrainingAcceleration.ToInt(), 0));
    }

    public override void FillContent()
    {
        base.FillContent();
        FillPage();
        Show();
    }

    private void FillPage()
    {
        // Remaining uses are 6 minus the player's uses on others: 6 - 2 = 4.
        FillText(mTimes, string.Format(KeywordsMgr.T("MSG_GUILD_TRAIN_ACCELERATED_COUNT"), 6 - mTrainingData.AcceleratedOtherNum));
        mScrollRect.ClearCells();
        mScrollRect.totalCount = mCurrentData != null ? mCurrentData.Count : 0;
        if (mScrollRect.totalCount == 0)
        {
            ActiveGo(mRecord);
        }
        else DisActiveGo(mRecord);
        // Scrolls to the last row of the filtered list.
        mScrollRect.MoveTo(mScrollRect.totalCount - 1);
    }

    /// <summary>
    /// 点击关闭按钮
    /// </summary>
    private void OnClickClose()
    {

        // Cells are destroyed only on this close button; the Close override just forwards to the
        // base.
        if (mScrollRect != null)
        {
            mScrollRect.DestroyCells();
        }
        Close();
    }

    public override int Close(JSONObject parameter = null)
    {
        return base.Close(parameter);

    }

    /// <summary>
    /// 刷新页面 
    /// </summary>
    /// <param name="evt"></param>
    private void OnRefreshPage(CoreEvent evt)
    {
        UIManager.Instance.CleanAnimLoading(mAnimActionId);
        int resultCode = (int)evt.Data;
        if (resultCode == (int)ErrorCode.ERR_SUCCEED)
        {
            FillPage();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(resultCode);
        }
    }

    /// <summary>
    /// Returns a new list of the records of the given type, in their original order. A type with no
    /// records gives an empty list, never null.
    /// </summary>
    private List<SpeedUpRecord> GetSpeedUpRecordByType(int type)
    {
        List<SpeedUpRecord> records = new List<SpeedUpRecord>();
        for (int i = 0; i < mTrainingData.SpeedUpRecords.Count; i++)
        {
            SpeedUpRecord record = mTrainingData.SpeedUpRecords[i];
            if (record.Type == type)
            {
                records.Add(record);
            }
        }
        return records;
    }
}
