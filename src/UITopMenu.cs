/*
 * Holds Inspector-edited settings for a top menu: a pair of flags for each menu entry, plus a
 * title string, a position and a hide-title flag. It runs no logic of its own and only exposes
 * these values through properties. Most entries have both a getter and a setter. Ship0, Ship1,
 * Ship2, Title, Pos and HideTitle have only getters, so their values come solely from serialized
 * scene or prefab data.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UITopMenu : MonoBehaviour
{
    /// <summary>
    /// Marked Serializable so Unity can save and show the two bools nested inside each field below.
    /// Because this is a struct, every property getter hands out a copy, not the stored field.
    /// </summary>
    [Serializable]
    public struct stTopBtn
    {
        public bool show;
        public bool imgClick;
    }

    /// <summary>
    /// Private but tagged SerializeField, so each button's values are stored with the scene or
    /// prefab and can be edited in the Inspector without being public.
    /// </summary>
    [SerializeField]
    private stTopBtn mGold;
    [SerializeField]
    private stTopBtn mDiamond;
    [SerializeField]
    private stTopBtn mPhysical;
    [SerializeField]
    private stTopBtn mEnergy;
    [SerializeField]
    private stTopBtn mPvp;
    [SerializeField]
    private stTopBtn mGuild;
    [SerializeField]
    private stTopBtn mTreasure;
    [SerializeField]
    private stTopBtn mTreasure2;
    [SerializeField]
    private stTopBtn mCrossServiceArena;
    [SerializeField]
    private stTopBtn mCrossServiceArena2;
    [SerializeField]
    private stTopBtn mExpedition;
    [SerializeField]
    private stTopBtn mExpedition2;
    [SerializeField]
    private stTopBtn mShip;
    [SerializeField]
    private stTopBtn mDrawCard;
    [SerializeField]
    private stTopBtn mAdventure;
    [SerializeField]
    private stTopBtn mFresh;
    [SerializeField]
    private stTopBtn mDice;
    [SerializeField]
    private stTopBtn mHeroCoin;
    [SerializeField]
    private stTopBtn mGuildFight;
    [SerializeField]
    private stTopBtn mShip0;
    [SerializeField]
    private stTopBtn mShip1;
    [SerializeField]
    private stTopBtn mShip2;
    [SerializeField]
    private stTopBtn mBlackMarketCoin;

    /// <summary>
    /// Starts as an empty string rather than null, so Title has a value even when nothing is
    /// entered in the Inspector.
    /// </summary>
    [SerializeField]
    private string m_Title = string.Empty;
    /// <summary>
    /// Stays at the zero vector when it is not set in the Inspector.
    /// </summary>
    [SerializeField]
    private Vector3 m_Pos;
    [SerializeField]
    private bool m_HideTitle;
    public string Title
    {
        get
        {
            return m_Title;
        }
    }

    /// <summary>
    /// Since stTopBtn is a value type, writing `menu.Gold.show = true` does not compile. To change
    /// a flag, read Gold into a local, edit it, and assign it back through this setter. The same
    /// pattern applies to every stTopBtn property here.
    /// </summary>
    public stTopBtn Gold
    {
        get
        {
            return mGold;
        }
        set
        {
            mGold = value;
        }
    }

    public stTopBtn Diamond
    {
        get
        {
            return mDiamond;
        }
        set
        {
            mDiamond = value;
        }
    }

    public stTopBtn Physical
    {
        get
        {
            return mPhysical;
        }
        set
        {
            mPhysical = value;
        }
    }

    public stTopBtn Energy
    {
        get
        {
            return mEnergy;
        }
        set
        {
            mEnergy = value;
        }
    }

    public stTopBtn Pvp
    {
        get
        {
            return mPvp;
        }
        set
        {
            mPvp = value;
        }
    }

    public stTopBtn Guild
    {
        get
        {
            return mGuild;
        }
        set
        {
            mGuild = value;
        }
    }
    public stTopBtn GuildFight
    {
        get
        {
            return mGuildFight;
        }
        set
        {
            mGuildFight = value;
        }
    }

    public stTopBtn Treasure
    {
        get
        {
            return mTreasure;
        }
        set
        {
            mTreasure = value;
        }
    }

    public stTopBtn Treasure2
    {
        get
        {
            return mTreasure2;
        }
        set
        {
            mTreasure2 = value;
        }
    }

    public stTopBtn CrossServiceArena
    {
        get
        {
            return mCrossServiceArena;
        }
        set
        {
            mCrossServiceArena = value;
        }
    }

    public stTopBtn CrossServiceArena2
    {
        get
        {
            return mCrossServiceArena2;
        }
        set
        {
            mCrossServiceArena2 = value;
        }
    }

    public stTopBtn Expedition
    {
        get
        {
            return mExpedition;
        }
        set
        {
            mExpedition = value;
        }
    }

    public stTopBtn Expedition2
    {
        get
        {
            return mExpedition2;
        }
        set
        {
            mExpedition2 = value;
        }
    }

    /// <summary>
    /// Backed by mShip, not by any of the mShip0 to mShip2 fields, so setting ShipWar leaves Ship0,
    /// Ship1 and Ship2 unchanged.
    /// </summary>
    public stTopBtn ShipWar
    {
        get
        {
            return mShip;
        }
        set
        {
            mShip = value;
        }
    }

    public stTopBtn DrawCard
    {
        get
        {
            return mDrawCard;
        }
        set
        {
            mDrawCard = value;
        }
    }

    public stTopBtn Adventure
    {
        get
        {
            return mAdventure;
        }
        set
        {
            mAdventure = value;
        }
    }

    public stTopBtn Fresh
    {
        get
        {
            return mFresh;
        }
        set
        {
            mFresh = value;
        }
    }
    public stTopBtn HeroCoin
    {
        get
        {
            return mHeroCoin;
        }
        set
        {
            mHeroCoin = value;
        }
    }
    public stTopBtn Dice
    {
        get
        {
            return mDice;
        }
        set
        {
            mDice = value;
        }
    }

    /// <summary>
    /// Has no setter, so code can only read this entry. Ship1 and Ship2 behave the same way.
    /// </summary>
    public stTopBtn Ship0
    {
        get
        {
            return mShip0;
        }
    }

    public stTopBtn Ship1
    {
        get
        {
            return mShip1;
        }
    }

    public stTopBtn Ship2
    {
        get
        {
            return mShip2;
        }
    }

    public stTopBtn BlackMarketCoin
    {
        get
        {
            return mBlackMarketCoin;
        }
        set
        {
            mBlackMarketCoin = value;
        }
    }

    /// <summary>
    /// Read-only. Because Vector3 is a struct, the caller gets a copy, and changing it does not
    /// move the stored m_Pos.
    /// </summary>
    public Vector3 Pos
    {
        get
        {
            return m_Pos;
        }
    }
    /// <summary>
    /// Read-only. Its value comes only from the serialized m_HideTitle.
    /// </summary>
    public bool HideTitle
    {
        get
        {
            return m_HideTitle;
        }
    }
}
