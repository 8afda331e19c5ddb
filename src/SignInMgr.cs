/*
 * Keeps the local player's monthly sign-in state in step with remote replies and turns it into one
 * entry per day for the UI. Each Request method sets the shared busy flag and sends a call. Its
 * reply handler clears the flag, copies the signed days, Sign_again days, last sign time, chest
 * days and Sign_again count into fields, recomputes each day's state through SetSignItemState, and
 * raises a UI event carrying the result code. The info load has to run first, because it builds
 * the day list and the lists that the sign-in replies only clear and update in place. SignInItem
 * reads each day's reward, DoubleNumber and Vip values from the monthly table.
 */
using System.Collections.Generic;
using System.Linq;

public class SignInMgr
{
    /// <summary>
    /// These four values are the only states SetSignItemState and ReSetSignedState assign, and they
    /// are compared by equality only, so the gap at 3 has no effect here.
    /// </summary>
    public const int State_CanSign = 0;     //未签到
    public const int State_Signed = 1;      //已签到
    public const int State_CanNotSign = 2;  //不能签到
    public const int State_CanSignAgain = 4;//可以补签

    /// <summary>
    /// Set to the local month each time an info reply arrives, success or not, so the month the day
    /// list was built for can be checked through GetInfoMonth.
    /// </summary>
    private int mGetInfoMonth;

    //签到信息
    private bool mTodaySigned;
    //补签信息
    private bool mbRequesting;
    /// <summary>
    /// Set to true after a successful info load; nothing in this class sets it back to false, not
    /// even Dispose.
    /// </summary>
    public bool mbItemListGot;
    //签到列表
    private static List<SignInItem> mSignInList;
    //已签到的日期
    private List<int> mSign_days;
    //已补签的日期
    private List<int> mSign_again_days;
    //上次签到的时间戳
    private long mLast_sign_time;
    //可补签的次数
    private int mSign_again_cnt;
    //已领取的签到宝箱
    private List<int> mChest_days;
    //补签获取的物品
    private int mItemType;
    private int mItemId;
    private int mItemNum;
    /// <summary>
    /// Filled only by OnRequestSignIn from its reply, then copied into the local player's Credit.
    /// </summary>
    private int mCredits;

    //开服日期
    private System.DateTime mOpenData;
    /// <summary>
    /// Cache flag for OpenData. Dispose resets it so the next read recomputes the date.
    /// </summary>
    private bool mIsGetOpenData;

    //签到宝箱
    private List<BoxData> mChests;

    /// <summary>
    /// Makes a second Dispose call return at once.
    /// </summary>
    private bool mbDisposed;

    /// <summary>
    /// All three Request methods check this flag and stop early while it is set. The public setter
    /// lets outside code clear a stuck busy state.
    /// </summary>
    public bool IsRequesting
    {
        get { return mbRequesting; }
        set { mbRequesting = value; }
    }

    /// <summary>
    /// Replaced with three BoxData entries, one per chest, on each successful info load when the
    /// reward table for the month exists.
    /// </summary>
    public List<BoxData> Chest
    {
        get { return mChests; }
        set { mChests = value; }
    }

    /// <summary>
    /// Computed once and then cached. The register time in seconds becomes ticks,
    /// TimeSync.TIME_ZERO is added as a tick offset, the time of day is dropped, and 14 days are
    /// added. For example, a shifted time of day 3, 15:30 becomes day 17 at 00:00.
    /// </summary>
    public System.DateTime OpenData
    {
        get
        {
            if (!mIsGetOpenData)
            {
                mIsGetOpenData = true;

                System.DateTime openData = new System.DateTime(GameMgr.Instance.LocalPlayerInfo.PlayerRegisterTime * System.TimeSpan.TicksPerSecond);
                openData = new System.DateTime(openData.Ticks + TimeSync.TIME_ZERO.Ticks);

                System.DateTime openDataTmp = new System.DateTime(openData.Year, openData.Month, openData.Day);
                mOpenData = openDataTmp.AddDays(14);
            }

            return mOpenData;
        }
    }

    /// <summary>
    /// The backing list is static, so every SignInMgr instance shares it. This getter creates an
    /// empty list on first use, while the info reply always swaps in a new list.
    /// </summary>
    public List<SignInItem> SignInList
    {
        get
        {
            if (mSignInList == null)
            {
                mSignInList = new List<SignInItem>();
            }
            return mSignInList;
        }
    }

