/*
 * Holds one shop per row: a free-refresh count, display group, index, function id, name and an int
 * array of refresh times. Parser reads rows from a binary stream through Deserialize, and
 * Converter builds them from decoded nested dictionaries. Serialize writes the refresh times last,
 * after the name, and Deserialize reads them in that same position. The load, save and dispose
 * methods carry the NoToLua attribute, while the properties do not.
 */
using LuaInterface;
using System.IO;
using System.Collections.Generic;
using System;


public class ShopTable : TableBase
{
#region Data

	/// <summary>
	/// Declared first, but it is serialized and read after ShopName.
	/// </summary>
	public int[] RefreshTime { get; private set; }
	public int FreeRefreshNum { get; private set; }

    public int ShowGroupId { get; private set; }

    public int ShopIndex { get; private set; }

    public int FunctionId { get; private set; }

    public string ShopName { get; private set; }

#endregion

	// Dispose
	[NoToLua]
	public override void Dispose()
	{
		this.RefreshTime = null;
	}


	// Serialize
	[NoToLua]
	public override void Serialize(ref Stream stream)
	{
		this.stream = stream;

		this.WriteInteger(this.id);

		this.WriteInteger(this.FreeRefreshNum);

        this.WriteInteger(this.ShowGroupId);

        this.WriteInteger(this.ShopIndex);

        this.WriteInteger(this.FunctionId);

        this.WriteString(this.ShopName);

        // The array goes through the inherited integer-array helper, matched by ReadIntegerArray
        // in Deserialize.
        this.WriteIntegerArray(this.RefreshTime);

	}

	// Deserialize
	[NoToLua]
	public override void Deserialize(Stream stream)
	{
		this.id = ReadInteger(stream);

		this.FreeRefreshNum = ReadInteger(stream);

        this.ShowGroupId = ReadInteger(stream);

        this.ShopIndex = ReadInteger(stream);

        this.FunctionId = ReadInteger(stream);

        this.ShopName = ReadString(stream);

		// This must remain the final read to stay aligned with Serialize.
		this.RefreshTime = ReadIntegerArray(stream);

	}

	// Parser
	[NoToLua]
	public static Dictionary<int, TableBase> Parser(Stream stream)

	{

		int count = ReadVariant(stream);

		Dictionary<int, TableBase> dict = new Dictionary<int, TableBase>(count);



		for (int i = 0; i < count; ++i)

		{

			ShopTable item = new ShopTable();

			item.Deserialize(stream);

			dict.Add(item.id, item);

		}

		return dict;

	}
	// Converter
	[NoToLua]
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

				ShopTable item = new ShopTable();

				
				item.id = key;

				item.FreeRefreshNum = (int)value["FreeRefreshNum"];

                // ShowGroupId, ShopIndex and FunctionId default to 0 and ShopName to an empty
                // string when their keys are absent. "FreeRefreshNum" and "RefreshTime" are
                // required.
                item.ShowGroupId = !value.ContainsKey("ShowGroupId") ? 0 : (int)value["ShowGroupId"];

                item.ShopIndex = !value.ContainsKey("ShopIndex") ? 0 : (int)value["ShopIndex"];

                item.FunctionId = !value.ContainsKey("FunctionId") ? 0 : (int)value["FunctionId"];

                item.ShopName = !value.ContainsKey("ShopName") ? string.Empty : (string)value["ShopName"];

                // Each element is unboxed to int; for example, [6, 12, 18] becomes int[] {6, 12,
                // 18}, and an element that is not a boxed int throws and drops the row.
                item.RefreshTime = ((List<object>)value["RefreshTime"]).ConvertAll(x => (int)x).ToArray();

				dict.Add(key, item);

			}

			catch (Exception e)

			{

				// The failing row is logged with its key and skipped, and conversion continues.
				Log.e("解析 ShopTable 表格失败：{0}, {1}", key, e.StackTrace);

			}

		}



		return dict;

	}
}
