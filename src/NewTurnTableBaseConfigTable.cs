/*
 * Holds the consumption wheel's activity settings per id: a cost, a play point value and a
 * free-times count, all integers. Parser reads count-prefixed binary records through Deserialize,
 * and Converter maps decoded key/value data. Both paths yield the same id-keyed table.
 */
using System.IO;
using System.Collections.Generic;
using System;

/// <summary>
/// 消费转盘--活动配置
/// </summary>
public class NewTurnTableBaseConfigTable : TableBase
{
    public NewTurnTableBaseConfigTable()
    {
    }

    public int cost { get; set; }
    
    public int playPoint { get; set; }
    
    public int freeTimes { get; set; }

    public override void Dispose()
    {
    }

    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;
        WriteInteger(id);
        WriteInteger(cost);
        WriteInteger(playPoint);
        WriteInteger(freeTimes);
    }

    public override void Deserialize(Stream stream)
    {
        // The four integers are read in the order Serialize writes them; changing either side
        // alone shifts every following field.
        id = ReadInteger(stream);
        cost = ReadInteger(stream);
        playPoint = ReadInteger(stream);
        freeTimes = ReadInteger(stream);
    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int count = ReadVariant(stream);
        Dictionary<int, TableBase> container = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; ++i)
        {
            NewTurnTableBaseConfigTable cell = new NewTurnTableBaseConfigTable();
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
            // Unboxing needs a boxed int key; any other type throws here, outside the try.
            int id = (int)pair.Key;
            Dictionary<object, object> attributes = pair.Value as Dictionary<object, object>;

            try
            {
                NewTurnTableBaseConfigTable cell = new NewTurnTableBaseConfigTable();
                cell.id = id;
                // The source fields are cost, play_point and free_times; a missing or mistyped one
                // is caught and logged with the id, and that id is left out of the result.
                cell.cost = (int)attributes["cost"];
                cell.playPoint = (int)attributes["play_point"];
                cell.freeTimes = (int)attributes["free_times"];
                container.Add(id, cell);
            }
            catch (Exception e)
            {
                Log.e("解析 NewTurnTableBaseConfigTable 表格失败：{0}, {1}", id, e.StackTrace);
            }
        }
        return container;
    }
}
