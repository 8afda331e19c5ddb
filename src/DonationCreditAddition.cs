/*
 * Defines three table types and one reward struct. Each table converts through Serialize and
 * Deserialize, a static Parser that reads a count and then rows keyed by id, and a static
 * Converter that logs and skips rows that throw. DailyConsumeActivityRewardTable maps an index
 * within each row to a reward struct carrying credits, a box image and an ItemData array.
 * DalmaCardOpenTimeTable holds begin and end time strings and two integer times. DanmuCostTable
 * holds an array of ProtoItemInfo costs, each stored as three integers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using UnityEngine;


/// <summary>
/// Its binary form is Credits, then BoxImage, then the Rewards array as written by
/// ItemData.SerializeArray. Serialize and Deserialize must keep that order.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 1)]
public struct stDailyConsumeActivityRewardParam
{
    public int Credits { get; set; }
    public string BoxImage { get; set; }

    public ItemData[] Rewards { get; set; }

    /// <summary>
    /// Disposes each ItemData, then drops the array. A null Rewards is left alone, so a second call
    /// on the same variable does nothing.
    /// </summary>
    public void Dispose()
    {
        if (Rewards != null)
        {
            for (int i = 0; i < Rewards.Length; i++)
            {
                Rewards[i].Dispose();
            }

            Rewards = null;
        }
    }

    public void Serialize(ref Stream stream)
    {
        TableBase.WriteInteger(ref stream, Credits);
        TableBase.WriteString(ref stream, BoxImage);
        ItemData.SerializeArray(ref stream, Rewards);
    }

    public void Deserialize(Stream stream)
    {
        Credits = TableBase.ReadInteger(stream);
        BoxImage = TableBase.ReadString(stream);
        Rewards = ItemData.DeserializeArray(stream);
    }
}
/// <summary>
/// One row holds several reward tiers, each keyed by an index within that row.
/// </summary>
public class DailyConsumeActivityRewardTable : TableBase
{
    public Dictionary<int, stDailyConsumeActivityRewardParam> data
    {
        get;
        private set;
    }


    public DailyConsumeActivityRewardTable() { }

    public override void Dispose()
    {
        // Disposes every tier's rewards before clearing the map, then sets data to null.
        if (data != null)
        {
            foreach (var item in data)
            {
                item.Value.Dispose();
            }
            data.Clear();

            data = null;
        }
    }

    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;
        WriteInteger(id);

        int count = data == null ? 0 : data.Count;
        WriteVariant(ref this.stream, count);
        // After the count, each entry follows as its integer index and then the struct's own
        // fields.
        foreach (var item in data)
        {
            WriteInteger(item.Key);	//Index
            item.Value.Serialize(ref stream);
        }
    }
    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);

        int count = ReadVariant(stream);
        // An existing map is cleared and reused rather than replaced, so a row read twice holds
        // only the tiers from the second read.
        if (data == null)
        {
            data = new Dictionary<int, stDailyConsumeActivityRewardParam>(count);
        }
        else
        {
            data.Clear();
        }

        for (int i = 0; i < count; ++i)
        {
            int index = ReadInteger(stream);
            stDailyConsumeActivityRewardParam item = new stDailyConsumeActivityRewardParam();
            item.Deserialize(stream);

            // A repeated index inside one row makes Add throw.
            data.Add(index, item);
        }
    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int count = ReadVariant(stream);
        Dictionary<int, TableBase> datas = new Dictionary<int, TableBase>(count);

        for (int i = 0; i < count; ++i)
        {
            DailyConsumeActivityRewardTable row = new DailyConsumeActivityRewardTable();
            row.Deserialize(stream);
            datas.Add(row.id, row);
        }

        return datas;
    }

    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (jsonData == null) { return null; }

        Dictionary<object, object> itemDataList = jsonData as Dictionary<object, object>;

        Dictionary<int, TableBase> datas = new Dictionary<int, TableBase>(itemDataList.Count);
        foreach (KeyValuePair<object, object> item in itemDataList)
        {
            int _id = (int)item.Key;
            Dictionary<object, object> data = item.Value as Dictionary<object, object>;

            try
            {
                DailyConsumeActivityRewardTable row = new DailyConsumeActivityRewardTable();
                row.id = _id;
                if (row.data == null)
                {
                    row.data = new Dictionary<int, stDailyConsumeActivityRewardParam>(data.Count);
                }
                else
                {
                    row.data.Clear();
                }

                foreach (KeyValuePair<object, object> dataItem in data)
                {
                    int index = (int)dataItem.Key;
                    // Each tier needs Image, Credits and Rewards keys, and Image is stored as
                    // BoxImage. A missing key, or a Rewards value that is not a list, throws and
                    // drops the whole row.
                    var itemDetail = dataItem.Value as Dictionary<object, object>;
                    stDailyConsumeActivityRewardParam reward = new stDailyConsumeActivityRewardParam();
                    reward.BoxImage = (string)itemDetail["Image"];
                    reward.Credits = (int)itemDetail["Credits"];

                    var detail = itemDetail["Rewards"] as List<object>;
                    reward.Rewards = new ItemData[detail.Count];
                    // Rewards keeps the list's order, and each element goes to ItemData.Parse as
                    // it is.
                    for (int tmpIndex = 0; tmpIndex < detail.Count; tmpIndex++)
                    {
                        var param = detail[tmpIndex];
                        ItemData itemData = new ItemData();
                        itemData.Parse(param);
                        reward.Rewards[tmpIndex] = itemData;
                    }

                    row.data.Add(index, reward);
                }
                datas.Add(_id, row);
            }
            catch (Exception e)
            {
                Log.e("解析 DailyConsumeActivityRewardTable 表格失败：{0}, {1}", _id, e.StackTrace);
            }
        }

        return datas;
    }
}
/// <summary>
/// 看牌的开放时间
/// </summary>
public class DalmaCardOpenTimeTable : TableBase
{
    /// <summary>
    /// The begin and end times are kept as the raw strings from the data; this class does not parse
    /// them.
    /// </summary>
    public string begin_time;

    public string end_time;

    public int ready_time;

    public int picking_time;

    public DalmaCardOpenTimeTable() { }

    public override void Dispose()
    {
        base.Dispose();
    }

    public override void Deserialize(Stream stream)
    {
        // Read order is id, begin_time, end_time, ready_time, picking_time, the same order
        // Serialize writes.
        id = ReadInteger(stream);
        begin_time = ReadString(stream);
        end_time = ReadString(stream);
        ready_time = ReadInteger(stream);
        picking_time = ReadInteger(stream);
    }

    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;

        WriteInteger(id);
        WriteString(begin_time);
        WriteString(end_time);
        WriteInteger(ready_time);
        WriteInteger(picking_time);
    }


    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int count = ReadVariant(stream);
        Dictionary<int, TableBase> datas = new Dictionary<int, TableBase>(count);

        for (int i = 0; i < count; i++)
        {
            DalmaCardOpenTimeTable row = new DalmaCardOpenTimeTable();
            row.Deserialize(stream);
            datas.Add(row.id, row);
        }

        return datas;
    }

    /// <summary>
    /// json 解析表格
    /// </summary>
    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (jsonData == null) { return null; }

        var dataList = jsonData as Dictionary<object, object>;
        Dictionary<int, TableBase> datas = new Dictionary<int, TableBase>();
        using (var itor = dataList.GetEnumerator())
        {
            DalmaCardOpenTimeTable row;
            while (itor.MoveNext())
            {
                // The row is only added after every field converts, so a row that fails is never
                // added. The log reports the exception but not the row's id.
                row = new DalmaCardOpenTimeTable();
                row.id = (int)itor.Current.Key;
                try
                {
                    var data = itor.Current.Value as Dictionary<object, object>;
                    row.begin_time = (string)data["begin_time"];
                    row.end_time = (string)data["end_time"];
                    // Keys are read by name, so the order of these assignments has no effect on
                    // the binary layout.
                    row.picking_time = (int)data["picking_time"];
                    row.ready_time = (int)data["ready_time"];
                    datas.Add(row.id, row);
                }
                catch (Exception e)
                {
                    Log.E("DalmaCardOpenTimeTable convert error:{0}:{1}", e.Message, e.StackTrace);
                }
            }
        }
        return datas;
    }
}
public class DanmuCostTable : TableBase
{
    /// <summary>
    /// Each element is stored in the stream as item_id, item_type and item_num, in that order.
    /// </summary>
    public ProtoItemInfo[] CostItems;

    public DanmuCostTable() { }

    public override void Dispose()
    {
        CostItems = null;
    }

    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        int count = ReadVariant(stream);
        // Elements are filled in place in the new array, so a count of 0 gives an empty array,
        // never null.
        CostItems = new ProtoItemInfo[count];
        for (int i = 0; i < CostItems.Length; i++)
        {
            CostItems[i].item_id = ReadInteger(stream);
            CostItems[i].item_type = ReadInteger(stream);
            CostItems[i].item_num = ReadInteger(stream);
        }
    }
    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;
        WriteInteger(id);
        // A null CostItems is written as count 0, so after a round trip it comes back as an empty
        // array.
        if (CostItems == null)
        {
            WriteVariant(0);
        }
        else
        {
            WriteVariant(CostItems.Length);
            for (int i = 0; i < CostItems.Length; i++)
            {
                WriteInteger(CostItems[i].item_id);
                WriteInteger(CostItems[i].item_type);
                WriteInteger(CostItems[i].item_num);
            }
        }
    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int count = ReadVariant(stream);
        Dictionary<int, TableBase> datas = new Dictionary<int, TableBase>(count);

        for (int i = 0; i < count; ++i)
        {
            DanmuCostTable row = new DanmuCostTable();
            row.Deserialize(stream);
            datas.Add(row.id, row);
        }

        return datas;
    }

    public static Dictionary<int, TableBase> Converter(object obj)
    {
        if (obj == null)
        {
            return null;
        }

        Dictionary<int, TableBase> datas = new Dictionary<int, TableBase>();
        // obj must be a Dictionary<object, object>. Otherwise the cast yields null, and
        // GetEnumerator throws before any row is read.
        using (Dictionary<object, object>.Enumerator itor = (obj as Dictionary<object, object>).GetEnumerator())
        {
            DanmuCostTable row;
            while (itor.MoveNext())
            {
                row = new DanmuCostTable();
                row.id = (int)itor.Current.Key;
                try
                {
                    Dictionary<object, object> data = itor.Current.Value as Dictionary<object, object>;
                    // The cost value is handed whole to ProtoItemInfo.ParseArrayFromConfigObject.
                    // A missing cost key throws, and the row is logged and skipped.
                    row.CostItems = ProtoItemInfo.ParseArrayFromConfigObject(data["cost"]);
                    datas.Add(row.id, row);
                }
                catch (Exception e)
                {
                    Log.E("DanmuCostTable convert error:{0}:{1}", e.Message, e.StackTrace);
                }
            }
        }
        return datas;
    }
}
