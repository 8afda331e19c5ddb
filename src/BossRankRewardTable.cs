/*
 * Stores reward rows keyed by id, each holding a list of rank values and an array of reward items.
 * The rank list is written as a variant count followed by integers, and the reward array is handed
 * to ItemData's array serializer. Deserialize reads the same two parts in the same order.
 * Converter builds rows from nested dictionaries and parses each reward entry through
 * ItemData.Parse.
 */
using System;
using System.Collections.Generic;
using System.IO;
/// <summary>
/// BossRankRewardTable
/// </summary>
public class BossRankRewardTable : TableBase
{
	/// <summary>
	/// 排名区间
	/// </summary>
	public List<int> rank {get; set; }
	/// <summary>
	/// 通关奖励
	/// </summary>
	public ItemData[] Reward {get; set; }

	/// <summary>
	/// Returns null instead of throwing when idx is negative, is past the end, or the array is
	/// null, which includes any time after Dispose.
	/// </summary>
	public ItemData GetReward(int idx)
	{
		if (idx < 0 || Reward == null || (idx >= Reward.Length))
		{
			return null;
		}
		return Reward[idx];
	}

	/// <summary>
	/// Uses -1 as the out-of-range result, so callers cannot tell it apart from a stored rank of
	/// -1.
	/// </summary>
	public int GetRank(int idx)
	{
		if (idx < 0 || rank == null || (idx >= rank.Count))
		{
			return -1;
		}
		return rank[idx];
	}

	[NoToLua]
	public override void Dispose()
	{
		// Disposes each reward item before dropping the array, then clears and drops the rank
		// list. After this the getters return null and -1.
		if (Reward != null)
		{
			for (int i = 0; i < Reward.Length; ++i)
			{
				Reward[i].Dispose();
			}
			Reward = null;
		}
		if (rank != null)
		{
			rank.Clear();
			rank = null;
		}
	}

	[NoToLua]
	public override void Serialize(ref Stream stream)
	{
		this.stream = stream;
		this.WriteInteger(id);
		// A null rank list is written as length zero and reads back as an empty list.
		int rankLength = rank == null ? 0 : rank.Count;
		WriteVariant(ref stream, rankLength);
		for (int i = 0; i < rankLength; ++i)
		{
			var item = rank[i];
			WriteInteger(ref stream, item);
		}
		ItemData.SerializeArray(ref stream, this.Reward);
	}

	[NoToLua]
	public override void Deserialize(Stream stream)
	{
		id = ReadInteger(stream);
		int rankLength = ReadVariant(stream);
		rank = new List<int>(rankLength);
		for (int i = 0; i < rankLength; ++i)
		{
			int item = 0;
			item = ReadInteger(stream);
			rank.Add(item);
		}
		Reward = ItemData.DeserializeArray(stream);
	}

	[NoToLua]
	public static Dictionary<int, TableBase> Parser(Stream stream)
	{
		int count = ReadVariant(stream);
		var result = new Dictionary<int, TableBase>(count);
		for (int i = 0; i < count; ++i)
		{
			BossRankRewardTable element = new BossRankRewardTable();
			element.Deserialize(stream);
			result.Add(element.id, element);
		}
		return result;
	}

	[NoToLua]
	public static Dictionary<int, TableBase> Converter(object jsonData)
	{
		if (jsonData == null)
		{
			return null;
		}
		var rows = (Dictionary<object, object>)jsonData;
		var ret = new Dictionary<int, TableBase>(rows.Count);
		foreach (var item in rows)
		{
			int id = (int)item.Key;
			var element = (Dictionary<object, object>)item.Value;
			try
			{
				BossRankRewardTable data = new BossRankRewardTable();
				data.id = id;
				// Each element of "rank" must be a boxed int. Otherwise the cast throws and only
				// this row is skipped.
				var rankData = (List<object>)element["rank"];
				data.rank = new List<int>(rankData.Count);
				for (int i = 0; i < rankData.Count; ++i)
				{
					data.rank.Add((int)rankData[i]);
				}
				var reward = (List<object>)element["reward"];
				data.Reward = new ItemData[reward.Count];
				for (int i = 0; i < reward.Count; ++i) {
					ItemData rewardItem = new ItemData();
					rewardItem.Parse(reward[i]);
					data.Reward [i] = rewardItem;
				}
				ret.Add(id, data);
			}
			catch (Exception ex)
			{
				Log.e("解析 BossRankRewardTable 表格失败：{0}, {1}", id, ex.StackTrace);
			}
		}
		return ret;
	}
}
