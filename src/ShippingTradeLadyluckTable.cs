/*
 * Describes one luck event per row: a name, a description and an ItemData array of items it
 * grants. Parser reads rows from a binary stream through Deserialize, and Converter builds them
 * from decoded nested dictionaries. Serialize writes the id, both strings and the array in the
 * order Deserialize reads them. Dispose releases each ItemData and drops the array.
 */
using LuaInterface;
using System.IO;
using System.Collections.Generic;
using System;


/// <summary>
/// 航海通商幸运情况表
/// </summary>
public class ShippingTradeLadyluckTable : TableBase
{
#region Data
	//幸运描述
	public string LadyluckDesc { get; private set; }
	//幸运名
	public string LadyluckName { get; private set; }
	//幸运得到物品
	public ItemData[] LadyluckGot { get; private set; }
#endregion

	// Dispose
	public override void Dispose()
	{

		if (this.LadyluckGot != null)

		{
			int lenLadyluckGot = this.LadyluckGot.Length;

			for (int iLadyluckGot = 0; iLadyluckGot < lenLadyluckGot; ++iLadyluckGot)

			{
				this.LadyluckGot[iLadyluckGot].Dispose();
			}

			this.LadyluckGot = null;
		}
	}


	// Serialize
	public override void Serialize(ref Stream stream)
	{
		this.stream = stream;

		this.WriteInteger(this.id);

		this.WriteString(this.LadyluckDesc);

		this.WriteString(this.LadyluckName);


		// ItemData's own array helpers write the item list, and Deserialize reads it back with the
		// matching helper at the same position.
		ItemData.SerializeArray( ref stream, this.LadyluckGot);

	}

	// Deserialize
	public override void Deserialize(Stream stream)
	{
		this.id = ReadInteger(stream);

		this.LadyluckDesc = ReadString(stream);

		this.LadyluckName = ReadString(stream);

		// The array is replaced, not merged, on each read.
		this.LadyluckGot = ItemData.DeserializeArray(stream);
	}

	// Parser
	public static Dictionary<int, TableBase> Parser(Stream stream)

	{

		int count = ReadVariant(stream);

		Dictionary<int, TableBase> dict = new Dictionary<int, TableBase>(count);



		for (int i = 0; i < count; ++i)

		{

			ShippingTradeLadyluckTable item = new ShippingTradeLadyluckTable();

			item.Deserialize(stream);

			// A repeated id in the stream makes Add throw.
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

				ShippingTradeLadyluckTable item = new ShippingTradeLadyluckTable();

				
				item.id = key;

     			item.LadyluckDesc = (string)value["LadyluckDesc"];

     			item.LadyluckName = (string)value["LadyluckName"];

				// "LadyluckGot" is required; each element is handed to ItemData.Parse, and a
				// failure there drops the whole row.
				List<object> tempLadyluckGot = (List<object>)value["LadyluckGot"]; 
                item.LadyluckGot = new ItemData[tempLadyluckGot.Count];

				for (int idx = 0; idx < tempLadyluckGot.Count; ++idx)

				{
                    ItemData itemData = new ItemData();
                    itemData.Parse(tempLadyluckGot[idx]);
                    item.LadyluckGot[idx] = itemData;

				}

				dict.Add(key, item);

			}

			catch (Exception e)

			{

				// The failing row is logged with its key, and conversion continues with the next
				// row.
				Log.e("解析 ShippingTradeLadyluckTable 表格失败：{0}, {1}", key, e.StackTrace);

			}

		}



		return dict;

	}
}
