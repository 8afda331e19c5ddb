/*
 * Totals the attribute bonuses that a player's ships give one fellow, and answers lookups by
 * attribute type. SetAtt walks the ships. The active ship contributes its unlocked attribute
 * entries that match the fellow's main attribute, position or camp. Each non-null ship contributes
 * its part bonuses, and AddAttr sorts every amount into a flat or a scaled total. GetAttValue and
 * GetAttScale read the totals back, while Clean and Revert set them aside and restore them.
 */
using System.Collections.Generic;

public class ShipForFellow
{
    /// <summary>
    /// Flat bonuses summed per attribute type, taken from entries whose value type is 0.
    /// </summary>
    private Dictionary<int, float> mAddValue = new Dictionary<int, float>();
    /// <summary>
    /// Scaled bonuses summed per attribute type, taken from entries with any nonzero value type.
    /// </summary>
    private Dictionary<int, float> mAddScale = new Dictionary<int, float>();
    /// <summary>
    /// Snapshot of the totals taken by Clean and put back by Revert.
    /// </summary>
    private Dictionary<int, float> mAddValueCopy = new Dictionary<int, float>();
    private Dictionary<int, float> mAddScaleCopy = new Dictionary<int, float>();
    private PlayerActor mCurFellow;
    /// <summary>
    /// Ship list last given to SetAtt; it is null until then.
    /// </summary>
    private List<ShipItem> mUnlockShips;
    private bool mbDisposed;

    public ShipForFellow(PlayerActor fellow)
    {
        mCurFellow = fellow;
    }

