/*
 * Describes one island per row: drop ids, trade settings, name and description, and the list of
 * item ids the island offers. Parser reads rows from a binary stream through Deserialize, and
 * Converter fills the same properties from decoded nested dictionaries. Serialize and Deserialize
 * walk the fields in one fixed sequence: id, the integer and string fields, then the ItemsOn count
 * and its values. Any field added to one must be added at the same position in the other. Dispose
 * empties and drops ItemsOn.
 */
using LuaInterface;
using System.IO;
using System.Collections.Generic;
using System;


/// <summary>
/// 航海通商岛屿情况表
/// </summary>
public class ShippingTradeIslandsTable : TableBase
{
#region Data
	//首次补充请求的物品
	public int FirstFreshUnlockDropID { get; private set; }
	//如果是首航，或者是旅程终点，显示更高价格
	public int FirstOrEnd { get; private set; }
	//岛屿描述
	public string IslandDesc { get; private set; }
	//岛屿名
	public string IslandName { get; private set; }
	//岛屿幸运掉落
	public int LadyluckDropID { get; private set; }
	//NPC掉落
	public int NPCDropID { get; private set; }
	//可与Npc交易次数
	public int NPCNum { get; private set; }
	//如果没有首次补充请求，非第一次补充时价格更好
	public int NoFistFreshGotHigherRate { get; private set; }
	//岛屿可供交易的物品种类
	public List<int> ItemsOn { get; private set; }
#endregion

	// Dispose
	public override void Dispose()
	{

		if (this.ItemsOn != null)

		{
			this.ItemsOn.Clear();
		}

		this.ItemsOn = null;
	}


	// Serialize
	public override void Serialize(ref Stream stream)
	{
		// The instance WriteInteger and WriteString calls below take no stream argument, so the
		// stream is stored in the inherited field first.
		this.stream = stream;

		this.WriteInteger(this.id);

		this.WriteInteger(this.FirstFreshUnlockDropID);

		this.WriteInteger(this.FirstOrEnd);

		this.WriteString(this.IslandDesc);

		this.WriteString(this.IslandName);

		this.WriteInteger(this.LadyluckDropID);

		this.WriteInteger(this.NPCDropID);

		this.WriteInteger(this.NPCNum);

		this.WriteInteger(this.NoFistFreshGotHigherRate);


		int lenItemsOn = (this.ItemsOn == null ? 0 : this.ItemsOn.Count);
		// The list length is written before its values; a null list is written as zero values.
		WriteVariant(ref stream, lenItemsOn);

		for (int iItemsOn = 0; iItemsOn < lenItemsOn; ++iItemsOn)

		{
			this.WriteInteger(this.ItemsOn[iItemsOn]);
		}


	}

	// Deserialize
	public override void Deserialize(Stream stream)
	{
		this.id = ReadInteger(stream);

		this.FirstFreshUnlockDropID = ReadInteger(stream);

		this.FirstOrEnd = ReadInteger(stream);

		this.IslandDesc = ReadString(stream);

		this.IslandName = ReadString(stream);

		this.LadyluckDropID = ReadInteger(stream);

		this.NPCDropID = ReadInteger(stream);

		this.NPCNum = ReadInteger(stream);

		this.NoFistFreshGotHigherRate = ReadInteger(stream);


		int lenItemsOn = ReadVariant(stream);

		// An existing list is cleared and refilled, so calling Deserialize again on the same row
		// does not append to old values.
		if (this.ItemsOn == null)

		{
			this.ItemsOn = new List<int>(lenItemsOn);

		}

		else

		{
			this.ItemsOn.Clear();
		}

		for (int iItemsOn = 0; iItemsOn < lenItemsOn; ++iItemsOn)
		{
			int item = ReadInteger(stream);

			this.ItemsOn.Add(item);
		}


	}

	// Parser
	public static Dictionary<int, TableBase> Parser(Stream stream)

	{

		int count = ReadVariant(stream);

		Dictionary<int, TableBase> dict = new Dictionary<int, TableBase>(count);



		for (int i = 0; i < count; ++i)

		{

			ShippingTradeIslandsTable item = new ShippingTradeIslandsTable();

			item.Deserialize(stream);

			// A repeated id in the stream makes Add throw and ends the parse.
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

			// The key and row casts run outside the try, so a non-int key or a row that is not a
			// dictionary aborts the whole conversion.
			int key = (int)kvp.Key;

			Dictionary<object, object> value = (Dictionary<object, object>)kvp.Value;



			try

			{

				ShippingTradeIslandsTable item = new ShippingTradeIslandsTable();

				
				item.id = key;

     			// Every field key below is required; a missing key or a value that is not a boxed
     			// int throws, and the catch then skips the row.
     			item.FirstFreshUnlockDropID = (int)value["FirstFreshUnlockDropID"];

     			item.FirstOrEnd = (int)value["FirstOrEnd"];

     			item.IslandDesc = (string)value["IslandDesc"];

     			item.IslandName = (string)value["IslandName"];

     			item.LadyluckDropID = (int)value["LadyluckDropID"];

     			item.NPCDropID = (int)value["NPCDropID"];

     			item.NPCNum = (int)value["NPCNum"];

     			item.NoFistFreshGotHigherRate = (int)value["NoFistFreshGotHigherRate"];

				List<object> tempItemsOn = (List<object>)value["ItemsOn"]; 

				if (item.ItemsOn == null)

				{
					item.ItemsOn = new List<int>(tempItemsOn.Count);

				}

				else

				{
					item.ItemsOn.Clear();
				}

				// Example: an "ItemsOn" list of [101, 102] unboxes to a List<int> holding 101 and
				// 102; an element that is not a boxed int throws and drops the row.
				for (int idx = 0; idx < tempItemsOn.Count; ++idx)
				{
					int temp = (int)tempItemsOn[idx];


					item.ItemsOn.Add(temp);

				}

				dict.Add(key, item);

			}

			catch (Exception e)

			{

				// The row is logged with its key and left out of the result.
				Log.e("解析 ShippingTradeIslandsTable 表格失败：{0}, {1}", key, e.StackTrace);

			}

		}



		return dict;

	}
}
