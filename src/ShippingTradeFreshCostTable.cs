/*
 * Loads and saves the refresh-cost table for shipping trade. Each row's id maps to a dictionary
 * from an int key to a cost entry, and each entry is an ItemData array. Parser reads rows from a
 * binary stream by calling Deserialize once per row. Converter builds the same rows from already
 * decoded nested dictionaries. Serialize writes the id, then the entry count, then each key
 * followed by its cost array, so Deserialize must read in that same order.
 */
using LuaInterface;
using System.IO;
using System.Collections.Generic;
using System;
using System.Runtime.InteropServices;


/// <summary>
/// 航海通商物品刷新花费
/// </summary>
public class ShippingTradeFreshCostTable : TableBase
{
#region Data
	/// <summary>
	/// One cost entry per key. It is a value type, so it must be fully filled before it goes into
	/// the dictionary, because the dictionary stores a copy.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct stShippingTradeFreshCostParam
	{
		//刷新花费
		public ItemData[] Cost { get; set; }
	

		public void Dispose()
		{
			if (this.Cost != null)

			{
				int lenCost = this.Cost.Length;

				for (int iCost = 0; iCost < lenCost; ++iCost)

				{
					this.Cost[iCost].Dispose();
				}

				this.Cost = null;
			}
		}


		// Serialize
		public void Serialize(ref Stream stream)
		{
			ItemData.SerializeArray( ref stream, this.Cost);

		}


		// Deserialize
		public void Deserialize(Stream stream)
		{
			this.Cost = ItemData.DeserializeArray(stream);
		}
	}

	//航海通商物品刷新花费
	public Dictionary<int, stShippingTradeFreshCostParam> data { get; private set; }
#endregion

	// Dispose
	public override void Dispose()
	{

		if (this.data != null)

		{
			foreach (KeyValuePair<int, stShippingTradeFreshCostParam> pair in this.data)
			{
				pair.Value.Dispose();
			}

			this.data.Clear();
			this.data = null;
		}
	}


	// Serialize
	public override void Serialize(ref Stream stream)
	{
		this.stream = stream;

		this.WriteInteger(this.id);


		int lendata = (this.data == null ? 0 : this.data.Count);
		// The count comes first so Deserialize knows how many key and entry pairs to read.
		WriteVariant(ref this.stream, lendata);

		foreach (KeyValuePair<int, stShippingTradeFreshCostParam> pair in this.data)
		{
			this.WriteInteger(pair.Key);
			pair.Value.Serialize(ref stream);		

		}
	
	}

	// Deserialize
	public override void Deserialize(Stream stream)
	{
		this.id = ReadInteger(stream);


		int lendata = ReadVariant(stream);

		if (this.data == null)

		{
			// A reused row is cleared rather than reallocated, so reloading replaces its entries
			// instead of merging them.
			this.data = new Dictionary<int, stShippingTradeFreshCostParam>(lendata);

		}

		else

		{
			this.data.Clear();
		}

		for (int idata = 0; idata < lendata; ++idata)
		{
			int key = ReadInteger(stream);

			stShippingTradeFreshCostParam value = default(stShippingTradeFreshCostParam);
			// The entry is deserialized before Add because Add stores a copy; a change made to
			// value after the Add would not reach the dictionary.
			value.Deserialize(stream);

			this.data.Add(key, value);
		}
	
	}

	// Parser
	public static Dictionary<int, TableBase> Parser(Stream stream)

	{

		int count = ReadVariant(stream);

		Dictionary<int, TableBase> dict = new Dictionary<int, TableBase>(count);



		for (int i = 0; i < count; ++i)

		{

			ShippingTradeFreshCostTable item = new ShippingTradeFreshCostTable();

			item.Deserialize( stream);

			// Rows are keyed by the id read from the stream, and a repeated id makes Add throw,
			// which stops the whole parse.
			dict.Add(item.id, item);

		}



		return dict;

	}
	// Converter
	public static Dictionary<int, TableBase> Converter(object jsonData)

	{

		if (jsonData == null)

		{

			return null;

		}



		Dictionary<object, object> jsonDict = (Dictionary<object, object>)jsonData;



		Dictionary<int, TableBase> dict = new Dictionary<int, TableBase>(jsonDict.Count);



		foreach (KeyValuePair<object, object> kvp in jsonDict)

		{

			// This cast and the row cast below sit outside the try, so a key that is not a boxed
			// int (a boxed long, for example) ends the conversion with an InvalidCastException
			// instead of being logged.
			int key = (int)kvp.Key;

			Dictionary<object, object> value = (Dictionary<object, object>)kvp.Value;



			try

			{

				ShippingTradeFreshCostTable item = new ShippingTradeFreshCostTable();

				
				item.id = key;
				if (item.data == null)

				{
					item.data = new Dictionary<int, stShippingTradeFreshCostParam>(value.Count);

				}

				else

				{
					item.data.Clear();
				}

				// Example: row 3 holding {1: {Cost: [a, b]}, 2: {Cost: []}} becomes a table with
				// id 3 whose data maps 1 to two ItemData and 2 to an empty array.
				foreach (KeyValuePair<object, object> paramEntry in value)

				{
					int paramKey = (int)paramEntry.Key;
					Dictionary<object, object> paramFields = (Dictionary<object, object>)paramEntry.Value;

					stShippingTradeFreshCostParam tempV = default(stShippingTradeFreshCostParam);

					// "Cost" is required, and a missing key throws KeyNotFoundException inside the
					// try.
					List<object> tempCost = (List<object>)paramFields["Cost"]; 
                    tempV.Cost = new ItemData[tempCost.Count];

					for (int idx = 0; idx < tempCost.Count; ++idx)

					{
						ItemData itemData = new ItemData();
						itemData.Parse(tempCost[idx]);
						tempV.Cost[idx] = itemData;

					}



					item.data.Add(paramKey, tempV);

				}
			

				dict.Add(key, item);

			}

			catch (Exception e)

			{

				// A failing row is logged with its key and left out of the result, and the other
				// rows still convert.
				Log.e("解析 ShippingTradeFreshCostTable 表格失败：{0}, {1}", key, e.StackTrace);

			}

		}



		return dict;

	}
}
