/*
 * Pairs, per id, a list of consumed items with a list of resulting crystal items, both held as
 * ItemData arrays. The binary form is the id followed by the two arrays through ItemData's array
 * helpers, consumed list first, and Deserialize reads them in that order. Converter builds both
 * arrays from JSON lists by passing each element to ItemData.Parse.
 */
using System;
using System.Collections.Generic;
using System.IO;

// ReSharper disable once CheckNamespace
public class CompoundCrystalTable : TableBase
{
    public ItemData[] ConsumeVIList { get; private set; }
    public ItemData[] NewCrystalItems { get; private set; }
	/// <summary>
	/// Disposes each item of both arrays before dropping the references. An array that is null is
	/// skipped.
	/// </summary>
	public override void Dispose()
	{
		if(ConsumeVIList != null)
		{
			for (var i = 0; i < ConsumeVIList.Length; i++)
			{
                	ConsumeVIList[i].Dispose();
			}
			ConsumeVIList = null;
		}
		if(NewCrystalItems != null)
		{
			for (var i = 0; i < NewCrystalItems.Length; i++)
			{
                	NewCrystalItems[i].Dispose();
			}
			NewCrystalItems = null;
		}
	}
	public override void Serialize(ref Stream stream)
	{
	      this.stream = stream;
		this.WriteInteger( this.id );
		ItemData.SerializeArray(ref stream, this.ConsumeVIList);
		ItemData.SerializeArray(ref stream, this.NewCrystalItems);
	}
	public override void Deserialize(Stream stream)
	{
		this.id= TableBase.ReadInteger(stream);
		this.ConsumeVIList= ItemData.DeserializeArray(stream);
		this.NewCrystalItems= ItemData.DeserializeArray(stream);
	}
	public static Dictionary<int, TableBase> Parser(Stream stream)
	{
		var count = TableBase.ReadVariant(stream);
		var res = new Dictionary<int, TableBase>(count);
		for (var i = 0; i < count; i++)
		{
			var value = new CompoundCrystalTable();
			value.Deserialize(stream);
			res.Add(value.id, value);
		}
		return res;
	}
	public static Dictionary<int, TableBase> Converter(object jsonData)
	{
		if(jsonData == null)
		{
			return null;
		}

		var jsonObj = (Dictionary<object, object>)jsonData;
		var res = new Dictionary<int, TableBase>(jsonObj.Count);
		foreach (var pair in jsonObj)
		{
			var key = (int)pair.Key;
			var item = (Dictionary<object, object>)pair.Value;
			try
			{
				var iTable = new CompoundCrystalTable();
				iTable.id = key;
                // The JSON key "consume_items_list" maps to ConsumeVIList. Each array is sized
                // from its list count, so an empty list gives a zero-length array, not null.
                var consumeVIList = (List<object>)item["consume_items_list"];
                iTable.ConsumeVIList = new ItemData[consumeVIList.Count];
                for (var i = 0; i < consumeVIList.Count; i++)
                {
                    var value = new ItemData();
                    value.Parse(consumeVIList[i]);
                    iTable.ConsumeVIList[i] = value;
                }
                // If this second list is missing or any of its elements fails to parse, the first
                // array already built is discarded along with the row, and the error is logged.
                var newCrystalItems = (List<object>)item["new_crystal_items"];
                iTable.NewCrystalItems = new ItemData[newCrystalItems.Count];
                for (var i = 0; i < newCrystalItems.Count; i++)
                {
                    var value = new ItemData();
                    value.Parse(newCrystalItems[i]);
                    iTable.NewCrystalItems[i] = value;
                }
				res.Add(key, iTable);
			}
			catch (Exception ex)
			{
				Log.e("解析 CompoundCrystalTable 表格失败：{0}, {1}", key, ex.StackTrace);
			}
		}
		return res;
	}
}
