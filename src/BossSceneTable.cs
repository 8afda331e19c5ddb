/*
 * Holds one boss-scene row (dungeon id, description, per-buff descriptions, nested integer buff
 * lists and a VIP level) and moves it between a binary stream and JSON-derived dictionaries.
 * Parser reads a variant count and then that many records back to back through Deserialize, keying
 * each by id. Serialize and Deserialize must keep the same field order, or every later field and
 * record is misread.
 */
using System;
using System.Collections.Generic;
using System.IO;

// ReSharper disable once CheckNamespace
public class BossSceneTable : TableBase
{
    public int[][] BuffList { get;set; }
    public string[] BuffDesc { get; set; }
    public int dungeonId { get; set; }
    public string Description { get; set; }
    public int SkipBattleVipLevel { get; set; }
	/// <summary>
	/// Clears each inner slot and then drops both array references, so the row has no buff data
	/// afterwards.
	/// </summary>
	public override void Dispose()
	{
		if(BuffList != null)
		{
			for (var i = 0; i < BuffList.Length; i++)
			{
                	BuffList[i] = null;
			}
			BuffList = null;
		}
		if(BuffDesc != null)
		{
			for (var i = 0; i < BuffDesc.Length; i++)
			{
                	BuffDesc[i] = null;
			}
			BuffDesc = null;
		}
	}
	[NoToLua]
	public override void Serialize(ref Stream stream)
	{
	      this.stream = stream;
		this.WriteInteger( this.id );
		this.WriteInteger( this.dungeonId );
		this.WriteString( this.Description );
		// BuffDesc is written before BuffList even though it is declared after it, and Deserialize
		// reads them in this same order.
		this.WriteStringArray( this.BuffDesc );
		this.WriteIntegerArrayArray( this.BuffList );
		this.WriteInteger( this.SkipBattleVipLevel );
	}
	[NoToLua]
	public override void Deserialize(Stream stream)
	{
		this.id= TableBase.ReadInteger(stream);
		this.dungeonId= TableBase.ReadInteger(stream);
		this.Description= TableBase.ReadString(stream);
		this.BuffDesc= TableBase.ReadStringArray(stream);
		this.BuffList= TableBase.ReadIntegerArrayArray(stream);
		this.SkipBattleVipLevel= TableBase.ReadInteger(stream);
	}
	[NoToLua]
	public static Dictionary<int, TableBase> Parser(Stream stream)
	{
		var count = TableBase.ReadVariant(stream);
		var res = new Dictionary<int, TableBase>(count);
		for (var i = 0; i < count; i++)
		{
			var value = new BossSceneTable();
			value.Deserialize(stream);
			res.Add(value.id, value);
		}
		return res;
	}
	[NoToLua]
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
			// These casts run outside the try, so a key that is not a boxed int escapes Converter
			// instead of being logged, and so does a row that is not a dictionary.
			var key = (int)pair.Key;
			var item = (Dictionary<object, object>)pair.Value;
			try
			{
				var iTable = new BossSceneTable();
				iTable.id = key;
				// Unboxing needs an exact boxed int, so a long or double throws
				// InvalidCastException; the catch logs it and leaves the row out.
				iTable.dungeonId = (int)item["dungeon_id"];
				iTable.Description = (string)item["Description"];
				iTable.BuffList = ConvertTwoDemensionIntArray(item["buff_list"]);
				iTable.BuffDesc = ConvertStringArray(item["buff_desc"]);
				iTable.SkipBattleVipLevel = (int)item["skip_battle_vip_level"];
				res.Add(key, iTable);
			}
			catch (Exception ex)
			{
				Log.e("解析 BossSceneTable 表格失败：{0}, {1}", key, ex.StackTrace);
			}
		}
		return res;
	}
}
