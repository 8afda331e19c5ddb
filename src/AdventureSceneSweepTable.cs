/*
 * Reads and writes per-id sweep settings, a credits value and an interval in seconds, from a
 * binary stream or a JSON object graph. Parser reads a record count and calls Deserialize per
 * record, and Serialize writes id, CreditsValue and IntervalSecond in the order Deserialize reads
 * them.
 */
using System;
using System.IO;
using System.Collections.Generic;
using LuaInterface;

public class AdventureSceneSweepTable : TableBase
{
    public int CreditsValue { get; private set; }
    public int IntervalSecond { get; private set; }

    public AdventureSceneSweepTable()
    {

    }

    [NoToLua]
    public override void Dispose()
    {

    }

    [NoToLua]
    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;
        // The id goes through the instance writer and the two values through the static writer.
        // Both target the same stream because this.stream was just set.
        this.WriteInteger(id);

        TableBase.WriteInteger(ref stream, CreditsValue);
        TableBase.WriteInteger(ref stream, IntervalSecond);
    }//end of Serialize

    [NoToLua]
    public override void Deserialize(Stream stream)
    {
        id = TableBase.ReadInteger(stream);

        CreditsValue = TableBase.ReadInteger(stream);
        IntervalSecond = TableBase.ReadInteger(stream);
    }//end of Deserialize

    [NoToLua]
    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int count = TableBase.ReadVariant(stream);
        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; i++)
        {
            AdventureSceneSweepTable info = new AdventureSceneSweepTable();
            info.Deserialize(stream);
            // Add throws on a repeated id, and nothing here catches it.
            result.Add(info.id, info as TableBase);
        }

        return result;
    }

    [NoToLua]
    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (jsonData == null) return null;

        Dictionary<object, object> jsonObj = (Dictionary<object, object>)jsonData;
        Dictionary<int, TableBase> retObj = new Dictionary<int, TableBase>(jsonObj.Count);
        foreach (KeyValuePair<object, object> pair in jsonObj)
        {
            int key = (int)pair.Key;
            var desc = (Dictionary<object, object>)pair.Value;

            try
            {
                var info = new AdventureSceneSweepTable();
                info.id = key;
                // Both keys are required. A missing key or a non-int value throws, and the catch
                // logs it and skips this id.
                info.CreditsValue = (int)desc["CreditsValue"];
                info.IntervalSecond = (int)desc["IntervalSecond"];

                retObj.Add(key, info);
            }
            catch (Exception e)
            {
                Log.e("解析 AdventureSceneSweepTable 表格失败：{0}, {1}", key, e.StackTrace);
            }
        }

        return retObj;
    }
}
