/*
 * Stores three friend lists (AllFriends, RecommendFriends, AskFriends) and a selected FriendItem,
 * with GetFriend searching AllFriends by ID. The constructor subscribes to the connection event,
 * whose handler only clears a requesting flag. Clear empties the lists and removes that
 * subscription.
 */
using UnityEngine;
using System.Collections.Generic;
using LuaInterface;

public class FriendData
{
    public const int FRIEND_MAX_COUNT = 50;

    private bool mbRequesting;
    private FriendItem mCurFriendItem;
    private List<FriendItem> mAllFriends = new List<FriendItem>();
    private List<FriendItem> mRecommendFriends = new List<FriendItem>();
    private List<FriendItem> mAskFriends = new List<FriendItem>();

    public FriendData()
    {
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_CONNECTION_EVENT, OnConnectionEvt);
    }

    /// <summary>
    /// Returns the stored list. The same holds for RecommendFriends and AskFriends.
    /// </summary>
    public List<FriendItem> AllFriends
    {
        get
        {
            if (mAllFriends != null)
            {
                return mAllFriends;
            }

            return null;
        }
    }

    public List<FriendItem> RecommendFriends
    {
        get
        {
            if (mRecommendFriends != null)
            {
                return mRecommendFriends;
            }

            return null;
        }
    }

    public List<FriendItem> AskFriends
    {
        get
        {
            if (mAskFriends != null)
            {
                return mAskFriends;
            }

            return null;
        }
    }

    /// <summary>
    /// Gets or sets the selected FriendItem stored in mCurFriendItem.
    /// </summary>
    public FriendItem CurGuildItem
    {
        get
        {
            if (mCurFriendItem != null)
            {
                return mCurFriendItem;
            }

            return null;
        }
        set
        {
            mCurFriendItem = value;
        }
    }

    public void Clear()
    {
        mCurFriendItem = null;
        // The list objects are kept and emptied, so references obtained earlier through these
        // properties stay valid but become empty.
        AllFriends.Clear();
        RecommendFriends.Clear();
        AskFriends.Clear();

        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_CONNECTION_EVENT, OnConnectionEvt);
    }

    /// <summary>
    /// The event payload is not read; any connection event resets the flag.
    /// </summary>
    private void OnConnectionEvt(CoreEvent evt)
    {
        mbRequesting = false;
    }

    /// <summary>
    /// 获取好友
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public FriendItem GetFriend(long id)
    {
        // Linear scan that returns the first friend with a matching ID, or null.
        for (int i = 0; i < mAllFriends.Count; i++)
        {
            if (mAllFriends[i].ID == id)
            {
                return mAllFriends[i];
            }
        }

        return null;
    }
}
