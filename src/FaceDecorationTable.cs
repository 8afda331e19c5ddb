/*
 * Rows of this table carry nothing but an int id, built either from a binary stream or from an
 * already parsed dictionary source. Parser reads a variant row count and then one integer per row
 * through Deserialize. Serialize writes that one integer back, so a written table reads back the
 * same. Converter keeps only the dictionary keys and ignores their values. The stream and build
 * methods are marked NoToLua, so the Lua bindings leave them out.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LuaInterface;

/// <summary>
/// A row of the table "face_decoration", keyed by its id; DataTableMgr registers it and nothing reads more than its id.
/// </summary>
public class FaceDecorationTable : TableBase
{
    public FaceDecorationTable()
    {
    }

    [NoToLua]
    public override void Dispose()
    {
    }

    [NoToLua]
    public override void Serialize(ref Stream stream)
    {
        // The stream is stored on the instance before the one-argument WriteInteger, which takes
        // no stream of its own.
        this.stream = stream;
        this.WriteInteger(id);
    }

    [NoToLua]
    public override void Deserialize(Stream stream)
    {
        this.id = TableBase.ReadInteger(stream);
    }

    [NoToLua]
    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int count = TableBase.ReadVariant(stream);
        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; i++)
        {
            FaceDecorationTable info = new FaceDecorationTable();
            info.Deserialize(stream);
            // A repeated id makes Dictionary.Add throw ArgumentException, which ends the whole
            // parse.
            result.Add(info.id, info);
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
            // There is no per-row try/catch here, so a key that is not a boxed int throws
            // InvalidCastException out of the whole call.
            int key = (int)pair.Key;
            FaceDecorationTable info = new FaceDecorationTable();
            info.id = key;
            retObj.Add(key, info);
        }
        return retObj;
    }
}
