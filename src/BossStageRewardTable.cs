/*
 * Stores one row's rewards as an ItemData array and converts it between the binary table format
 * and JSON-derived data. Parser reads a variant record count and deserializes the rows back to
 * back, keying each by its id, while Converter builds one row per dictionary entry. The array's
 * binary layout is whatever ItemData's array helpers write and read.
 */
using System;
using System.Collections.Generic;
using System.IO;

// ReSharper disable once CheckNamespace
public class BossStageRewardTable : TableBase
{
    public ItemData[] Reward { get; set; }
	[NoToLua]
	public override void Dispose()
	{
		if(Reward != null)
		{
            
            for (var i = 0; i < Reward.Length; i++)
            {
                // Disposes each reward item before dropping the array reference.
                Reward[i].Dispose();
            }
			Reward = null;
		}
	}
	[NoToLua]
	public override void Serialize(ref Stream stream)
	{
	      this.stream = stream;
		this.WriteInteger( this.id );
		ItemData.SerializeArray(ref stream, this.Reward);
	}
	[NoToLua]
	public override void Deserialize(Stream stream)
	{
		this.id= TableBase.ReadInteger(stream);
		this.Reward= ItemData.DeserializeArray(stream);
	}
	[NoToLua]
	public static Dictionary<int, TableBase> Parser(Stream stream)
	{
		var count = TableBase.ReadVariant(stream);
		var res = new Dictionary<int, TableBase>(count);
		for (var i = 0; i < count; i++)
		{
			var value = new BossStageRewardTable();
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
			var key = (int)pair.Key;
			var item = (Dictionary<object, object>)pair.Value;
			try
			{
				var iTable = new BossStageRewardTable();
				iTable.id = key;
                // The "reward" value must be a list, and each element is handed to ItemData.Parse.
                // Any failure drops the whole row and is logged with its key.
                var rewardList = (List<object>)item["reward"];
                iTable.Reward = new ItemData[rewardList.Count];
                for (var i = 0; i < rewardList.Count; i++)
                {
                    var value = new ItemData();
                    value.Parse(rewardList[i]);
                    iTable.Reward[i] = value;
                }
				res.Add(key, iTable);
			}
			catch (Exception ex)
			{
				Log.e("解析 BossStageRewardTable 表格失败：{0}, {1}", key, ex.StackTrace);
			}
		}
		return res;
	}
}
