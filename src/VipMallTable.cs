/*
 * Holds one VIP mall store row: store id, show, start and end time strings, an enable flag, a
 * title and a description. StoreId is the record key. Converter copies the outer dictionary key
 * into both id and StoreId, while Deserialize reads id and StoreId as two separate integers.
 * Parser reads a variant count and deserializes that many rows keyed by id, in the field order
 * Serialize writes.
 */
using System.IO;
using System.Collections.Generic;

/// <summary>
/// VIP商城表格
/// </summary>
public class VipMallTable : TableBase {

    /// <summary>
    /// 商店ID
    /// </summary>
    public int StoreId { get; private set; }

    /// <summary>
    /// 显示时间
    /// </summary>
    public string ShowTime { get; private set; }

    /// <summary>
    /// 开始时间
    /// </summary>
    public string StartTime { get; private set; }

    /// <summary>
    /// 结束时间
    /// </summary>
    public string EndTime { get; private set; }

    /// <summary>
    /// 开启标识
    /// </summary>
    public int Enable { get; private set; }

    /// <summary>
    /// 商店标题
    /// </summary>
    public string Title { get; private set; }

    /// <summary>
    /// 商店描述
    /// </summary>
    public string Desc { get; private set; }

    public override void Dispose()
    {
    }

    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;

        // 写入
        this.WriteInteger(id);
        this.WriteInteger(StoreId);
        this.WriteString(ShowTime);
        this.WriteString(StartTime);
        this.WriteString(EndTime);
        // Enable is stored as a single boolean and only 1 is written as true, so a value such as 2
        // reads back as 0 after a round trip.
        WriteBoolean(Enable == 1);
        this.WriteString(Title);
        this.WriteString(Desc);
    }

    public override void Deserialize(Stream stream)
    {
        // 序列化初始化
        id = ReadInteger(stream);
        StoreId = ReadInteger(stream);
        ShowTime = ReadString(stream);
        StartTime= ReadString(stream);
        EndTime = ReadString(stream);
        // Turns the stored boolean back into 1 or 0.
        Enable = ReadBoolean(stream) == true ? 1 : 0;
        Title = ReadString(stream);
        Desc = ReadString(stream);
    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int count = ReadVariant(stream);
        Dictionary<int, TableBase> dictType = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; ++i)
        {
            VipMallTable data = new VipMallTable();
            data.Deserialize(stream);
            dictType.Add(data.id, data);
        }

        return dictType;
    }

    public static Dictionary<int, TableBase> Converter(System.Object jsonData)
    {
        if (jsonData == null)
        {
            return null;
        }

        Dictionary<System.Object, System.Object> dictJson = jsonData as Dictionary<System.Object, System.Object>;

        Dictionary<int, TableBase> dictType = new Dictionary<int, TableBase>(dictJson.Count);
        try
        {
            // 遍历每条商城数据
            foreach (var kv in dictJson)
            {
                int StoreId = (int)kv.Key;
                Dictionary<System.Object, System.Object> Value = kv.Value as Dictionary<System.Object, System.Object>;
                VipMallTable data = new VipMallTable();
                // The outer key fills both id and StoreId, so the two always match for rows built
                // here.
                data.id = data.StoreId = StoreId;
                data.ShowTime = (string)Value["ShowTime"];
                data.StartTime = (string)Value["StartTime"];
                data.EndTime = (string)Value["EndTime"];
                // Enable keeps the raw integer from the data, unlike the 0 or 1 that Deserialize
                // produces.
                data.Enable = (int)Value["Enable"];
                data.Title = (string)Value["Title"];
                // Desc is read from the Description key.
                data.Desc = (string)Value["Description"];

                dictType.Add(StoreId, data);
            }
        }
        catch
        {
            // The bare catch logs no detail; rows added before the failing one are returned, and
            // later ones are never converted.
            Log.e("VipMallTable Converter Failed.");
        }

        return dictType;
    }
}
