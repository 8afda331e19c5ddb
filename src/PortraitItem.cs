/*
 * Defines three records that PortraitData builds from head-portrait table rows: portraits, avatar
 * frames and guild icons. Each keeps an ID, a description, an unlock requirement type with its
 * numeric argument, and a resource name. IsUnLocked reads live state from
 * GameMgr.Instance.LocalPlayerInfo on every call, so the answer follows the player's current
 * level, VIP level, fellows or guild. LoadSprite resolves the resource name in its atlas.
 */
using System;
using UnityEngine;

public class PortraitItem
{
    /// <summary>
    /// Requirement codes matched against mOpenRequire. Any other value leaves the portrait locked.
    /// </summary>
    public const int TypeFree = 0;
    public const int TypeLevel = 1;
    public const int TypeVip = 2;
    public const int TypeFellow = 3;
    private int mID;
    private string mDes;
    /// <summary>
    /// Threshold compared with &gt;= against the stat that mOpenRequire selects. For example, 20
    /// with TypeLevel means level 20 or higher.
    /// </summary>
    private int mOpenParam;
    private int mOpenRequire;
    private string mSrcName;
    private int mItemId;
    public PortraitItem(int id, string des, int openArg, int openReq, string resource, int itemId)
    {
        mID = id;
        mDes = des;
        mOpenParam = openArg;
        mOpenRequire = openReq;
        mSrcName = resource;
        mItemId = itemId;
    }

    #region 属性
    public int ID
    {
        get { return mID; }
    }
    public string Des
    {
        get { return mDes; }
    }

    public int ItemId
    {
        get { return mItemId; }
    }
    #endregion

    #region 操作
    /// <summary>
    /// Returns true for free portraits, or when the selected player stat reaches mOpenParam.
    /// TypeFellow counts the entries in the player's fellow inventory.
    /// </summary>
    public bool IsUnLocked()
    {
        switch(mOpenRequire)
        {
            case TypeFree:
                return true;
            case TypeLevel:
                {
                    if (GameMgr.Instance.LocalPlayerInfo.Level >= mOpenParam)
                    {
                        return true;
                    }
                }
                break;
            case TypeVip:
                {
                    if (GameMgr.Instance.LocalPlayerInfo.VIPLv >= mOpenParam)
                    {
                        return true;
                    }
                }
                break;
            case TypeFellow:
                {
                    if (GameMgr.Instance.LocalPlayerInfo.FellowInventory.Count >= mOpenParam)
                    {
                        return true;
                    }
                }
                break;
        }
        return false;
    }
    #endregion

    #region 资源加载
    /// <summary>
    /// Loads the resource from the hero library and uses the default hero icon if that load gives
    /// null.
    /// </summary>
    public Sprite LoadSprite()
    {
        Sprite sprite = null;
        sprite = UIUtility.LoadSprite("ui/comm/herolib", mSrcName);
        if (sprite == null)
        {
            sprite = UIUtility.LoadSprite("ui/comm/herolib", "hicon-9001");
        }
        return sprite;
    }
    /// <summary>
    /// Loads the player-library counterpart by replacing each occurrence of hicon in the resource
    /// name with icon, so hicon-1002 becomes icon-1002. Uses a default player-library icon when the
    /// load gives null.
    /// </summary>
    public Sprite LoadSpecialSprite()
    {
        Sprite sprite = null;
        sprite = UIUtility.LoadSprite("ui/comm/playerlib", mSrcName.Replace("hicon","icon"));
        if (sprite == null)
        {
            sprite = UIUtility.LoadSprite("ui/comm/playerlib", "icon-9001");
        }
        return sprite;
    }
    #endregion
}

public class FrameItem
{
    /// <summary>
    /// Private here, unlike the public codes on PortraitItem and GuildIconItem. Frames have no
    /// fellow requirement.
    /// </summary>
    private const int TypeFree = 0;
    private const int TypeLevel = 1;
    private const int TypeVip = 2;
    private int mID;
    private string mDes;
    private int mOpenParam;
    private int mOpenRequire;
    private string mSrcName;
    public FrameItem(int id, string des, int openArg, int openReq, string resource)
    {
        mID = id;
        mDes = des;
        mOpenParam = openArg;
        mOpenRequire = openReq;
        mSrcName = resource;
    }

    #region 属性
    public int ID
    {
        get { return mID; }
    }

