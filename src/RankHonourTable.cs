/*
 * Holds, per row, an RHId value and an array of reward items. The stream layout is id, then RHId,
 * then the item array written and read by ItemData. Parser reads a row count, deserializes that
 * many rows and keys them by id. Converter reads RHId from the id field and builds each reward
 * with ItemData.Parse.
 */
using System;
using System.Collections.Generic;
using System.IO;

public class RankHonourTable : TableBase
{
	public int RHId
	{
		get;
		private set;
	}

	public ItemData[] Reward
	{
		get;
		private set;
	}

	/// <summary>
	/// Returns null for a negative index, an index at or past the end, or a missing array, so
	/// callers get null instead of an exception.
	/// </summary>
	public ItemData GetReward(int idx)
	{
		if (idx < 0 || this.Reward == null || idx >= this.Reward.Length)
		{
			return null;
		}
		return this.Reward[idx];
	}

	public override void Dispose()
	{
		// Disposes each reward item, then drops the array so the table no longer holds them.
		if (this.Reward != null)
		{
			for (int i = 0; i < this.Reward.Length; i++)
			{
				this.Reward[i].Dispose();
			}
			this.Reward = null;
		}
	}

	public override void Serialize(ref Stream stream)
	{
		this.stream = stream;
		this.WriteInteger(this.id);
		this.WriteInteger(this.RHId);
		ItemData.SerializeArray(ref stream, this.Reward);
	}

	public override void Deserialize(Stream stream)
	{
		this.id = TableBase.ReadInteger(stream);
		this.RHId = TableBase.ReadInteger(stream);
		this.Reward = ItemData.DeserializeArray(stream);
	}

	public static Dictionary<int, TableBase> Parser(Stream stream)
	{
		int rowCount = TableBase.ReadVariant(stream);
		Dictionary<int, TableBase> rows = new Dictionary<int, TableBase>(rowCount);
		for (int i = 0; i < rowCount; i++)
		{
			RankHonourTable rankHonourTable = new RankHonourTable();
			rankHonourTable.Deserialize(stream);
			rows.Add(rankHonourTable.id, rankHonourTable);
		}
		return rows;
	}

	public static Dictionary<int, TableBase> Converter(object jsonData)
	{
		if (jsonData == null)
		{
			return null;
		}
		Dictionary<object, object> source = (Dictionary<object, object>)jsonData;
		Dictionary<int, TableBase> rows = new Dictionary<int, TableBase>(source.Count);
		foreach (KeyValuePair<object, object> entry in source)
		{
			// Key and value casts run before the try, so only errors inside the row body are
			// logged and skipped.
			int rowId = (int)entry.Key;
			Dictionary<object, object> fields = (Dictionary<object, object>)entry.Value;
			try
			{
				RankHonourTable rankHonourTable = new RankHonourTable();
				rankHonourTable.id = rowId;
				rankHonourTable.RHId = (int)fields["id"];
				List<object> rewardList = (List<object>)fields["Reward"];
				rankHonourTable.Reward = new ItemData[rewardList.Count];
				for (int i = 0; i < rewardList.Count; i++)
				{
					ItemData itemData = new ItemData();
					itemData.Parse(rewardList[i]);
					rankHonourTable.Reward[i] = itemData;
				}
				rows.Add(rowId, rankHonourTable);
			}
			catch (Exception ex)
			{
				Log.e("解析 RankHonourTable 表格失败：{0}, {1}", new object[]
				{
					rowId,
					ex.StackTrace
				});
			}
		}
		return rows;
	}
}
