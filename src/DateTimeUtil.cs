/*
 * Converts between DateTime and whole-second counts from TimeSync.TIME_ZERO. It also parses
 * compact digit strings (yyyyMMdd with optional HH, mm and ss) into UTC DateTime values and
 * compares such times with TimeSync.LocalDateTime. Durations are turned into short text through
 * KeywordsMgr.
 */
using System;

public class DateTimeUtil
{
    /// <summary>
    /// Epoch for every timestamp here; its value comes from TimeSync.
    /// </summary>
    protected static DateTime unixTPStart
    {
        get
        {
            return TimeSync.TIME_ZERO;
        }
    }

    /// <summary>
    /// 将c# DateTime时间格式转换为Unix时间戳格式
    /// </summary>
    /// <param name="dt">时间</param>
    /// <returns>long</returns>
    public static long toUTP(System.DateTime dt)
    {
        // The input goes through ToUniversalTime first, which shifts Local and Unspecified kinds
        // and leaves Utc as is; the cast then drops fractional seconds.
        return (long)(dt.ToUniversalTime().Subtract(unixTPStart)).TotalSeconds;
    }

    /// <summary>
    /// 将Unix时间戳转换为DateTime类型时间
    /// </summary>
    /// <param name="tp">long 型时间戳</param>
    /// <returns>DateTime</returns>
    public static DateTime fromUTP(long tp)
    {
        return unixTPStart.AddSeconds(tp);
    }

    /// <summary>
    /// 通过时间戳获取已过去的天数，用时间戳判断
    /// </summary>
    /// <param name="timeStamp"></param>
    /// <returns></returns>
    public static int GetPastDayCountByTs(long timeStamp)
    {
        DateTime nowTime = TimeSync.LocalDateTime;
        var time = fromUTP(timeStamp);
        // Ticks per day: 10,000 ticks a millisecond times 1000 × 60 × 60 × 24 gives
        // 864,000,000,000.
        const long eachDayTimeStamp = 1000L * 10000 * 60 * 60 * 24;
        long subValue;
        DateTime nowMidnight = nowTime.Subtract(nowTime.TimeOfDay);
        // Both times are cut back to midnight before subtracting, so the result counts day
        // boundaries crossed. For example, a timestamp at 23:00 and a current time of 01:00 the
        // next day give 1.
        subValue = nowMidnight.Ticks - time.Subtract(time.TimeOfDay).Ticks;
        int canChargeDays = (int)(subValue / eachDayTimeStamp);
        return canChargeDays;
    }

    public static DateTime convertTime(string str)
    {
        // Null or empty input returns default(DateTime).
        if (str == string.Empty || str == null) return new DateTime();
        // The string has fixed positions: a 4-digit year, 2-digit month and day, then an optional
        // 2-digit hour, minute and second. Lengths 8, 10 and 12 stop early, and any other length
        // shorter than 14 makes Substring throw.
        int years = int.Parse(str.Substring(0, 4));
        int month = int.Parse(str.Substring(4, 2));
        int days = int.Parse(str.Substring(6, 2));
        if (str.Length == 8) return new DateTime(years, month, days, 0, 0, 0, DateTimeKind.Utc);
        int hour = int.Parse(str.Substring(8, 2));
        if (str.Length == 10) return new DateTime(years, month, days, hour, 0, 0, DateTimeKind.Utc);
        int minute = int.Parse(str.Substring(10, 2));
        if (str.Length == 12) return new DateTime(years, month, days, hour, minute, 0, DateTimeKind.Utc);
        int seconds = int.Parse(str.Substring(12, 2));
        return new DateTime(years, month, days, hour, minute, seconds, DateTimeKind.Utc);
    }

    public static int compareCurrentTo(string str)
    {
        try
        {
            DateTime currentDate = TimeSync.LocalDateTime;
            DateTime lastDate = convertTime(str);
            return currentDate.CompareTo(lastDate);
        }
        catch
        {
            // Any parse failure reports 1, the same result as the current time being later.
            return 1;
        }
    }

    public static int compareTime(string str1, string str2)
    {
        try
        {
            DateTime time1 = convertTime(str1); //第一个时间
            DateTime time2 = convertTime(str2);//第二个时间
            return time1.CompareTo(time2);
        }
        catch (Exception)
        {
            // Failure to parse either string reports 1, as though the first time were later.
            return 1;
        }
    }

    public static string convertSeconds2TimeStr(int seconds)
    {
        string ret = string.Empty;
        // Counts whole hours, then whole minutes of the remainder; leftover seconds are dropped.
        // So 3725 gives 1 hour 2 minutes, and anything under 60 gives an empty string.
        int hour = seconds / 3600;
        int minute = (seconds - hour * 3600) / 60;
        if (hour > 0)
        {
            ret = ret + hour + KeywordsMgr.T("MSG_HOUR_SHORT");
        }
        if (minute > 0)
        {
            ret = ret + minute + KeywordsMgr.T("MSG_MINUTE_SHORT");
        }
        return ret;
    }
    /// <summary>
    /// 返回还有多少天，不满1天会返回1。小于等于0的返回0
    /// </summary>
    public static int calcLeftDay(DateTime CurrentTime)
    {
        long lefttick = CurrentTime.Ticks - TimeSync.LocalDateTime.Ticks;
        if (lefttick > 0)
        {
            TimeSpan t = new TimeSpan(lefttick);
            // Days rounds down, and the +1 counts a day already started: 36 hours left gives 1 + 1
            // = 2.
            return t.Days + 1;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// 把DateTime转化为 LinuxTimeStamp 以秒为单位
    /// </summary>
    public static long DateTime2LinuxTimeStamp(System.DateTime d)
    {
        return toUTP(d);
    }

    public static long DateTime2UtcTimeStamp(System.DateTime d)
    {
        // Unlike toUTP, d is used without ToUniversalTime, so its value is taken as already in the
        // epoch's frame.
        return (long)(d.Subtract(DateTimeUtil.unixTPStart)).TotalSeconds;
    }

    /// <summary>
    /// 固定时区
    /// </summary>
    public static DateTime NewDateTime(int year, int month, int day, int hour, int minute, int second)
    {
        return new DateTime(year, month, day, hour, minute, second, DateTimeKind.Utc);
    }
}
