/*
 * Holds one first-charge wheel entry per id: a charge amount, a displayed amount, start and end
 * times, a title icon and a reward array. Parser builds the table from a binary stream by calling
 * Deserialize once per record. Converter builds it from decoded key/value data. Serialize and
 * Deserialize share one field order, with the reward array last.
 */
using System.IO;
using System.Collections.Generic;
using System;

/// <summary>
/// 首充--大转盘
/// </summary>
public class NewShouChongTable : TableBase
{
    public NewShouChongTable()
    {
    }

    /// <summary>
    /// 充值的数值
    /// </summary>
    public int chargeNum { get; set; }
    
    /// <summary>
    /// 显示数值
    /// </summary>
    public int valueNum { get; set; }

    /// <summary>
    /// 奖励
    /// </summary>
    public ItemData[] Items { get; set; }

    public string startTime { get; set; }

    public string endTime { get; set; }

    public string iconTitle { get; set; }
    
    public override void Dispose()
    {
        // Disposes each reward item and then drops the array, so a second call does nothing.
        if (null != Items)
        {
            for (int i = 0; i < Items.Length; ++i)
            {
                Items[i].Dispose();
            }
            Items = null;
        }
    }

    public override void Serialize(ref Stream stream)
    {
        // Assigned first because the WriteInteger and WriteString calls below are given no stream.
        this.stream = stream;
        WriteInteger(id);
        WriteInteger(chargeNum);
        WriteInteger(valueNum);
        WriteString(startTime);
        WriteString(endTime);
        WriteString(iconTitle);
        ItemData.SerializeArray(ref stream, Items);
    }

    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        chargeNum = ReadInteger(stream);
        valueNum = ReadInteger(stream);
        startTime = ReadString(stream);
        endTime = ReadString(stream);
        iconTitle = ReadString(stream);
        Items = ItemData.DeserializeArray(stream);
    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        // Count-prefixed records follow back to back; a repeated id makes Dictionary.Add throw out
        // of Parser.
        int count = ReadVariant(stream);
        Dictionary<int, TableBase> container = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; ++i)
        {
            NewShouChongTable cell = new NewShouChongTable();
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
            // Each key must be a boxed int; unboxing any other numeric type throws
            // InvalidCastException here, before the try.
            int id = (int)pair.Key;
            Dictionary<object, object> attributes = pair.Value as Dictionary<object, object>;

            try
            {
                NewShouChongTable cell = new NewShouChongTable();
                cell.id = id;
                // Source fields map as cost to chargeNum, show_money to valueNum and title_icon to
                // iconTitle; a missing field or a wrong type is caught and logged with the id, and
                // the row is skipped.
                cell.chargeNum = (int)attributes["cost"];
                cell.valueNum = (int)attributes["show_money"];
                cell.startTime = (string)attributes["start_time"];
                cell.endTime = (string)attributes["end_time"];
                cell.iconTitle = (string)attributes["title_icon"];
                var rewardData = attributes["reward"] as List<object>;
                cell.Items = new ItemData[rewardData.Count];
                for (int i = 0; i < rewardData.Count; ++i)
                {
                    ItemData item = new ItemData();
                    item.Parse(rewardData[i]);
                    cell.Items[i] = item;
                }
                container.Add(id, cell);
            }
            catch (Exception e)
            {
                Log.e("解析 NewShouChongTable 表格失败：{0}, {1}", id, e.StackTrace);
            }
        }
        return container;
    }
}
