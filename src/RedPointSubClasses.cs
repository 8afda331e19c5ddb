/*
 * Builds the red-point (notification badge) rules for partners, the seven-day and third-week
 * events, ships, the gem shop, sign-in, tasks, badges, the team and gems, one BaseRedPoint
 * subclass per rule. Each class has a static Creator that binds it to a fixed ERedPointIDs value.
 * Most classes also list their child IDs in mChildID during Initialize. Each CheckRedPointStatus
 * runs the base check, sets mResStateRef to 0 and then counts reasons to show the badge for the
 * host key in mRedHostID, mRedHostID2 or mLongRedHostID. Leaf rules read player state from
 * GameMgr.Instance.LocalPlayerInfo, TaskMgr, BadgeManager or UIManager. Parent rules such as the
 * seven-day, task, team, ship item and gem points instead ask
 * RedPointMgr.Instance.CheckRedPointStatus about their child IDs with a host key, so evaluation
 * runs from a parent down to its leaves.
 */
using System.Collections.Generic;
using System;

/// <summary>
/// 搭档能否解锁
/// </summary>
public class RelationCanActiveRedPoint : BaseRedPoint
{
    public RelationCanActiveRedPoint(int id)
        : base(id)
    {

    }

    public static BaseRedPoint Creator()
    {
        // The instance is built with the fixed ID for this rule and returned as BaseRedPoint, so
        // every Creator in this file has the same parameterless signature.
        RelationCanActiveRedPoint logic = new RelationCanActiveRedPoint(ERedPointIDs.EID_RELATION_CAN_ACTIVE);
        return logic;
    }


    public override void Initialize()
    {
        base.Initialize();
        // An empty child array marks a leaf: the count comes only from the checks in
        // CheckRedPointStatus below.
        mChildID = new int[0];
    }

    protected override void RegisterEventListner()
    {
        base.RegisterEventListner();

    }

    public override void InitRedPointStatus()
    {
        base.InitRedPointStatus();
    }

    public override void CheckRedPointStatus()
    {
        base.CheckRedPointStatus();

        // The count is reset before any early return, so a count from an earlier check never
        // survives a later check that ends early.
        mResStateRef = 0;
        // 额外多一个判断， 因为2级搭档ID与道具ID是相同的，但是3级没有对应的搭档ID
        VirtualItem item = VirtualItem.Creator(mRedHostID2);
        if (item != null && item.Type != (int)item_module.EItemType.ITEM_TYPE_SPECIAL_GIFT)
        {
            return;
        }

        // mRedHostID is the fellow ID. If the player does not own that fellow, no relation is
        // scanned and the count stays 0.
        PlayerActor fel = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFellow(mRedHostID);

        if (fel != null)
        {
            List<RelationItem> relations = fel.FellowRelation.CurRelationItems;
            // The loop stops at the first matching relation, so this point's count is only ever 0
            // or 1.
            for (int i = 0; i < relations.Count; i++)
            {
                // 开启 未激活 可激活
                if (relations[i].RelationItemID == mRedHostID2 && !relations[i].IsActivated && relations[i].IsCanActivated)
                {
                    mResStateRef++;
                    break;
                }
            }
        }
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}

/// <summary>
/// 七日狂欢 底板的红点
/// </summary>
public class SevenDayDayRedPoint : BaseRedPoint
{
    public SevenDayDayRedPoint(int id)
        : base(id)
    {

    }

    public static BaseRedPoint Creator()
    {
        SevenDayDayRedPoint logic = new SevenDayDayRedPoint(ERedPointIDs.ERD_SEVEN_DAY_DAY);
        return logic;
    }

    public override void Initialize()
    {
        base.Initialize();
        // These are the same three child IDs that CheckRedPointStatus queries below, each with
        // this point's day number as the host key.
        mChildID = new int[3] { ERedPointIDs.ERD_SEVEN_DAY_TASK,
        ERedPointIDs.ERD_SEVEN_DAY_WELFARE,ERedPointIDs.ERD_SEVEN_DAY_HALF_PRICE};
    }

    protected override void RegisterEventListner()
    {
        base.RegisterEventListner();

    }

    public override void InitRedPointStatus()
    {
        base.InitRedPointStatus();
    }

    public override void CheckRedPointStatus()
    {
        base.CheckRedPointStatus();

        mResStateRef = 0;

        // mRedHostID is a day number, compared with the number of opened days. For example, with
        // OpenDay 3, the points for days 4 to 7 return 0 here.
        int dayIndex = GameMgr.Instance.LocalPlayerInfo.SevenDaysData.OpenDay;

        if (mRedHostID > dayIndex)
        {
            return;
        }

        //页面是否刷新 --  新的一天开始
        if (GameMgr.Instance.LocalPlayerInfo.IsChangeSevenDayTaskState && !UIManager.Instance.FindPage(UIPageIDs.PAGE_ID_SEVEN_DAYS_ACTIVITY))
        {
            // The day-change flag forces a count of exactly 1 without asking the children, but
            // only while the seven-day activity page is not found by UIManager. An open page
            // suppresses this rule.
            mResStateRef = 1;
            return;
        }


        // Only days 1 to 7 are checked. The three children are tried in the order welfare, task,
        // half price, and the first one that reports ends the method, so the count is at most 1.
        if (mRedHostID > 0 && mRedHostID < 8)
        {
            if (RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_SEVEN_DAY_WELFARE, mRedHostID))
            {
                mResStateRef++;
                return;
            }
            if (RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_SEVEN_DAY_TASK, mRedHostID))
            {
                mResStateRef++;
                return;
            }
            if (RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_SEVEN_DAY_HALF_PRICE, mRedHostID))
            {
                mResStateRef++;
                return;
            }

        }

    }

    public override void Dispose()
    {
        base.Dispose();
    }
}

