/*
 * Holds one row of the corps battle scene table, linking an id to a scene type, scene id, scene
 * name and battle id. Serialize and Deserialize share one fixed field order, and Parser reads a
 * counted run of such rows. Converter builds the same rows from a decoded JSON dictionary, and
 * both loaders return rows keyed by id.
 */
using System;
using System.Collections.Generic;
using System.IO;

//军团作战场景
public class ShipCorpsWarTable : TableBase
{
	public ShipCorpsWarTable () {}

	//场景类型
	public int SceneType { get; private set; }

	//活动场景id
	public int SceneId { get; private set; }

	//活动场景name
	public string SceneName { get; private set; }

	//活动对应的战役
	public int DungeonId { get; private set; }

	/// <summary>
	/// Nothing to release, since the row holds only ints and a string.
	/// </summary>
	public override void Dispose()
	{
	}

	public override void Serialize(ref Stream stream)
	{
		this.stream = stream;

		this.WriteInteger (id);
		this.WriteInteger (SceneType);
		this.WriteInteger (SceneId);
		// The name sits between SceneId and DungeonId in the binary layout, and Deserialize reads
		// it in the same slot.
		this.WriteString (SceneName);
		this.WriteInteger (DungeonId);
	}

	public override void Deserialize(Stream stream)
	{
		id = TableBase.ReadInteger (stream);
		SceneType = TableBase.ReadInteger (stream);
		SceneId = TableBase.ReadInteger (stream);
		SceneName = TableBase.ReadString (stream);
		DungeonId = TableBase.ReadInteger (stream);
	}

	public static Dictionary<int, TableBase> Parser(Stream stream)
    {
		// Rows follow the count with no separators. A duplicate id throws from Add and stops the
		// parse.
		int count = TableBase.ReadVariant(stream);
		Dictionary<int, TableBase> table = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; ++i)
        {
            ShipCorpsWarTable e = new ShipCorpsWarTable();
            e.Deserialize(stream);
            table.Add(e.id, e);
        }
        return table;
    }

    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (jsonData == null)
        {
            return null;
        }
        Dictionary<object, object> source = (Dictionary<object, object>)jsonData;
        Dictionary<int, TableBase> table = new Dictionary<int, TableBase>(source.Count);
        foreach (KeyValuePair<object, object> pair in source)
        {
            // A bad key or row type throws out of Converter, while field errors inside the try
            // only drop this row.
            int id = (int)pair.Key;
            Dictionary<object, object> dict = (Dictionary<object, object>)pair.Value;
            try
            {
                ShipCorpsWarTable entry = new ShipCorpsWarTable();
                entry.id = id;
                entry.SceneType = (int)dict["SceneType"];
                entry.SceneId = (int)dict["SceneId"];
                entry.SceneName = (string)dict["SceneName"];
                entry.DungeonId = (int)dict["DungeonId"];

                table.Add(id, entry);
            } 
            catch (Exception e)
            {
                Log.e("解析 ShipCorpsWar 表格失败：{0}, {1}", id, e.StackTrace);
            }
        }
        return table;
    }

}
