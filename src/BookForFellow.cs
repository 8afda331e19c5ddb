/*
 * Keeps two pairs of attribute tables: one pair built from each owned hero's book entry or from
 * supplied team book rows, and one pair built from the equipment book. Each pair is split into
 * flat amounts (kind 0) and proportional amounts (any other kind). SetAtt and SetEquipAtt each
 * rebuild only their own pair from scratch and mark the local player's fight power dirty. The
 * getters then read one or both pairs by attribute type, dividing proportional values by 10000 and
 * the flat values of seven listed types by 800. ToJson merges both pairs into one array of [type,
 * kind, amount] triples.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// 测试BOOK总属性管理，测试需要增加的属性，
/// 目前只加了英雄的属性，没有加装备的属性
/// </summary>
public class BookForFellow
{
    private bool mbDisposed = false;
    /// <summary>
    /// Hero book flat amounts keyed by attribute type, rebuilt by either SetAtt overload; repeated
    /// types are summed.
    /// </summary>
    private Dictionary<int, float> mAddValue = new Dictionary<int, float>();
    /// <summary>
    /// Hero book proportional amounts keyed by attribute type, stored so that 10000 reads back as
    /// 1.0.
    /// </summary>
    private Dictionary<int, float> mAddScale = new Dictionary<int, float>();

    /// <summary>
    /// Equipment book flat amounts, rebuilt only by SetEquipAtt and kept apart from the hero tables
    /// so each source can be read alone or combined.
    /// </summary>
    private Dictionary<int, float> mEquipAddValue = new Dictionary<int, float>();
    /// <summary>
    /// Equipment book proportional amounts, on the same 10000 scale as mAddScale.
    /// </summary>
    private Dictionary<int, float> mEquipAddScale = new Dictionary<int, float>();

    public BookForFellow()
    {
    }

	public BookForFellow(PlayerActor fellow)
	{
	}

    /// <summary>
    /// A second call returns at once. Only the hero book tables are cleared and nulled here.
    /// Members that read mAddValue or mAddScale then need a SetAtt call, which assigns fresh
    /// dictionaries.
    /// </summary>
    public void Dispose()
    {
        if (mbDisposed)
        {
            return;
        }
        if(null!=mAddValue)
        {
            mAddValue.Clear();
            mAddValue = null;
        }
        if(null!=mAddScale)
        {
            mAddScale.Clear();
            mAddScale = null;
        }
        mbDisposed = true;
    }

    /// <summary>
    /// 增加属性
    /// </summary>
    /// <param name="valueType">0：数值属性， 1：比例属性</param>
    /// <param name="attrType"></param>
    /// <param name="val"></param>
    private void AddAttr(int valueType, int attrType, int val)
    {
        if (GameMgr.Instance.LocalPlayerInfo!=null)
        {
            GameMgr.Instance.LocalPlayerInfo.FightPowerDirty = true;
        }
        // Kind 0 goes to the flat table, and every other kind, not only 1, goes to the
        // proportional table. Repeats accumulate: adding type 5 with 100 and then with 50 leaves
        // 150.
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
    /// 设置属性
    /// </summary>
    public void SetAtt()
    {
        if (GameMgr.Instance.LocalPlayerInfo != null)
        {
            GameMgr.Instance.LocalPlayerInfo.FightPowerDirty = true;
        }
        // New dictionaries instead of Clear, so totals start from zero even after Dispose has
        // nulled these fields.
        mAddValue = new Dictionary<int, float>();
        mAddScale = new Dictionary<int, float>();

        // Needs LocalPlayerInfo to be non-null here, since it is dereferenced without the check
        // used above.
        List<PlayerActor> fellows = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetAllFellow();

        int count = fellows.Count;
        if (count == 0)
        {
            return;
        }
        for (int i = 0; i < count; i++)
        {
            int fellowid = fellows[i].ID;
            int fellowStar = fellows[i].Star;
            // The book entry is looked up by the fellow's current star. A null or empty entry adds
            // nothing for that fellow.
            if (GameMgr.Instance.LocalPlayerInfo.Book.GetHeroicAttr(fellowid, fellowStar) == null || GameMgr.Instance.LocalPlayerInfo.Book.GetHeroicAttr(fellowid, fellowStar).Count==0)
            {
                continue;
            }
            List<List<int>> attrbuteInfoList = GameMgr.Instance.LocalPlayerInfo.Book.GetHeroicAttr(fellowid, fellowStar);
            if (attrbuteInfoList != null)
            {
                for (int j = 0; j < attrbuteInfoList.Count; j++)
                {
                    List<int> attrInfo = attrbuteInfoList[j];
                    // Each row is read as [attribute type, value kind, amount], while AddAttr
                    // takes the kind first and the type second.
                    AddAttr(attrInfo[1], attrInfo[0], attrInfo[2]);
                }
            }
        }
    }
    /// <summary>
    /// 设置属性
    /// </summary>
    public void SetAtt(List<List<int>> teamBookData)
    {
        if (GameMgr.Instance.LocalPlayerInfo != null)
        {
            GameMgr.Instance.LocalPlayerInfo.FightPowerDirty = true;
        }
        // Replaces the hero totals with exactly the given rows. A null list leaves both hero
        // tables empty.
        mAddValue = new Dictionary<int, float>();
        mAddScale = new Dictionary<int, float>();

        List<List<int>> attrbuteInfoList = teamBookData;
        if (attrbuteInfoList != null)
        {
            for (int j = 0; j < attrbuteInfoList.Count; j++)
            {
                List<int> attrInfo = attrbuteInfoList[j];
                AddAttr(attrInfo[1], attrInfo[0], attrInfo[2]);
            }
        }
    }

    /// <summary>
    /// 设置属性
    /// </summary>
    public void SetEquipAtt(List<int[]> attrs)
    {
        if (GameMgr.Instance.LocalPlayerInfo != null)
        {
            GameMgr.Instance.LocalPlayerInfo.FightPowerDirty = true;
        }
        // Rebuilds only the equipment pair and leaves the hero totals untouched. Rows use the same
        // [type, kind, amount] layout, with kind 0 flat and any other kind proportional.
        mEquipAddValue = new Dictionary<int, float>();
        mEquipAddScale = new Dictionary<int, float>();
        foreach (int[] i in attrs)
        {
            if (i[1] == 0)
            {
                if (mEquipAddValue.ContainsKey(i[0]))
                {
                    mEquipAddValue[i[0]] += i[2];
                }
                else
                {
                    mEquipAddValue.Add(i[0], i[2]);
                }
            }
            else
            {
                if (mEquipAddScale.ContainsKey(i[0]))
                {
                    mEquipAddScale[i[0]] += i[2];
                }
                else
                {
                    mEquipAddScale.Add(i[0], i[2]);
                }
            }
        }
    }

    public void UpdateLocalPlayerEquipBookAttr()
    {
        try
        {
            // Any exception from the lookup chain or from SetEquipAtt is logged and swallowed. The
            // equipment tables are then either unchanged, if the lookup failed, or partly rebuilt,
            // if the rows failed midway.
            SetEquipAtt(GameMgr.Instance.LocalPlayerInfo.Book.GetPlayerEquipIllInfo().GetMergedAttrs());
        }
        catch (Exception ex)
        {
            Log.OutputException(ex);
        }
    }

    ///获得当前所有的属性的个数
    public int GetAllAttrValueCount()
    {
        // Counts distinct keys per table, so a type present in both the hero and equipment tables
        // is counted twice.
        return mAddValue.Count + mEquipAddValue.Count;
    }
    ///获得当前所有的属性的个数
    public int GetAllAttrScaleCount()
    {
        return mAddScale.Count + mEquipAddScale.Count;
    }

    //敌方书系统，通过类型获得属性的比例
    public float GetAttScale(int type)
    {
        // Sums the hero and equipment proportional amounts, then divides by 10000. For example,
        // 1500 plus 500 gives 0.2. A type found in neither table gives 0.
        float value = 0f;
        value += mAddScale.ContainsKey(type) ? mAddScale[type] : 0f;
        value += mEquipAddScale.ContainsKey(type) ? mEquipAddScale[type] : 0f;
        return value / 10000f;
    }
    //敌方书系统，通过类型获得属性的量值
    public float GetAttValue(int type)
    {
        float value = 0f;
        value += mAddValue.ContainsKey(type) ? mAddValue[type] : 0f;
        value += mEquipAddValue.ContainsKey(type) ? mEquipAddValue[type] : 0f;
        // Flat sums of the seven listed types are divided by 800: 1600 from heroes plus 800 from
        // equipment returns 3.0. Every other type returns the raw sum.
        float attScale = 800f;

        //修改属性现实数字
        if (type == EnumAttribute.MAX_PHY_ATT ||
            type == EnumAttribute.MAX_MAGIC_ATT ||
            type == EnumAttribute.MAX_MAGIC_DEF ||
            type == EnumAttribute.MAX_PHY_DEF ||
            type == EnumAttribute.SPEED ||
            type == EnumAttribute.HP_RE ||
            type == EnumAttribute.MP_RE)
        {
            return value / attScale;
        }
        else
        {
            return value;
        }
    }

    #region 英雄属性
    //英雄书系统，通过类型获得属性的比例
    public float GetHeroAttScale(int type)
    {
        // Reads the hero table only. A missing type gives 0 instead of a KeyNotFoundException.
        if (!mAddScale.ContainsKey(type))
        {
            return 0f;
        }
        return mAddScale[type] / 10000f;
    }
    //英雄书系统，通过类型获得属性的量值
    public float GetHeroAttValue(int type)
    {
        if (!mAddValue.ContainsKey(type))
        {
            return 0f;
        }
        // Uses the same 800 divisor and type list as GetAttValue, but applies them to the hero
        // amount alone.
        float attScale = 800f;

        //修改属性现实数字
        if (type == EnumAttribute.MAX_PHY_ATT ||
            type == EnumAttribute.MAX_MAGIC_ATT ||
            type == EnumAttribute.MAX_MAGIC_DEF ||
            type == EnumAttribute.MAX_PHY_DEF ||
            type == EnumAttribute.SPEED ||
            type == EnumAttribute.HP_RE ||
            type == EnumAttribute.MP_RE)
        {
            return mAddValue[type] / attScale;
        }
        else
        {
            return mAddValue[type];
        }

    }
    #endregion

    //书本拥有装备激活属性比例
    public float GetEquipAttScale(int type)
    {
        // Reads the equipment table only, on the 10000 scale. A missing type gives 0.
        if (!mEquipAddScale.ContainsKey(type))
        {
            return 0f;
        }
        return mEquipAddScale[type] / 10000f;
    }
    //书本拥有装备激活属性量值
    public float GetEquipAttValue(int type)
    {
        if (!mEquipAddValue.ContainsKey(type))
        {
            return 0f;
        }
        // Uses the same 800 rule as GetAttValue, applied to the equipment amount alone.
        float attScale = 800f;

        //修改属性现实数字
        if (type == EnumAttribute.MAX_PHY_ATT ||
            type == EnumAttribute.MAX_MAGIC_ATT ||
            type == EnumAttribute.MAX_MAGIC_DEF ||
            type == EnumAttribute.MAX_PHY_DEF ||
            type == EnumAttribute.SPEED ||
            type == EnumAttribute.HP_RE ||
            type == EnumAttribute.MP_RE)
        {
            return mEquipAddValue[type] / attScale;
        }
        else
        {
            return mEquipAddValue[type];
        }
    }


    public JSONObject ToJson()
    {
        // Emits flat triples first with kind 0, then proportional triples with kind 1, each
        // combining hero and equipment amounts per type. Amounts are raw sums, not divided by 800
        // or 10000, and are cast to int.
        JSONObject datasJson = JSONObject.Create(JSONObject.Type.ARRAY);

        Dictionary<int, float> valueDic = new Dictionary<int, float>();
        // Each key appears once in mAddValue, so the ContainsKey branch only takes effect in the
        // equipment loop that follows.
        foreach (KeyValuePair<int, float> pair in mAddValue)
        {
            if (valueDic.ContainsKey(pair.Key))
                valueDic[pair.Key] += pair.Value;
            else
                valueDic[pair.Key] = pair.Value;
        }

        //装备图鉴合并
        foreach (KeyValuePair<int, float> pair in mEquipAddValue)
        {
            if (valueDic.ContainsKey(pair.Key))
                valueDic[pair.Key] += pair.Value;
            else
                valueDic[pair.Key] = pair.Value;
        }

        // Within each group, triples follow the dictionary's enumeration order.
        foreach (KeyValuePair<int, float> pair in valueDic)
        {
            datasJson.Add(JSONObject.CreateArrayJson(new int[] { pair.Key, 0, (int)pair.Value }));
        }


        Dictionary<int, float> scaleDic = new Dictionary<int, float>();
        foreach (KeyValuePair<int, float> pair in mAddScale)
        {
            if (scaleDic.ContainsKey(pair.Key))
                scaleDic[pair.Key] += pair.Value;
            else
                scaleDic[pair.Key] = pair.Value;
        }

        //装备图鉴合并
        foreach (KeyValuePair<int, float> pair in mEquipAddScale)
        {
            if (scaleDic.ContainsKey(pair.Key))
                scaleDic[pair.Key] += pair.Value;
            else
                scaleDic[pair.Key] = pair.Value;
        }

        foreach (KeyValuePair<int, float> pair in scaleDic)
        {
            datasJson.Add(JSONObject.CreateArrayJson(new int[] { pair.Key, 1, (int)pair.Value }));
        }
        return datasJson;
    }
}
