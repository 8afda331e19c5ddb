/*
 * Rows of this table carry only an int id, built from a binary stream or a parsed dictionary
 * source. Parser reads a variant row count, then one integer per row through Deserialize;
 * Serialize writes that integer back, keeping both forms matched. Converter takes the dictionary
 * keys as ids and ignores the values. The stream and build methods are marked NoToLua, so the Lua
 * bindings leave them out.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LuaInterface;

/// <summary>
/// A row of the festival table "festival_activity_login_rewards", keyed by its id; the festival pages read it by id.
/// </summary>
public class FestivalLoginReward : TableBase
{
    public FestivalLoginReward()
    {
    }

    [NoToLua]
    public override void Dispose()
    {
    }

    [NoToLua]
    public override void Serialize(ref Stream stream)
    {
        // The stream is set on the instance before the one-argument WriteInteger, which has no
        // stream parameter.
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
            FestivalLoginReward info = new FestivalLoginReward();
            info.Deserialize(stream);
            // A repeated id throws ArgumentException and ends the parse.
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
            // No try/catch: a non-int key throws out of the whole call.
            int key = (int)pair.Key;
            FestivalLoginReward info = new FestivalLoginReward();
            info.id = key;
            retObj.Add(key, info);
        }
        return retObj;
    }
}