/// <summary>
/// 七日狂欢 领取半价的红点
/// </summary>
public class SevenDayHalfPriceRedPoint : BaseRedPoint
{
    public SevenDayHalfPriceRedPoint(int id)
        : base(id)
    {

    }

    public static BaseRedPoint Creator()
    {
        SevenDayHalfPriceRedPoint logic = new SevenDayHalfPriceRedPoint(ERedPointIDs.ERD_SEVEN_DAY_HALF_PRICE);
        return logic;
    }

    public override void Initialize()
    {
        base.Initialize();
        // Leaf rule: whether the half-price offer for one day is still open to buy.
        mChildID = new int[0];
    }

    protected override void RegisterEventListner()
    {
        base.RegisterEventListner();

    }

    public override void InitRedPointStatus()
    {
        base.InitRedPointStatus();
    }

    public override void CheckRedPointStatus()
    {
        base.CheckRedPointStatus();

        mResStateRef = 0;

        int dayIndex = GameMgr.Instance.LocalPlayerInfo.SevenDaysData.OpenDay;

        // Days the event has not opened yet never show this point.
        if (mRedHostID > dayIndex)
        {
            return;
        }

        // The range test runs before indexing, so mRedHostID - 1 stays in 0..6. For example, day 1
        // reads SevenDayInfos[0] and day 7 reads SevenDayInfos[6].
        if (mRedHostID > 0 && mRedHostID < 8)
        {
            SevenDaysItem sevenDayItem =
                GameMgr.Instance.LocalPlayerInfo.SevenDaysData.SevenDayInfos[mRedHostID - 1];

            if (sevenDayItem != null)
            {
                // The count is 1 while the day's half-price purchases are not all bought, and 0
                // once IsBuyAllHalfPrice is true or the day entry is null.
                if (!sevenDayItem.IsBuyAllHalfPrice)
                {
                    mResStateRef++;
                    return;
                }
            }
        }
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}

/// <summary>
/// 七日狂欢 父类的红点
/// </summary>
public class SevenDayRedPoint : BaseRedPoint
{
    public SevenDayRedPoint(int id)
        : base(id)
    {

    }

    public static BaseRedPoint Creator()
    {
        SevenDayRedPoint logic = new SevenDayRedPoint(ERedPointIDs.ERD_SEVEN_DAY);
        return logic;
    }

    public override void Initialize()
    {
        base.Initialize();
        // The only child is the per-day point, which is queried once for each opened day.
        mChildID = new int[1] { ERedPointIDs.ERD_SEVEN_DAY_DAY };
    }

    protected override void RegisterEventListner()
    {
        base.RegisterEventListner();

    }

    public override void InitRedPointStatus()
    {
        base.InitRedPointStatus();
    }

    public override void CheckRedPointStatus()
    {
        base.CheckRedPointStatus();

        mResStateRef = 0;

        // i holds OpenDay and j runs from 0, so days 1 through OpenDay are queried. Unlike the day
        // point, every day that reports adds 1. For example, OpenDay 3 with days 1 and 3 pending
        // gives 2. With OpenDay 0 or less the loop does not run and the count is 0.
        for (int i = GameMgr.Instance.LocalPlayerInfo.SevenDaysData.OpenDay, j = 0; j < i; ++j)
        {
            if (RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_SEVEN_DAY_DAY, j + 1))
            {
                mResStateRef++;
            }
        }
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}

/// <summary>
/// 七日狂欢 任务的红点
/// </summary>
public class SevenDayTaskRedPoint : BaseRedPoint
{
    public SevenDayTaskRedPoint(int id)
        : base(id)
    {

    }

    public static BaseRedPoint Creator()
    {
        SevenDayTaskRedPoint logic = new SevenDayTaskRedPoint(ERedPointIDs.ERD_SEVEN_DAY_TASK);
        return logic;
    }

    public override void Initialize()
    {
        base.Initialize();
        // Leaf rule: counts the finished but unclaimed targets of one day.
        mChildID = new int[0];
    }

    protected override void RegisterEventListner()
    {
        base.RegisterEventListner();

    }

    public override void InitRedPointStatus()
    {
        base.InitRedPointStatus();
    }

    public override void CheckRedPointStatus()
    {
        base.CheckRedPointStatus();

        mResStateRef = 0;

        int dayIndex = GameMgr.Instance.LocalPlayerInfo.SevenDaysData.OpenDay;

        // Days not yet opened return 0 before any data is read.
        if (mRedHostID > dayIndex)
        {
            return;
        }

        // Rejecting hosts outside 1 to 7 here keeps the SevenDayInfos index below in range.
        if (mRedHostID > 7 || mRedHostID <= 0)
        {
            return;
        }

        SevenDaysItem sevenDayItem = GameMgr.Instance.LocalPlayerInfo.SevenDaysData.SevenDayInfos[mRedHostID - 1];

        if (sevenDayItem == null)
        {
            return;
        }

        List<TaskItem> taskList = sevenDayItem.TodayTarget;

        // A day with no target list or an empty one shows nothing.
        if (taskList == null || taskList.Count == 0)
        {
            return;
        }

        // There is no early exit, so each done task whose reward is not yet taken adds 1. For
        // example, 5 targets with 2 done and unclaimed give a count of 2.
        for (int i = 0; i < taskList.Count; ++i)
        {
            if (taskList[i].IsDone && !taskList[i].IsGetReward)
            {
                mResStateRef++;
            }
        }

    }

    public override void Dispose()
    {
        base.Dispose();
    }
}

/// <summary>
/// 七日狂欢 领取福利的红点
/// </summary>
public class SevenDayWelfareRedPoint : BaseRedPoint
{
    public SevenDayWelfareRedPoint(int id)
        : base(id)
    {

    }

