/*
 * Describes one friend entry: ID, name, level, icon, frame, online state, combat power and a
 * last-online seconds value, plus flags that callers set. The parameterless constructor copies the
 * local player's own ID, name, portrait and level and marks it online. The JSONObject constructor
 * reads fixed array positions, and reads the later ones only when the array is long enough.
 * LastTimeOnLine recomputes the elapsed time from the server clock on every read and turns it into
 * localized text.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using LuaInterface;

public class FriendItem
{
    private bool mbRequesting;

    private long mId;
    private string mName;
    private int mLevel;
    private int mIconId;
    private int mFrameId;
    private bool mOnLine;
    private int mCombatPower;
    private DateTime mLastTimeOnLine;
    private long mLastOnline;
    private bool mIsReceive;
    private bool mIsGive;
    private bool mIsGiveFromFriend;
    private bool mIsApply;

    private List<PlayerActor> mTeams;

    public FriendItem()
    {
        // Needs GameMgr.Instance.LocalPlayerInfo to be set.
        LocalPlayerInfoData item = GameMgr.Instance.LocalPlayerInfo;
        mId = item.ID;
        mName = item.Name;
        mIconId = item.PortraitIconID;
        mLevel = item.Level;
        mOnLine = true;
    }

    /// <summary>
    /// 数据形式为：[0,'Name',25,0,0,0,0,0,0,'<-OnlineTime','LastOnineTime'<-,0]
    ///                  0    1      2 3 4 5 6 7 8 9 10     11                   12
    ///                   好友ID，名字，等级，头像，相框，流失时间，精英战力，排名，荣誉等级，是否在线，离线时间，战队名称，战队头像
    /// </summary>
    /// <param name="data"></param>
    public FriendItem(JSONObject data)
    {
        // Indices 0 to 4 are read without a length check, so data needs at least five entries.
        mId = (int)data[0].n;
        mName = data[1].str;
        mLevel = (int)data[2].n;
        mIconId = (int)data[3].n;
        mFrameId = (int)data[4].n;

        // Index 7 is a seconds value. Server seconds minus it, times 10,000,000 ticks per second,
        // becomes a DateTime measured from DateTime's zero. For example, server 1000 and value 400
        // give 600 seconds, that is 0001-01-01 00:10.
        if (data.Count > 7)
        {
            mLastOnline = data[7].l;
            mLastTimeOnLine = new DateTime(((long)TimeSync.ServerTimeSeconds - data[7].l) * 10000000);
        }

        if (data.Count > 8)
        {
            mCombatPower = (int)data[8].n;
        }
        
        // Online is set only when index 13 is present and positive; shorter arrays leave it false.
        if (data.Count > 13)
        {
            mOnLine = (int)(data[13].n) > 0 ? true : false;
        }
    }

    public List<PlayerActor> Teams
    {
        get
        {
            return mTeams;
        }
    }

    public long ID
    {
        get
        {
            return mId;
        }
    }

    public string Name
    {
        get
        {
            return mName;
        }
    }

    public int Level
    {
        get
        {
            return mLevel;
        }
    }

    public int IconId
    {
        get
        {
            return mIconId;
        }
    }

    public int FrameId
    {
        get
        {
            return mFrameId;
        }
    }

    public bool OnLine
    {
        get
        {
            return mOnLine;
        }
    }

    public int CombatPower
    {
        get
        {
            return mCombatPower;
        }
    }

    public string LastTimeOnLine
    {
        get
        {
            // Day is 1-based, so 90,000 seconds (one day and one hour) gives Day 2 and takes the
            // day branch. 3,600 seconds gives Day 1 and Hour 1, which takes the hour branch.
            mLastTimeOnLine = new DateTime(((long)TimeSync.ServerTimeSeconds - mLastOnline) * 10000000);
            // The first check counts whole elapsed days from the ticks, so it holds past the first month.
            // Under one minute gives an empty string.
            if (mLastTimeOnLine.Ticks / TimeSpan.TicksPerDay >= 7)
            {
                return mLastTimeOnLine.Year + KeywordsMgr.T("MSG_LOGIN_OVER_SEVEN_DAY");
            }
            else if (mLastTimeOnLine.Day > 1)
            {
                return KeywordsMgr.T("MSG_LOGIN") + mLastTimeOnLine.Day + KeywordsMgr.T("MSG_BEFORE_DAY");
            }
            else if (mLastTimeOnLine.Hour > 0)
            {
                return KeywordsMgr.T("MSG_LOGIN") + mLastTimeOnLine.Hour + KeywordsMgr.T("MSG_HOUR") + mLastTimeOnLine.Minute + KeywordsMgr.T("MSG_BEFORE_MINUTE");
            }
            else if (mLastTimeOnLine.Minute > 0)
            {
                return KeywordsMgr.T("MSG_LOGIN") + Mathf.Max(mLastTimeOnLine.Minute, 1) + KeywordsMgr.T("MSG_BEFORE_MINUTE");
            }

            return string.Empty;
        }
    }

    public bool IsReceive
    {
        get
        {
            return mIsReceive;
        }

        set
        {
            mIsReceive = value;
        }
    }

    public bool IsGive
    {
        get
        {
            return mIsGive;
        }

        set
        {
            mIsGive = value;
        }
    }

    public bool IsApply
    {
        get
        {
            return mIsApply;
        }

        set
        {
            mIsApply = value;
        }
    }

    public bool IsGiveFromFriend
    {
        get
        {
            return mIsGiveFromFriend;
        }

        set
        {
            mIsGiveFromFriend = value;
        }
    }

}
