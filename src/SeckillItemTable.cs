/*
 * Holds one row of timed discount offers as a list of stSecKillItemParam entries. Each entry has
 * an index, start and end time strings, an ItemData array, and price and count values. Rows come
 * from a binary stream through Parser and Deserialize, or from parsed JSON through Converter.
 * Serialize writes the same layout that Deserialize reads, and the accessors expose the entries'
 * indexes, a single entry and the list length.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

public class SeckillItemTable : TableBase
{
	public SeckillItemTable()
	{
	}

	public List<int> GetSecKillItemIndexList()
	{
		// Builds a new list of itemIndex values in list order, so changing the result leaves the
		// table untouched.
		return (
		    from item in this.SecKillItemList
		    select item.itemIndex
		   ).ToList();
	}

	/// <summary>
	/// An index at or above Count falls back to the first entry: with 3 entries, idx 5 returns
	/// entry 0. A negative idx or an empty list makes the indexer throw.
	/// </summary>
	public stSecKillItemParam GetSecKillItemListByIndex(int idx)
	{
		if (idx < this.SecKillItemList.Count)
		{
			stSecKillItemParam value = this.SecKillItemList[idx];
			return value;
		}
		else
		{
			return this.SecKillItemList[0];
		}
	}

	/// <summary>
	/// Returns the entry count whatever idx is.
	/// </summary>
	public int GetLengthByIndex(int idx)
	{
		return this.SecKillItemList.Count;
	}

	public List<stSecKillItemParam> SecKillItemList { get; private set; }



	public override void Dispose()
	{
		if (null != this.SecKillItemList)
		{
			for (int i = 0; i < this.SecKillItemList.Count; ++i)
			{
				this.SecKillItemList[i].Dispose();
			}
			this.SecKillItemList.Clear();
			this.SecKillItemList = null;
		}
	}

	public override void Serialize(ref Stream stream)
	{
		this.stream = stream;
		this.WriteInteger(this.id);

		int nCount = (null == this.SecKillItemList) ? 0 : this.SecKillItemList.Count;
		// Each entry is written as itemIndex, startTime, endTime, the ItemData array,
		// discountPrice, originalPrice and itemCount, and Deserialize reads them in that same
		// order.
		TableBase.WriteVariant(ref this.stream, nCount);
		for (int i = 0; i < nCount; ++i)
		{
			stSecKillItemParam item = this.SecKillItemList[i];
			TableBase.WriteInteger(ref stream, item.itemIndex);
			TableBase.WriteString(ref stream, item.startTime);
			TableBase.WriteString(ref stream, item.endTime);
			ItemData.SerializeArray(ref stream, item.item);
			TableBase.WriteInteger(ref stream, item.discountPrice);
			TableBase.WriteInteger(ref stream, item.originalPrice);
			TableBase.WriteInteger(ref stream, item.itemCount);
		}
	}

	public override void Deserialize(Stream stream)
	{
		this.id = TableBase.ReadInteger(stream);
		int nCount = TableBase.ReadVariant(stream);

		// After any load the list is non-null: it is filled when nCount is positive, and otherwise
		// created empty or cleared.
		if (nCount > 0)
		{
			this.SecKillItemList = new List<stSecKillItemParam>(nCount);
			for (int i = 0; i < nCount; ++i)
			{
				stSecKillItemParam item = new stSecKillItemParam();
				item.itemIndex = TableBase.ReadInteger(stream);
				item.startTime = TableBase.ReadString(stream);
				item.endTime = TableBase.ReadString(stream);
				item.item = ItemData.DeserializeArray(stream);
				item.discountPrice = TableBase.ReadInteger(stream);
				item.originalPrice = TableBase.ReadInteger(stream);
				item.itemCount = TableBase.ReadInteger(stream);
				this.SecKillItemList.Add(item);
			}
		}
		else if (null == this.SecKillItemList)
		{
			this.SecKillItemList = new List<stSecKillItemParam>();
		}
		else
		{
			this.SecKillItemList.Clear();
		}
	}

	public static Dictionary<int, TableBase> Parser(Stream stream)
	{
		int nCount = TableBase.ReadVariant(stream);
		Dictionary<int, TableBase> xmlList = new Dictionary<int, TableBase>(nCount);
		for (int idx = 0; idx < nCount; ++idx)
		{
			SeckillItemTable table = new SeckillItemTable();
			table.Deserialize(stream);
			xmlList.Add(table.id, table);
		}
		return xmlList;
	}

	public static Dictionary<int, TableBase> Converter(object jsonData)
	{
		if (null == jsonData)
		{
			return null;
		}
		Dictionary<object, object> jsonList = (Dictionary<object, object>)jsonData;
		Dictionary<int, TableBase> xmlList = new Dictionary<int, TableBase>(jsonList.Count);
		foreach (KeyValuePair<object, object> kv in jsonList)
		{
			// Each key maps to a list of offer dictionaries, and the key is logged as a day.
			int kkey = (int)kv.Key;
			List<object> kvalue = (List<object>)kv.Value;

			Log.d("SecKillItem:day{0}", kkey);
			try
			{
				SeckillItemTable table = new SeckillItemTable();
				table.id = kkey;
				if (table.SecKillItemList == null)
				{
					table.SecKillItemList = new List<stSecKillItemParam>(kvalue.Count);
				}
				else
				{
					table.SecKillItemList.Clear();
				}
				for (int i = 0; i < kvalue.Count; ++i)
				{
					// Required keys are read with the indexer, so a missing key or a wrong value
					// type throws, and the catch drops the whole row, not just this offer.
					Dictionary<object, object> values = (Dictionary<object, object>)kvalue[i];
					stSecKillItemParam value = new stSecKillItemParam();
					value.itemIndex = (int)values["item_index"];
					value.startTime = (string)values["start_time"];
					value.endTime = (string)values["end_time"];
					List<object> items = (List<object>)values["item"];
					value.item = new ItemData[items.Count];
					for (int j = 0; j < items.Count; ++j)
					{
						ItemData item = new ItemData();
						item.Parse(items[j]);
						value.item[j] = item;
					}
					value.discountPrice = (int)values["discount_price"];
					value.originalPrice = (int)values["original_price"];
					value.itemCount = (int)values["item_count"];
					// This reads value.item[0], so an offer with an empty item list also throws
					// here and drops the row.
					Log.d("SecKillItem:item_index{0},start_time{1},end_time{2},item{3},{4},{5}", value.itemIndex, value.startTime, value.endTime,
					      value.item[0].ID, value.item[0].Type, value.item[0].Count);
					table.SecKillItemList.Add(value);
				}
				xmlList.Add(kkey, table);
			}
			catch (Exception ex)
			{

				Log.e("解析 SeckillItemTable 表格失败：{0}, {1}", kkey, ex.StackTrace);
			}
		}

		return xmlList;
	}
	/// <summary>
	/// Offers are stored by value in SecKillItemList, so changing a property on an entry fetched
	/// through the list indexer changes only that copy.
	/// </summary>
	[StructLayoutAttribute(LayoutKind.Sequential, Size = 1)]
	public struct stSecKillItemParam
	{
		public int itemIndex { get; set; }
		public string startTime { get; set; }
		public string endTime { get; set; }
		public ItemData[] item { get; set; }
		public int discountPrice { get; set; }
		public int originalPrice { get; set; }
		public int itemCount { get; set; }

		public void Dispose()
		{
			if (item != null)
			{
				for (int i = 0; i < item.Length; ++i)
				{
					item[i].Dispose();
				}
				item = null;
			}
		}
	}
}