    public static BaseRedPoint Creator()
    {
        SevenDayWelfareRedPoint logic = new SevenDayWelfareRedPoint(ERedPointIDs.ERD_SEVEN_DAY_WELFARE);
        return logic;
    }

    public override void Initialize()
    {
        base.Initialize();
        // Leaf rule: whether one day's welfare reward is still unclaimed.
        mChildID = new int[0];
    }

    protected override void RegisterEventListner()
    {
        base.RegisterEventListner();

    }

    public override void InitRedPointStatus()
    {
        base.InitRedPointStatus();
    }

    public override void CheckRedPointStatus()
    {
        base.CheckRedPointStatus();

        mResStateRef = 0;

        int dayIndex = GameMgr.Instance.LocalPlayerInfo.SevenDaysData.OpenDay;

        // Same gate on opened days as the other seven-day leaves.
        if (mRedHostID > dayIndex)
        {
            return;
        }

        // Day numbers 1 to 7 map to SevenDayInfos indexes 0 to 6. A null day entry leaves the
        // count at 0.
        if (mRedHostID > 0 && mRedHostID < 8)
        {
            SevenDaysItem sevenDayItem =
                GameMgr.Instance.LocalPlayerInfo.SevenDaysData.SevenDayInfos[mRedHostID - 1];

            if (sevenDayItem != null)
            {
                // The count becomes 1 while IsGetWelfare is false for that day.
                if (!sevenDayItem.IsGetWelfare)
                {
                    mResStateRef++;
                    return;
                }
            }
        }
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}


/// <summary>
/// 船长飞船日志红点
/// </summary>
public class ShipAdventureLogRedPoint : BaseRedPoint
{
    public ShipAdventureLogRedPoint(int id)
        : base(id)
    {

    }

    public static BaseRedPoint Creator()
    {
        ShipAdventureLogRedPoint logic = new ShipAdventureLogRedPoint(ERedPointIDs.ERD_SHIP_ADVENTURE_LOG);
        return logic;
    }

    public override void Initialize()
    {
        base.Initialize();
        // Leaf rule with no host-specific lookup: it reads the ship trade data of the local player
        // only.
        mChildID = new int[0];
    }

    protected override void RegisterEventListner()
    {
        base.RegisterEventListner();

    }

    public override void InitRedPointStatus()
    {
        base.InitRedPointStatus();
    }

    public override void CheckRedPointStatus()
    {
        base.CheckRedPointStatus();

        mResStateRef = 0;

        ShipTradeData tradingData = GameMgr.Instance.LocalPlayerInfo.Ship.ShipTrade;

        // Any positive ShowRedPointIndex gives a count of 1. Zero or a negative value gives 0.
        if (tradingData.ShowRedPointIndex > 0)
        {
            mResStateRef++;
        }
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}

/// <summary>
/// 船长飞船项红点
/// </summary>
public class ShipItemRedPoint : BaseRedPoint
{
    public ShipItemRedPoint(int id)
        : base(id)
    {

    }

    public static BaseRedPoint Creator()
    {
        ShipItemRedPoint logic = new ShipItemRedPoint(ERedPointIDs.ERD_SHIP_ITEM);
        return logic;
    }

    public override void Initialize()
    {
        base.Initialize();
        // Both children are queried below with this point's ship ID.
        mChildID = new int[2] { ERedPointIDs.ERD_SHIP_LEVEL_UP,
        ERedPointIDs.ERD_SHIP_PART_STRENGTH};
    }

    protected override void RegisterEventListner()
    {
        base.RegisterEventListner();
    }

    public override void InitRedPointStatus()
    {
        base.InitRedPointStatus();
    }

    public override void CheckRedPointStatus()
    {
        base.CheckRedPointStatus();

        // The two checks do not return early, so the count ranges from 0 to 2, one for each child
        // that reports for the same mRedHostID.
        mResStateRef = 0;
        // 船升级
        if (RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_SHIP_LEVEL_UP, mRedHostID))
        {
            mResStateRef++;
        }

        // 船组件强化
        if (RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_SHIP_PART_STRENGTH, mRedHostID))
        {
            mResStateRef++;
        }
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}

/// <summary>
/// 船长飞船项当个船上限升级红点
/// </summary>
public class ShipLevelUpRedPoint : BaseRedPoint
{
    public ShipLevelUpRedPoint(int id)
        : base(id)
    {

    }

    public static BaseRedPoint Creator()
    {
        ShipLevelUpRedPoint logic = new ShipLevelUpRedPoint(ERedPointIDs.ERD_SHIP_LEVEL_UP);
        return logic;
    }

    public override void Initialize()
    {
        base.Initialize();
        // Leaf rule: whether one ship has enough items to level up.
        mChildID = new int[0];
    }

    protected override void RegisterEventListner()
    {
        base.RegisterEventListner();

    }

    public override void InitRedPointStatus()
    {
        base.InitRedPointStatus();
    }

