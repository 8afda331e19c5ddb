/*
 * Loads the portrait, frame and guild-icon sections of the head-portrait open table into three
 * lists, and serves lookups, random picks and sprite loading over them. Instance builds the shared
 * object on first use, and builds a fresh one whenever mIsNoGetTable is set; InitData clears that
 * flag after loading. Lookups scan the lists in load order and return the first match, or 0, null
 * or a fallback sprite when nothing matches.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PortraitData
{
    private const int TypePortrait = 1;
    private const int Typeframe = 2;
    private const int TypeGuildIcon = 3;
    private static PortraitData mInstance;
    private List<PortraitItem> mPortraits;
    private List<FrameItem> mFrames;
    private List<GuildIconItem> mGuildIcons;
    /// <summary>
    /// Static flag checked by Instance. While it is true, each Instance access constructs and
    /// reloads a new object.
    /// </summary>
    private static bool mIsNoGetTable;
    private Dictionary<object, object> mTable;
    /// <summary>
    /// Public, so callers can build their own copy besides the shared Instance. The lists must
    /// exist before InitData adds to them.
    /// </summary>
    public PortraitData()
    {
        mPortraits = new List<PortraitItem>();
        mFrames = new List<FrameItem>();
        mGuildIcons = new List<GuildIconItem>();
        InitData();
    }
    #region 静态函数
    public static PortraitData Instance
    {
        get
        {
            if (mInstance == null || mIsNoGetTable)
            {
                mInstance = new PortraitData();
            }
            return mInstance;
        }
    }
    #endregion
    #region 属性
    public List<PortraitItem> Portraits
    {
        get { return mPortraits; }
    }

    public List<FrameItem> Frames
    {
        get { return mFrames; }
    }
    public List<GuildIconItem> GuildIcons
    {
        get
        {
            return mGuildIcons;
        }
    }
    /// <summary>
    /// Builds a new list on each call holding only the icons whose requirement is free, so changes
    /// to it do not affect GuildIcons.
    /// </summary>
    public List<GuildIconItem> GuildFreeIcons
    {
        get
        {
            List<GuildIconItem> items = new List<GuildIconItem>();
            for (int i = 0; i < mGuildIcons.Count; i++)
            {
                if (mGuildIcons[i].OpenRequire == GuildIconItem.TypeFree)
                {
                    items.Add(mGuildIcons[i]);
                }
            }
            return items;
        }
    }
    #endregion
    #region 函数

    /// <summary>
    /// Maps a portrait ID to its item ID by linear search. An unknown ID gives 0, the same value a
    /// row with item ID 0 would give.
    /// </summary>
    public int GetPortraitItemId(int portraitId)
    {
        foreach (PortraitItem item in mPortraits)
        {
            if (item.ID == portraitId)
            {
                return item.ItemId;
            }
        }
        return 0;
    }

    /// <summary>
    /// Reverse lookup. If several portraits share an item ID, the first one loaded wins.
    /// </summary>
    public int GetPortraitIdByItemId(int itemId)
    {
        foreach (PortraitItem item in mPortraits)
        {
            if (item.ItemId == itemId)
            {
                return item.ID;
            }
        }

        return 0;
    }
    public GuildIconItem GetGuildIconItem(int  id)
    {
        for (int i = 0; i < mGuildIcons.Count; i++)
        {
            if (mGuildIcons[i].ID == id)
            {
                return mGuildIcons[i];
            }
        }
        return null;
    }

    public FrameItem GetFrameItem(int id)
    {
        for (int i = 0; i < mFrames.Count; i++)
        {
            if (mFrames[i].ID == id)
            {
                return mFrames[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Range with int arguments excludes the upper bound, so with 5 portraits tmp is 0–4. With
    /// none, Range(0, 0) returns 0 and the check below gives ID 0.
    /// </summary>
    public int GetRandIconID()
    {
        int tmp = UnityEngine.Random.Range(0, mPortraits.Count);
        if (tmp < mPortraits.Count)
        {
            return mPortraits[tmp].ID;
        }
        return 0;
    }
    #endregion
    #region 私有方法
    /// <summary>
    /// Each table section is optional, and a missing one leaves its list empty. Row keys become the
    /// item IDs, and the flag is cleared at the end.
    /// </summary>
    private void InitData()
    {
        HeadProtraitOpenTable opt = DataTableMgr.Instance.GetHeadProtraitOpenTable((int)DataTable.PortraitOpenType.PortraitOpenType_Portrait);
        if (opt != null)
        {
            foreach (var item in opt.Items)
            {
                HeadProtraitOpenTable.stHeadProtraitOpenItem msg = item.Value;
                string des = msg.Description;
                int openArg = msg.OpenArgument;
                int openReq = msg.OpenRequired;
                string resource = msg.Resource;
                int m_ItemId = msg.ItemId;
                PortraitItem head = new PortraitItem(item.Key, des, openArg, openReq, resource, m_ItemId);
                mPortraits.Add(head);
            }

        }

        opt = DataTableMgr.Instance.GetHeadProtraitOpenTable((int)DataTable.PortraitOpenType.PortraitOpenType_Frame);
        if (opt != null)
        {
            foreach (var item in opt.Items)
            {
                HeadProtraitOpenTable.stHeadProtraitOpenItem msg = item.Value;
                string des = msg.Description;
                int openRequired = msg.OpenRequired;
                int openArgument = msg.OpenArgument;
                string resource = msg.Resource;
                FrameItem frame = new FrameItem(item.Key, des, openArgument, openRequired, resource);
                mFrames.Add(frame);
            }
        }
        opt = DataTableMgr.Instance.GetHeadProtraitOpenTable((int)DataTable.PortraitOpenType.PortraitOpenType_Guild);
        if (opt != null)
        {
            foreach (var item in opt.Items)
            {
                HeadProtraitOpenTable.stHeadProtraitOpenItem msg = item.Value;
                string des = msg.Description;
                int openRequired = msg.OpenRequired;
                int openArgument = msg.OpenArgument;
                string resource = msg.Resource;
                GuildIconItem frame = new GuildIconItem(item.Key, des, openArgument, openRequired, resource);
                mGuildIcons.Add(frame);
            }
        }
        mIsNoGetTable = false;
    }

    /// <summary>
    /// Falls back to a default hero-library sprite when no portrait has this ID. A known portrait
    /// also falls back inside PortraitItem.LoadSprite.
    /// </summary>
    public Sprite LoadIcon(int id)
    {
        for (int i = 0; i < mPortraits.Count; i++)
        {
            if (mPortraits[i].ID == id)
            {
                return mPortraits[i].LoadSprite();
            }
        }
        return UIUtility.LoadSprite("ui/comm/herolib", "hicon-9001");
    }

    /// <summary>
    /// Player-library variant of LoadIcon, with its own default sprite.
    /// </summary>
    public Sprite LoadSpecialIcon(int id)
    {
        for (int i = 0; i < mPortraits.Count; i++)
        {
            if (mPortraits[i].ID == id)
            {
                return mPortraits[i].LoadSpecialSprite();
            }
        }
        return UIUtility.LoadSprite("ui/comm/playerlib", "icon-9001");
    }

    /// <summary>
    /// Unknown frame IDs get the default circle frame. A known frame returns whatever its own load
    /// gives, without that fallback.
    /// </summary>
    public Sprite LoadFrame(int id)
    {
        for (int i = 0; i < mFrames.Count; i++)
        {
            if (mFrames[i].ID == id)
            {
                return mFrames[i].LoadSprite();
            }
        }
        return UIUtility.LoadSprite("ui/comm/playerlib", "FrameCircle00");
    }

    /// <summary>
    /// Delegates to the item, so item must not be null.
    /// </summary>
    public Sprite LoadGuildIcon(GuildIconItem item)
    {
        return item.LoadSprite();
    }
    #endregion
}