    /// <summary>
    /// Searches linearly for the entry whose table Cnt equals day and returns null if none matches.
    /// It reads the static field directly, so an info load, or a SignInList read, must come before
    /// the first call.
    /// </summary>
    public SignInItem GetSignIn(int day)
    {
        for (int i = 0; i < mSignInList.Count; i++)
        {
            if (mSignInList[i].Cnt == day)
            {
                return mSignInList[i];
            }
        }

        return null;
    }

    public List<int> Sign_days
    {
        get { return mSign_days; }
    }

    public List<int> Sign_again_days
    {
        get { return mSign_again_days; }
    }

    public List<int> Chest_days
    {
        get { return mChest_days; }
    }

    public long Time
    {
        get { return mLast_sign_time; }
    }

    public bool TodaySigned
    {
        get { return mTodaySigned; }
    }

    public int GetInfoMonth
    {
        get { return mGetInfoMonth; }
    }

    public int Sign_again_cnt
    {
        get { return mSign_again_cnt; }
    }

    public int ItemType
    {
        get { return mItemType; }
    }

    public int ItemId
    {
        get { return mItemId; }
    }

    public int ItemNum
    {
        get { return mItemNum; }
    }

    public int Credits
    {
        get { return mCredits; }
    }

    /// <summary>
    /// Disposes and nulls every day entry and chest, then clears and nulls the lists. Since the day
    /// list is static, this also empties it for any other instance.
    /// </summary>
    public void Dispose()
    {
        if (mbDisposed)
        {
            return;
        }

        if (mSignInList != null)
        {
            for (int i = 0; i < mSignInList.Count; i++)
            {
                if (mSignInList[i] != null)
                {
                    mSignInList[i].Dispose();
                    mSignInList[i] = null;
                }
            }
            mSignInList.Clear();
            mSignInList = null;
        }

        if (mSign_days != null)
        {
            mSign_days.Clear();
            mSign_days = null;
        }

        if (mSign_again_days != null)
        {
            mSign_again_days.Clear();
            mSign_again_days = null;
        }

        if (mChest_days != null)
        {
            mChest_days.Clear();
            mChest_days = null;
        }

        if (mChests != null)
        {
            for (int i = 0; i < mChests.Count; i++)
            {
                if (mChests[i] != null)
                {
                    mChests[i].Dispose();
                    mChests[i] = null;
                }
            }
            mChests.Clear();
            mChests = null;
        }

        mIsGetOpenData = false;
        mbDisposed = true;
    }

    /// <summary>
    /// Works from the number of signed days, not the exact day numbers. With 5 signed days: days 1
    /// to 5 become Signed, or CanSignAgain when the entry has a nonzero DoubleNumber, the player's
    /// VIP level reaches its Vip, and the day is not in the Sign_again list. Day 6 becomes CanSign
    /// if today is unsigned and CanNotSign if today is signed. Day 7 and later become CanNotSign.
    /// </summary>
    private void SetSignItemState(SignInItem item, int days)
    {
        int signCnt = mSign_days.Count;

        if (days <= signCnt)
        {
            if (item.DoubleNumber != 0 && item.Vip <= GameMgr.Instance.LocalPlayerInfo.VIPLv && !mSign_again_days.Contains(days))
            {
                item.State = SignInMgr.State_CanSignAgain;
            }
            else
            {
                item.State = SignInMgr.State_Signed;
            }
        }
        else if (days - 1 > signCnt || (mTodaySigned && days - 1 == signCnt))
        {
            item.State = SignInMgr.State_CanNotSign;
        }
        else if (!mTodaySigned && days - 1 == signCnt)
        {
            item.State = SignInMgr.State_CanSign;
        }
    }

    /// <summary>
    /// Turns each Signed entry into CanSignAgain when its DoubleNumber is nonzero and the VIP level
    /// qualifies. Unlike SetSignItemState, it does not consult the Sign_again days. A null list is
    /// skipped by the loop condition.
    /// </summary>
    public void ReSetSignedState()
    {
        for (int i = 0; mSignInList != null && i < mSignInList.Count; i++)
        {
            SignInItem item = mSignInList[i];
            if (item.State == State_Signed)
            {
                if (item.DoubleNumber != 0 && item.Vip <= GameMgr.Instance.LocalPlayerInfo.VIPLv)
                {
                    item.State = SignInMgr.State_CanSignAgain;
                }
            }
        }
    }