    public override void CheckRedPointStatus()
    {
        base.CheckRedPointStatus();

        mResStateRef = 0;

        LocalPlayerInfoData playerInfo = GameMgr.Instance.LocalPlayerInfo;
        // mRedHostID is treated as a ship ID here. An unknown ship leaves the count at 0.
        ShipItem shipItem = playerInfo.Ship.GetShipItemByShipID(mRedHostID);

        if (shipItem != null)
        {
            // Ships that are not active (IsAction false) never show this point.
            if (!shipItem.IsAction)
            {
                return;
            }

            // Level 5 is treated as the cap here: ships at level 5 or higher return 0.
            if (shipItem.ShipLevel >= 5)
            {
                return;
            }
            InventoryData inventorData = playerInfo.Inventory;
            // The inventory is asked for item ID shipItem.ID + 5000. For example, a ship with ID
            // 12 queries item 5012.
            int itemQuantity = inventorData.GetItemQuantity(shipItem.ID + 5000);

            // The count becomes 1 when the held quantity reaches the number of entries in SoulMax.
            // For example, 3 items held against a SoulMax of 3 entries shows the point.
            if (itemQuantity >= shipItem.SoulMax.Count)
            {
                mResStateRef++;
            }
        }
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}

/// <summary>
/// 船长飞船项组件强化红点
/// </summary>
public class ShipPartStrengthRedPoint : BaseRedPoint
{
    public ShipPartStrengthRedPoint(int id)
        : base(id)
    {

    }

    public static BaseRedPoint Creator()
    {
        ShipPartStrengthRedPoint logic = new ShipPartStrengthRedPoint(ERedPointIDs.ERD_SHIP_PART_STRENGTH);
        return logic;
    }

    public override void Initialize()
    {
        base.Initialize();
        // Leaf rule: counts the parts of one ship that can be strengthened.
        mChildID = new int[0];
    }

    protected override void RegisterEventListner()
    {
        base.RegisterEventListner();

    }

    public override void InitRedPointStatus()
    {
        base.InitRedPointStatus();
    }

    public override void CheckRedPointStatus()
    {
        base.CheckRedPointStatus();

        mResStateRef = 0;

        LocalPlayerInfoData playerInfo = GameMgr.Instance.LocalPlayerInfo;
        // The lookup is by ship ID, as in the level-up rule. A missing or inactive ship gives 0.
        ShipItem shipItem = playerInfo.Ship.GetShipItemByShipID(mRedHostID);

        if (shipItem != null)
        {
            if (!shipItem.IsAction)
            {
                return;
            }

            // Each part adds 1 when ItemEnoughForLevelUp is true and its level is below the ship's
            // PartLevelMax. For example, 4 parts with 2 qualifying give a count of 2.
            for (int i = 0; i < shipItem.ShipParts.Count; i++)
            {
                if (shipItem.ShipParts[i].ItemEnoughForLevelUp() &&
                    shipItem.ShipParts[i].ShipPartLevel < shipItem.PartLevelMax)
                {
                    mResStateRef++;
                }
            }
        }
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}

/// <summary>
/// 船解锁红点
/// </summary>
public class ShipUnlockRedPoint : BaseRedPoint
{
    public ShipUnlockRedPoint(int id)
        : base(id)
    {

    }

    public static BaseRedPoint Creator()
    {
        ShipUnlockRedPoint logic = new ShipUnlockRedPoint(ERedPointIDs.ERD_SHIP_UNLOCK);
        return logic;
    }

    public override void Initialize()
    {
        base.Initialize();
        // Leaf rule: whether a ship can be unlocked.
        mChildID = new int[0];
    }

    protected override void RegisterEventListner()
    {
        base.RegisterEventListner();

    }

    public override void InitRedPointStatus()
    {
        base.InitRedPointStatus();
    }

