/*
 * Builds one freight port from config tables. Its name, icon and one ResourceDifficultyItem per
 * difficulty row come from FreightPortInfoTable, and the weekdays it opens come from
 * FreightCalendarInfoTable. The sailing count is set from outside and drives NextSailingNum, which
 * picks the next difficulty threshold. IsOpen checks today against the open days, using a day that
 * starts at 05:00.
 */
using System;
using System.Collections.Generic;

public class ResourcePortItem
{
    bool mbRequesting = false;
    bool mbDisposed = false;

    public int PortID
    {
        get { return mPortID; }
    }

    public string PortName
    {
        get { return mPortName; }
    }

    public string PortIcon
    {
        get { return mPortIcon; }
    }

    public List<ResourceDifficultyItem> DifficultList
    {
        get { return mDifficultList; }
    }

    public List<int> OpenDay
    {
        get { return mOpenDay; }
    }

    public int SailingNum
    {
        get { return mSailingNum; }
        set { mSailingNum = value; }
    }

    public int NextSailingNum
    {
        get
        {
            // Returns the smallest OpenNeedSailingNum strictly above the current sailing count, or
            // 9999 when there is none. With thresholds 0, 10 and 30 and 12 sailings it returns 30.
            // With 30 or more sailings it returns 9999.
            int dValue = 9999;
            for (int i = 0; i < DifficultList.Count; i++ )
            {
                if (dValue > DifficultList[i].OpenNeedSailingNum && DifficultList[i].OpenNeedSailingNum > mSailingNum)
                {
                    dValue = DifficultList[i].OpenNeedSailingNum;
                }
            }
            return dValue;
        }
    }

    public bool IsOpen
    {
        get
        {
            DateTime now = TimeSync.LocalDateTime;
            // Days are numbered 1 for Monday to 7 for Sunday and roll over at 05:00. Sunday at
            // 03:00 gives 0 - 1 = -1, then (-1 + 7) % 7 = 6, Saturday. Sunday at 10:00 gives 0,
            // which becomes 7. Monday at 03:00 gives 0, which also becomes 7.
            int day = (int)now.DayOfWeek;
            if (TimeSync.LocalDateTime.Hour < 5)
            {
                day--;
            }
            day = (day + 7) % 7;
            if (day == 0)
            {
                day = 7;
            }
            // Relies on mOpenDay having been filled from the calendar table in the constructor.
            return mOpenDay.Contains(day);
        }
    }

    public ResourcePortItem(int id)
    {
        mPortID = id;
        mDifficultList = new List<ResourceDifficultyItem>();
        ConfigResourcePortItem();
    }

    public void Dispose()
    {
        if (mbDisposed == true)
        {
            return;
        }
        mbDisposed = true;
    }

    void ConfigResourcePortItem()
    {
        FreightPortInfoTable data = DataTableMgr.Instance.GetFreightPortInfoTable(mPortID);
        if (data != null)
        {
            // Every row overwrites the port name and icon, so the last row iterated supplies them.
            // Each row key becomes a difficulty, and that difficulty rereads the same table in its
            // own constructor.
            Dictionary<int, FreightPortInfoTable.stFreightPortInfoParam> dic = data.data;
            foreach (KeyValuePair<int, FreightPortInfoTable.stFreightPortInfoParam> kvpair in dic)
            {
                FreightPortInfoTable.stFreightPortInfoParam param = kvpair.Value;
                mPortName = param.PortName;
                mPortIcon = param.PortIcon;
                ResourceDifficultyItem resourceDifficultyItem = new ResourceDifficultyItem(mPortID, kvpair.Key);
                mDifficultList.Add(resourceDifficultyItem);
            }
        }

        FreightCalendarInfoTable freightCalendarInfo = DataTableMgr.Instance.GetFreightCalendarInfoTable(mPortID);
        if (freightCalendarInfo != null)
        {
            mOpenDay = freightCalendarInfo.DayList;
        }
    }

    /** 航运港口ID */
    int mPortID;
    /** 航运港口名称 */
    string mPortName;
    /** 航运港口Icon */
    string mPortIcon;
    /** 航运难度列表 */
    List<ResourceDifficultyItem> mDifficultList;
    /** 航运开放日 */
    List<int> mOpenDay;
    /** 已远航次数 */
    int mSailingNum;
}