    /// <summary>
    /// Silently ignored while any request is pending. The 1 passed in the arguments is sent to
    /// every activity call in this class.
    /// </summary>
    public void RequestSignInInfo()
    {
        if (mbRequesting)
        {
            return;
        }
        mbRequesting = true;
        GameMgr.Instance.rpc.Call("activity_load", new object[] { 1 },
        (response => OnRequestSignInInfo(response)));
    }

    /// <summary>
    /// The lists are recreated before the error code is checked, so a failed load leaves them
    /// empty, while the previous chests stay in place. On success, the reply's second element
    /// holds, in order: signed days, Sign_again days, last sign timestamp, claimed chest days, and
    /// the Sign_again count.
    /// </summary>
    private void OnRequestSignInInfo(JSONObject response)
    {
        mbRequesting = false;
        mGetInfoMonth = TimeSync.LocalDateTime.Month;
        int daysOfMonth = System.DateTime.DaysInMonth(TimeSync.LocalDateTime.Year, TimeSync.LocalDateTime.Month);

        mSignInList = new List<SignInItem>();
        mSign_days = new List<int>();
        mSign_again_days = new List<int>();
        mChest_days = new List<int>();

        int errorCode = (int)response[0].n;
        if (errorCode == 0)
        {
            int month = TimeSync.LocalDateTime.Month;
            // These day numbers are used as keys into the month's sign reward data to get one
            // chest item id each.
            int[] boxCnt = { 7, 15, 25 };
            mChests = new List<BoxData>();

            ActivitySignRewardTable actData = DataTableMgr.Instance.GetActivitySignRewardTable(month);
            if (actData != null && actData.ActivitySignData != null)
            {
                for (int i = 0; i < 3; i++)
                {
                    int itemID = actData.ActivitySignData[boxCnt[i]];
                    BoxData item = new BoxData(itemID);
                    mChests.Add(item);
                }
            }

            JSONObject box = response[1];
            mSign_days.Clear();
            for (int i = 0; i < box[0].Count; i++)
            {
                mSign_days.Add(int.Parse(box[0][i].n.ToString()));
            }

            for (int i = 0; i < box[1].Count; i++)
            {
                mSign_again_days.Add(int.Parse(box[1][i].n.ToString()));
            }
            mLast_sign_time = box[2].n;

            // Today counts as signed only when the last sign time, converted to local time, falls
            // on today's calendar date, so a sign made yesterday leaves today signable.
            System.DateTime signInTime = TimeSync.ToLocalTime(DateTimeUtil.fromUTP(mLast_sign_time));

            if (signInTime.Year == TimeSync.LocalDateTime.Year &&
                signInTime.Month == TimeSync.LocalDateTime.Month &&
                signInTime.Day == TimeSync.LocalDateTime.Day)
            {
                mTodaySigned = true;
            }
            else
            {
                mTodaySigned = false;
            }

            // Raised before the chest states, Sign_again count and day entries are filled in
            // below, so handlers reading those members still see the state from before this reply.
            EventMgr.Instance.DispatchEvent(new CoreEvent((int)GameEvent.UI_SIGN_INFO_REFRESH, 0));

            // Any claimed chest day other than 7 or 15 marks the third chest; states are set only
            // when mChests holds three entries.
            for (int i = 0; i < box[3].Count; i++)
            {
                mChest_days.Add(int.Parse(box[3][i].n.ToString()));

                if (mChests.Count < 3)
                {
                    continue;
                }
                if (box[3][i].n == 7)
                {
                    mChests[0].State = SignInBoxState.Received;
                }
                else if (box[3][i].n == 15)
                {
                    mChests[1].State = SignInBoxState.Received;
                }
                else
                {
                    mChests[2].State = SignInBoxState.Received;
                }
            }

            mSign_again_cnt = (int)box[4].n;

            mbItemListGot = true;

            // Builds one entry for each day of the current month. Days 1 to 28, 29, 30 or 31 map
            // to list indexes 0 to length minus 1, which the later replies rely on.
            for (int i = 0; i < daysOfMonth; i++)
            {
                int days = i + 1;
                SignInItem item = new SignInItem(TimeSync.LocalDateTime.Month, days);
                SetSignItemState(item, days);
                mSignInList.Add(item);
            }
        }

        // Raised after every reply, carrying the error code, so the UI can finish loading even on
        // failure.
        EventMgr.Instance.DispatchEvent(new CoreEvent((int)GameEvent.UI_LOAD_SIGN_INFO, errorCode));
    }

