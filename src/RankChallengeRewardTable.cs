using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// A ranking reward row: its own id field plus a reward array, separate from the row key.
/// </summary>
public class RankChallengeRewardTable : TableBase
{
	public int RCRId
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
	/// Returns null for a negative index, a missing array or an index past the end, instead of
	/// throwing.
	/// </summary>
	public ItemData GetReward(int idx)
	{
		if (idx < 0 || this.Reward == null || idx >= this.Reward.Length)
		{
			return null;
		}
		return this.Reward[idx];
	}

	[NoToLua]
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

	[NoToLua]
	public override void Serialize(ref Stream stream)
	{
		this.stream = stream;
		this.WriteInteger(this.id);
		// RCRId comes from the source field "id" and is stored apart from the row key id.
		this.WriteInteger(this.RCRId);
		ItemData.SerializeArray(ref stream, this.Reward);
	}

	[NoToLua]
	public override void Deserialize(Stream stream)
	{
		this.id = TableBase.ReadInteger(stream);
		this.RCRId = TableBase.ReadInteger(stream);
		this.Reward = ItemData.DeserializeArray(stream);
	}

	[NoToLua]
	public static Dictionary<int, TableBase> Parser(Stream stream)
	{
		int num = TableBase.ReadVariant(stream);
		Dictionary<int, TableBase> dictionary = new Dictionary<int, TableBase>(num);
		for (int i = 0; i < num; i++)
		{
			RankChallengeRewardTable rankChallengeRewardTable = new RankChallengeRewardTable();
			rankChallengeRewardTable.Deserialize(stream);
			dictionary.Add(rankChallengeRewardTable.id, rankChallengeRewardTable);
		}
		return dictionary;
	}

	[NoToLua]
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
				RankChallengeRewardTable rankChallengeRewardTable = new RankChallengeRewardTable();
				rankChallengeRewardTable.id = num;
				rankChallengeRewardTable.RCRId = (int)dictionary3["id"];
				List<object> list = (List<object>)dictionary3["Reward"];
				// The Reward key must be present and hold a list, or the cast throws and the row
				// is dropped.
				rankChallengeRewardTable.Reward = new ItemData[list.Count];
				for (int i = 0; i < list.Count; i++)
				{
					ItemData itemData = new ItemData();
					itemData.Parse(list[i]);
					rankChallengeRewardTable.Reward[i] = itemData;
				}
				dictionary2.Add(num, rankChallengeRewardTable);
			}
			catch (Exception ex)
			{
				Log.e("解析 RankChallengeRewardTable 表格失败：{0}, {1}", new object[]
				{
					num,
					ex.StackTrace
				});
			}
		}
		return dictionary2;
	}
}
