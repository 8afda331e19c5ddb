/*
 * Holds, per id, five integer lists: agility, magic, power, physique and perception. Serialize
 * writes the id and then the five lists as length-prefixed blocks in that fixed order, and
 * Deserialize reads them back in the same order, reusing lists that already exist. Converter
 * builds each list from six numbered columns in a parsed row, so converted records always hold six
 * values per list, while stream-loaded records hold whatever counts were written. Parser reads a
 * count and deserializes that many records in sequence.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 角色和宠物的成长属性表
/// </summary>
public class RoleGrowAttributeTable : TableBase
{
    public RoleGrowAttributeTable()
    {
    }
    /// <summary>
    /// Null until loaded and again after Dispose; a successful Deserialize or Converter always
    /// leaves it non-null.
    /// </summary>
    public List<int> AgilityList
    {
        get;
        private set;
    }
    public List<int> MagicList
    {
        get;
        private set;
    }
    public List<int> PowerList
    {
        get;
        private set;
    }
    public List<int> PhysiqueList
    {
        get;
        private set;
    }
    public List<int> PerceptionList
    {
        get;
        private set;
    }

    /// <summary>
    /// Each list is cleared before being dropped, so a caller that kept a reference to one sees it
    /// empty.
    /// </summary>
    public override void Dispose()
    {
        if (AgilityList != null)
        {
            AgilityList.Clear();
        }
        AgilityList = null;
        if (MagicList != null)
        {
            MagicList.Clear();
        }
        MagicList = null;
        if (PowerList != null)
        {
            PowerList.Clear();
        }
        PowerList = null;
        if (PhysiqueList != null)
        {
            PhysiqueList.Clear();
        }
        PhysiqueList = null;
        if (PerceptionList != null)
        {
            PerceptionList.Clear();
        }
        PerceptionList = null;
    }

    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;

        this.WriteInteger(id);
        // A null list writes length 0 and comes back from Deserialize as an empty list, not null.
        // Example: AgilityList [5,7] with the other lists empty writes id, 2, 5, 7, then four zero
        // lengths.
        int dataLength = AgilityList == null ? 0 : AgilityList.Count;
        WriteVariant(ref this.stream, dataLength);
        for (int i = 0; i < dataLength; ++i)
        {
            this.WriteInteger(AgilityList[i]);
        }
        dataLength = MagicList == null ? 0 : MagicList.Count;
        WriteVariant(ref this.stream, dataLength);
        for (int i = 0; i < dataLength; ++i)
        {
            this.WriteInteger(MagicList[i]);
        }
        dataLength = PowerList == null ? 0 : PowerList.Count;
        WriteVariant(ref this.stream, dataLength);
        for (int i = 0; i < dataLength; ++i)
        {
            this.WriteInteger(PowerList[i]);
        }
        dataLength = PhysiqueList == null ? 0 : PhysiqueList.Count;
        WriteVariant(ref this.stream, dataLength);
        for (int i = 0; i < dataLength; ++i)
        {
            this.WriteInteger(PhysiqueList[i]);
        }
        dataLength = PerceptionList == null ? 0 : PerceptionList.Count;
        WriteVariant(ref this.stream, dataLength);
        for (int i = 0; i < dataLength; ++i)
        {
            this.WriteInteger(PerceptionList[i]);
        }
    }

    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        // Blocks must be read in Serialize's order (Agility, Magic, Power, Physique, Perception);
        // reading them in any other order puts each block's values in the wrong list.
        int dataLength = ReadVariant(stream);
        // An existing list is cleared before refilling, so old contents never mix with the newly
        // read values.
        if (AgilityList == null)
        {
            AgilityList = new List<int>(dataLength);
        }
        else
        {
            AgilityList.Clear();
        }
        for (int i = 0; i < dataLength; ++i)
        {
			int item = ReadInteger(stream);
            AgilityList.Add(item);
        }
        dataLength = ReadVariant(stream);
        if (MagicList == null)
        {
            MagicList = new List<int>(dataLength);
        }
        else
        {
            MagicList.Clear();
        }
        for (int i = 0; i < dataLength; ++i)
        {
			int item = ReadInteger(stream);
            MagicList.Add(item);
        }
        dataLength = ReadVariant(stream);
        if (PowerList == null)
        {
            PowerList = new List<int>(dataLength);
        }
        else
        {
            PowerList.Clear();
        }
        for (int i = 0; i < dataLength; ++i)
        {
			int item = ReadInteger(stream);
            PowerList.Add(item);
        }
        dataLength = ReadVariant(stream);
        if (PhysiqueList == null)
        {
            PhysiqueList = new List<int>(dataLength);
        }
        else
        {
            PhysiqueList.Clear();
        }
        for (int i = 0; i < dataLength; ++i)
        {
			int item = ReadInteger(stream);
            PhysiqueList.Add(item);
        }
        dataLength = ReadVariant(stream);
        if (PerceptionList == null)
        {
            PerceptionList = new List<int>(dataLength);
        }
        else
        {
            PerceptionList.Clear();
        }
        for (int i = 0; i < dataLength; ++i)
        {
			int item = ReadInteger(stream);
            PerceptionList.Add(item);
        }
    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        // A repeated id makes Dictionary.Add throw, and Parser does not catch it.
        int count = ReadVariant(stream);
        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; ++i)
        {
            RoleGrowAttributeTable t = new RoleGrowAttributeTable();
            t.Deserialize(stream);
            result.Add(t.id, t);
        }
        return result;
    }

    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (jsonData == null)
        {
            return null;
        }
        Dictionary<object, object> jsonDic = (Dictionary<object, object>)jsonData;
        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>(jsonDic.Count);
        foreach (KeyValuePair<object, object> rawInfo in jsonDic)
        {
            // The key and row casts are outside the try and throw out of Converter; failures
            // inside it log the id and leave the row out.
            int id = (int)rawInfo.Key;
            Dictionary<object, object> rawValues = (Dictionary<object, object>)rawInfo.Value;
            try
            {
                RoleGrowAttributeTable t = new RoleGrowAttributeTable();
                t.id = id;
                // A new instance has all five lists null, so these branches allocate them; the
                // capacity of 6 only preallocates and does not limit the count.
                if (t.AgilityList == null)
                {
                    t.AgilityList = new List<int>(6);
                }
                else
                {
                    t.AgilityList.Clear();
                }
                if (t.MagicList == null)
                {
                    t.MagicList = new List<int>(6);
                }
                else
                {
                    t.MagicList.Clear();
                }
                if (t.PowerList == null)
                {
                    t.PowerList = new List<int>();
                }
                else
                {
                    t.PowerList.Clear();
                }
                if (t.PhysiqueList == null)
                {
                    t.PhysiqueList = new List<int>();
                }
                else
                {
                    t.PhysiqueList.Clear();
                }
                if (t.PerceptionList == null)
                {
                    t.PerceptionList = new List<int>();
                }
                else
                {
                    t.PerceptionList.Clear();
                }
                // Column numbers run from 1 to 6, and the list index is one less, so Power_3
                // becomes PowerList[2]. All 30 keys are required: a row lacking Magic_4, for
                // example, throws partway through filling, and the whole row is dropped rather
                // than kept with short lists.
                for (int i = 1; i <= 6; ++i)
                {
                    string strAg = "Agility_" + i;
                    string strMagic = "Magic_" + i;
                    string strPower = "Power_" + i;
                    string strPhy = "Physique_" + i;
                    string strPer = "Perception_" + i;
                    // Values are unboxed straight to int, so a column boxed as long or double
                    // fails the cast and drops the row just as a missing column does.
                    t.AgilityList.Add((int)rawValues[strAg]);
                    t.MagicList.Add((int)rawValues[strMagic]);
                    t.PowerList.Add((int)rawValues[strPower]);
                    t.PhysiqueList.Add((int)rawValues[strPhy]);
                    t.PerceptionList.Add((int)rawValues[strPer]);
                }
                result.Add(id, t);
            }
            catch (Exception exp)
            {
                Log.e("解析 RoleGrowAttributeTable 表格失败：{0}, {1}", id, exp.StackTrace);
            }
        }
        return result;
    }
}
