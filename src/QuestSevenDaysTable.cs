/*
 * Maps each row id to a set of per-day entries, each holding quest ids, daily reward items and
 * lists of shop item integers. QuestSevenDaysTable handles the row level by writing its id and a
 * keyed map of entries. QuestSevenDaysItem writes and reads its own fields in a fixed order: quest
 * ids, then rewards through ItemData, then shop lists. Parser and Deserialize read a binary stream
 * in the order Serialize writes it, while Converter fills entries from parsed dictionaries through
 * ConvertFrom, and GetItem looks up one day's entry.
 */
using System;
using System.Collections.Generic;
using System.IO;

public class QuestSevenDaysItem
{
	public List<int> QuestIds
	{
		get;
		private set;
	}

	public ItemData[] DialyRewards
	{
		get;
		private set;
	}

	public List<List<int>> ShopItems
	{
		get;
		private set;
	}

	/// <summary>
	/// Inner shop lists are checked for null before each Clear.
	/// </summary>
	public void Dispose()
	{
		if (this.QuestIds != null)
		{
			this.QuestIds.Clear();
		}
		this.QuestIds = null;
		if (this.DialyRewards != null)
		{
			for (int i = 0; i < this.DialyRewards.Length; i++)
			{
				this.DialyRewards[i].Dispose();
			}
			this.DialyRewards = null;
		}
		if (this.ShopItems != null)
		{
			for (int j = 0; j < this.ShopItems.Count; j++)
			{
				if (this.ShopItems[j] != null)
				{
					this.ShopItems[j].Clear();
				}
			}
			this.ShopItems.Clear();
			this.ShopItems = null;
		}
	}

	public void Serialize(ref Stream stream)
	{
		// Null quest ids or shop lists write a zero count and come back from Deserialize as empty
		// lists; a null inner shop list likewise becomes an empty list.
		int questCount = (this.QuestIds == null) ? 0 : this.QuestIds.Count;
		TableBase.WriteVariant(ref stream, questCount);
		for (int i = 0; i < questCount; i++)
		{
			TableBase.WriteInteger(ref stream, this.QuestIds[i]);
		}
		ItemData.SerializeArray(ref stream, this.DialyRewards);
		int shopListCount = (this.ShopItems == null) ? 0 : this.ShopItems.Count;
		TableBase.WriteVariant(ref stream, shopListCount);
		for (int j = 0; j < shopListCount; j++)
		{
			List<int> shopList = this.ShopItems[j];
			int shopItemCount = (shopList == null) ? 0 : shopList.Count;
			TableBase.WriteVariant(ref stream, shopItemCount);
			for (int k = 0; k < shopItemCount; k++)
			{
				TableBase.WriteInteger(ref stream, shopList[k]);
			}
		}
	}

	public void Deserialize(Stream stream)
	{
		int questCount = TableBase.ReadVariant(stream);
		// QuestIds is cleared and reused when present, while ShopItems is always replaced with a
		// new list.
		if (this.QuestIds == null)
		{
			this.QuestIds = new List<int>(questCount);
		}
		else
		{
			this.QuestIds.Clear();
		}
		for (int i = 0; i < questCount; i++)
		{
			int item = TableBase.ReadInteger(stream);
			this.QuestIds.Add(item);
		}
		this.DialyRewards = ItemData.DeserializeArray(stream);
		int shopListCount = TableBase.ReadVariant(stream);
		this.ShopItems = new List<List<int>>(shopListCount);
		for (int j = 0; j < shopListCount; j++)
		{
			int shopItemCount = TableBase.ReadVariant(stream);
			List<int> shopList = new List<int>(shopItemCount);
			for (int k = 0; k < shopItemCount; k++)
			{
				shopList.Add(TableBase.ReadInteger(stream));
			}
			this.ShopItems.Add(shopList);
		}
	}

	/// <summary>
	/// Reads quest_ids, shop_items and daily_rewards in that order. Any exception is logged and
	/// swallowed, so the caller still gets an item filled only up to the failing step. For example,
	/// a missing shop_items key leaves QuestIds set but ShopItems and DialyRewards untouched.
	/// </summary>
	public void ConvertFrom(object obj)
	{
		try
		{
			Dictionary<object, object> fields = (Dictionary<object, object>)obj;
			List<object> questIds = (List<object>)fields["quest_ids"];
			// A null quest_ids value leaves QuestIds as it was, but a missing key throws instead.
			if (questIds != null)
			{
				if (this.QuestIds == null)
				{
					this.QuestIds = new List<int>(questIds.Count);
				}
				else
				{
					this.QuestIds.Clear();
				}
				for (int i = 0; i < questIds.Count; i++)
				{
					this.QuestIds.Add((int)questIds[i]);
				}
			}
			// shop_items must be present and non-null, otherwise the exception also skips
			// daily_rewards.
			List<object> shopLists = (List<object>)fields["shop_items"];
			this.ShopItems = new List<List<int>>(shopLists.Count);
			for (int j = 0; j < shopLists.Count; j++)
			{
				List<object> shopListSource = (List<object>)shopLists[j];
				List<int> shopList = new List<int>(shopListSource.Count);
				for (int k = 0; k < shopListSource.Count; k++)
				{
					shopList.Add((int)shopListSource[k]);
				}
				this.ShopItems.Add(shopList);
			}
			List<object> rewardList = (List<object>)fields["daily_rewards"];
			if (rewardList != null)
			{
				this.DialyRewards = new ItemData[rewardList.Count];
				for (int l = 0; l < rewardList.Count; l++)
				{
					ItemData itemData = new ItemData();
					itemData.Parse(rewardList[l]);
					this.DialyRewards[l] = itemData;
				}
			}
		}
		catch (Exception ex)
		{
			Log.E("{0}, {1}", new object[]
			{
				ex.StackTrace,
				ex.Message
			});
		}
	}
}

