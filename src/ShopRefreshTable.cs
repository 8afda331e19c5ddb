/*
 * Loads and saves shop refresh settings. Each row's id maps to a dictionary of int keys, and each
 * key holds an entry with a list of refresh times and two ItemData cost arrays. Parser reads rows
 * from a binary stream through Deserialize; each row reads its entry count and then, for every
 * key, the entry's own fields. Converter builds the same structure from decoded nested
 * dictionaries, where the two cost arrays come from the "ConsumeList1" and "ConsumeList2" keys.
 * The write order (id, entry count, then key and entry in turn) must match the read order exactly.
 */
using LuaInterface;
using System.IO;
using System.Collections.Generic;
using System;
using System.Runtime.InteropServices;


public class ShopRefreshTable : TableBase
{
#region Data
	/// <summary>
	/// A value type, so each entry is filled completely before it is stored, since the dictionary
	/// keeps a copy.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct stShopRefreshParam
	{
		public List<int> RefreshTime { get; set; }
		public ItemData[] FirstRefreshCost { get; set; }
		public ItemData[] SecondRefreshCost { get; set; }

	

		public void Dispose()
		{
			if (this.FirstRefreshCost != null)

			{
				int lenFirstRefreshCost = this.FirstRefreshCost.Length;

				for (int iFirstRefreshCost = 0; iFirstRefreshCost < lenFirstRefreshCost; ++iFirstRefreshCost)

				{
					this.FirstRefreshCost[iFirstRefreshCost].Dispose();
				}

				this.FirstRefreshCost = null;
			}

			if (this.SecondRefreshCost != null)

			{
				int lenSecondRefreshCost = this.SecondRefreshCost.Length;

				for (int iSecondRefreshCost = 0; iSecondRefreshCost < lenSecondRefreshCost; ++iSecondRefreshCost)

				{
					this.SecondRefreshCost[iSecondRefreshCost].Dispose();
				}

				this.SecondRefreshCost = null;
			}

			if (this.RefreshTime != null)

			{
				this.RefreshTime.Clear();
			}

			this.RefreshTime = null;
		}

		public void Serialize(ref Stream stream)
		{
			int lenRefreshTime = (this.RefreshTime == null ? 0 : this.RefreshTime.Count);
			// The refresh-time count comes first, then the times, then both cost arrays;
			// Deserialize reads them in exactly this sequence.
			WriteVariant(ref stream, lenRefreshTime);

			for (int iRefreshTime = 0; iRefreshTime < lenRefreshTime; ++iRefreshTime)

			{
				WriteInteger(ref stream, this.RefreshTime[iRefreshTime]);
			}

			// The first cost array must come before the second, because Deserialize assigns them
			// positionally.
			ItemData.SerializeArray(ref stream, this.FirstRefreshCost);
			ItemData.SerializeArray(ref stream, this.SecondRefreshCost);
		}

		public void Deserialize(Stream stream)
		{
			int lenRefreshTime = ReadVariant(stream);

			if (this.RefreshTime == null)

			{
				// An existing list is cleared, so a second read replaces earlier times instead of
				// appending.
				this.RefreshTime = new List<int>();
			}

			else

			{
				this.RefreshTime.Clear();
			}

			for (int iRefreshTime = 0; iRefreshTime < lenRefreshTime; ++iRefreshTime)
			{
				int item = ReadInteger(stream);
				this.RefreshTime.Add(item);
			}

			// Same order as Serialize: the first cost array, then the second.
			this.FirstRefreshCost = ItemData.DeserializeArray(stream);
			this.SecondRefreshCost = ItemData.DeserializeArray(stream);
		}
	}

	public Dictionary<int, stShopRefreshParam> data { get; private set; }
#endregion

	// Dispose
	public override void Dispose()
	{
		if (this.data != null)

		{
			foreach (KeyValuePair<int, stShopRefreshParam> pair in this.data)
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
		// The entry count precedes the pairs so Deserialize knows how many key and entry pairs
		// follow.
		WriteVariant(ref this.stream, lendata);

		foreach (KeyValuePair<int, stShopRefreshParam> pair in this.data)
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
			this.data = new Dictionary<int, stShopRefreshParam>(lendata);

		}

		else

		{
			this.data.Clear();
		}

		for (int idata = 0; idata < lendata; ++idata)
		{
			int key = ReadInteger(stream);

			// The entry is built in a local and deserialized before Add, since Add stores a copy.
			stShopRefreshParam value = default(stShopRefreshParam);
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

			ShopRefreshTable item = new ShopRefreshTable();

			item.Deserialize(stream);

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

				ShopRefreshTable item = new ShopRefreshTable();

				
				item.id = key;

				if (item.data == null)

				{
					item.data = new Dictionary<int, stShopRefreshParam>(value.Count);

				}

				else

				{
					item.data.Clear();
				}

				foreach (KeyValuePair<object, object> paramEntry in value)

				{
					int paramKey = (int)paramEntry.Key;
					Dictionary<object, object> paramFields = (Dictionary<object, object>)paramEntry.Value;

					stShopRefreshParam tempV = default(stShopRefreshParam);

					// "RefreshTime" is optional; when it is absent the entry gets an empty list
					// rather than null, so Serialize writes a zero count for it.
					List<object> tempRefreshTime = paramFields.ContainsKey("RefreshTime") ? (List<object>)paramFields["RefreshTime"] : new List<object>();
                tempV.RefreshTime = new List<int>( tempRefreshTime.Count);
		
					for (int idx = 0; idx < tempRefreshTime.Count; ++idx)

					{
						tempV.RefreshTime.Add((int)tempRefreshTime[idx]);

					}

					// "ConsumeList1" is required and fills FirstRefreshCost; a missing key throws
					// inside the try and drops the whole row.
					List<object> tempFirstRefreshCost = (List<object>)paramFields["ConsumeList1"]; 
                    tempV.FirstRefreshCost = new ItemData[tempFirstRefreshCost.Count];

					for (int idx = 0; idx < tempFirstRefreshCost.Count; ++idx)

					{
                        ItemData itemData = new ItemData();
                        itemData.Parse(tempFirstRefreshCost[idx]);
                        tempV.FirstRefreshCost[idx] = itemData;

					}

					// "ConsumeList2" is required as well and fills SecondRefreshCost.
					List<object> tempSecondRefreshCost = (List<object>)paramFields["ConsumeList2"]; 
                    tempV.SecondRefreshCost = new ItemData[tempSecondRefreshCost.Count];

					for (int idx = 0; idx < tempSecondRefreshCost.Count; ++idx)

					{
                        ItemData itemData = new ItemData();
                        itemData.Parse(tempSecondRefreshCost[idx]);
                        tempV.SecondRefreshCost[idx] = itemData;

					}



					// Example: row 5 holding {1: {RefreshTime: [0, 12], ConsumeList1: [a],
					// ConsumeList2: [b, c]}} gives data[1] with times 0 and 12, one first cost and
					// two second costs.
					item.data.Add(paramKey, tempV);

				}
			

				dict.Add(key, item);

			}

			catch (Exception e)

			{

				// A failing row is logged with its key and omitted, while the other rows still
				// convert.
				Log.e("解析 ShopRefreshTable 表格失败：{0}, {1}", key, e.StackTrace);

			}

		}



		return dict;

	}
}
