/*
 * Holds per-item trade data: item type, quality, unit price, weight and three drop ids. It is read
 * from a binary stream by Parser through Deserialize, or built from decoded nested dictionaries by
 * Converter. Serialize and Deserialize handle seven integers after the id, in the same order.
 * Dispose has nothing to release because every field is an int.
 */
using LuaInterface;
using System.IO;
using System.Collections.Generic;
using System;


/// <summary>
/// 航海通商物品情况表
/// </summary>
public class ShippingTradeItemsTable : TableBase
{
#region Data
	//物品类型，暂时没用
	public int ItemType { get; private set; }
	//物品涨价掉落ID
	public int PriceIncreRateDropID { get; private set; }
	//品质
	public int Quality { get; private set; }
	//卖价涨价掉落ID
	public int SellPriceIncreRateDropID { get; private set; }
	//单价
	public int SilverCoinPrice { get; private set; }
	//物品量掉落ID
	public int TradeNumDropID { get; private set; }
	//重量
	public int Weight { get; private set; }
#endregion

	// Dispose
	public override void Dispose()
	{

	}


	// Serialize
	public override void Serialize(ref Stream stream)
	{
		this.stream = stream;

		// The stream goes into the inherited field because the instance WriteInteger calls below
		// are given no stream.
		this.WriteInteger(this.id);

		this.WriteInteger(this.ItemType);

		this.WriteInteger(this.PriceIncreRateDropID);

		this.WriteInteger(this.Quality);

		this.WriteInteger(this.SellPriceIncreRateDropID);

		this.WriteInteger(this.SilverCoinPrice);

		this.WriteInteger(this.TradeNumDropID);

		this.WriteInteger(this.Weight);

	}

	// Deserialize
	public override void Deserialize(Stream stream)
	{
		this.id = ReadInteger(stream);

		this.ItemType = ReadInteger(stream);

		this.PriceIncreRateDropID = ReadInteger(stream);

		this.Quality = ReadInteger(stream);

		this.SellPriceIncreRateDropID = ReadInteger(stream);

		this.SilverCoinPrice = ReadInteger(stream);

		this.TradeNumDropID = ReadInteger(stream);

		this.Weight = ReadInteger(stream);

	}

	// Parser
	public static Dictionary<int, TableBase> Parser(Stream stream)

	{

		// The row count is read first and also sizes the result dictionary.
		int count = ReadVariant(stream);

		Dictionary<int, TableBase> dict = new Dictionary<int, TableBase>(count);



		for (int i = 0; i < count; ++i)

		{

			ShippingTradeItemsTable item = new ShippingTradeItemsTable();

			item.Deserialize(stream);

			// Each row is keyed by the id it read, and a repeated id makes Add throw.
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

				ShippingTradeItemsTable item = new ShippingTradeItemsTable();

				
				item.id = key;

     			// Each value must be a boxed int, because unboxing a boxed long or double throws,
     			// and every key must be present.
     			item.ItemType = (int)value["ItemType"];

     			item.PriceIncreRateDropID = (int)value["PriceIncreRateDropID"];

     			item.Quality = (int)value["Quality"];

     			item.SellPriceIncreRateDropID = (int)value["SellPriceIncreRateDropID"];

     			item.SilverCoinPrice = (int)value["SilverCoinPrice"];

     			item.TradeNumDropID = (int)value["TradeNumDropID"];

     			item.Weight = (int)value["Weight"];

				dict.Add(key, item);

			}

			catch (Exception e)

			{

				// A row whose fields fail to cast is logged and skipped, while the other rows
				// still load.
				Log.e("解析 ShippingTradeItemsTable 表格失败：{0}, {1}", key, e.StackTrace);

			}

		}



		return dict;

	}
}
