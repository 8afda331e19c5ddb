/*
 * Holds one row of treasure-ship opponent settings, a string and two integer rates, keyed by id.
 * Converter fills rows from parsed JSON. Serialize and Deserialize move a row to and from a binary
 * stream, and Parser reads a count-prefixed run of rows.
 */
using System;
using System.Collections.Generic;
using System.IO;

public class TreasureShipGameOppoConfigTable: TableBase
{
    public TreasureShipGameOppoConfigTable()
    {
    }

    public string SpeakContent { get; private set; }
    public int HeightRate { get; private set; }
    public int WidthRate { get; private set; }




    public override void Dispose ()
    {
        SpeakContent = null;
        HeightRate = 0;
        WidthRate = 0;
    }


    /// <summary>
    /// The binary order is id, HeightRate, WidthRate, SpeakContent, which differs from the property
    /// order above; Deserialize reads the same sequence.
    /// </summary>
    public override void Serialize (ref Stream stream)
    {
        this.stream = stream;
        WriteInteger(id);
        WriteInteger(HeightRate);
        WriteInteger(WidthRate);
        WriteString(SpeakContent);
    }

    public override void Deserialize (Stream stream)
    {
        id = ReadInteger(stream);
        HeightRate = ReadInteger(stream);
        WidthRate = ReadInteger(stream);
        SpeakContent = ReadString(stream);
    }

    public static Dictionary<int, TableBase> Parser (Stream stream)
    {
        // A repeated id makes Dictionary.Add throw, which ends the whole read.
        int len = ReadVariant(stream);
        var ds = new Dictionary<int, TableBase>(len);
        for (int i = 0;i < len; ++i)
        {
            TreasureShipGameOppoConfigTable t = new TreasureShipGameOppoConfigTable();
            t.Deserialize(stream);
            ds.Add(t.id, t);
        }
        return ds;
    }

    public static Dictionary<int, TableBase> Converter (object jsonData)
    {
        if (jsonData == null)
        {
            return null;
        }
        var datas = (Dictionary<object, object>)jsonData;
        var dicts = new Dictionary<int, TableBase>(datas.Count);
        foreach(var kv in datas)
        {
            // A failure on any field inside the try is logged with the row id, and that row is
            // skipped; a missing key throws KeyNotFoundException.
            int id = (Int32)kv.Key;
            var data = (Dictionary<object, object>)kv.Value;
            try
            {
                TreasureShipGameOppoConfigTable t = new TreasureShipGameOppoConfigTable();
                t.id = id;
                t.HeightRate = (Int32)data[@"height_rate"];
                t.WidthRate = (Int32)data[@"width_rate"];
                t.SpeakContent = (string)data[@"speak_content"];
                dicts.Add(id, t);
            }
            catch(Exception e)
            {
                Log.e("解析 TreasureShipGameOppoConfigTable 表格失败：{0}, {1}", id, e.StackTrace);
            }
        }
        return dicts;
    }
}
