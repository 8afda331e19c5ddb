/*
 * Holds, per id, a set of point-reward tiers for the consumption wheel, each pairing a point value
 * with a reward array. The tiers live in a private dictionary keyed by the tier key from the
 * source, and the getters look entries up in it. Parser and Deserialize read a nested binary
 * layout: id, tier count, then per tier a key, the point value, an item count and the items.
 * Serialize writes that layout in the same order, while Converter fills the same dictionary from
 * decoded key/value data.
 */
using System.IO;
using System.Collections.Generic;
using System;

/// <summary>
/// 消费转盘--积分奖励
/// </summary>
public class NewTurnTablePointRewardTable : TableBase
{
    public NewTurnTablePointRewardTable()
    {
    }

    /// <summary>
    /// A struct, so each dictionary lookup returns a copy; setting Items on a copy does not change
    /// the stored entry, but the ItemData objects it points to are shared.
    /// </summary>
    private struct stNewTurnTablePointRewardParam
    {
        public int point { get; set; }

        public ItemData[] Items { get; set; }

        public void Dispose()
        {
            if (null != Items)
            {
                for (int i = 0; i < Items.Length; ++i)
                {
                    Items[i].Dispose();
                }
                Items = null;
            }
        }
    }

    private Dictionary<int, stNewTurnTablePointRewardParam> data { get; set; }

    /// <summary>
    /// Returns the reward array of the tier stored under key idx, or null when that key is absent.
    /// </summary>
    public ItemData[] GetRewardByIndex(int idx)
    {
        stNewTurnTablePointRewardParam item;
        if (data.TryGetValue(idx, out item))
            return item.Items;
        return null;
    }

    public ItemData GetRewardByDoubleIndex(int idx, int jdx)
    {
        stNewTurnTablePointRewardParam item;
        // jdx must lie inside the tier's array or indexing throws; the null check covers only a
        // null element.
        if (data.TryGetValue(idx, out item) && null != item.Items[jdx])
            return item.Items[jdx];
        return null;
    }

    public int GetRewardNum()
    {
        return data.Count;
    }

    public int GetPointByIndex(int idx)
    {
        stNewTurnTablePointRewardParam item;
        if (data.TryGetValue(idx, out item))
            return item.point;
        // -1 marks a missing key.
        return -1;
    }

    public override void Dispose()
    {
        if (null != data)
        {
            // Each copy's Dispose disposes the shared ItemData objects; Clear then removes the
            // entries themselves.
            foreach (var pair in data)
            {
                pair.Value.Dispose();
            }
            data.Clear();
            data = null;
        }
    }

    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;
        WriteInteger(id);

        int count = null == data ? 0 : data.Count;
        WriteVariant(ref this.stream, count);

        foreach (var pair in data)
        {
            // Per tier: key, point, item count, then each item through its own Serialize.
            WriteInteger(pair.Key);

            var rebate = pair.Value;
            WriteInteger(rebate.point);
            int itemCount = rebate.Items.Length;
            WriteVariant(ref this.stream, itemCount);
            for (int i = 0; i < itemCount; ++i)
            {
                rebate.Items[i].Serialize(ref stream);
            }
        }
    }

    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);

        int count = ReadVariant(stream);
        // An existing dictionary is cleared and reused, so a repeated Deserialize replaces the
        // tiers rather than adding to them.
        if (null == data)
        {
            data = new Dictionary<int, stNewTurnTablePointRewardParam>(count);
        }
        else
        {
            data.Clear();
        }
        for (int i = 0; i < count; ++i)
        {
            int key = ReadInteger(stream);
            stNewTurnTablePointRewardParam cell = new stNewTurnTablePointRewardParam();
            cell.point = ReadInteger(stream);
            int itemCount = ReadVariant(stream);
            cell.Items = new ItemData[itemCount];
            for (int j = 0; j < itemCount; ++j)
            {
                ItemData item = new ItemData();
                item.Deserialize(stream);
                cell.Items[j] = item;
            }
            // Dictionary.Add throws on a repeated tier key within one record.
            data.Add(key, cell);
        }
    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int count = ReadVariant(stream);
        Dictionary<int, TableBase> container = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; ++i)
        {
            NewTurnTablePointRewardTable cell = new NewTurnTablePointRewardTable();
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
                NewTurnTablePointRewardTable cell = new NewTurnTablePointRewardTable();
                cell.id = id;

                if (null == cell.data)
                {
                    cell.data = new Dictionary<int, stNewTurnTablePointRewardParam>(attributes.Count);
                }
                else
                {
                    cell.data.Clear();
                }
                foreach (KeyValuePair<object, object> sconPair in attributes)
                {
                    // Each id maps to a dictionary of tiers whose keys must be boxed ints, and
                    // each tier needs point and reward fields. The cell is added only after all
                    // tiers parse, so any failure drops the whole id.
                    int tmpKey = (int)sconPair.Key;
                    Dictionary<object, object> valueDic = sconPair.Value as Dictionary<object, object>;
                    stNewTurnTablePointRewardParam tmpBean = new stNewTurnTablePointRewardParam();
                    tmpBean.point = (int)valueDic["point"];
                    var rewardList = valueDic["reward"] as List<object>;
                    tmpBean.Items = new ItemData[rewardList.Count];
                    for (int i = 0; i < rewardList.Count; ++i)
                    {
                        ItemData item = new ItemData();
                        item.Parse(rewardList[i]);
                        tmpBean.Items[i] = item;
                    }
                    cell.data.Add(tmpKey, tmpBean);
                }

                container.Add(id, cell);
            }
            catch (Exception e)
            {
                Log.e("解析 NewTurnTablePointRewardTable 表格失败：{0}, {1}", id, e.StackTrace);
            }
        }
        return container;
    }
}
