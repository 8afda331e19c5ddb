using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Honour reward row with the same layout as RankChallengeRewardTable: a row key, RHId, then
/// rewards.
/// </summary>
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
	/// Out-of-range indexes and a missing array return null instead of throwing.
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
		// The order id, RHId, then reward array must match Deserialize.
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
		int num = TableBase.ReadVariant(stream);
		Dictionary<int, TableBase> dictionary = new Dictionary<int, TableBase>(num);
		for (int i = 0; i < num; i++)
		{
			RankHonourTable rankHonourTable = new RankHonourTable();
			rankHonourTable.Deserialize(stream);
			dictionary.Add(rankHonourTable.id, rankHonourTable);
		}
		return dictionary;
	}

	public static Dictionary<int, TableBase> Converter(object jsonData)
	{
		if (jsonData == null)
		{
			return null;
		}
		Dictionary<object, object> dictionary = (Dictionary<object, object>)jsonData;
		Dictionary<int, TableBase> dictionary2 = new Dictionary<int, TableBase>(dictionary.Count);
		foreach (KeyValuePair<object, object> current in dictionary)
		{
			int num = (int)current.Key;
			Dictionary<object, object> dictionary3 = (Dictionary<object, object>)current.Value;
			try
			{
				RankHonourTable rankHonourTable = new RankHonourTable();
				rankHonourTable.id = num;
				// RHId is read from the source field "id" and may differ from the row key.
				rankHonourTable.RHId = (int)dictionary3["id"];
				List<object> list = (List<object>)dictionary3["Reward"];
				rankHonourTable.Reward = new ItemData[list.Count];
				for (int i = 0; i < list.Count; i++)
				{
					ItemData itemData = new ItemData();
					itemData.Parse(list[i]);
					rankHonourTable.Reward[i] = itemData;
				}
				dictionary2.Add(num, rankHonourTable);
			}
			catch (Exception ex)
			{
				Log.e("解析 RankHonourTable 表格失败：{0}, {1}", new object[]
				{
					num,
					ex.StackTrace
				});
			}
		}
		return dictionary2;
	}
}
