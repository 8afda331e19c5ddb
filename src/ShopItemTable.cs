/*
 * Holds one shop entry per row: the item id, amount and type, a purchase cap, and an ItemData
 * array of costs. Parser reads rows from a binary stream through Deserialize, and Converter builds
 * them from decoded nested dictionaries. Serialize writes the four integers and then the cost
 * array, which Deserialize reads in the same order. Dispose releases each cost ItemData.
 */
using LuaInterface;
using System.IO;
using System.Collections.Generic;
using System;


public class ShopItemTable : TableBase
{
#region Data
	public int ItemID { get; private set; }
	public int ItemNum { get; private set; }
	public int ItemType { get; private set; }
	public int BuyItemMaxNum { get; private set; }
	public ItemData[] Cost { get; private set; }
#endregion

	// Dispose
	public override void Dispose()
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
	public override void Serialize(ref Stream stream)
	{
		this.stream = stream;

		this.WriteInteger(this.id);

		this.WriteInteger(this.ItemID);

		this.WriteInteger(this.ItemNum);

		this.WriteInteger(this.ItemType);

		this.WriteInteger(this.BuyItemMaxNum);


		// The cost array is written last, through ItemData's array helper.
		ItemData.SerializeArray( ref stream, this.Cost);

	}

	// Deserialize
	public override void Deserialize(Stream stream)
	{
		this.id = ReadInteger(stream);

		this.ItemID = ReadInteger(stream);

		this.ItemNum = ReadInteger(stream);

		this.ItemType = ReadInteger(stream);

		this.BuyItemMaxNum = ReadInteger(stream);

		// This must stay the last read, matching Serialize.
		this.Cost = ItemData.DeserializeArray(stream);
	}

	// Parser
	public static Dictionary<int, TableBase> Parser(Stream stream)

	{

		int count = ReadVariant(stream);

		Dictionary<int, TableBase> dict = new Dictionary<int, TableBase>(count);



		for (int i = 0; i < count; ++i)

		{

			ShopItemTable item = new ShopItemTable();

			item.Deserialize(stream);

			// Rows are keyed by their id, and a duplicate id throws.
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

			int key = (int)kvp.Key;

			Dictionary<object, object> value = (Dictionary<object, object>)kvp.Value;



			try

			{

				ShopItemTable item = new ShopItemTable();

				
				item.id = key;

     			item.ItemID = (int)value["ItemID"];

     			item.ItemNum = (int)value["ItemNum"];

     			item.ItemType = (int)value["ItemType"];

     			item.BuyItemMaxNum = (int)value["BuyItemMaxNum"];

				// "Cost" and the four integer keys are required; a missing key or a failed
				// ItemData.Parse drops the row.
				List<object> tempCost = (List<object>)value["Cost"]; 
                item.Cost = new ItemData[tempCost.Count];

				for (int idx = 0; idx < tempCost.Count; ++idx)

				{
                    ItemData itemData = new ItemData();
                    itemData.Parse(tempCost[idx]);
                    item.Cost[idx] = itemData;

				}

				dict.Add(key, item);

			}

			catch (Exception e)

			{

				// The row is logged with its key and skipped.
				Log.e("解析 ShopItemTable 表格失败：{0}, {1}", key, e.StackTrace);

			}

		}



		return dict;

	}
}