    /// <summary>
    /// Unlike the other requests, a call made while busy still raises UI_REQUEST_SIGNIN, with code
    /// 0, the same code a successful reply reports.
    /// </summary>
    public void RequestSignIn(int day)
    {
        if (mbRequesting)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent((int)GameEvent.UI_REQUEST_SIGNIN, 0));
            return;
        }
        mbRequesting = true;
        //活动签到
        ProtocolProxy.Request<ProtoSignIn>("activity_use", new object[] { 1, day }, new ResponseCallBack<ProtoSignIn>(OnProtoSignIn), false);
    }




    /// <summary>
    /// Needs a prior successful info load: it clears the existing sign lists and updates the
    /// existing day entries in place rather than creating them.
    /// </summary>
    private void OnProtoSignIn(ProtoSignIn response)
    {
        mbRequesting = false;

        if (response.Result == 0)
        {
            LocalPlayerInfoData localPlayerInfo = GameMgr.Instance.LocalPlayerInfo;
            
            // The reward items are processed before the sign lists and the player's credit are
            // replaced below.
            RewardProcess.ProcessReward(RewardFrom.Unknown, response.items, true);
            
            mChest_days = new List<int>();

            JSONObject box = response.signInfo;
            mSign_days.Clear();
            mSign_again_days.Clear();
            for (int i = 0; i < box[0].Count; i++)
            {
                mSign_days.Add(int.Parse(box[0][i].n.ToString()));
            }

            for (int i = 0; i < box[1].Count; i++)
            {
                mSign_again_days.Add(int.Parse(box[1][i].n.ToString()));
            }
            mLast_sign_time = box[2].n;

            System.DateTime signInTime = TimeSync.ToLocalTime(DateTimeUtil.fromUTP(mLast_sign_time));

            if (signInTime.Year == TimeSync.LocalDateTime.Year &&
                signInTime.Month == TimeSync.LocalDateTime.Month &&
                signInTime.Day == TimeSync.LocalDateTime.Day)
            {
                mTodaySigned = true;
                EventMgr.Instance.DispatchEvent(new CoreEvent((int)GameEvent.UI_MAIN_HAS_SIGN, 0));
            }
            else
            {
                mTodaySigned = false;
            }

            for (int i = 0; i < box[3].Count; i++)
            {
                mChest_days.Add(int.Parse(box[3][i].n.ToString()));
            }

            mSign_again_cnt = (int)box[4].n;

            localPlayerInfo.Credit = response.credit;

            // Index i holds day i + 1, as built by the info load, so recomputing in place keeps
            // each entry paired with its day.
            for (int i = 0; i < mSignInList.Count; i++)
            {
                int days = i + 1;
                SignInItem item = mSignInList[i];
                SetSignItemState(item, days);
            }
        }

        EventMgr.Instance.DispatchEvent(new CoreEvent((int)GameEvent.UI_REQUEST_SIGNIN, response.Result));
    }



    /// <summary>
    /// The reply's second element holds the reward triple of type, id and count, then the new
    /// credit total, then the same sign-info block that the info load reads.
    /// </summary>
    private void OnRequestSignIn(JSONObject response)
    {
        mbRequesting = false;

        int errorCode = (int)response[0].n;
        if (errorCode == 0)
        {
            LocalPlayerInfoData localPlayerInfo = GameMgr.Instance.LocalPlayerInfo;
            
            JSONObject item = response[1];
            mCredits = (int)item[1].n;
            mChest_days = new List<int>();

            JSONObject box = item[2];
            mSign_days.Clear();
            mSign_again_days.Clear();
            for (int i = 0; i < box[0].Count; i++)
            {
                mSign_days.Add(int.Parse(box[0][i].n.ToString()));
            }

            for (int i = 0; i < box[1].Count; i++)
            {
                mSign_again_days.Add(int.Parse(box[1][i].n.ToString()));
            }
            mLast_sign_time = box[2].n;

            System.DateTime signInTime = TimeSync.ToLocalTime(DateTimeUtil.fromUTP(mLast_sign_time));

            if (signInTime.Year == TimeSync.LocalDateTime.Year &&
                signInTime.Month == TimeSync.LocalDateTime.Month &&
                signInTime.Day == TimeSync.LocalDateTime.Day)
            {
                mTodaySigned = true;
                EventMgr.Instance.DispatchEvent(new CoreEvent((int)GameEvent.UI_MAIN_HAS_SIGN, 0));
            }
            else
            {
                mTodaySigned = false;
            }

            for (int i = 0; i < box[3].Count; i++)
            {
                mChest_days.Add(int.Parse(box[3][i].n.ToString()));
            }

            mSign_again_cnt = (int)box[4].n;

            List<VirtualItem> items = new List<VirtualItem>();

            mItemType = (int)item[0][0].n;
            mItemId = (int)item[0][1].n;
            mItemNum = (int)item[0][2].n;
            VirtualItem vi = VirtualItem.Creator(mItemId, mItemType, mItemNum);

            // The popup item shows the change rather than the new total. For example, a reply
            // count of 1500 gold with 1000 gold held gives 500. This must run before ReceiveReward
            // and before Credit is overwritten below, because the difference uses the holdings
            // from before the reward.
            VirtualItem ia = VirtualItem.Creator(mItemId);
            if (mItemType == (int)EItemType.BASE)
            {
                switch (mItemId)
                {
                    case (int)EItemID.DIAMOND:
                        ia.Count = vi.Count - localPlayerInfo.Credit;
                        break;
                    case (int)EItemID.GOLD:
                        ia.Count = vi.Count - localPlayerInfo.Gold;
                        break;
                    case (int)EItemID.STAMINA:
                        ia.Count = vi.Count - localPlayerInfo.CurrentStamina;
                        break;
                    case (int)EItemID.LEAGUE_EXP:
                        ia.Count = vi.Count - localPlayerInfo.CurrentExp;
                        break;
                    case (int)EItemID.SHIPFAME:
                        ia.Count = vi.Count - localPlayerInfo.ShipFame;
                        break;
                    case (int)EItemID.PRESTIGE:
                        ia.Count = vi.Count - localPlayerInfo.AlliCoin;
                        break;
                    case (int)EItemID.MEDAL_OF_HONOUR:
                        ia.Count = vi.Count - localPlayerInfo.ArenaCoin;
                        break;
                    default:
                        // For an unmatched base id, the popup item keeps whatever count Creator
                        // gave it.
                        Log.e("未识别的货币类型！ ID：" + vi.ID);
                        break;
                }
            }
            else if (mItemType == (int)EItemType.FELLOW)
            {
                // Fellow rewards are shown as the full reply item, with no difference taken.
                ia = vi;
            }
            else
            {
                // Other item types subtract the quantity already in the inventory from the reply
                // count.
                ia.Count = mItemNum - GameMgr.Instance.LocalPlayerInfo.Inventory.GetItemQuantity(mItemId);
            }
            items.Add(ia);
            UIUtility.ReceiveReward(vi);
            UIManager.Instance.MessagePopupGet(items);
            items.Clear();
            items = null;

            localPlayerInfo.Credit = mCredits;

            // Refreshes every day entry in place against the new signed count and today flag.
            for (int i = 0; i < mSignInList.Count; i++)
            {
                int days = i + 1;
                SignInItem day = mSignInList[i];
                SetSignItemState(day, days);
            }
        }

        EventMgr.Instance.DispatchEvent(new CoreEvent((int)GameEvent.UI_REQUEST_SIGNIN, errorCode));
    }

    public void RequestSignInPrize(int day)
    {
        if (mbRequesting)
        {
            return;
        }
        mbRequesting = true;
        // Sent with DesCall, where the other requests use Call or ProtocolProxy.
        GameMgr.Instance.rpc.DesCall("activity_receive", new object[] { 1, day }, OnRequestSignInPrize);
    }

    private void OnRequestSignInPrize(JSONObject response)
    {
        mbRequesting = false;

        int errorCode = (int)response[0].n;
        if (errorCode == 0)
        {
            VirtualItem entity = null;

            JSONObject items = response[1];
            // Each entry is a triple of type, id and quantity. Base items go through
            // ReceiveReward, other non-fellow types are written to the inventory with SetItem, and
            // fellows go through the branch below.
            for (int i = 0; i < items.Count; i++)
            {
                int type = (int)items[i][0].n;
                int id = (int)items[i][1].n;
                int quantity = (int)items[i][2].n;

                VirtualItem vi = VirtualItem.Creator(id, type, quantity);
                if (type == (int)EItemType.BASE)
                {
                    UIUtility.ReceiveReward(vi);
                }

                switch (type)
                {
                    case (int)EItemType.BASE:
                        break;
                    case (int)EItemType.FELLOW:
                        break;
                    default:
                        GameMgr.Instance.LocalPlayerInfo.Inventory.SetItem(id, type, quantity);
                        break;
                }

                if (type == (int)EItemType.FELLOW)
                {
                    // 已有此将，替换成将魂
                    if (GameMgr.Instance.LocalPlayerInfo.FellowInventory.ContainsID(id))
                    {
                        // An owned fellow is turned into the item whose id is the fellow id plus
                        // 10000, with the count taken from GetHeroCombineStoneNum, and that item
                        // is added to the inventory.
                        int stoneNum = DataTableMgr.Instance.GetHeroCombineStoneNum(id);
                        entity = VirtualItem.Creator(10000 + id);
                        entity.Count = stoneNum;
                        GameMgr.Instance.LocalPlayerInfo.Inventory.AddItem(entity);
                    }
                    else
                    {
                        entity = VirtualItem.Creator(id);

                        PlayerActor playerActor = PlayerActor.CreatePlayerActor(id);
                        playerActor.Level = 1;
                        playerActor.Exp = 0;
                        RoleTable roleTable = DataTableMgr.Instance.GetRoleTable(id);
                        if (roleTable != null)
                        {
                            playerActor.Star = roleTable.Star;
                        }
                        playerActor.Quality = entity.Quality;
                        playerActor.AdvanceSkill.Level = 1;
                        playerActor.AutoSkill03.Level = 0;
                        playerActor.AutoSkill04.Level = 0;
                        playerActor.UltraSkill.Level = 1;

                        // A fellow not yet owned is added to FellowInventory by its id.
                        GameMgr.Instance.LocalPlayerInfo.FellowInventory.AddFellow(id);
                    }
                }
            }
            // Raised once after all entries are applied, not once per item, and only on success.
            EventMgr.Instance.DispatchEvent(new CoreEvent((int)GameEvent.UI_INVENTORY_LIST_CHANGED, 0));
        }

        // Raised for every reply, carrying the error code.
        EventMgr.Instance.DispatchEvent(new CoreEvent((int)GameEvent.UI_REQUEST_SIGNIN_PRIZE, errorCode));
    }
}

