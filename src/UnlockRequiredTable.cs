/*
 * Holds one row of unlock data: a description string plus two lists of type and argument pairs,
 * one of access arguments and one of unlock conditions. Converter builds the pairs from JSON lists
 * of two-element lists. Serialize writes each list as a count followed by type and argument
 * integers, and Deserialize rebuilds the lists from that layout. Parser reads a count-prefixed run
 * of rows.
 */
using System;
using System.Collections.Generic;
using System.IO;

public class UnlockRequiredTable: TableBase
{
    public UnlockRequiredTable()
    {
    }

    public List<ConditionParam>  AccessArgument { get; private set; }
    public string RequiredDesc { get; private set; }
    public List<ConditionParam>  UnlockCondition { get; private set; }



    [NoToLua]
    public override void Dispose ()
    {
        // Items get no per-item Dispose call; each list is only cleared before being dropped.
        if (AccessArgument != null)
        {
            AccessArgument.Clear();
        }
        AccessArgument = null;
        if (UnlockCondition != null)
        {
            UnlockCondition.Clear();
        }
        UnlockCondition = null;
    }

    [NoToLua]
    public override void Serialize (ref Stream stream)
    {
        this.stream = stream;
        WriteInteger(id);
        // RequiredDesc is written before the two lists, though Converter reads it between them;
        // only this write order has to match Deserialize.
        WriteString(RequiredDesc);
        // Each list is a WriteVariant count, then two integers per entry, type first. A null list
        // is written as count 0 and reads back as an empty list.
        int __AccessArgumentLength = AccessArgument == null ? 0 : AccessArgument.Count;
        WriteVariant(ref this.stream, __AccessArgumentLength);
        for (int i = 0, __AccessArgumentSize = __AccessArgumentLength; i < __AccessArgumentSize; ++i)
        {
            var __AccessArgumentValue = AccessArgument[i];
            WriteInteger(__AccessArgumentValue.type);
            WriteInteger(__AccessArgumentValue.argument);
        }
        int __UnlockConditionLength = UnlockCondition == null ? 0 : UnlockCondition.Count;
        WriteVariant(ref this.stream, __UnlockConditionLength);
        for (int i = 0, __UnlockConditionSize = __UnlockConditionLength; i < __UnlockConditionSize; ++i)
        {
            var __UnlockConditionValue = UnlockCondition[i];
            WriteInteger(__UnlockConditionValue.type);
            WriteInteger(__UnlockConditionValue.argument);
        }
    }

    [NoToLua]
    public override void Deserialize (Stream stream)
    {
        // Unlike the reuse pattern in Converter, this always allocates fresh lists, so earlier
        // contents are replaced rather than cleared.
        id = ReadInteger(stream);
        RequiredDesc = ReadString(stream);
        // The count read here fixes how many type and argument pairs follow; a count that
        // disagrees with the bytes misaligns every later read.
        int __AccessArgumentLength = ReadVariant(stream);
        AccessArgument = new List<ConditionParam>(__AccessArgumentLength);
        for (int i = 0, __AccessArgumentSize = __AccessArgumentLength; i < __AccessArgumentSize; ++i)
        {
            ConditionParam __AccessArgumentValue;
            __AccessArgumentValue = new ConditionParam();
            __AccessArgumentValue.type = ReadInteger(stream);
            __AccessArgumentValue.argument = ReadInteger(stream);
            AccessArgument.Add(__AccessArgumentValue);
        }
        int __UnlockConditionLength = ReadVariant(stream);
        UnlockCondition = new List<ConditionParam>(__UnlockConditionLength);
        for (int i = 0, __UnlockConditionSize = __UnlockConditionLength; i < __UnlockConditionSize; ++i)
        {
            ConditionParam __UnlockConditionValue;
            __UnlockConditionValue = new ConditionParam();
            __UnlockConditionValue.type = ReadInteger(stream);
            __UnlockConditionValue.argument = ReadInteger(stream);
            UnlockCondition.Add(__UnlockConditionValue);
        }
    }

    [NoToLua]
    public static Dictionary<int, TableBase> Parser (Stream stream)
    {
        // Rows follow one another with no separators; a repeated id makes Dictionary.Add throw and
        // ends the read.
        int len = ReadVariant(stream);
        var ds = new Dictionary<int, TableBase>(len);
        for (int i = 0;i < len; ++i)
        {
            UnlockRequiredTable t = new UnlockRequiredTable();
            t.Deserialize(stream);
            ds.Add(t.id, t);
        }
        return ds;
    }

    [NoToLua]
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
                UnlockRequiredTable t = new UnlockRequiredTable();
                t.id = id;
                // Each access argument must be a JSON list of at least two ints, [type, argument],
                // and extra elements are ignored. For example [[3, 10]] gives one entry with type
                // 3 and argument 10.
                List<object> accessArgs = (List<object>)data[@"AccessArgument"];
                if (t.AccessArgument == null)
                {
                    t.AccessArgument = new List<ConditionParam>(accessArgs.Count);
                }
                else
                {
                    t.AccessArgument.Clear();
                }
                for(int i=0;i< accessArgs.Count;++i)
                {
                    // A pair shorter than two throws, which is caught below and drops the whole
                    // row, unlike the treasure-ship table, which skips short conditions.
                    List<object> pair = (List<object>)accessArgs[i];
                    ConditionParam info = new ConditionParam();
                    info.type = (Int32)pair[0];
                    info.argument = (Int32)pair[1];
                    t.AccessArgument.Add(info);
                }
                // A missing RequiredDesc key throws and skips the row; a null value is kept as
                // null.
                t.RequiredDesc = (string)data[@"RequiredDesc"];
                List<object> unlockConds = (List<object>)data[@"UnlockCondition"];
                if (t.UnlockCondition == null)
                {
                    t.UnlockCondition = new List<ConditionParam>(unlockConds.Count);
                }
                else
                {
                    t.UnlockCondition.Clear();
                }
                for(int i=0;i< unlockConds.Count;++i)
                {
                    List<object> pair = (List<object>)unlockConds[i];
                    ConditionParam info = new ConditionParam();
                    info.type = (Int32)pair[0];
                    info.argument = (Int32)pair[1];
                    t.UnlockCondition.Add(info);
                }
                // The row is added only once both lists and the description have parsed.
                dicts.Add(id, t);
            }
            catch(Exception e)
            {
                Log.e("解析 UnlockRequiredTable 表格失败：{0}, {1}", id, e.StackTrace);
            }
        }
        return dicts;
    }
}