    public ShipItem ActiveShip
    {
        get
        {
            // Gives the first ship flagged IsAction in list order, or null when there is none.
            if (mUnlockShips != null)
            {
                foreach (var item in mUnlockShips)
                {
                    if (item.IsAction)
                    {
                        return item;
                    }
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Calling this twice does nothing the second time. The ship list it was given stays whole: it
    /// and its ships belong to whoever passed it to SetAtt, so only the reference is dropped.
    /// </summary>
    public void Dispose()
    {
        if (mbDisposed)
            return;
        mCurFellow = null;
        if (mAddValue != null)
        {
            mAddValue.Clear();
            mAddValue = null;
        }
        if (mAddScale != null)
        {
            mAddScale.Clear();
            mAddScale = null;
        }
        if (mAddValueCopy != null)
        {
            mAddValueCopy.Clear();
            mAddValueCopy = null;
        }
        if (mAddScaleCopy != null)
        {
            mAddScaleCopy.Clear();
            mAddScaleCopy = null;
        }
        mUnlockShips = null;
        mbDisposed = true;
    }

    public List<ShipItem> UnlockShips
    {
        get { return mUnlockShips; }
    }

    /// <summary>
    /// FellowType 0 applies to every fellow. Values 1 to 3 test the main attribute type, 4 to 6 the
    /// position, and 7 to 10 the camp, with 9 meaning camp 4 and 10 meaning camp 3. Any other value
    /// gives false.
    /// </summary>
    private bool CheckShipAttrNeedAdd(ShipAttributeData attr)
    {
        switch (attr.FellowType)
        {
            case 0:
                {
                    return true;
                }
            case 1:
                {
                    return mCurFellow.MainAttributeType == 1;
                }
            case 2:
                {
                    return mCurFellow.MainAttributeType == 2;
                }
            case 3:
                {
                    return mCurFellow.MainAttributeType == 3;
                }
            case 4:
                {
                    return mCurFellow.PositionRule == Position_Type.Position_Front;
                }
            case 5:
                {
                    return mCurFellow.PositionRule == Position_Type.Position_Middle;
                }
            case 6:
                {
                    return mCurFellow.PositionRule == Position_Type.Position_Back;
                }
            case 7:
                {
                    return mCurFellow.FellowCampID == 1;
                }
            case 8:
                {
                    return mCurFellow.FellowCampID == 2;
                }
            case 9:
                {
                    return mCurFellow.FellowCampID == 4;
                }
            case 10:
                {
                    return mCurFellow.FellowCampID == 3;
                }
        }
        return false;
    }
    /// <summary>
    /// The first amount for a type creates its entry and later amounts add to it, so two parts each
    /// giving 50 to one type leave 100.
    /// </summary>
    private void AddAttr(int valueType, int attrType, int val)
    {
        if (GameMgr.Instance.LocalPlayerInfo != null)
        {
            GameMgr.Instance.LocalPlayerInfo.FightPowerDirty = true;
        }
        if (valueType == 0)
        {
            if (!mAddValue.ContainsKey(attrType))
            {
                mAddValue.Add(attrType, val);
            }
            else
            {
                mAddValue[attrType] += val;
            }
        }
        else
        {
            if (!mAddScale.ContainsKey(attrType))
            {
                mAddScale.Add(attrType, val);
            }
            else
            {
                mAddScale[attrType] += val;
            }
        }
    }

    /// <summary>
    /// Both totals are replaced rather than cleared. A snapshot held by Clean therefore survives,
    /// and a null list leaves the totals empty.
    /// </summary>
    public void SetAtt(List<ShipItem> unLockShips)
    {
        if (GameMgr.Instance.LocalPlayerInfo != null)
        {
            GameMgr.Instance.LocalPlayerInfo.FightPowerDirty = true;
        }
        mUnlockShips = unLockShips;
        mAddValue = new Dictionary<int, float>();
        mAddScale = new Dictionary<int, float>();
        if (mUnlockShips == null)
            return;
        foreach (ShipItem ship in mUnlockShips)
        {
            if (ship != null)
            {
                // Attribute entries count only for the active ship, while the part bonuses below
                // count for every non-null ship.
                if (ship.IsAction)
                {
                    foreach (ShipAttributeData attr in ship.ShipAttList)
                    {
                        if (CheckShipAttrNeedAdd(attr) && attr.IsUnLock)
                        {
                            AddAttr(attr.AttrValueType, attr.AttrType, attr.AttrValue);
                        }
                    }
                }
                foreach (ShipPartItem part in ship.ShipParts)
                {
                    AddAttr(part.AttrValueType, part.AttrType, part.AttrValue);
                }
            }
        }
    }

    /// <summary>
    /// Uses all unlocked ships of the local player; with no local player the previous totals stay.
    /// </summary>
    public void SetAtt(ShipItem currentShip = null)
    {
        if (GameMgr.Instance.LocalPlayerInfo != null)
        {
            SetAtt(GameMgr.Instance.LocalPlayerInfo.Ship.AllShips.FindAll((a) => { return a.IsUnLock; }));
        }
    }

    /// <summary>
    /// An unknown type is stored as 0. Otherwise the sum is divided by 10000, so a stored 1500
    /// returns 0.15.
    /// </summary>
    public float GetAttScale(int type)
    {
        if (!mAddScale.ContainsKey(type))
        {
            mAddScale.Add(type, 0f);
        }
        return mAddScale[type] / 10000.0f;
    }

    public float GetAttValue(int type)
    {
        if (!mAddValue.ContainsKey(type))
        {
            mAddValue.Add(type, 0f);
        }
        // The seven types below are divided by 800, so a stored 1600 returns 2; other types return
        // the plain sum.
        float tmp = 800f;
        if (type == (int)ShipAttrType.CriLadder
            || type == (int)ShipAttrType.PhantomAtk
            || type == (int)ShipAttrType.ResilAtk
            || type == (int)ShipAttrType.ParryAtk
            || type == (int)ShipAttrType.ResilAvg
            || type == (int)ShipAttrType.ParryAvg
            || type == (int)ShipAttrType.PhantomAvg)
        {
            return mAddValue[type] / tmp;
        }
        return mAddValue[type];
    }

    /// <summary>
    /// A second Clean before Revert overwrites the snapshot with the empty totals from the first
    /// Clean.
    /// </summary>
    public void Clean()
    {
        mAddValueCopy = mAddValue;
        mAddScaleCopy = mAddScale;
        mAddValue = new Dictionary<int, float>();
        mAddScale = new Dictionary<int, float>();
    }

    /// <summary>
    /// Restores the same dictionary objects, so current and snapshot share them until the next
    /// SetAtt or Clean. Before any Clean this gives the empty dictionaries created with the object.
    /// </summary>
    public void Revert()
    {
        mAddValue = mAddValueCopy;
        mAddScale = mAddScaleCopy;
    }
}