public class SignInItem
{
    private int mCnt;
    private int mDoubleNumbe;
    private int mVip;
    private VirtualItem mItem;
    private int mState;

    public SignInItem()
    {
    }

    /// <summary>
    /// If the month has no table, or the table has no data for this day, every field keeps its
    /// default: Cnt is 0 and Item is null. GetSignIn then cannot find the entry by day.
    /// </summary>
    public SignInItem(int month, int day)
    {
        ActivitySignTable activityTable = DataTableMgr.Instance.GetActivitySignTable(month);
        ActivitySignTable.ActivitySignData activitySignData;
        if (activityTable != null && activityTable.ActivityData.TryGetValue(day, out activitySignData))
        {
            mCnt = activitySignData.Cnt;
            mDoubleNumbe = activitySignData.DoubleNum;
            mVip = activitySignData.Vip;
            // Only Reward[1] and Reward[2] are read: the first is passed to Creator as the id, and
            // the second becomes the count.
            mItem = VirtualItem.Creator(activitySignData.Reward[1]);
            mItem.Count = activitySignData.Reward[2];
        }
    }

    public VirtualItem Item
    {
        get { return mItem; }
    }

    public int Cnt
    {
        get { return mCnt; }
    }

    public int State
    {
        get { return mState; }
        set { mState = value; }
    }

    public int DoubleNumber
    {
        get { return mDoubleNumbe; }
    }

    public int Vip
    {
        get { return mVip; }
    }

    /// <summary>
    /// Leaves Item null afterwards, so later reads of Item return null.
    /// </summary>
    public void Dispose()
    {
        if (mItem != null)
        {
            mItem.Dispose();
        }
        mItem = null;
    }
}
