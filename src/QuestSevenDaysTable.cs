using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// One day of the seven-day event: its quest ids, daily rewards and shop entries, each shop entry
/// being a list of ints.
/// </summary>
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

	/// <summary>
	/// Layout is quest ids, then the reward array, then the shop lists, with each list
	/// count-prefixed; a null list is written as a zero count.
	/// </summary>
	public void Serialize(ref Stream stream)
	{
		int num = (this.QuestIds == null) ? 0 : this.QuestIds.Count;
		TableBase.WriteVariant(ref stream, num);
		for (int i = 0; i < num; i++)
		{
			TableBase.WriteInteger(ref stream, this.QuestIds[i]);
		}
		ItemData.SerializeArray(ref stream, this.DialyRewards);
		int num2 = (this.ShopItems == null) ? 0 : this.ShopItems.Count;
		TableBase.WriteVariant(ref stream, num2);
		for (int j = 0; j < num2; j++)
		{
			List<int> list = this.ShopItems[j];
			int num3 = (list == null) ? 0 : list.Count;
			TableBase.WriteVariant(ref stream, num3);
			for (int k = 0; k < num3; k++)
			{
				TableBase.WriteInteger(ref stream, list[k]);
			}
		}
	}

	public void Deserialize(Stream stream)
	{
		int num = TableBase.ReadVariant(stream);
		if (this.QuestIds == null)
		{
			this.QuestIds = new List<int>(num);
		}
		else
		{
			this.QuestIds.Clear();
		}
		for (int i = 0; i < num; i++)
		{
			int item = TableBase.ReadInteger(stream);
			this.QuestIds.Add(item);
		}
		// Reading must keep the same order as Serialize: ids, rewards, then shop lists.
		this.DialyRewards = ItemData.DeserializeArray(stream);
		int num2 = TableBase.ReadVariant(stream);
		this.ShopItems = new List<List<int>>(num2);
		for (int j = 0; j < num2; j++)
		{
			int num3 = TableBase.ReadVariant(stream);
			List<int> list = new List<int>(num3);
			for (int k = 0; k < num3; k++)
			{
				list.Add(TableBase.ReadInteger(stream));
			}
			this.ShopItems.Add(list);
		}
	}

	/// <summary>
	/// A missing key throws at the indexer, and any failure is only logged, so the item can come
	/// out partly filled.
	/// </summary>
	public void ConvertFrom(object obj)
	{
		try
		{
			Dictionary<object, object> dictionary = (Dictionary<object, object>)obj;
			List<object> list = (List<object>)dictionary["quest_ids"];
			// A present but null quest_ids entry leaves QuestIds as it was instead of failing.
			if (list != null)
			{
				if (this.QuestIds == null)
				{
					this.QuestIds = new List<int>(list.Count);
				}
				else
				{
					this.QuestIds.Clear();
				}
				for (int i = 0; i < list.Count; i++)
				{
					this.QuestIds.Add((int)list[i]);
				}
			}
			List<object> list2 = (List<object>)dictionary["shop_items"];
			this.ShopItems = new List<List<int>>(list2.Count);
			for (int j = 0; j < list2.Count; j++)
			{
				List<object> list3 = (List<object>)list2[j];
				List<int> list4 = new List<int>(list3.Count);
				for (int k = 0; k < list3.Count; k++)
				{
					list4.Add((int)list3[k]);
				}
				this.ShopItems.Add(list4);
			}
			List<object> list5 = (List<object>)dictionary["daily_rewards"];
			// If daily_rewards is null, DialyRewards stays null and serializes through
			// ItemData.SerializeArray as such.
			if (list5 != null)
			{
				this.DialyRewards = new ItemData[list5.Count];
				for (int l = 0; l < list5.Count; l++)
				{
					ItemData itemData = new ItemData();
					itemData.Parse(list5[l]);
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

/// <summary>
/// Maps each day key to its QuestSevenDaysItem; the day keys come straight from the source data.
/// </summary>
public class QuestSevenDaysTable : TableBase
{
	public Dictionary<int, QuestSevenDaysItem> sevenDaysInfo;

	/// <summary>
	/// Returns null when there is no data or no entry for that day.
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
			foreach (KeyValuePair<int, QuestSevenDaysItem> current in this.sevenDaysInfo)
			{
				current.Value.Dispose();
			}
			this.sevenDaysInfo.Clear();
			this.sevenDaysInfo = null;
		}
	}

	public override void Serialize(ref Stream stream)
	{
		this.stream = stream;
		this.WriteInteger(this.id);
		// Assumes sevenDaysInfo is set; unlike the other tables there is no null check before
		// Count.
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
		this.sevenDaysInfo = new Dictionary<int, QuestSevenDaysItem>();
		int num = TableBase.ReadVariant(stream);
		for (int i = 0; i < num; i++)
		{
			int key = TableBase.ReadInteger(stream);
			QuestSevenDaysItem questSevenDaysItem = new QuestSevenDaysItem();
			questSevenDaysItem.Deserialize(stream);
			this.sevenDaysInfo.Add(key, questSevenDaysItem);
		}
	}

	public static Dictionary<int, TableBase> Parser(Stream stream)
	{
		int num = TableBase.ReadVariant(stream);
		Dictionary<int, TableBase> dictionary = new Dictionary<int, TableBase>(num);
		for (int i = 0; i < num; i++)
		{
			QuestSevenDaysTable questSevenDaysTable = new QuestSevenDaysTable();
			questSevenDaysTable.Deserialize(stream);
			dictionary.Add(questSevenDaysTable.id, questSevenDaysTable);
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
				QuestSevenDaysTable questSevenDaysTable = new QuestSevenDaysTable();
				questSevenDaysTable.id = num;
				questSevenDaysTable.sevenDaysInfo = new Dictionary<int, QuestSevenDaysItem>();
				foreach (KeyValuePair<object, object> current2 in dictionary3)
				{
					int key = (int)current2.Key;
					QuestSevenDaysItem questSevenDaysItem = new QuestSevenDaysItem();
					questSevenDaysItem.ConvertFrom(current2.Value);
					questSevenDaysTable.sevenDaysInfo.Add(key, questSevenDaysItem);
				}
				dictionary2.Add(num, questSevenDaysTable);
			}
			catch (Exception ex)
			{
				Log.e("解析 QuestSevenDaysTable 表格失败：{0}, {1}", new object[]
				{
					num,
					ex.StackTrace
				});
			}
		}
		return dictionary2;
	}
}
