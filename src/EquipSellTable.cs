/*
 * Maps each id to two integer prices. Parser reads them from a binary stream and Converter reads
 * them from a decoded JSON dictionary. Serialize writes id, EnchantPrice and LevelPrice in the
 * same order Deserialize reads them.
 */
using System.Collections.Generic;
using System.IO;

public class EquipSellTable : TableBase
{
	public int EnchantPrice { get; private set; }

	public int LevelPrice { get; private set; }


	#region implemented abstract members of TableBase
	public override void Dispose()
	{
	
	}

	public override void Serialize(ref Stream stream)
	{
		this.stream = stream;

		this.WriteInteger(id);

		this.WriteInteger(EnchantPrice);

		this.WriteInteger(LevelPrice);
	}

	public override void Deserialize(Stream stream)
	{
		id = ReadInteger(stream);

		EnchantPrice = ReadInteger(stream);

		LevelPrice = ReadInteger(stream);
	}
	#endregion


	public static Dictionary<int, TableBase> Parser(Stream stream)
	{
		// The record count comes first as a variant. A repeated id makes Add throw and stops the
		// whole parse.
		int size = ReadVariant(stream);
		Dictionary<int, TableBase> dict = new Dictionary<int, TableBase>(size);
		for(int i = 0; i < size; ++i)
		{
			var res = new EquipSellTable();
			res.Deserialize(stream);
			dict.Add(res.id, res);
		}
		return dict;
	}

    public static Dictionary<int, TableBase> Converter(object jsonData)
	{
        if (jsonData == null)
        {
            return null;
        }
		var dict = (Dictionary<object, object>)jsonData;
		var res = new Dictionary<int, TableBase>(dict.Count);
		foreach(var item in dict)
		{
			var id = (int)item.Key;
			var data = (Dictionary<object, object>)item.Value;
			try
			{
				var prop = new EquipSellTable();
				prop.id = id;

                // Each value must be a boxed int. A missing key or a value of another type throws,
                // and the catch logs and skips that id.
                prop.EnchantPrice = (int)data["EnchantPrice"];
                prop.LevelPrice = (int)data["LevelPrice"];

				res.Add(id, prop);
			}
			catch (System.Exception e)
			{
                Log.e("解析 EquipSellTable 表格失败：{0}, {1}", id, e.StackTrace);
			}
		}
		return res;
	}

	
}
