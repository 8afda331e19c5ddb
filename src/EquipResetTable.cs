/*
 * Holds an array of ItemData costs for each id and moves it between two sources. Parser and
 * Deserialize read a binary stream, and Serialize writes that same form back. Converter reads a
 * decoded JSON dictionary. Both entry points return a dictionary keyed by id. Serialize and
 * Deserialize must keep the same order: id first, then the cost array.
 */
using System.Collections.Generic;
using System.IO;


public class EquipResetTable : TableBase
{
	public ItemData[] Cost { get; private set; }


	#region implemented abstract members of TableBase
	/// <summary>
	/// Disposes every cost item before dropping the array, so each element must be non-null. A
	/// second call does nothing because Cost is then null.
	/// </summary>
	public override void Dispose()
	{
		if(Cost != null)
		{
			for(int i = 0; i < Cost.Length; ++i)
			{
				Cost[i].Dispose();
			}
			Cost = null;
		}
	}

	public override void Serialize(ref Stream stream)
	{
		this.stream = stream;

		this.WriteInteger(id);
		ItemData.SerializeArray(ref stream, Cost);
	}

	public override void Deserialize(Stream stream)
	{
		id = ReadInteger(stream);
		Cost = ItemData.DeserializeArray(stream);
	}
	#endregion


	public static Dictionary<int, TableBase> Parser(Stream stream)
	{
		int size = ReadVariant(stream);
		Dictionary<int, TableBase> dict = new Dictionary<int, TableBase>(size);
		for(int i = 0; i < size; ++i)
		{
			var res = new EquipResetTable();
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
				var prop = new EquipResetTable();
				prop.id = id;

                // A missing or non-list "cost" value throws inside the try, so the entry is logged
                // and left out of the result.
                var costArray = data["cost"] as List<object>;
                prop.Cost = new ItemData[costArray.Count];
                for (int i = 0; i < costArray.Count; i++)
                {
                    var cost = new ItemData();
                    cost.Parse(costArray[i]);
                    prop.Cost[i] = cost;
                }

				res.Add(id, prop);
			}
			catch (System.Exception e)
			{
                Log.e("解析 EquipResetTable 表格失败：{0}, {1}", id, e.StackTrace);
			}
		}
		return res;
	}

	
}
