using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

/// <summary>
/// One table row holds a set of stat-cap lists keyed by an int; rows are keyed by id in the
/// dictionaries built by Parser and Converter.
/// </summary>
public class PotentialMaxBaseTable : TableBase
{
	[StructLayout(LayoutKind.Sequential)]
	public struct stPotentialMaxBaseParam
	{
		public List<List<int>> PotentialMax
		{
			get;
			set;
		}

		public void Dispose()
		{
			if (this.PotentialMax != null)
			{
				for (int i = 0; i < this.PotentialMax.Count; i++)
				{
					this.PotentialMax[i].Clear();
				}
				this.PotentialMax.Clear();
				this.PotentialMax = null;
			}
		}

		/// <summary>
		/// Layout is a count, then for each inner list its own count followed by its ints;
		/// Deserialize must read in exactly this order.
		/// </summary>
		public void Serialize(ref Stream stream)
		{
			int num = (this.PotentialMax == null) ? 0 : this.PotentialMax.Count;
			TableBase.WriteVariant(ref stream, num);
			for (int i = 0; i < num; i++)
			{
				List<int> list = this.PotentialMax[i];
				int num2 = list.Count;
				TableBase.WriteVariant(ref stream, num2);
				for (int j = 0; j < num2; j++)
				{
					TableBase.WriteInteger(ref stream, list[j]);
				}
			}
		}

		public void Deserialize(Stream stream)
		{
			int num = TableBase.ReadVariant(stream);
			if (this.PotentialMax == null)
			{
				// The count read from the stream only presizes the list; the loop still adds each
				// entry.
				this.PotentialMax = new List<List<int>>(num);
			}
			else
			{
				this.PotentialMax.Clear();
			}
			for (int i = 0; i < num; i++)
			{
				int num2 = TableBase.ReadVariant(stream);
				List<int> list = new List<int>(num2);
				for (int j = 0; j < num2; j++)
				{
					int item = TableBase.ReadInteger(stream);
					list.Add(item);
				}
				this.PotentialMax.Add(list);
			}
		}
	}

	public Dictionary<int, PotentialMaxBaseTable.stPotentialMaxBaseParam> data
	{
		get;
		private set;
	}

	public override void Dispose()
	{
		if (this.data != null)
		{
			foreach (KeyValuePair<int, PotentialMaxBaseTable.stPotentialMaxBaseParam> current in this.data)
			{
				current.Value.Dispose();
			}
			this.data.Clear();
			this.data = null;
		}
	}

	public override void Serialize(ref Stream stream)
	{
		this.stream = stream;
		this.WriteInteger(this.id);
		// A null data writes a count of zero and no entries.
		int num = (this.data == null) ? 0 : this.data.Count;
		TableBase.WriteVariant(ref this.stream, num);
		// Each entry is written as its key followed by the struct's own nested lists, matching the
		// read order in Deserialize.
		if (this.data != null)
		foreach (KeyValuePair<int, PotentialMaxBaseTable.stPotentialMaxBaseParam> current in this.data)
		{
			this.WriteInteger(current.Key);
			current.Value.Serialize(ref stream);
		}
	}

	public override void Deserialize(Stream stream)
	{
		this.id = TableBase.ReadInteger(stream);
		int num = TableBase.ReadVariant(stream);
		if (this.data == null)
		{
			this.data = new Dictionary<int, PotentialMaxBaseTable.stPotentialMaxBaseParam>(num);
		}
		else
		{
			this.data.Clear();
		}
		for (int i = 0; i < num; i++)
		{
			int num2 = TableBase.ReadInteger(stream);
			// The struct is a value type, so it is fully filled before being added; changing it
			// after Add would alter only a copy.
			PotentialMaxBaseTable.stPotentialMaxBaseParam value = default(PotentialMaxBaseTable.stPotentialMaxBaseParam);
			value.Deserialize(stream);
			this.data.Add(num2, value);
		}
	}

	/// <summary>
	/// The stream starts with a row count, then each row carries its own id, which becomes the
	/// dictionary key; a repeated id throws from Add.
	/// </summary>
	public static Dictionary<int, TableBase> Parser(Stream stream)
	{
		int num = TableBase.ReadVariant(stream);
		Dictionary<int, TableBase> dictionary = new Dictionary<int, TableBase>(num);
		for (int i = 0; i < num; i++)
		{
			PotentialMaxBaseTable potentialMaxBaseTable = new PotentialMaxBaseTable();
			potentialMaxBaseTable.Deserialize(stream);
			dictionary.Add(potentialMaxBaseTable.id, potentialMaxBaseTable);
		}
		return dictionary;
	}

	public static Dictionary<int, TableBase> Converter(object jsonData)
	{
		if (jsonData == null)
		{
			return null;
		}
		// Keys and values must already be boxed ints and nested dictionaries; any other shape
		// throws an InvalidCastException.
		Dictionary<object, object> dictionary = (Dictionary<object, object>)jsonData;
		Dictionary<int, TableBase> dictionary2 = new Dictionary<int, TableBase>(dictionary.Count);
		foreach (KeyValuePair<object, object> current in dictionary)
		{
			int num = (int)current.Key;
			Dictionary<object, object> dictionary3 = (Dictionary<object, object>)current.Value;
			// A row that fails to convert is logged and left out, so the result can hold fewer
			// rows than the source.
			try
			{
				PotentialMaxBaseTable potentialMaxBaseTable = new PotentialMaxBaseTable();
				potentialMaxBaseTable.id = num;
				if (potentialMaxBaseTable.data == null)
				{
					potentialMaxBaseTable.data = new Dictionary<int, PotentialMaxBaseTable.stPotentialMaxBaseParam>(dictionary3.Count);
				}
				else
				{
					potentialMaxBaseTable.data.Clear();
				}
				foreach (KeyValuePair<object, object> current2 in dictionary3)
				{
					int key = (int)current2.Key;
					Dictionary<object, object> dictionary4 = (Dictionary<object, object>)current2.Value;
					PotentialMaxBaseTable.stPotentialMaxBaseParam value = default(PotentialMaxBaseTable.stPotentialMaxBaseParam);
					List<object> list = (List<object>)dictionary4["PotentialMax"];
					value.PotentialMax = new List<List<int>>(list.Count);
					for (int i = 0; i < list.Count; i++)
					{
						List<object> list2 = (List<object>)list[i];
						List<int> list3 = new List<int>(list2.Count);
						for (int j = 0; j < list2.Count; j++)
						{
							list3.Add((int)list2[j]);
						}
						value.PotentialMax.Add(list3);
					}
					potentialMaxBaseTable.data.Add(key, value);
				}
				dictionary2.Add(num, potentialMaxBaseTable);
			}
			catch (Exception ex)
			{
				Log.e("解析 PotentialMaxBaseTable 表格失败：{0}, {1}", new object[]
				{
					num,
					ex.StackTrace
				});
			}
		}
		return dictionary2;
	}
}
