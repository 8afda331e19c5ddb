/*
 * Groups task ids under string tags so a caller can later ask whether any task of a tag is still
 * loading. EnableAutoTrack makes a tag current, and while a tag is current AddAutoTrackTask and
 * RemoveAutoTrackTask edit its id list; DisableAutoTrack and ClearTrack unset it. IsLoading hands
 * a tag's ids to ResMgr.CheckTasksLoading. The two info classes only hold load records with
 * reference counts.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;

using UnityEngine;
using SelreNo;

public class LoadingObjectInfo
{
    public UnityEngine.Object asset;
    public int refCount = 0;
    public float loadTime = 0;
    public bool isDone = false;
    public bool intantiate = false;
}

public class LoadingNoCachePackageInfo
{
    public string package;
    public int refCount = 0;
    public WWW loader;
    public bool isDone;
}

public class LoadTrackMgr
{
    public static LoadTrackMgr Instance
    {
        get 
        {
            if (mInstance == null)
            {
                mInstance = new LoadTrackMgr();
            }
            return mInstance;
        }
    }

    public string CurrentAutoTrackTag
    {
        get 
        {
            return mCurrentAutoTrackTag;
        }
    }

    /// <summary>
    /// Creates the map on first use; enabling a known tag again keeps its ids instead of starting a
    /// new list.
    /// </summary>
    public void EnableAutoTrack(string tag)
    {
        if(mTrackList == null)
        {
            mTrackList = new Dictionary<string, List<int>>();
        }

        if(!mTrackList.ContainsKey(tag))
        {
            mTrackList.Add(tag, new List<int>());
        }
        mCurrentAutoTrackTag = tag;
    }

    public void DisableAutoTrack(string tag)
    {
        if(mCurrentAutoTrackTag.CompareTo(tag) == 0)
        {
            mCurrentAutoTrackTag = string.Empty;
        }
    }

    public void ClearTrack(string tag)
    {
        if(mTrackList.ContainsKey(tag))
        {
            mTrackList.Remove(tag);
        }
        if(mCurrentAutoTrackTag.CompareTo(tag) == 0)
        {
            mCurrentAutoTrackTag = string.Empty;
        }    
    }

    public void AddAutoTrackTask(int taskId)
    {
        // Ids are dropped while no tag is current.
        if(string.IsNullOrEmpty(mCurrentAutoTrackTag)) return;

        mTrackList[mCurrentAutoTrackTag].Add(taskId);
    }

    public void RemoveAutoTrackTask(int taskId)
    {
        if(string.IsNullOrEmpty(mCurrentAutoTrackTag)) return;

        var list = mTrackList[mCurrentAutoTrackTag];
        // Removing an id that is not in the list does nothing.
        if(list.Contains(taskId))
        {
            list.Remove(taskId);
        }
    }

    public bool IsLoading(string tag)
    {
        // Unknown tags report false without reaching ResMgr.
        return mTrackList != null && mTrackList.ContainsKey(tag) && ResMgr.Instance.CheckTasksLoading(mTrackList[tag]);
    }
        
    private static LoadTrackMgr mInstance;
    private Dictionary<string, List<int>> mTrackList;

    private string mCurrentAutoTrackTag;
}