    public string Des
    {
        get { return mDes; }
    }

    #endregion

    #region 操作

    /// <summary>
    /// Unlike the other LoadSprite methods, this one has no fallback sprite. The default in
    /// PortraitData.LoadFrame only covers unknown IDs.
    /// </summary>
    public Sprite LoadSprite()
    {
        Sprite sprite = null;
        sprite = UIUtility.LoadSprite("ui/comm/playerlib", mSrcName);
        return sprite;
    }

    /// <summary>
    /// Same rule as PortraitItem.IsUnLocked without the fellow case: free, or player level or VIP
    /// level at least mOpenParam.
    /// </summary>
    public bool IsUnLocked()
    {
        switch (mOpenRequire)
        {
            case TypeFree:
                return true;
            case TypeLevel:
                {
                    if (GameMgr.Instance.LocalPlayerInfo.Level >= mOpenParam)
                    {
                        return true;
                    }
                }
                break;
            case TypeVip:
                {
                    if (GameMgr.Instance.LocalPlayerInfo.VIPLv >= mOpenParam)
                    {
                        return true;
                    }
                }
                break;
        }
        return false;
    }

    /// <summary>
    /// Free and unrecognised requirements give an empty string. Level and VIP requirements format
    /// mOpenParam into a fixed text.
    /// </summary>
    public string UnLockDes
    {
        get
        {
            string content = string.Empty;
            switch (mOpenRequire)
            {
                case TypeFree:
                    break;
                case TypeLevel:
                    content = string.Format("公会{0}级解锁", mOpenParam);
                    break;
                case TypeVip:
                    content = string.Format("VIP{0}级解锁", mOpenParam);
                    break;
            }
            return content;
        }
    }

    #endregion
}

public class GuildIconItem
{
    /// <summary>
    /// Public so that PortraitData.GuildFreeIcons can filter on TypeFree.
    /// </summary>
    public const int TypeFree = 0;
    public const int TypeLevel = 1;
    public const int TypeVip = 2;
    private int mID;
    private string mDes;
    private int mOpenParam;
    private int mOpenRequire;
    private string mIconName;
    public GuildIconItem(int id, string des, int openArg, int openReq, string resource)
    {
        mID = id;
        mDes = des;
        mOpenParam = openArg;
        mOpenRequire = openReq;
        mIconName = resource;
    }
    #region 属性
    public int ID
    {
        get { return mID; }
    }
    public string Des
    {
        get { return mDes; }
    }
    public int OpenRequire
    {
        get { return mOpenRequire; }
    }
    public string IconName
    {
        get { return mIconName; }
    }
    public int OpenParam
    {
        get { return mOpenParam; }
    }
    #endregion
    #region 操作
    /// <summary>
    /// TypeLevel compares the current guild's level, not the player's. With no current guild item,
    /// the icon stays locked.
    /// </summary>
    public bool IsUnLocked()
    {
        switch (mOpenRequire)
        {
            case TypeFree:
                return true;
            case TypeLevel:
                {
                    var guild = GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem;
                    if (guild != null && guild.GuildLevel >= mOpenParam)
                    {
                        return true;
                    }
                }
                break;
            case TypeVip:
                {
                    if (GameMgr.Instance.LocalPlayerInfo.VIPLv >= mOpenParam)
                    {
                        return true;
                    }
                }
                break;
        }
        return false;
    }
    /// <summary>
    /// Same formatting as FrameItem.UnLockDes, keyed by this icon's requirement.
    /// </summary>
    public string UnLockDes
    {
        get
        {
            string content = string.Empty;
            switch (mOpenRequire)
            {
                case TypeFree:
                    break;
                case TypeLevel:
                    content = string.Format("公会{0}级解锁", mOpenParam);
                    break;
                case TypeVip:
                    content = string.Format("VIP{0}级解锁", mOpenParam);
                    break;
            }
            return content;
        }
    }
    /// <summary>
    /// Loads from the guild atlas and falls back to the default guild flag icon when the named
    /// sprite is missing.
    /// </summary>
    public Sprite LoadSprite()
    {
        Sprite sprite = null;
        sprite = UIUtility.LoadSprite("res/guildatlas", mIconName);
        if (sprite == null)
        {
            sprite = UIUtility.LoadSprite("res/guildatlas", "icon-Guild_flag01");
        }
        return sprite;
    }
    #endregion
}
