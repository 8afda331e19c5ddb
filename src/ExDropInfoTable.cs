/*
 * Stores, per id, a set of drop entries keyed by scene type. Each entry is a stDropInfo holding an
 * integer array of arrays plus percent, scene type and sweep values. Converter expects each id to
 * map to a list of entry dictionaries and keys them by their SceneType. Parser and Deserialize
 * read the binary form that Serialize writes: id, a variant entry count, then, per entry, an
 * integer key and the struct's four fields.
 */
using System.Collections.Generic;
using System.IO;

public struct stDropInfo
{
	public int[][] DropItemList;

	public int DropPercent;

	public int SceneType;

	public int SweepValid;

    /// <summary>
    /// Writes the four fields in the order Deserialize reads them. Parse fills the same fields from
    /// a JSON entry and throws on a missing key or a non-int value.
    /// </summary>
    public void Serialize(ref Stream stream)
    {
		TableBase.WriteIntegerArrayArray(ref stream, DropItemList);

		TableBase.WriteInteger(ref stream, DropPercent);

		TableBase.WriteInteger(ref stream, SceneType);

		TableBase.WriteInteger(ref stream, SweepValid);
	}

    public void Deserialize(Stream stream)
    {
		DropItemList = TableBase.ReadIntegerArrayArray(stream);

		DropPercent = TableBase.ReadInteger(stream);

		SceneType = TableBase.ReadInteger(stream);

		SweepValid = TableBase.ReadInteger(stream);
	}

    public void Parse(Dictionary<object, object> jsonObj)  
    {   
		DropItemList = TableBase.ConvertTwoDemensionIntArray(jsonObj["DropItemList"]);
		DropPercent = (int) jsonObj["DropPercent"];
		SceneType = (int) jsonObj["SceneType"];
		SweepValid = (int) jsonObj["SweepValid"];
	}
}

public class ExDropInfoTable : TableBase
{
	public Dictionary<int, stDropInfo> data;

	public ExDropInfoTable()
	{
	}

	#region implemented abstract members of TableBase

	public override void Dispose (){}

	/// <summary>
	/// 获得所有的奖励
	/// </summary>
	/// <returns>The drop infos.</returns>
	public stDropInfo[] GetDropInfos ()
	{
		// Copies the values in the dictionary's enumeration order. data must be non-null, which
		// Deserialize and Converter ensure but the constructor does not.
		List<stDropInfo>	dropInfoList = new List<stDropInfo> ();

		Dictionary<int, stDropInfo>.Enumerator	iter = data.GetEnumerator ();

		while (iter.MoveNext ()) 
		{
			dropInfoList.Add (iter.Current.Value);
		}

		return dropInfoList.ToArray();
	}

	public override void Serialize (ref Stream stream)
	{
		this.stream = stream;
		WriteInteger (id);

		int	dataCount = data == null ? 0 : data.Count;
		// The count goes through the stream parameter and the keys through this.stream; both are
		// the same object, set just above.
		WriteVariant (ref stream, dataCount);
		if(dataCount > 0)
		{
			foreach(KeyValuePair<int, stDropInfo> itemData in data)
			{
				WriteInteger(itemData.Key);
				itemData.Value.Serialize(ref stream);
			}
		}
	}

	public override void Deserialize (Stream stream)
	{
		id = ReadInteger (stream);

		int dataCount = ReadVariant (stream);
		data = new Dictionary<int, stDropInfo> (dataCount);
		for (int i = 0; i < dataCount; i++) 
		{
			int	itemKey	= ReadInteger(stream);
			stDropInfo dropInfo	= new stDropInfo();
			dropInfo.Deserialize(stream);

			data.Add(itemKey, dropInfo);
		}
	}

	#endregion

	public static Dictionary<int, TableBase> Parser(Stream stream)
	{
		int size = ReadVariant(stream);
		Dictionary<int, TableBase> dict = new Dictionary<int, TableBase>(size);

		for(int i = 0; i < size; ++i)
		{
			var res = new ExDropInfoTable();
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
			var data = (List<object>)item.Value;

			try
			{
				var prop = new ExDropInfoTable();
				prop.id = id;
				prop.data = new Dictionary<int, stDropInfo>();
				for (int i = 0; i < data.Count; i++) 
				{
					var entry = data[i] as Dictionary<object, object>;

					int	sceneType	= (int)entry["SceneType"];
					stDropInfo dropInfo	= new stDropInfo();
					dropInfo.Parse(entry);

					// Two entries with the same SceneType under one id make Add throw, so the
					// whole id is logged and skipped.
					prop.data.Add(sceneType, dropInfo);
				}
				res.Add(id, prop);
			}
			catch( System.Exception e)
			{
                Log.e("解析 ExDropInfoTable 表格失败：{0}, {1}", id, e.StackTrace);
			}
		}
		return res;
	}
}
