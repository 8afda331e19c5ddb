/*
 * Holds one row of four strings keyed by id: an element name and three mode arguments. Converter
 * reads them from JSON by matching key names. Serialize and Deserialize store them as the id
 * followed by the four strings in declaration order.
 */
using System;
using System.Collections.Generic;
using System.IO;

public class UnlockJumpTable: TableBase
{
    public UnlockJumpTable()
    {
    }

    public string ElementName { get; private set; }
    public string ModeArgument1 { get; private set; }
    public string ModeArgument2 { get; private set; }
    public string ModeArgument3 { get; private set; }




    /// <summary>
    /// There is nothing to release; the row holds only strings.
    /// </summary>
    public override void Dispose ()
    {
    }


    /// <summary>
    /// Writes the id, then the four strings; Deserialize must read them in the same order.
    /// </summary>
    public override void Serialize (ref Stream stream)
    {
        this.stream = stream;
        WriteInteger(id);
        WriteString(ElementName);
        WriteString(ModeArgument1);
        WriteString(ModeArgument2);
        WriteString(ModeArgument3);
    }

    public override void Deserialize (Stream stream)
    {
        id = ReadInteger(stream);
        ElementName = ReadString(stream);
        ModeArgument1 = ReadString(stream);
        ModeArgument2 = ReadString(stream);
        ModeArgument3 = ReadString(stream);
    }

    public static Dictionary<int, TableBase> Parser (Stream stream)
    {
        int len = ReadVariant(stream);
        var ds = new Dictionary<int, TableBase>(len);
        for (int i = 0;i < len; ++i)
        {
            UnlockJumpTable t = new UnlockJumpTable();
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
                UnlockJumpTable t = new UnlockJumpTable();
                t.id = id;
                // A null JSON value casts to a null string. A non-string value throws, and the row
                // is skipped after logging.
                t.ElementName = (string)data[@"ElementName"];
                t.ModeArgument1 = (string)data[@"ModeArgument1"];
                t.ModeArgument2 = (string)data[@"ModeArgument2"];
                t.ModeArgument3 = (string)data[@"ModeArgument3"];
                dicts.Add(id, t);
            }
            catch(Exception e)
            {
                Log.e("解析 UnlockJumpTable 表格失败：{0}, {1}", id, e.StackTrace);
            }
        }
        return dicts;
    }
}
