/*
 * Holds, per id, a map from an integer key to a list of special-reward entries, each entry a plain
 * list of integers. Deserialize and Converter both fill SpecialRewardMap. Serialize writes it in
 * the nested layout Deserialize reads: id, key count, then per key the key and an entry count, and
 * per entry an integer count followed by the integers. The two lookup methods do not read this
 * instance's map; they fetch the list for an activity id and item id from DataTableMgr.Instance.
 */
using System.IO;
using System.Collections.Generic;
using System;

/// <summary>
/// 消费转盘--特殊奖励
/// </summary>
public class NewTurnTableSpecialRewardConfigTable : TableBase
{
    public NewTurnTableSpecialRewardConfigTable()
    {
    }

    /// <summary>
    /// A struct: a copy taken from a list shares the same Items list, so its Dispose clears the
    /// shared list but nulls only the copy's reference.
    /// </summary>
    public struct stSpecialstRewardParam
    {
        public List<int> Items { get; set; }

        public void Dispose()
        {
            if (null != Items)
            {
                Items.Clear();
                Items = null;
            }
        }
    }

    public Dictionary<int, List<stSpecialstRewardParam>> SpecialRewardMap { get; private set; }

    /// <summary>
    /// Returns the number of entries the manager holds for the pair, or -1 when it returns null.
    /// </summary>
    public int GetLengthByIndex(int actID, int itemID)
    {
        List<stSpecialstRewardParam> list = DataTableMgr.Instance.GetNewTurnTableSpecialRewards(actID, itemID);
        if (null != list)
            return list.Count;
        return -1;
    }

    /// <summary>
    /// idx selects an entry and jdx an integer in that entry's Items; an idx past the end also
    /// yields -1, while a negative idx or an out-of-range jdx throws.
    /// </summary>
    public int GetRewardInfoByDoubleIndex(int actID, int itemID, int idx, int jdx)
    {
        List<stSpecialstRewardParam> list = DataTableMgr.Instance.GetNewTurnTableSpecialRewards(actID, itemID);
        // A null list from the manager returns -1, like GetLengthByIndex.
        if (null != list && idx < list.Count)
            return list[idx].Items[jdx];
        return -1;
    }

    public override void Dispose()
    {
        SpecialRewardMap.Clear();
    }

    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;
        WriteInteger(id);

        int count = null == SpecialRewardMap ? 0 : SpecialRewardMap.Count;
        WriteVariant(ref this.stream, count);
        foreach (var pair in SpecialRewardMap)
        {
            WriteInteger(pair.Key);
            WriteVariant(ref this.stream, pair.Value.Count);
            for (int j = 0; j < pair.Value.Count; ++j)
            {
                stSpecialstRewardParam item = pair.Value[j];

                // A null Items list is written as count 0 and read back as an empty list.
                int itemCount = null == item.Items ? 0 : item.Items.Count; 
                WriteVariant(ref stream, itemCount);
                for (int k = 0; k < itemCount; ++k)
                {
                    int reward = item.Items[k];
                    WriteInteger(ref stream, reward);
                }

            }
        }
    }

    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);

        // A new map is built on every call, so earlier contents are dropped; a count of zero or
        // less leaves it empty.
        SpecialRewardMap = new Dictionary<int, List<stSpecialstRewardParam>>();
        int count = ReadVariant(stream);
        if (count > 0)
        {
            for (int i = 0; i < count; ++i)
            {
                int key = ReadInteger(stream);
                List<stSpecialstRewardParam> list = new List<stSpecialstRewardParam>();
                // Each key is followed by its entry count, and each entry by its own integer
                // count; for key 5 with entries [10, 20] and [30], the reads are 5, 2, 2, 10, 20,
                // 1, 30.
                int sCount = ReadVariant(stream);
                for (int j = 0; j < sCount; ++j)
                {
                    stSpecialstRewardParam reward = new stSpecialstRewardParam();
                    int itemCount = ReadVariant(stream);
                    reward.Items = new List<int>(itemCount);
                    for (int k = 0; k < itemCount; ++k)
                    {
                        int item = 0;
                        item = ReadInteger(stream);
                        reward.Items.Add(item);
                    }
                    list.Add(reward);
                }

                // Dictionary.Add throws on a repeated key within one record.
                SpecialRewardMap.Add(key, list);
            }
        }
    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int count = ReadVariant(stream);
        Dictionary<int, TableBase> container = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; ++i)
        {
            NewTurnTableSpecialRewardConfigTable cell = new NewTurnTableSpecialRewardConfigTable();
            cell.Deserialize(stream);
            container.Add(cell.id, cell);
        }
        return container;
    }

    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (jsonData == null)
        {
            return null;
        }

        Dictionary<object, object> dataMap = jsonData as Dictionary<object, object>;
        Dictionary<int, TableBase> container = new Dictionary<int, TableBase>(dataMap.Count);

        foreach (var pair in dataMap)
        {
            int id = (int)pair.Key;
            Dictionary<object, object> attributes = pair.Value as Dictionary<object, object>;

            try
            {
                NewTurnTableSpecialRewardConfigTable cell = new NewTurnTableSpecialRewardConfigTable();
                cell.id = id;
                if (null == cell.SpecialRewardMap)
                {
                    cell.SpecialRewardMap = new Dictionary<int, List<stSpecialstRewardParam>>();
                }
                else
                {
                    cell.SpecialRewardMap.Clear();
                }
                foreach (KeyValuePair<object, object> sPair in attributes)
                {
                    // Each id maps to a dictionary whose keys are boxed ints and whose values are
                    // lists of objects, each object holding a reward list of boxed ints.
                    int tmpKey = (int)sPair.Key;
                    List<object> valueList = sPair.Value as List<object>;
                    List<stSpecialstRewardParam> list = new List<stSpecialstRewardParam>();
                    for (int i = 0; i < valueList.Count; ++i)
                    {
                        Dictionary<object, object> valueDic = valueList[i] as Dictionary<object, object>;
                        stSpecialstRewardParam tmpBean = new stSpecialstRewardParam();
                        var rewardList = valueDic["reward"] as List<object>;
                        tmpBean.Items = new List<int>(rewardList.Count);
                        for (int j = 0; j < rewardList.Count; ++j)
                        {
                            // Unboxing throws for any element that is not a boxed int, and the
                            // catch below then drops the whole id.
                            tmpBean.Items.Add((int)rewardList[j]);
                        }
                        list.Add(tmpBean);
                    }
                    
                    cell.SpecialRewardMap.Add(tmpKey, list);
                }

                container.Add(id, cell);
            }
            catch (Exception e)
            {
                Log.e("解析 NewTurnTableSpecialRewardConfigTable 表格失败：{0}, {1}", id, e.StackTrace);
            }
        }
        return container;
    }
}