    public override void CheckRedPointStatus()
    {
        base.CheckRedPointStatus();

        mResStateRef = 0;
        LocalPlayerInfoData playerInfo = GameMgr.Instance.LocalPlayerInfo;
        // Unlike the level-up and part rules, this one looks the ship up by item ID, so its host
        // key is an item ID and not a ship ID.
        ShipItem shipItem = GameMgr.Instance.LocalPlayerInfo.Ship.GetShipItemByItemID(mRedHostID);
        // The count is 1 only when a ship is found for that item ID and it reports CanUnLock.
        if (shipItem != null && shipItem.CanUnLock)
        {
            mResStateRef++;
        }
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
/// <summary>
///商店宝石盲抽界面上面的红点
/// </summary>
public class ShopGemBoxRedPoint : BaseRedPoint
{
    public ShopGemBoxRedPoint(int id)
        : base(id)
    {

    }

    public static BaseRedPoint Creator()
    {
        // This class overrides no Initialize, so mChildID is whatever BaseRedPoint leaves there.
        ShopGemBoxRedPoint logic = new ShopGemBoxRedPoint(ERedPointIDs.ERD_SHOP_GEM_BOX);
        return logic;
    }


    protected override void RegisterEventListner()
    {
        base.RegisterEventListner();
    }

    public override void CheckRedPointStatus()
    {
        base.CheckRedPointStatus();
        mResStateRef = 0;

        // While the gem function is not unlocked according to UIManager, the point stays off
        // whatever the free count is.
        if (!UIManager.Instance.CheckFunction(FunctionID.Gem))
        {
            return;
        }
        // Any positive number of free box draws gives a count of 1.
        if (GameMgr.Instance.LocalPlayerInfo.GemMgr.BoxFreeCnt > 0)
        {
            mResStateRef++;
        }
    }

}

/// <summary>
/// 签到
/// </summary>
public class SignInRedPoint : BaseRedPoint
{
    public SignInRedPoint(int id)
        : base(id)
    {

    }

    public static BaseRedPoint Creator()
    {
        SignInRedPoint logic = new SignInRedPoint(ERedPointIDs.ERD_SIGN_IN);
        return logic;
    }

    public override void Initialize()
    {
        base.Initialize();
        // Leaf rule: sign-in state for the local player.
        mChildID = new int[0];
    }

    protected override void RegisterEventListner()
    {
        base.RegisterEventListner();

    }

    public override void InitRedPointStatus()
    {
        base.InitRedPointStatus();
    }

    public override void CheckRedPointStatus()
    {
        base.CheckRedPointStatus();

        mResStateRef = 0;
        // If the player has not signed in today, the count is set to 1 at once and the list scan
        // is skipped.
        if (!GameMgr.Instance.LocalPlayerInfo.SignIn.TodaySigned)
        {
            mResStateRef++;
            return;
        }

        List<SignInItem> signItems = GameMgr.Instance.LocalPlayerInfo.SignIn.SignInList;
        // Otherwise the count becomes 1 if any sign-in entry has State 4. The scan stops at the
        // first such entry, so the count is at most 1.
        for (int i = 0; i < signItems.Count; ++i)
        {
            if (signItems[i].State == 4)
            {
                mResStateRef++;
                return;
            }
        }
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}

/// <summary>
/// 任务宝箱可领取
/// </summary>
public class TaskBoxRedPoint : BaseRedPoint
{
    public TaskBoxRedPoint(int id)
        : base(id)
    {

    }

    public static BaseRedPoint Creator()
    {
        TaskBoxRedPoint logic = new TaskBoxRedPoint(ERedPointIDs.ERD_TASK_BOX);
        return logic;
    }

    public override void Initialize()
    {
        base.Initialize();
        // Leaf rule: one task box, keyed by the host value.
        mChildID = new int[0];
    }

    protected override void RegisterEventListner()
    {
        base.RegisterEventListner();

    }

    public override void InitRedPointStatus()
    {
        base.InitRedPointStatus();
    }

    public override void CheckRedPointStatus()
    {
        base.CheckRedPointStatus();

        mResStateRef = 0;

        // mRedHostID is used as the key into TaskBoxDic. A key with no box leaves the count at 0.
        Dictionary<int, BoxData> boxList = TaskMgr.Instance.TaskBoxDic;
        BoxData box;
        if (boxList.TryGetValue(mRedHostID, out box))
        {
            // Only a box whose state equals BoxData.BoxCanOpen adds 1.
            if (box.State == BoxData.BoxCanOpen)
            {
                mResStateRef++;
            }
        }
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}

/// <summary>
/// 任务大类
/// </summary>
public class TaskRedPoint : BaseRedPoint
{
    public TaskRedPoint(int id)
        : base(id)
    {

    }

    public static BaseRedPoint Creator()
    {
        TaskRedPoint logic = new TaskRedPoint(ERedPointIDs.ERD_TASK_TOP);
        return logic;
    }

    public override void Initialize()
    {
        base.Initialize();
        // The children are the task-type point and the task-box point, both queried below.
        mChildID = new int[2] { ERedPointIDs.ERD_TASK_TYPE,
        ERedPointIDs.ERD_TASK_BOX};
    }

    protected override void RegisterEventListner()
    {
        base.RegisterEventListner();

    }

    public override void InitRedPointStatus()
    {
        base.InitRedPointStatus();
    }

    public override void CheckRedPointStatus()
    {
        base.CheckRedPointStatus();

        mResStateRef = 0;
        // 页面是否刷新 -  新的一天开始
        if (GameMgr.Instance.LocalPlayerInfo.IsChangeTaskState)
        {
            // The task day-change flag forces a count of exactly 1 and skips all child queries.
            mResStateRef = 1;
            return;
        }

        // Only task types 1 and 2 are queried (i < 3), and each one that reports adds 1.
        for (int i = 1; i < 3; ++i)
        {
            if (RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_TASK_TYPE, i))
            {
                mResStateRef++;
            }
        }

        // Each score in TaskBoxScoreList is the host key for one box query, and it matches the key
        // TaskBoxRedPoint looks up in TaskBoxDic. For example, both types pending plus 3 openable
        // boxes give a count of 5.
        foreach (int mustGetScore in TaskMgr.Instance.TaskBoxScoreList)
        {
            if (RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_TASK_BOX, mustGetScore))
            {
                mResStateRef++;
            }
        }
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}

/// <summary>
/// 任务大类 - SubType
/// </summary>
public class TaskTypeRedPoint : BaseRedPoint
{
    public TaskTypeRedPoint(int id)
        : base(id)
    {

    }

    public static BaseRedPoint Creator()
    {
        TaskTypeRedPoint logic = new TaskTypeRedPoint(ERedPointIDs.ERD_TASK_TYPE);
        return logic;
    }

    public override void Initialize()
    {
        base.Initialize();
        // Leaf rule: counts the claimable tasks of one task type.
        mChildID = new int[0];
    }

    protected override void RegisterEventListner()
    {
        base.RegisterEventListner();

    }

    public override void InitRedPointStatus()
    {
        base.InitRedPointStatus();
    }

    public override void CheckRedPointStatus()
    {
        base.CheckRedPointStatus();

        mResStateRef = 0;

        // mRedHostID is passed as the task type. A null or empty list returns with count 0.
        TaskItem[] taskList = TaskMgr.Instance.GetTaskList(mRedHostID);

        if (taskList == null || taskList.Length == 0)
        {
            return;
        }
        // There is no early exit: each done task whose reward is not yet taken adds 1.
        for (int i = 0; i < taskList.Length; ++i)
        {
            if (taskList[i].IsDone && !taskList[i].IsGetReward)
            {
                mResStateRef++;
            }
        }
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}

/// <summary>
/// 队伍徽章可升级
/// </summary>
public class TeamBadgeLevelUpRedPoint : BaseRedPoint
{
    public TeamBadgeLevelUpRedPoint(int id)
        : base(id)
    {

    }

    public static BaseRedPoint Creator()
    {
        TeamBadgeLevelUpRedPoint logic = new TeamBadgeLevelUpRedPoint(ERedPointIDs.ERD_TEAM_BADGE_LEVEL_UP);
        return logic;
    }

    public override void Initialize()
    {
        base.Initialize();
        // Leaf rule: whether one badge instance could be levelled up.
        mChildID = new int[0];
    }

    protected override void RegisterEventListner()
    {
        base.RegisterEventListner();

    }

    public override void InitRedPointStatus()
    {
        base.InitRedPointStatus();
    }

    public override void CheckRedPointStatus()
    {
        base.CheckRedPointStatus();

        mResStateRef = 0;

        // Nothing is counted while the badge system function is not unlocked.
        if (!UIManager.Instance.CheckFunction(FunctionID.BadgeSystem))
        {
            return;
        }

        // mRedHostID is a badge instance ID, not a badge type ID. An unknown instance gives 0.
        BadgeItem badge = BadgeManager.Instance.GetBadgeItemByInstanceID(mRedHostID);

        if (badge == null)
        {
            return;
        }

        // Level 10 is treated as the cap here: badges at level 10 or higher never show this point.
        if (badge.Level >= 10)
        {
            return;
        }

        List<BadgeItem> badges = BadgeManager.Instance.BadgeItems;
        // The scan returns at the first match, so the count is 0 or 1. If the only badge of this
        // ID is the instance itself, nothing matches and the count is 0.
        for (int i = 0; i < badges.Count; ++i)
        {
            BadgeItem temp = badges[i];
            // 比较与自身不同的(排除之前的选中项) 且 未上阵
            if (temp.ID == badge.ID && temp.InstanceId != badge.InstanceId && temp.FellowId == 0)
            {
                mResStateRef++;
                return;
            }
        }
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}

/// <summary>
/// 队伍 - 出战 活动队伍数量提示
/// </summary>
public class TeamBattleRedPoint : BaseRedPoint
{
    public TeamBattleRedPoint(int id)
        : base(id)
    {

    }

    public static BaseRedPoint Creator()
    {
        TeamBattleRedPoint logic = new TeamBattleRedPoint(ERedPointIDs.ERD_TEAM_BATTLE_TEAM);
        return logic;
    }

    public override void Initialize()
    {
        base.Initialize();
        // Leaf rule: one team slot, with mRedHostID as the slot index.
        mChildID = new int[0];
    }

    protected override void RegisterEventListner()
    {
        base.RegisterEventListner();

    }

    public override void InitRedPointStatus()
    {
        base.InitRedPointStatus();
    }

    public override void CheckRedPointStatus()
    {
        base.CheckRedPointStatus();

        mResStateRef = 0;

        FightTeamData fightTeamData = GameMgr.Instance.LocalPlayerInfo.FightTeamData;
        // With no active team prefab, the first entry of FightTeamPrefabs is used instead.
        FightTeamPrefab prefab = fightTeamData.CurrentActiveTeamPrefab;
        if (prefab == null)
        {
            prefab = fightTeamData.FightTeamPrefabs[0];
        }
        // mRedHostID indexes this member array directly, so host 0 is the first slot. The host
        // must stay within the array's length.
        TeamMember[] members = prefab.TeamActors;
         
        FellowData data = GameMgr.Instance.LocalPlayerInfo.FellowInventory;
        List<PlayerActor> fellows = data.GetAllFellow();

        // hasFellow is true if at least one owned fellow has PrepareFight false. A null fellow
        // list leaves it false, and then no slot can show.
        bool hasFellow = false;
        if (fellows != null)
        {
            for (int i = 0; i < fellows.Count; ++i)
            {
                if (!fellows[i].PrepareFight)
                {
                    hasFellow = true;
                    break;
                }
            }
        }

        bool isOpened = true;
        int funcID = 0;
        // Hosts 1 to 4 map to the TeamPos2 to TeamPos5 unlock functions. For example, host 2 is
        // gated by TeamPos3. Any other host keeps funcID 0, which skips the gate and counts as
        // opened.
        if (mRedHostID == 1)
        {
            funcID = FunctionID.TeamPos2;
        }
        else if (mRedHostID == 2)
        {
            funcID = FunctionID.TeamPos3;
        }
        else if (mRedHostID == 3)
        {
            funcID = FunctionID.TeamPos4;
        }
        else if (mRedHostID == 4)
        {
            funcID = FunctionID.TeamPos5;
        }

        if (funcID != 0 && !UIManager.Instance.CheckFunction(funcID))
        {
            isOpened = false;
        }

        if (isOpened)
        {
            // The count is 1 only when the slot is opened, its member object exists, its ActorId
            // is 0 and a fellow is available to place there.
            if (members[mRedHostID] != null)
            {
                if (members[mRedHostID].ActorId == 0)
                {
                    if (hasFellow)
                    {
                        mResStateRef++;
                    }
                }
            }
        }
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}

/// <summary>
/// 伙伴可穿戴装备
/// </summary>
public class TeamFellowEquipRedPoint : BaseRedPoint
{
    public TeamFellowEquipRedPoint(int id)
        : base(id)
    {

    }

    public static BaseRedPoint Creator()
    {
        TeamFellowEquipRedPoint logic = new TeamFellowEquipRedPoint(ERedPointIDs.ERD_TEAM_FELLOW_EQUIP);
        return logic;
    }

    public override void Initialize()
    {
        base.Initialize();
        // Leaf rule that is queried by TeamFellowRedPoint once per equipment slot.
        mChildID = new int[0];
    }

    protected override void RegisterEventListner()
    {
        base.RegisterEventListner();

    }

    public override void InitRedPointStatus()
    {
        base.InitRedPointStatus();
    }

    public override void CheckRedPointStatus()
    {
        base.CheckRedPointStatus();

        // No condition follows the reset, so this class's own check always ends with mResStateRef
        // at 0.
        mResStateRef = 0;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}

// 伙伴 子类
public class TeamFellowRedPoint : BaseRedPoint
{
    public TeamFellowRedPoint(int id)
        : base(id)
    {

    }

    public static BaseRedPoint Creator()
    {
        TeamFellowRedPoint logic = new TeamFellowRedPoint(ERedPointIDs.ERD_TEAM_FELLOW);
        return logic;
    }

    public override void Initialize()
    {
        base.Initialize();
        // Only the fellow-equip child is queried in this class's own check below.
        mChildID = new int[2] { ERedPointIDs.ERD_TEAM_FELLOW_EQUIP,
        ERedPointIDs.ERD_EQUIP_ITEM_LIST};
    }

    protected override void RegisterEventListner()
    {
        base.RegisterEventListner();

    }

    public override void InitRedPointStatus()
    {
        base.InitRedPointStatus();
    }

    public override void CheckRedPointStatus()
    {
        base.CheckRedPointStatus();

        mResStateRef = 0;

        FellowData data = GameMgr.Instance.LocalPlayerInfo.FellowInventory;
        // mRedHostID is the fellow ID. An unowned fellow leaves the count at 0.
        PlayerActor fellow = data.GetFellow(mRedHostID);

        // 1 - 6号位 6个装备可穿戴 ...  当前处于有当然装备，已拥有装备大于当前装备  或者  当前没有装备，背包拥有装备 的情况
        if (fellow != null)
        {
            // The six slots at indexes 0 to 5 are queried as equip positions 1 to 6, so each slot
            // adds at most 1 and the total ranges from 0 to 6.
            for (int i = 0; i < 6; ++i)
            {
                //当前没有装备，背包拥有装备  
                if (fellow.EquipmentNew[i] == null)
                {
                    // For an empty slot, only the position is passed as the host key.
                    if (RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_TEAM_FELLOW_EQUIP, i + 1))
                    {
                        mResStateRef++;
                    }
                }
                // 当前处于有当然装备，已拥有装备大于当前装备
                else
                {
                    // For an occupied slot, the worn item's EquipQuality is also passed, so the
                    // child query can compare against what is already equipped.
                    if (RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_TEAM_FELLOW_EQUIP, i + 1, fellow.EquipmentNew[i].EquipQuality))
                    {
                        mResStateRef++;
                    }
                }
            }
        }
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}

/// <summary>
/// 宝石可替换
/// </summary>
public class TeamGemChangeRedPoint : BaseRedPoint
{
    public TeamGemChangeRedPoint(int id)
        : base(id)
    {

    }

    public static BaseRedPoint Creator()
    {
        TeamGemChangeRedPoint logic = new TeamGemChangeRedPoint(ERedPointIDs.ERD_TEAM_GEM_CHANGE);
        return logic;
    }

    public override void Initialize()
    {
        base.Initialize();
        // Leaf rule: whether a better or a matching gem exists for one gem instance.
        mChildID = new int[0];
    }

    protected override void RegisterEventListner()
    {
        base.RegisterEventListner();

    }

    public override void InitRedPointStatus()
    {
        base.InitRedPointStatus();
    }

    public override void CheckRedPointStatus()
    {
        base.CheckRedPointStatus();

        mResStateRef = 0;

        // Nothing is counted while the gem function is not unlocked.
        if (!UIManager.Instance.CheckFunction(FunctionID.Gem))
        {
            return;
        }
        GemData gemMgr = GameMgr.Instance.LocalPlayerInfo.GemMgr;
        // This rule is keyed by mLongRedHostID, the gem instance key, and not by mRedHostID. An
        // unknown gem gives 0.
        GemItem g = gemMgr.GetGem(mLongRedHostID);

        if (g == null)
        {
            return;
        }

        // 获取宝石是由于显示伙伴的 - 奥德丽等自己本身不是伙伴
        int attrGemID = 0;
        // The relation table is found through the fellow that wears the gem, g.WearFellow.
        HeroRelationTable rtb = DataTableMgr.Instance.GetHeroRelationTable(g.WearFellow);
        if (rtb != null)
        {
            Dictionary<int, HeroRelationTable.stHeroRelationParam> itemDic = rtb.data;
            // Keys equal to the gem's own ID are skipped, and every key whose item table type is
            // GEM is assigned to attrGemID. If several qualify, the last one seen in dictionary
            // order is kept. If none qualify, attrGemID stays 0.
            foreach (KeyValuePair<int, HeroRelationTable.stHeroRelationParam> pair in itemDic)
            {
                // 排除自身
                if (pair.Key == g.ID)
                {
                    continue;
                }
                // 宝石属性ID
                else
                {
                    ItemTable iTable = DataTableMgr.Instance.GetItemTable(pair.Key);

                    if (iTable != null && iTable.ItemType == (int)EItemType.GEM)
                    {
                        attrGemID = pair.Key;
                    }

                }
            }
        }

        {
            // Only gems that are not worn are candidates for replacing g.
            List<GemItem> gems = gemMgr.GetAllGemsNotWear();

            // 返回拥有的存在属性宝石
            for (int j = 0; j < gems.Count; ++j)
            {
                GemItem temp = gems[j];
                // 装备跟当前一样   或者装备品质大于当前装备
                if (temp.ID == attrGemID || temp.Quality > g.Quality)
                {
                    mResStateRef++;
                    return;
                }
            }
        }
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}

/// <summary>
/// 宝石 父类
/// </summary>
public class TeamGemRedPoint : BaseRedPoint
{
    public TeamGemRedPoint(int id)
        : base(id)
    {

    }

    public static BaseRedPoint Creator()
    {
        TeamGemRedPoint logic = new TeamGemRedPoint(ERedPointIDs.ERD_TEAM_GEM);
        return logic;
    }

    public override void Initialize()
    {
        base.Initialize();
        // Both children are queried below with the same long gem key.
        mChildID = new int[2] {ERedPointIDs.ERD_TEAM_GEM_CHANGE,
        ERedPointIDs.ERD_TREASURE_LIST_GREW};
    }

    protected override void RegisterEventListner()
    {
        base.RegisterEventListner();

    }

    public override void InitRedPointStatus()
    {
        base.InitRedPointStatus();
    }

    public override void CheckRedPointStatus()
    {
        base.CheckRedPointStatus();

        mResStateRef = 0;

        // A possible gem change is checked first and returns on a hit, so the count is 0 or 1.
        if (RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_TEAM_GEM_CHANGE, mLongRedHostID))
        {
            mResStateRef++;
            return;
        }

        // 可升级
        if (RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_TREASURE_LIST_GREW, mLongRedHostID))
        {
            mResStateRef++;
        }
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}

/// <summary>
/// 队伍红点
/// </summary>
public class TeamRedPoint : BaseRedPoint
{
    public TeamRedPoint(int id)
		: base(id)
	{

	}

    public static BaseRedPoint Creator()
    {
        TeamRedPoint logic = new TeamRedPoint(ERedPointIDs.ERD_TEAM_TOP);
        return logic;
    }

    public override void Initialize()
    {
        base.Initialize();
        // The children are queried below once for each fellow who is in the team.
        mChildID = new int[2] {ERedPointIDs.ERD_TEAM_FELLOW,
        ERedPointIDs.ERD_FELLOW_ITEM_IN_TEAM};
    }

    protected override void RegisterEventListner()
    {
        base.RegisterEventListner();

    }

    public override void InitRedPointStatus()
    {
        base.InitRedPointStatus();
    }

    public override void CheckRedPointStatus()
    {
        base.CheckRedPointStatus();

        mResStateRef = 0;

        FightTeamData fightTeamData = GameMgr.Instance.LocalPlayerInfo.FightTeamData;
        FightTeamPrefab prefab = fightTeamData.CurrentActiveTeamPrefab;
        // With no active team prefab, the first entry of FightTeamPrefabs is used instead.
        if (prefab == null)
        {
            prefab = fightTeamData.FightTeamPrefabs[0];
        }

        // This null test applies after the fallback, so a missing first prefab also gives 0.
        if (prefab == null)
        {
            return;
        }

        TeamMember[] members = prefab.TeamActors;

        // 上阵的5个伙伴
        for (int i = 0; i < 5; ++i)
        {
            // 刷新该 伙伴上阵成功之后  原有伙伴的可替换道具红点
            if (members[i] == null)
            {
                continue;
            }
            // Only the first five slots are scanned. Empty slots (a null member or ActorId 0) add
            // nothing. Each occupied slot can add 2, one from each child, so 3 members reporting
            // on both children give a count of 6.
            if (members[i].ActorId != 0)
            {
                if (RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_TEAM_FELLOW, members[i].ActorId))
                {
                    mResStateRef++;
                }
                if (RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_FELLOW_ITEM_IN_TEAM, members[i].ActorId))
                {
                    mResStateRef++;
                }
            }
        }
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}

/// <summary>
/// 三周 七日狂欢 底板的红点
/// </summary>
public class ThirdWeekDayRedPoint : BaseRedPoint
{
    public ThirdWeekDayRedPoint(int id)
        : base(id)
    {

    }

    public static BaseRedPoint Creator()
    {
        ThirdWeekDayRedPoint logic = new ThirdWeekDayRedPoint(ERedPointIDs.ERD_THIRD_WEEK_DAY);
        return logic;
    }

    public override void Initialize()
    {
        base.Initialize();
        // Same three-child layout as the seven-day day point, but with the third-week task,
        // welfare and half-price IDs.
        mChildID = new int[3] { ERedPointIDs.ERD_THIRD_WEEK_TASK,
        ERedPointIDs.ERD_THIRD_WEEK_WELFARE,ERedPointIDs.ERD_THIRD_WEEK_HALF_PRICE};
    }

    protected override void RegisterEventListner()
    {
        base.RegisterEventListner();

    }

    public override void InitRedPointStatus()
    {
        base.InitRedPointStatus();
    }

    public override void CheckRedPointStatus()
    {
        base.CheckRedPointStatus();

        mResStateRef = 0;

        // The opened-day count comes from ThirdWeekActivityData and not from SevenDaysData. Days
        // not yet opened return 0.
        int dayIndex = GameMgr.Instance.LocalPlayerInfo.ThirdWeekActivityData.OpenDay;

        if (mRedHostID > dayIndex)
        {
            return;
        }

        //页面是否刷新 --  新的一天开始  三周七日狂欢
        if (GameMgr.Instance.LocalPlayerInfo.IsChangeThirdWeekTaskState && !UIManager.Instance.FindPage(UIPageIDs.PAGE_ID_THIRD_WEEK_ACTIVITY))
        {
            // The third-week day-change flag forces a count of exactly 1 while the third-week
            // activity page is not found. An open page suppresses this rule.
            mResStateRef = 1;
            return;
        }


        // Only days 1 to 7 are checked. Welfare, task and half price are tried in that order, and
        // the first one that reports ends the method, so the count is at most 1.
        if (mRedHostID > 0 && mRedHostID < 8)
        {
            if (RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_THIRD_WEEK_WELFARE, mRedHostID))
            {
                mResStateRef++;
                return;
            }
            if (RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_THIRD_WEEK_TASK, mRedHostID))
            {
                mResStateRef++;
                return;
            }
            if (RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_THIRD_WEEK_HALF_PRICE, mRedHostID))
            {
                mResStateRef++;
                return;
            }

        }

    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
