/*
 * Builds one day's view of an activity from its daily table row: welfare reward items, half-price
 * shop offers and that day's task list. The constructor reads the row once. After that, callers
 * change only the flags and lists through the public properties, and Dispose clears them.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 活动配置
/// </summary>
public class SevenDaysItem
{
    int mDay;
    int mQuestType;
    bool mIsGetWelfare;
    List<ItemData> mWelfareItem;

    List<SevenDayHalfPriceItem> mHalfPriceItems;
    List<TaskItem> mTodayTarget;

    public SevenDaysItem(int day, int questType)
    {
        mDay = day;
        mQuestType = questType;
        GetSevenDayInfo(day);
    }

    public int Day
    {
        get { return mDay; }
    }

    public bool IsGetWelfare
    {
        get
        {
            return mIsGetWelfare;
        }
        set
        {
            mIsGetWelfare = value;
        }
    }

    public List<ItemData> WelfareItem
    {
        get
        {
            return mWelfareItem;
        }
        set
        {
            mWelfareItem = value;
        }
    }

    public List<SevenDayHalfPriceItem> HalfPriceItems
    {
        get
        {
            return mHalfPriceItems;
        }
        set
        {
            mHalfPriceItems = value;
        }
    }

    public List<TaskItem> TodayTarget
    {
        get
        {
            return mTodayTarget;
        }
        set
        {
            mTodayTarget = value;
        }
    }

    /// <summary>
    /// True when every offer is bought, and also when there are no offers or the list was never
    /// built.
    /// </summary>
    public bool IsBuyAllHalfPrice
    {
        get
        {
            if (mHalfPriceItems != null)
            {
                for (int i = 0; i < mHalfPriceItems.Count; ++i)
                {
                    if (mHalfPriceItems[i].isBuy == false)
                    {
                        return false;
                    }
                }
            }

            return true;
        }
    }

    /// <summary>
    /// Disposes each TaskItem in the day's task list, then clears and drops every list. Clearing
    /// the welfare and offer lists does not dispose the items in them.
    /// </summary>
    public void Dispose()
    {
        if (mWelfareItem != null)
        {
            mWelfareItem.Clear();
            mWelfareItem = null;
        }

        if (mHalfPriceItems != null)
        {
            mHalfPriceItems.Clear();
            mHalfPriceItems = null;
        }

        if (mTodayTarget != null)
        {
            for (int i = 0; i < mTodayTarget.Count; ++i)
            {
                if (mTodayTarget[i] != null)
                {
                    mTodayTarget[i].Dispose();
                    mTodayTarget[i] = null;
                }
            }

            mTodayTarget.Clear();
            mTodayTarget = null;
        }
    }

    void GetSevenDayInfo(int day)
    {
        QuestSevenDaysItem table = DataTableMgr.Instance.GetQuest7DaysItem(mQuestType, day);
        // A missing row leaves all three lists null.
        if (table == null)
        {
            return;
        }

        if (table.DialyRewards != null)
        {
            for (int i = 0; i < table.DialyRewards.Length; i++)
            {
                ItemData itemInfo = table.DialyRewards[i];
                if (itemInfo != null)
                {
                    // The welfare list is created only when a non-null reward exists, so a day
                    // whose rewards are all null keeps it null.
                    if (mWelfareItem == null)
                    {
                        mWelfareItem = new List<ItemData>();
                    }
                    mWelfareItem.Add(itemInfo);
                }
            }
        }

        List<List<int>> ShopItems = table.ShopItems;
        if (ShopItems != null)
        {
            mHalfPriceItems = new List<SevenDayHalfPriceItem>();
            for (int j = 0; j < ShopItems.Count; ++j)
            {
                // Each shop row needs at least five values. The first three build the item, passed
                // in the order 1, 0, 2, and positions 3 and 4 hold the prices before and after the
                // discount.
                List<int> shopInfo = ShopItems[j];

                SevenDayHalfPriceItem itemInfo = new SevenDayHalfPriceItem();
                itemInfo.item = new ItemData(shopInfo[1], shopInfo[0], shopInfo[2]);
                itemInfo.beforePrice = shopInfo[3];
                itemInfo.afterPrice = shopInfo[4];
                mHalfPriceItems.Add(itemInfo);
            }
        }



        if (table.QuestIds != null)
        {
            mTodayTarget = new List<TaskItem>(table.QuestIds.Count);
            for (int j = 0; j < table.QuestIds.Count; ++j)
            {
                // Prefers the task already held by TaskMgr for this quest type; when there is
                // none, a new TaskItem is created with 0 as the second argument.
                TaskItem task = TaskMgr.Instance.GetTask(table.QuestIds[j], mQuestType);
                if (task == null)
                {
                    task = TaskItem.Creator(table.QuestIds[j], 0);
                }
                mTodayTarget.Add(task);
            }
        }
    }
}

/// <summary>
/// Holder for one discounted offer. isBuy starts false and is set by server buy bits or by a
/// successful purchase.
/// </summary>
public class SevenDayHalfPriceItem
{
    public ItemData item;
    public int beforePrice;
    public int afterPrice;
    public bool isBuy;
}
