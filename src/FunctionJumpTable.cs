/*
 * Maps an id to a jump target made of an element type, an element name and a list of integer
 * arguments. Entries load from JSON through Converter or from a binary stream through Parser.
 * Serialize and Deserialize share one layout: id, ElementType, ElementName, then the argument
 * count and values. NoToLua keeps the loading, saving and disposal members out of the Lua
 * bindings, leaving the three properties visible to scripts.
 */
using System.Collections.Generic;
using System.IO;
using LuaInterface;

public class FunctionJumpTable : TableBase
{
    public int ElementType { get; private set; }

    public string ElementName { get; private set; }

    public List<int> FunctionArgument { get; private set; }

    [NoToLua]
    public override void Dispose()
    {
        if (null != FunctionArgument)
        {
            FunctionArgument.Clear();
        }
        this.FunctionArgument = null;
    }

    [NoToLua]
    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;
        WriteInteger(id);
        WriteInteger(ElementType);
        WriteString(ElementName);
        // A null FunctionArgument is written as count 0, so it reads back as an empty list rather
        // than null.
        int count = (null == FunctionArgument) ? 0 : FunctionArgument.Count; WriteVariant(ref stream, count);
        for (int i = 0; i < count; ++i)
        {
            WriteInteger(FunctionArgument[i]);
        }
    }

    [NoToLua]
    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        ElementType = ReadInteger(stream);
        ElementName = ReadString(stream);
        int count = ReadVariant(stream);
        // Always replaces the list with a new one sized to the read count. Nothing from a previous
        // load is kept.
        FunctionArgument = new List<int>(count);
        for (int i = 0; i < count; ++i)
        {
            FunctionArgument.Add(ReadInteger(stream));
        }
    }

    [NoToLua]
    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        // A repeated id in the stream makes Dictionary.Add throw, and it is not caught.
        int length = ReadVariant(stream);
        Dictionary<int, TableBase> dict = new Dictionary<int, TableBase>(length);
        for (int i = 0; i < length; ++i)
        {
            FunctionJumpTable table = new FunctionJumpTable();
            table.Deserialize(stream);
            dict.Add(table.id, table);
        }
        return dict;
    }

    [NoToLua]
    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (jsonData == null) { return null; }
        Dictionary<object, object> dataList = (Dictionary<object, object>)jsonData;
        Dictionary<int, TableBase> dict = new Dictionary<int, TableBase>(dataList.Count);
        foreach (var p in dataList)
        {
            // Both the id and the row must be exactly a boxed int and a Dictionary<object,
            // object>, because these casts run outside the try.
            int pid = (int)p.Key;
            Dictionary<object, object> pParamList = (Dictionary<object, object>)p.Value;
            try
            {
                FunctionJumpTable info = new FunctionJumpTable();
                info.id = pid;
                // ToString accepts any value type, so a numeric name is stored as its text. A
                // missing key or a null value throws, and the row is skipped.
                info.ElementName = pParamList["ElementName"].ToString();
                info.ElementType = (int)pParamList["ElementType"];
                List<object> list = (List<object>)pParamList["FunctionArgument"];
                info.FunctionArgument = new List<int>(list.Count);
                for (int i = 0; i < list.Count; ++i)
                    info.FunctionArgument.Add((int)list[i]);
                dict.Add(pid, info);
            }
            catch (System.Exception e)
            {
                Log.e("解析 FunctionJumpTable 表格失败：{0}, {1}", pid, e.StackTrace);
            }
        }
        return dict;
    }
}
