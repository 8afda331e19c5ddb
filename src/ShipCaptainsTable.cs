/*
 * Holds one row that maps an id to three hero ids. Rows load either from the binary stream through
 * Parser and Deserialize or from decoded JSON through Converter, and both return rows keyed by id.
 * Unlike the other row types, the three ids are public writable fields rather than properties with
 * private setters.
 */
using System;
using System.Collections.Generic;
using System.IO;

//飞船驾驶任务
public class ShipCaptainsTable : TableBase
{
	public ShipCaptainsTable () {}

	//英雄1
	public int hero1;

	//英雄2
	public int hero2;

	//英雄3
	public int hero3;


	public override void Dispose()
	{
	}

	public override void Serialize(ref Stream stream)
	{
		this.stream = stream;

		// The order id, hero1, hero2, hero3 is the binary layout that Deserialize reads back.
		this.WriteInteger (id);
		this.WriteInteger (hero1);
		this.WriteInteger (hero2);
		this.WriteInteger (hero3);
	}

	public override void Deserialize(Stream stream)
	{
		id = TableBase.ReadInteger (stream);
		hero1 = TableBase.ReadInteger (stream);
		hero2 = TableBase.ReadInteger (stream);
		hero3 = TableBase.ReadInteger (stream);
	}

	public static Dictionary<int, TableBase> Parser(Stream stream)
    {
		int count = TableBase.ReadVariant(stream);
		Dictionary<int, TableBase> table = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; ++i)
        {
            ShipCaptainsTable e = new ShipCaptainsTable();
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
            int id = (int)pair.Key;
            Dictionary<object, object> dict = (Dictionary<object, object>)pair.Value;
            try
            {
                ShipCaptainsTable entry = new ShipCaptainsTable();
                entry.id = id;
                // The JSON keys are HeroId1 to HeroId3, not the field names. A missing key throws
                // inside the try, so the row is logged and skipped.
                entry.hero1 = (int)dict["HeroId1"];
                entry.hero2 = (int)dict["HeroId2"];
                entry.hero3 = (int)dict["HeroId3"];

                table.Add(id, entry);
            } 
            catch (Exception e)
            {
                Log.e("解析 ShipCaptains 表格失败：{0}, {1}", id, e.StackTrace);
            }
        }
        return table;
    }

}
