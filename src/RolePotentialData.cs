/*
 * Tracks one fellow's five potential attributes: current values, level-based caps, and the outcome
 * of the last potential request. The constructor sets caps through ConfigData from the actor's
 * mark and level, scaled by a quality ratio. CanStamulate checks the caps and item costs, and the
 * costs come from a static cache that GetStamulateNeed fills on first use. RequestAddPotential
 * sends an rpc. OnRequestAddPotential then writes the returned values, deltas and crit numbers,
 * marks the actor dirty and dispatches an event.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class RolePotentialData
{
    /// <summary>
    /// Ids 4 to 8 are the only keys the four get and set switches accept. Other ids read as 0, and
    /// writes to them are ignored.
    /// </summary>
    private const int ATTR_LIFE = 4;
    private const int ATTR_ATTACK = 5;
    private const int ATTR_MAGIC_ATTACK = 6;
    private const int ATTR_DEFENSE = 7;
    private const int ATTR_MAGIC_DEFENSE = 8;
    /// <summary>
    /// IsAllAttrMax walks ids 4 through 8 from these two values, so they must stay aligned with the
    /// ATTR_ constants.
    /// </summary>
    private const int PotentialAttrIDBegin = 4;
    private const int PotentialAttrNum = 5;

    /// <summary>
    /// These are parallel arrays of five that OnRequestAddPotential fills. Slot i of each holds the
    /// attribute id, the crit number and the change for the i-th response entry.
    /// </summary>
    private int[] mCritData;
    private int[] mDeltaData;
    private int[] mIDorder;

    /// <summary>
    /// GetStamulateNeed accepts stimulation levels from ActiveLevelMin to ActiveLevelMax, that is 1
    /// to 3.
    /// </summary>
    [NoToLua]
    public const int ActiveLevelMin = 1;

    [NoToLua]
    public const int ActiveLevelMiddle = 2;

    [NoToLua]
    public const int ActiveLevelMax = 3;

    /// <summary>
    /// This is only stored and returned through IsRequesting. RequestAddPotential guards on
    /// bRequestingPotential instead.
    /// </summary>
    private bool mbRequesting;

    /// <summary>
    /// Caps default to 1. They keep that value when ConfigData finds no table for the mark or no
    /// row for the level band.
    /// </summary>
    private int mMaxLife = 1;
    private int mMaxAttack = 1;
    private int mMaxDefense = 1;
    private int mMaxMagicAttack = 1;
    private int mMaxMagicDefense = 1;

    /// <summary>
    /// A static cache shared by every instance. It maps mark to stimulation level to cost item
    /// list, and ConfigNeedData fills it once.
    /// </summary>
    private static Dictionary<int, Dictionary<int, List<ItemData>>> mStamulateNeed = new Dictionary<int, Dictionary<int, List<ItemData>>>();

    /// <summary>
    /// The stored id lets Actor look the fellow up again from the local inventory after Dispose
    /// clears mActor.
    /// </summary>
    private int mActorId;
    private PlayerActor mActor;

    private int mLife;
    private int mAttack;
    private int mDefense;
    private int mMagicAttack;
    private int mMagicDefense;

    /// <summary>
    /// Once set, ConfigNeedData never runs again, even if the table was missing and the cache
    /// stayed empty.
    /// </summary>
    private static bool mHaveGotData = false;
    private bool mbDisposed = false;

    [NoToLua]
    public RolePotentialData(PlayerActor actor)
    {
        mActor = actor;
        mActorId = mActor.ID;
        // ConfigData reads Actor, so mActor has to be assigned before this call.
        this.ConfigData(actor.RoleMark, actor.Level);
    }

    public void Dispose()
    {
        if (mbDisposed)
        {
            return;
        }
        mCritData = null;
        mDeltaData = null;
        mIDorder = null;
        mActor = null;
        mbDisposed = true;
    }

    [NoToLua]
    public int Life
    {
        get
        {
            return mLife;
        }
    }

    [NoToLua]
    public int Attack
    {
        get
        {
            return mAttack;
        }
    }

    [NoToLua]
    public int Defense
    {
        get
        {
            return mDefense;
        }
    }

    [NoToLua]
    public int MagicAttack
    {
        get
        {
            return mMagicAttack;
        }
    }

    [NoToLua]
    public int MagicDefense
    {
        get
        {
            return mMagicDefense;
        }
    }

    [NoToLua]
    public PlayerActor Actor
    {
        get
        {
            if (mActor == null)
            {
                mActor = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFellow(mActorId);
            }
            return mActor;
        }
    }

    [NoToLua]
    public bool IsRequesting
    {
        get
        {
            return mbRequesting;
        }

        set
        {
            mbRequesting = value;
        }
    }
    
    /// <summary>
    /// Returns null for a level outside 1 to 3, an unknown mark, or a level with no entry under a
    /// known mark. Otherwise it returns the cached list itself.
    /// </summary>
    public static List<ItemData> GetStamulateNeed(int mark, int Stamulevel)
    {
        List<ItemData> need = null;
        if (Stamulevel < ActiveLevelMin || Stamulevel > ActiveLevelMax)
        {
            Log.e("error pragma");
            return need;
        }

        if (!mHaveGotData)
        {
            ConfigNeedData();
        }

        Dictionary<int, List<ItemData>> dicNeed;
        if (mStamulateNeed.TryGetValue(mark, out dicNeed))
        {
            dicNeed.TryGetValue(Stamulevel, out need);
        }

        return need;
    }

    /// <summary>
    /// Returns false when all five attributes are capped or the first cost item falls short of its
    /// count times `times`. For example, a cost of 20 gold with times 5 needs 100 gold. In both
    /// cases it first shows a message or dialog. Items are checked in list order, and type is used
    /// as the stimulation level.
    /// </summary>
    [NoToLua]
    public bool CanStamulate(int mark, int type, int times)
    {
        if (IsAllAttrMax())
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_FELLOWINFO_All_ATTR_MAX"));
            return false;
        }

        List<ItemData> needItem = GetStamulateNeed(mark, type);
        InventoryData playerData = GameMgr.Instance.LocalPlayerInfo.Inventory;

        for (int i = 0; i < needItem.Count; i++)
        {
            ItemData item = needItem[i];
            // BASE-type items are checked against player money; all other items are checked
            // against inventory quantity.
            if (needItem[i].Type == (int)EItemType.BASE)
            {
                // 货币类型
                if (GameMgr.Instance.LocalPlayerInfo.GetBaseMoney(item.ID) < item.Count * times)
                {
                    // Gold and diamond shortfalls open purchase dialogs. Any other currency
                    // returns false without a prompt.
                    if (item.ID == (int)EItemID.GOLD)
                    {
                        // tell player gold is not enough
                        UITipsMgr.Instance.ShowBuyGoldDlg(true);
                    }
                    else if (item.ID == (int)EItemID.DIAMOND)
                    {
                        UITipsMgr.Instance.ShowPayDlg(1, -1, 1);
                    }

                    return false;
                }

            }
            else
            {
                if (playerData.GetItemQuantity(item.ID) < item.Count * times)
                {
                    // The find-path dialog is given the full amount needed across all times.
                    if (item.ID == (int)EItemID.SEA_HEART)
                    {
                        UITipsMgr.Instance.ShowFindPathDlg((int)EItemID.SEA_HEART, item.Count * times, true);
                    }
                    else
                    {
                        VirtualItem virItem = VirtualItem.Creator(item.ID);

                        UIManager.Instance.MessagePopUp(
                            string.Format(KeywordsMgr.T("SOMETHING_NOT_ENOUGH"), virItem.Name));
                    }
                    return false;
                }
            }
        }
        return true;
    }

    [NoToLua]
    public int[] CritData
    {
        get
        {
            return mCritData;
        }
    }

    [NoToLua]
    public int[] DeltaData
    {
        get
        {
            return mDeltaData;
        }
    }

    [NoToLua]
    public int[] AllID
    {
        get
        {
            return mIDorder;
        }
    }

    /// <summary>
    /// Compares all five attributes before returning, so a single value below its cap makes the
    /// result false.
    /// </summary>
    public bool IsAllAttrMax()
    {
        bool allMax = true;
        for (int i = 0; i < PotentialAttrNum; i++)
        {
            int cur = GetAttr(PotentialAttrIDBegin + i);
            int max = GetMaxAttr(PotentialAttrIDBegin + i);
            if (cur < max)
            {
                allMax = false;
            }
        }

        return allMax;
    }

    /// <summary>
    /// Walks every potential_inspire_type entry. The outer key is the mark and the inner key is the
    /// stimulation level, and each inner InspireCostOnce array is copied into a new list.
    /// mHaveGotData is set even when the table lookup returns null.
    /// </summary>
    private static void ConfigNeedData()
    {
        Dictionary<int, TableBase> tb = DataTableMgr.Instance.GetTableByName("potential_inspire_type");
        if (tb != null)
        {
            foreach (KeyValuePair<int, TableBase> content in tb)
            {
                Dictionary<int, List<ItemData>> dicOneNeed = new Dictionary<int, List<ItemData>>();
                PotentialInspireTypeTable curTable = (PotentialInspireTypeTable)content.Value;
                Dictionary<int, PotentialInspireTypeTable.stPotentialInspireTypeParam> rdic = curTable.data;
                foreach (KeyValuePair<int, PotentialInspireTypeTable.stPotentialInspireTypeParam> tt in rdic)
                {
                    PotentialInspireTypeTable.stPotentialInspireTypeParam value = tt.Value;
                    List<ItemData> item = new List<ItemData>(value.InspireCostOnce.Length);
                    for (int i = 0; i < value.InspireCostOnce.Length; i++)
                    {
                        ItemData it = value.InspireCostOnce[i];
                        item.Add(it);
                    }
                    dicOneNeed.Add(tt.Key, item);
                }
                // Dictionary.Add throws on a repeated mark. The mHaveGotData guard stops a second
                // fill from reaching this line.
                mStamulateNeed.Add(content.Key, dicOneNeed);
            }

        }
        mHaveGotData = true;
    }

    [NoToLua]
    public int GetCrit(int id)
    {
        // A linear search over the ids from the last response. It returns 0 before any response
        // and for ids the response did not list.
        for (int i = 0; mIDorder != null && i < mIDorder.Length; ++i)
        {
            if (mIDorder[i] == id)
            {
                return mCritData[i];
            }
        }

        return 0;
    }

    [NoToLua]
    public int GetAttr(int type)
    {
        int value = 0;
        switch (type)
        {
            case ATTR_LIFE:
                value = mLife;
                break;

            case ATTR_ATTACK:
                value = mAttack;
                break;

            case ATTR_DEFENSE:
                value = mDefense;
                break;

            case ATTR_MAGIC_ATTACK:
                value = mMagicAttack;
                break;

            case ATTR_MAGIC_DEFENSE:
                value = mMagicDefense;
                break;

            default:
                break;
        }

        return value;
    }

    [NoToLua]
    public int GetMaxAttr(int type)
    {
        int value = 0;
        switch(type)
        {
            case ATTR_LIFE:
                value = mMaxLife;
                break;

            case ATTR_ATTACK:
                value = mMaxAttack;
                break;

            case ATTR_DEFENSE:
                value = mMaxDefense;
                break;

            case ATTR_MAGIC_ATTACK:
                value = mMaxMagicAttack;
                break;

            case ATTR_MAGIC_DEFENSE:
                value = mMaxMagicDefense;
                break;

            default:
                break;
        }

        return value;
    }

    /// <summary>
    /// True when the five current values sum above 0; for example 0, 0, 10, 0, 0 gives true.
    /// </summary>
    [NoToLua]
    public bool IsNeedReset()
    {
        return mLife + mAttack + mDefense + mMagicAttack + mMagicDefense > 0;
    }

    /// <summary>
    /// Only current values are zeroed. Caps and the last-response arrays are kept.
    /// </summary>
    [NoToLua]
    public void ResetAttr()
    {
        mLife = 0;
        mAttack = 0;
        mDefense = 0;
        mMagicAttack = 0;
        mMagicDefense = 0;
    }

    void SetMaxAttr(int type, int value)
    {
        switch (type)
        {
            case ATTR_LIFE:
                mMaxLife = value;
                break;

            case ATTR_ATTACK:
                mMaxAttack = value;
                break;

            case ATTR_DEFENSE:
                mMaxDefense = value;
                break;

            case ATTR_MAGIC_ATTACK:
                mMaxMagicAttack = value;
                break;

            case ATTR_MAGIC_DEFENSE:
                mMaxMagicDefense = value;
                break;

            default:
                break;
        }
    }

    [NoToLua]
    public void SetAttr(int type, int value)
    {
        switch (type)
        {
            case ATTR_LIFE:
                mLife = value;
                break;

            case ATTR_ATTACK:
                mAttack = value;
                break;

            case ATTR_DEFENSE:
                mDefense = value;
                break;

            case ATTR_MAGIC_ATTACK:
                mMagicAttack = value;
                break;

            case ATTR_MAGIC_DEFENSE:
                mMagicDefense = value;
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Recomputes caps, for instance after a level change. An attribute with no entry in the new
    /// row keeps its previous cap.
    /// </summary>
    [NoToLua]
    public void ResetMaxData(int mark, int level)
    {
        this.ConfigData(mark, level);
    }

    void ConfigData(int mark, int level)
    {
        // The level is rounded up to the next multiple of 5 to pick the cap row. Levels 1 to 5 use
        // row 5, level 7 gives (6/5 = 1 + 1) * 5 = 10, and level 0 gives row 5.
        int sub = (level - 1) / 5;
        sub = (sub + 1) * 5;
        PotentialMaxBaseTable basetb = DataTableMgr.Instance.GetPotMaxBaseTable(mark);
        // A missing mark table or level band row leaves the caps unchanged.
        if (basetb == null)
        {
            return;
        }

        PotentialMaxBaseTable.stPotentialMaxBaseParam param;
        if (basetb.data.TryGetValue(sub, out param))
        {
            for (int i = 0; i < param.PotentialMax.Count; i++)
            {
                // Each entry is read as [attribute id, base cap]. The cap is scaled by
                // GetMaxFactor and truncated, so base 1000 with factor 1.25 gives 1250.
                List<int> capEntry = param.PotentialMax[i];
                SetMaxAttr(capEntry[0], (int)(capEntry[1] * GetMaxFactor())); 
            }
        }
    }
     
    /// <summary>
    /// Returns the actor's quality ratio for its mark in ten-thousandths, so 12000 gives 1.2. It
    /// returns 1 when the mark table or the quality row is missing.
    /// </summary>
    float GetMaxFactor()
    {
        PotentialMaxAdditionRatioTable factor = DataTableMgr.Instance.GetPotMaxAdditionRatioTable(Actor.RoleMark);
        if (factor == null)
        {
             return 1;
        }
        PotentialMaxAdditionRatioTable.stPotentialMaxAdditionRatioParam param;
        if (factor.data.TryGetValue(Actor.Quality, out param))
        {
            return param.AdditionRatio / 10000f;
        }

        return 1;
    }

    /// <summary>
    /// Set while a request is pending and cleared only when the response arrives.
    /// </summary>
    private bool bRequestingPotential = false;
    /// <summary>
    /// Returns 1 without sending while a request is pending, and 0 once it sends. The server
    /// receives actor id, type, times and subType in that order.
    /// </summary>
    [NoToLua]
    public int RequestAddPotential(int type, int times, int subType)
    {
        if (bRequestingPotential)
        {
            return 1;
        }
        bRequestingPotential = true;
        GameMgr.Instance.rpc.Call("potential_inspire", new object[] { mActorId, type, times, subType }, OnRequestAddPotential);
        
        return 0;
    }

    void OnRequestAddPotential(JSONObject response)
    {
        // The flag is cleared first, so another request is allowed whatever the result.
        bRequestingPotential = false;
        int result = (int)response[0].n;

        // All three arrays are replaced on every response, so after a nonzero result GetCrit
        // returns 0 for ids 4 to 8.
        mCritData = new int[5];
        mDeltaData = new int[5];
        mIDorder = new int[5];

        if (result == 0)
        {
            // On success, each entry is read as [attribute id, new value, crit number], and at
            // most five fit the arrays. A null list returns here and skips the event dispatch.
            JSONObject data = response[1][0];
            if (data == null)
            {
                return;
            }
            for (int i = 0; i < data.Count; i++)
            {
                JSONObject attrEntry = data[i];
                // The delta must be taken before SetAttr overwrites the current value. For
                // example, current 30 and new 45 gives a delta of 15.
                mDeltaData[i] = (int)attrEntry[1].n - GetAttr((int)attrEntry[0].n);

                SetAttr((int)attrEntry[0].n, (int)attrEntry[1].n);

                mIDorder[i] = (int)attrEntry[0].n;
                mCritData[i] = (int)attrEntry[2].n;
            }

            data = response[1][1];
            for (int i = 0; data != null && i < data.Count; i++)
            {
                JSONObject rewardEntry = data[i];
                // Each reward entry passes its second, first and third numbers to
                // VirtualItem.Creator, in that order.
                VirtualItem item = VirtualItem.Creator((int)data[i][1].n, (int)data[i][0].n, (int)data[i][2].n);
                UIUtility.ReceiveReward(item);
            }
            

            Actor.DataDirty = true;
            Actor.ResetData.ResetGotDataFlag();
        }

        // Dispatched for every response that gets this far, successful or not, and it carries the
        // result code.
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_FELLOW_POTENTIAL_ACTIVE, result));
    }
}