public class QuestSevenDaysTable : TableBase
{
	public Dictionary<int, QuestSevenDaysItem> sevenDaysInfo;

	/// <summary>
	/// Returns null when no map is loaded or the day key is absent, so callers need a null check.
	/// </summary>
	public QuestSevenDaysItem GetItem(int day)
	{
		if (this.sevenDaysInfo == null || !this.sevenDaysInfo.ContainsKey(day))
		{
			return null;
		}
		return this.sevenDaysInfo[day];
	}

	public override void Dispose()
	{
		if (this.sevenDaysInfo != null)
		{
			foreach (KeyValuePair<int, QuestSevenDaysItem> entry in this.sevenDaysInfo)
			{
				entry.Value.Dispose();
			}
			this.sevenDaysInfo.Clear();
			this.sevenDaysInfo = null;
		}
	}

	public override void Serialize(ref Stream stream)
	{
		this.stream = stream;
		this.WriteInteger(this.id);
		// Requires sevenDaysInfo to be set, since its Count is read without a null check;
		// Deserialize and Converter both set it.
		TableBase.WriteVariant(ref stream, this.sevenDaysInfo.Count);
		Dictionary<int, QuestSevenDaysItem>.Enumerator enumerator = this.sevenDaysInfo.GetEnumerator();
		while (enumerator.MoveNext())
		{
			this.WriteInteger(enumerator.Current.Key);
			enumerator.Current.Value.Serialize(ref stream);
		}
	}

	public override void Deserialize(Stream stream)
	{
		this.id = TableBase.ReadInteger(stream);
		// Always replaces the map, so a table reused for another read does not keep earlier days.
		this.sevenDaysInfo = new Dictionary<int, QuestSevenDaysItem>();
		int count = TableBase.ReadVariant(stream);
		for (int i = 0; i < count; i++)
		{
			int key = TableBase.ReadInteger(stream);
			QuestSevenDaysItem questSevenDaysItem = new QuestSevenDaysItem();
			questSevenDaysItem.Deserialize(stream);
			this.sevenDaysInfo.Add(key, questSevenDaysItem);
		}
	}

	public static Dictionary<int, TableBase> Parser(Stream stream)
	{
		int rowCount = TableBase.ReadVariant(stream);
		Dictionary<int, TableBase> rows = new Dictionary<int, TableBase>(rowCount);
		for (int i = 0; i < rowCount; i++)
		{
			QuestSevenDaysTable questSevenDaysTable = new QuestSevenDaysTable();
			questSevenDaysTable.Deserialize(stream);
			rows.Add(questSevenDaysTable.id, questSevenDaysTable);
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
			int rowId = (int)entry.Key;
			// These casts run outside the try, so a bad key or value ends the whole conversion.
			Dictionary<object, object> dayItems = (Dictionary<object, object>)entry.Value;
			try
			{
				QuestSevenDaysTable questSevenDaysTable = new QuestSevenDaysTable();
				questSevenDaysTable.id = rowId;
				questSevenDaysTable.sevenDaysInfo = new Dictionary<int, QuestSevenDaysItem>();
				foreach (KeyValuePair<object, object> dayEntry in dayItems)
				{
					int key = (int)dayEntry.Key;
					QuestSevenDaysItem questSevenDaysItem = new QuestSevenDaysItem();
					// ConvertFrom swallows its own errors, so this loop only fails on a bad day
					// key or a repeated key, which skips the row.
					questSevenDaysItem.ConvertFrom(dayEntry.Value);
					questSevenDaysTable.sevenDaysInfo.Add(key, questSevenDaysItem);
				}
				rows.Add(rowId, questSevenDaysTable);
			}
			catch (Exception ex)
			{
				Log.e("解析 QuestSevenDaysTable 表格失败：{0}, {1}", new object[]
				{
					rowId,
					ex.StackTrace
				});
			}
		}
		return rows;
	}
}
