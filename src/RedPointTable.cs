/*
 * Stores per row a ChildID string, a Path string and a list of float Pos values, with loaders for
 * a binary stream and for parsed JSON. The stream layout per row is id, ChildID, Path, a variant
 * count and that many floats, and Deserialize reads in exactly this order. Any new field therefore
 * has to be added at the same point in both methods. Converter reads each row from a dictionary
 * with the keys ChildID, Path and Pos.
 */
using System;
using System.IO;
using System.Collections.Generic;

public class RedPointTable : TableBase
{
    public string ChildID
    {
        get;private set;
    }

    public string Path
    {
        get;private set;
    }

    public List<float> Pos
    {
        get;private set;
    }

    public override void Dispose()
    {
        // After Dispose Pos is null, and Serialize writes that as an empty list.
        if(Pos != null)
        {
            Pos.Clear();
        }
        Pos = null;
    }

    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;

        // 序列化ID
        this.WriteInteger(id);

        // 序列化ChildID
        this.WriteString(ChildID);

        // 序列化Path
        this.WriteString(Path);

        // 序列化Pos
        int PosLen = Pos == null ? 0 : Pos.Count;
        TableBase.WriteVariant(ref this.stream, PosLen);
        for (int _iter1 = 0; _iter1 < PosLen; _iter1++)
        {
            float PosArrayElement = Pos[_iter1];
            this.WriteFloat(PosArrayElement);
        }

    }

    public override void Deserialize(Stream stream)
    {
        // 反序列化ID
        this.id = TableBase.ReadInteger(stream);

        // 反序列化ChildID
        this.ChildID = TableBase.ReadString(stream);

        // 反序列化Path
        this.Path = TableBase.ReadString(stream);

        // 反序列化Pos
        int PosLen = TableBase.ReadVariant(stream);
        // A reused instance is cleared so positions from an earlier read cannot linger; a new one
        // gets a list sized to the count.
        if (Pos == null)
        {
            Pos = new List<float>(PosLen);
        }
        else
        {
            Pos.Clear();
        }

        for (int _iter1 = 0; _iter1 < PosLen; _iter1++)
        {
            float PosArrayElement = TableBase.ReadFloat(stream);
            Pos.Add(PosArrayElement);
        }

    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int count = TableBase.ReadVariant(stream);
        Dictionary<int, TableBase> datas = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; ++i)
        {
            RedPointTable data = new RedPointTable();
            data.Deserialize(stream);
            // A repeated id makes Dictionary.Add throw, and nothing in Parser catches it.
            datas.Add(data.id, data);
        }
        return datas;
    }

    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (jsonData == null)
        {
            return null;
        }
        Dictionary<object, object> allData = (Dictionary<object, object>)jsonData;
        Dictionary<int, TableBase> datas = new Dictionary<int, TableBase>(allData.Count);
        foreach (var pair in allData)
        {
            int tableID = (int)pair.Key;
            // Each row value must be a dictionary; a missing ChildID, Path or Pos key throws
            // KeyNotFoundException and the catch skips that row.
            Dictionary<object, object> serverData = (Dictionary<object, object>)pair.Value;
            
            try
            {
            RedPointTable data = new RedPointTable();

            // 解析ID
            data.id = tableID;

            // 解析ChildID
            data.ChildID = (string)serverData["ChildID"];

            // 解析Path
            data.Path = (string)serverData["Path"];

            // 解析Pos
            List< object> Posserver = (List<object>)serverData["Pos"];
            if (data.Pos == null)
            {
                data.Pos = new List<float>(Posserver.Count);
            }
            else
            {
                data.Pos.Clear();
            }
            for (int _iter2 = 0; _iter2 < Posserver.Count; _iter2++)
            {
                // Unboxing needs a boxed float exactly, so a number boxed as double or int throws
                // InvalidCastException and the row is dropped with a log line.
                float PosArrayElement = (float)Posserver[_iter2];
                data.Pos.Add(PosArrayElement);
            }


            datas.Add(tableID, data);

            }
            catch (Exception exp)
            {
                Log.e("解析 RedPointTable 表格失败：{0}, {1}", tableID, exp.StackTrace);
            }
        }

        return datas;
    }

}
