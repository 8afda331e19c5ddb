/*
 * Pairs each row id with a separate RCRId value and an array of reward items, which move between a
 * binary stream and parsed data. Serialize writes id, RCRId and the rewards through
 * ItemData.SerializeArray, and Deserialize reads them back in that order, which Parser relies on
 * to read rows one after another. Converter takes RCRId from the row's id field, which is separate
 * from the dictionary key used as the row id.
 */
using System;
using System.Collections.Generic;
using System.IO;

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
	/// Bounds-checked lookup: with three rewards, indexes 0 to 2 return items, and -1 or 3 return
	/// null, as does any index when Reward is null.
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
		int rowCount = TableBase.ReadVariant(stream);
		Dictionary<int, TableBase> rows = new Dictionary<int, TableBase>(rowCount);
		for (int i = 0; i < rowCount; i++)
		{
			RankChallengeRewardTable rankChallengeRewardTable = new RankChallengeRewardTable();
			rankChallengeRewardTable.Deserialize(stream);
			rows.Add(rankChallengeRewardTable.id, rankChallengeRewardTable);
		}
		return rows;
	}

	[NoToLua]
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
			int rowId = (int)entry.Key;
			Dictionary<object, object> fields = (Dictionary<object, object>)entry.Value;
			try
			{
				RankChallengeRewardTable rankChallengeRewardTable = new RankChallengeRewardTable();
				rankChallengeRewardTable.id = rowId;
				rankChallengeRewardTable.RCRId = (int)fields["id"];
				List<object> rewardList = (List<object>)fields["Reward"];
				// Reward is a required list, so a missing key, a null value or an exception from
				// ItemData.Parse skips the whole row.
				rankChallengeRewardTable.Reward = new ItemData[rewardList.Count];
				for (int i = 0; i < rewardList.Count; i++)
				{
					ItemData itemData = new ItemData();
					itemData.Parse(rewardList[i]);
					rankChallengeRewardTable.Reward[i] = itemData;
				}
				rows.Add(rowId, rankChallengeRewardTable);
			}
			catch (Exception ex)
			{
				Log.e("解析 RankChallengeRewardTable 表格失败：{0}, {1}", new object[]
				{
					rowId,
					ex.StackTrace
				});
			}
		}
		return rows;
	}
}
