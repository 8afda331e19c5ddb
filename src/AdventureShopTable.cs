/*
 * Maps each shop id to a scene id and a dungeon id, loaded from a binary stream through Parser and
 * Deserialize or from a JSON object graph through Converter. The binary record is three integers,
 * id then SceneID then DungeonID, and Serialize must keep that order for Deserialize to read it
 * back.
 */
using System;
using System.IO;
using System.Collections.Generic;

public class AdventureShopTable : TableBase
{
    //副本场景Id
    public int SceneID { get; private set; }
    //副本Id
    public int DungeonID { get; private set; }

    public AdventureShopTable()
    {

    }

    public override void Dispose()
    {

    }

    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;
        this.WriteInteger(id);

        this.WriteInteger(SceneID);
        this.WriteInteger(DungeonID);
    }//end of Serialize

    public override void Deserialize(Stream stream)
    {
        id = TableBase.ReadInteger(stream);
        SceneID = TableBase.ReadInteger(stream);
        DungeonID = TableBase.ReadInteger(stream);
    }//end of Deserialize

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int count = TableBase.ReadVariant(stream);
        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; i++)
        {
            AdventureShopTable info = new AdventureShopTable();
            info.Deserialize(stream);
            // Records are keyed by the id read from the stream, so a repeated id makes Add throw.
            result.Add(info.id, info as TableBase);
        }

        return result;
    }

    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (jsonData == null) return null;

        Dictionary<object, object> jsonObj = (Dictionary<object, object>)jsonData;
        Dictionary<int, TableBase> retObj = new Dictionary<int, TableBase>(jsonObj.Count);
        foreach (KeyValuePair<object, object> pair in jsonObj)
        {
            // The key cast runs outside the try, so a non-int key propagates out of Converter
            // instead of being logged.
            int key = (int)pair.Key;
            var desc = (Dictionary<object, object>)pair.Value;

            try
            {
                AdventureShopTable info = new AdventureShopTable();
                info.id = key;
                // A missing SceneID or DungeonID key throws into the catch, which logs it and
                // skips this entry.
                info.SceneID = (int)desc["SceneID"];
                info.DungeonID = (int)desc["DungeonID"];

                retObj.Add(key, info);
            }
            catch (Exception e)
            {
                Log.e("解析 RoleVipLevelTable 表格失败：{0}, {1}", key, e.StackTrace);
            }
        }

        return retObj;
    }
}
