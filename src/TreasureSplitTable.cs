/*
 * Holds one row of item requirements, an ItemData array keyed by id. Converter builds the array
 * from a JSON list with one ItemData.Parse call per element. Serialize and Deserialize hand the
 * whole array to ItemData's array helpers, so its binary layout is set there.
 */
using System;
using System.Collections.Generic;
using System.IO;

public class TreasureSplitTable: TableBase
{
    public TreasureSplitTable()
    {
    }

    public ItemData[] ReqData { get; private set; }




    /// <summary>
    /// Each item is disposed before the array is dropped; a null array is left as it is.
    /// </summary>
    public override void Dispose ()
    {
        if (ReqData != null)
        {
            for (int i = 0; i < ReqData.Length; ++i)
            {
                ReqData[i].Dispose();
            }
            ReqData = null;
        }
    }


    public override void Serialize (ref Stream stream)
    {
        this.stream = stream;
        WriteInteger(id);
        ItemData.SerializeArray(ref stream, ReqData);
    }

    public override void Deserialize (Stream stream)
    {
        id = ReadInteger(stream);
        ReqData = ItemData.DeserializeArray(stream);
    }

    public static Dictionary<int, TableBase> Parser (Stream stream)
    {
        int len = ReadVariant(stream);
        var ds = new Dictionary<int, TableBase>(len);
        for (int i = 0;i < len; ++i)
        {
            TreasureSplitTable t = new TreasureSplitTable();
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
            int id = (Int32)kv.Key;
            var data = (Dictionary<object, object>)kv.Value;
            try
            {
                TreasureSplitTable t = new TreasureSplitTable();
                t.id = id;
                List<object> parms = ((List<object>)data[@"ReqData"]);
                // The array is sized to the JSON list, so an empty list gives a zero-length array
                // rather than null.
                t.ReqData = new ItemData[parms.Count];
                for(int j=0;j< parms.Count;++j)
                {
                    ItemData item = new ItemData();
                    // If any element fails to parse, the exception is caught below and the whole
                    // row is skipped, not only that item.
                    item.Parse(parms[j]);
                    t.ReqData[j] = item;
                }
                dicts.Add(id, t);
            }
            catch(Exception e)
            {
                Log.e("解析 TreasureSplitTable 表格失败：{0}, {1}", id, e.StackTrace);
            }
        }
        return dicts;
    }
}
