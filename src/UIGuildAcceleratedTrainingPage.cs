/*
 * Shows the guild training acceleration panel: a header with how many of the player's 6
 * acceleration uses remain, a list of acceleration records, and a recycled scroll list of training
 * members, each with a live countdown and an accelerate button. InitializePage subscribes to the
 * refresh event and asks the training data for its state. OnRefreshPage handles that event: it
 * takes the member list, turns on the countdown and rebuilds the page through FillPage. Scroll
 * cells are filled by OnUpdateTrainingMemberCellData, which records in mShowItems which cell shows
 * which member. Update reads that map once per second to rewrite the countdowns and drops members
 * whose training has ended.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using UnityEngine.Assertions;

public class UIGuildAcceleratedTrainingPage : UIBasePage
{
    private GameObject mRoot;

    private LoopVerticalScrollRect mTrainingMemberListScrollRect;

    private GameObject mParentGo;
    private GameObject mOrigeItemGo;

    private GuildTrainingData mTrainingData;
    private List<GuildMemberData> mTrainingMembers;
    /// <summary>
    /// Maps each member to the scroll cell now showing it. Update writes countdown text only into
    /// these cells, so the map must be emptied whenever the cells are rebuilt.
    /// </summary>
    private Dictionary<GuildMemberData, GameObject> mShowItems = new Dictionary<GuildMemberData, GameObject>();
    /// <summary>
    /// Stays false until the first successful refresh, so Update does nothing while the data is
    /// still being requested.
    /// </summary>
    private bool mIsShowTime = false;
    private GameObject mRecordGo;
    private GameObject mMemberRecordGo;
    public UIGuildAcceleratedTrainingPage()
    {

    }

    /// <summary>
    /// Factory used by the UI manager. The component is added to the shared UI root and set to load
    /// its layout from the given asset bundle entry instead of from resources.
    /// </summary>
    public static UIBasePage Creator()
    {
        UIGuildAcceleratedTrainingPage page = UIManager.Instance.UIRoot.AddComponent<UIGuildAcceleratedTrainingPage>();
        page.PageID = UIPageIDs.PAGE_ID_GUILD_ACCELERATED_TRAINING;
        page.PageAnimInType = 1;
        page.IsTop = true;
        page.IsLoadFromResource = false;
        page.IsShow3DBackground = false;
        page.StrAssetBundle = new string[] { "ui/guild:GuildMemberAccelerationUIPage" };
        return page;
    }
    /// <summary>
    /// 从Json对象中获取打开Page的参数
    /// </summary>
    public override void InitOpenParam()
    {
        base.InitOpenParam();
        // Training data is read from the current guild item, so a guild must be current before
        // this page opens.
        mTrainingData = GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem.TrainingData;

    }

    /// <summary>
    /// 释放资源
    /// </summary>
    public override void Dispose()
    {
        if (IsDisposed) return;

        // Must match the listener added in InitializePage; otherwise the refresh event would still
        // reach this disposed page.
        EventMgr.Instance.RemoveEventListener(EventTypeEnum.OnRefreshGuildTrainingAcceleration.ToInt(), OnRefreshPage);

        mRoot = null;

        mTrainingMemberListScrollRect = null;
        mParentGo = null;
        mOrigeItemGo = null;
        mTrainingData = null;
        mTrainingMembers = null;
        if (mShowItems != null)
        {
            foreach (var item in mShowItems)
            {
                if (item.Value != null)
                {
                    GameObject go = mShowItems[item.Key];
                    go = null;
                }

            }
            mShowItems.Clear();
            mShowItems = null;
        }

        base.Dispose();
    }

    /// <summary>
    /// 初始化页面
    /// </summary>
    public override void InitializePage()
    {
        base.InitializePage();
        //监听刷新Page消息
        EventMgr.Instance.AddEventListener(EventTypeEnum.OnRefreshGuildTrainingAcceleration.ToInt(), OnRefreshPage);

        mRoot = FindElementGo("GuildMemberAccelerationUIPage/DonatePart/ImgFrame");
        mParentGo = FindElementGo(mRoot, "item0/Scroll/List");
        mOrigeItemGo = FindElementGo(mParentGo, "Item");
        // The template row stays hidden. FillPage clones it for each record and names the clones
        // "Item0", "Item1" and so on, so the template named "Item" never matches those lookups.
        DisActiveGo(mOrigeItemGo);

        mTrainingMemberListScrollRect = FindElement<LoopVerticalScrollRect>(mRoot, "Scroll");
        mTrainingMemberListScrollRect.CellCallback = OnUpdateTrainingMemberCellData;


        Button closeBtn = FindElement<Button>(mRoot, "BtnClose");
        AddButtonEventListener(closeBtn, OnClickClose);

        Button details = FindElement<Button>(mRoot, "item0/BtnDonate");
        // The details button object is renamed to "details" at runtime.
        details.name = "details";
        AddButtonEventListener(details, OnClikDetails);

        // The loading animation appears only when the request was sent. Its id is kept so
        // OnRefreshPage can close it when the reply event arrives.
        int ret = mTrainingData.RequestTrainingAcceleratedState();
        if (ret == (int)ErrorCode.ERR_SUCCEED)
        {
            mAnimActionId = UIManager.Instance.PopupAnimLoading();
        }

        mRecordGo = FindElementGo(mRoot, "NoRecord");
        mMemberRecordGo = FindElementGo(mRoot, "NoMemberRecord");
    }

    public override void FillContent()
    {
        base.FillContent();
        Show();

    }

    private void OnUpdateTrainingMemberCellData(GameObject itemGo, int idx)
    {
        // Reads the list from the training data, not from mTrainingMembers. An index outside that
        // list, which can occur after Update removes members, leaves the cell untouched.
        List<GuildMemberData> trainingData = mTrainingData.TrainingMember;
        if (idx < 0 || idx >= trainingData.Count)
        {
            return;
        }
        GuildMemberData mem = trainingData[idx];
        itemGo.name = "Member" + idx;


        GameObject imgGo = FindElementGo(itemGo, "Image");

        Image img = FindElement<Image>(imgGo, "FellowBG/ImgFellow");
        UIUtility.FillPortrait(mem.IconId, img);

        img = FindElement<Image>(imgGo, "FellowBG/Honor");
        UIUtility.FillGuildHonourNameIcon(img, mem.CurrentHonourData.Icon);

        //加速好友
        Button speedBtn = FindElement<Button>(imgGo, "FellowBG/BtnSpeed");
        // Cells are reused by the loop scroll rect, so old listeners are removed before this
        // member is bound; otherwise one click would accelerate several members.
        RemoveAllButtonListeners(speedBtn);
        AddButtonEventListener(speedBtn, OnClickAccelerate, mem);

        Text name = FindElement<Text>(imgGo, "Name");
        FillText(name, mem.Name);

        Image btnImg = FindElement<Image>(imgGo, "FellowBG/BtnSpeed");
        // A member can be accelerated at most 6 times. At that count the button is greyed, and
        // OnClickAccelerate also refuses at exactly 6.
        if (mem.BeAcceleratedCount >= 6)
        {
            FillImage(btnImg, "res/atlas_newcommon", "btn_grey");
        }
        else
        {
            FillImage(btnImg, "res/atlas_newcommon", "btn_normal");
        }

        // A reused cell may still be mapped to the member it showed before. If cell A showed
        // member 3 and now shows member 7, the pair (3, A) is dropped so Update does not write
        // member 3's countdown into member 7's row.
        List<GuildMemberData> staleMembers = new List<GuildMemberData>();
        foreach (var pair in mShowItems)
        {
            if (pair.Value == itemGo && !object.Equals(pair.Key, mem))
                staleMembers.Add(pair.Key);
        }
        for (int i = 0; i < staleMembers.Count; i++)
        {
            mShowItems.Remove(staleMembers[i]);
        }
        if (!mShowItems.ContainsKey(mem))
        {
            mShowItems.Add(mem, itemGo);
        }
        else mShowItems[mem] = itemGo;

        ActiveGo(itemGo);
    }


    private void FillPage()
    {
        Text donateText = FindElement<Text>(mRoot, "item0/Text");
        // Remaining own uses out of 6: with 4 used, times is 2. When none remain, the red message
        // key is used instead.
        int times = 6 - mTrainingData.AcceleratedOtherNum;
        if (times == 0)
        {
            FillText(donateText, string.Format(KeywordsMgr.T("MSG_GUILD_TRAIN_ACCELERATED_COUNT_RED"), times));
        }
        else
            FillText(donateText, string.Format(KeywordsMgr.T("MSG_GUILD_TRAIN_ACCELERATED_COUNT"), times));

        //清空记录信息
        int total = mParentGo.transform.childCount;
        // Every record row created earlier is hidden first, so rows beyond the current record
        // count stay hidden when the list shrinks.
        for (int i = 0; i < total; i++)
        {
            GameObject item = FindElementGo(mParentGo, "Item" + i);
            if (item != null)
                DisActiveGo(item);
        }
        if (mTrainingData.SpeedUpRecords.Count == 0)
        {
            ActiveGo(mRecordGo);
        }
        else DisActiveGo(mRecordGo);
        for (int i = 0; i < mTrainingData.SpeedUpRecords.Count; i++)
        {
            SpeedUpRecord record = mTrainingData.SpeedUpRecords[i];
            GameObject item = FindElementGo(mParentGo, "Item" + i);
            // A row is cloned only when no row with that index exists yet, so repeated refreshes
            // reuse earlier clones.
            if (item == null)
            {
                item = GameObject.Instantiate(mOrigeItemGo) as GameObject;
                item.name = "Item" + i;
                item.transform.SetParent(mParentGo.transform);
                item.transform.localScale = mOrigeItemGo.transform.localScale;
            }
            Text funDonateText = FindElement<Text>(item, "Donate");
            // Type 1 records use the accelerated-name message and all other types the
            // my-train-accelerated-member message, each formatted with the record's nickname.
            if (record.Type == 1)
            {
                FillText(funDonateText, string.Format(KeywordsMgr.T("MSG_GUILD_TRAIN_ACCELERATED_NAME"), record.NickName));
            }
            else
                FillText(funDonateText, string.Format(KeywordsMgr.T("MSG_GUILD_MY_TRAIN_ACCELERATED_MEMBER"), record.NickName));

            ActiveGo(item);

        }
        //滚动图
        mShowItems.Clear();
        mTrainingMemberListScrollRect.ClearCells();
        mTrainingMemberListScrollRect.totalCount = mTrainingMembers == null ? 0 : mTrainingMembers.Count;
        if (mTrainingMemberListScrollRect.totalCount == 0)
        {
            ActiveGo(mMemberRecordGo);
        }
        else DisActiveGo(mMemberRecordGo);
    }

    private void OnClickAccelerate(object param)
    {

        // Both limits are checked here before any request is sent: how often the target was
        // accelerated, and how often the player accelerated others. Each is capped at 6.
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

    private void OnClikDetails()
    {
        UIManager.Instance.OpenPage(UIPageIDs.PID_GUILD_ACCELERATION_DETAILS);
    }

    /// <summary>
    /// Picks a random index in [0, HaveAccelerateTimesNum) of mTrainingMembers; the int overload of
    /// Random.Range excludes the upper bound, so for 3 the index is 0, 1 or 2. mTrainingMembers
    /// must hold at least that many entries.
    /// </summary>
    private void OnClickRandomAccelerate()
    {
        if (mTrainingData.HaveAccelerateTimesNum == 0)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_GUILD_TRAIN_ACCELERATED_NO_PEOPLE"));
            return;
        }
        if (mTrainingData.AcceleratedOtherNum == 6)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_GUILD_TRAIN_ACCELERATED_NO_NUMBER"));
            return;
        }
        int random = UnityEngine.Random.Range(0, mTrainingData.HaveAccelerateTimesNum);
        long id = mTrainingMembers[random].ID;
        int ret = mTrainingData.RequestAccelerateTraining(id);
        if (ret == (int)ErrorCode.ERR_SUCCEED)
        {
            mAnimActionId = UIManager.Instance.PopupAnimLoading();
        }

    }

    /// <summary>
    /// 点击关闭按钮
    /// </summary>
    private void OnClickClose()
    {
        Close();
    }

    public override int Close(JSONObject parameter = null)
    {
        // Scroll cells are destroyed before the base close. The null check covers a close that
        // happens before InitializePage found the scroll rect.
        if (mTrainingMemberListScrollRect != null)
        {
            mTrainingMemberListScrollRect.DestroyCells();
        }
        return base.Close(parameter);
    }

    /// <summary>
    /// 刷新页面 
    /// </summary>
    /// <param name="evt"></param>
    private void OnRefreshPage(CoreEvent evt)
    {
        // The loading animation is closed first, whether the result is success or an error.
        UIManager.Instance.CleanAnimLoading(mAnimActionId);
        // The event data is the boxed result code of the request.
        int resultCode = (int)evt.Data;
        if (resultCode == (int)ErrorCode.ERR_SUCCEED)
        {
            mTrainingMembers = mTrainingData.TrainingMember;
            mIsShowTime = true;
            FillPage();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(resultCode);
        }
    }

    private float mUpdateSeconds = 1;
    /// <summary>
    /// Unity calls this every frame. The accumulator starts at 1, so the first frame after data
    /// arrives updates at once, and later updates come once per second.
    /// </summary>
    void Update()
    {
        if (!mIsShowTime)
            return;
        if (mShowItems.Count == 0)
            return;
        mUpdateSeconds += Time.deltaTime;
        if (mUpdateSeconds >= 1)
        {
            // Finished members are collected here and removed after the loop, because the
            // dictionary cannot change while it is being enumerated.
            List<GuildMemberData> toRemove = new List<GuildMemberData>();
            foreach (var item in mShowItems)
            {
                GuildMemberData mem = item.Key;
                // TrainEndTime is converted from a UTP timestamp to local time and compared with
                // the synced local clock.
                DateTime time = TimeSync.ToLocalTime(DateTimeUtil.fromUTP(mem.TrainEndTime));

                if (time <= TimeSync.LocalDateTime)
                {
                    toRemove.Add(mem);
                }
                else
                {
                    GameObject itemGo = item.Value;
                    Text leftTime = FindElement<Text>(itemGo, "Image/Time");
                    var span = (time - TimeSync.LocalDateTime);
                    // The hour count is the span's floored total hours, with no upper bound.
                    // Minutes and seconds come from a DateTime built from the span's ticks. A span
                    // of 26 h 5 min 9 s gives "26:" plus "05:09", so "26:05:09".
                    DateTime dt = new DateTime(time.Ticks - TimeSync.LocalDateTime.Ticks);
                    string strTime = string.Format("{0:00}:", Math.Floor(span.TotalHours)) + dt.ToString("mm:ss");
                    FillText(leftTime, strTime);
                }
            }
            //移除
            for (int i = 0; i < toRemove.Count; i++)
            {
                mTrainingMembers.Remove(toRemove[i]);
            }

            if (toRemove.Count > 0)
            {
                //清空
                toRemove.Clear();
                // When any member has finished, the list is rebuilt the same way as in FillPage:
                // map cleared, cells cleared, count reset and the empty placeholder toggled.
                mShowItems.Clear();
                mTrainingMemberListScrollRect.ClearCells();
                mTrainingMemberListScrollRect.totalCount = mTrainingMembers == null ? 0 : mTrainingMembers.Count;
                if (mTrainingMemberListScrollRect.totalCount == 0)
                {
                    ActiveGo(mMemberRecordGo);
                }
                else DisActiveGo(mMemberRecordGo);
            }

            // The accumulator is reset to 0 rather than reduced by 1, so time past the full second
            // is dropped.
            mUpdateSeconds = 0;
        }

    }
}
