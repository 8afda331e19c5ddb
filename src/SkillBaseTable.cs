/*
 * Loads and saves a skill table in which each row id maps to a list of skill records, each with
 * eighteen integer fields and one string. Rows come from a binary stream through Parser, which
 * reads a row count and then calls Deserialize once per row. They can also come from parsed
 * JSON-like dictionaries through Converter, which fills each record through stSkillBaseItem.Parse.
 * Serialize writes one row in the exact layout Deserialize reads: integer id, variant-encoded item
 * count, then each record's fields in a fixed order.
 */
using System;
using System.IO;
public class SkillBaseTable : TableBase
{
	public SkillBaseTable()
	{
	}

	/// <summary>
	/// Records of this row in stream or JSON order. The list is null until Deserialize or Converter
	/// sets it, and null again after Dispose.
	/// </summary>
	public System.Collections.Generic.List<SkillBaseTable.stSkillBaseItem> Items
	{
		get;
		private set;
	}

	/// <summary>
	/// Clears the list before dropping it, so any other holder of the same list reference also sees
	/// it empty. The null check lets a second call do nothing.
	/// </summary>
	public override void Dispose()
	{
		if (this.Items != null)
		{
			this.Items.Clear();
		}
		this.Items = null;
	}

	public override void Serialize(ref Stream stream)
	{
		// The instance WriteInteger overload writes to this field, so the field must be assigned
		// before the id is written. The static WriteVariant and the item Serialize calls take the
		// stream directly.
		this.stream = stream;
		this.WriteInteger(this.id);
		// A null Items list is written as a count of zero, so reading it back gives an empty list
		// rather than null.
		int count = (this.Items != null) ? this.Items.Count : 0;
		TableBase.WriteVariant(ref stream, count);
		for (int i = 0; i < count; i++)
		{
			this.Items[i].Serialize(ref stream);
		}
	}

	public override void Deserialize(Stream stream)
	{
		// Reads in the same order Serialize writes: integer id, variant count, then that many
		// records. Any change to one side must be mirrored on the other.
		this.id = TableBase.ReadInteger(stream);
		int count = TableBase.ReadVariant(stream);
		// An existing list is cleared and reused, so repeated Deserialize calls on one instance
		// replace its records instead of appending to them.
		if (this.Items == null)
		{
			this.Items = new System.Collections.Generic.List<SkillBaseTable.stSkillBaseItem>();
		}
		else
		{
			this.Items.Clear();
		}
		for (int i = 0; i < count; i++)
		{
			// Each record starts from default (all zeros, MutexLock null) and is filled from the
			// stream before it is added. Because it is a local struct, Deserialize mutates it in
			// place.
			SkillBaseTable.stSkillBaseItem item = default(SkillBaseTable.stSkillBaseItem);
			item.Deserialize(stream);
			this.Items.Add(item);
		}
	}

	public static System.Collections.Generic.Dictionary<int, TableBase> Parser(Stream stream)
	{
		// The stream starts with the number of rows, used both as the loop bound and as the
		// dictionary's initial capacity. For example, a leading 3 reads three consecutive rows.
		int count = TableBase.ReadVariant(stream);
		System.Collections.Generic.Dictionary<int, TableBase> rows = new System.Collections.Generic.Dictionary<int, TableBase>(count);
		for (int i = 0; i < count; i++)
		{
			SkillBaseTable skillBaseTable = new SkillBaseTable();
			skillBaseTable.Deserialize(stream);
			// Rows are keyed by the id each row reads for itself. Two rows with the same id make
			// Add throw, and this method does not catch that.
			rows.Add(skillBaseTable.id, skillBaseTable);
		}
		return rows;
	}

	public static System.Collections.Generic.Dictionary<int, TableBase> Converter(object jsonData)
	{
		// Only a null input returns null; any other input returns a dictionary, possibly empty.
		if (jsonData == null)
		{
			return null;
		}
		System.Collections.Generic.Dictionary<object, object> source = (System.Collections.Generic.Dictionary<object, object>)jsonData;
		System.Collections.Generic.Dictionary<int, TableBase> rows = new System.Collections.Generic.Dictionary<int, TableBase>(source.Count);
		foreach (System.Collections.Generic.KeyValuePair<object, object> entry in source)
		{
			// The key and value casts run before the try block. A key that is not a boxed int, or
			// a value that is not a List<object>, throws out of Converter instead of being logged.
			int rowId = (int)entry.Key;
			System.Collections.Generic.List<object> itemRows = (System.Collections.Generic.List<object>)entry.Value;
			// A failure while building one row, such as a missing required field or a wrong field
			// type, passes the row id and stack trace to Log.e and skips only that row. The other
			// rows are still returned.
			try
			{
				SkillBaseTable skillBaseTable = new SkillBaseTable();
				skillBaseTable.id = rowId;
				skillBaseTable.Items = new System.Collections.Generic.List<SkillBaseTable.stSkillBaseItem>(itemRows.Count);
				for (int i = 0; i < itemRows.Count; i++)
				{
					SkillBaseTable.stSkillBaseItem item = default(SkillBaseTable.stSkillBaseItem);
					item.Parse((System.Collections.Generic.Dictionary<object, object>)itemRows[i]);
					skillBaseTable.Items.Add(item);
				}
				rows.Add(rowId, skillBaseTable);
			}
			catch (Exception ex)
			{
				Log.e("解析 SkillBaseTable 表格失败：{0}, {1}", new object[]
				{
					rowId,
					ex.StackTrace
				});
			}
		}
		return rows;
	}

	/// <summary>
	/// One skill record. Its setters are private, so values come only from Deserialize or Parse.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 1)]
	public struct stSkillBaseItem
	{
		public int AttackType
		{
			get;
			private set;
		}

		public int BuffEffect
		{
			get;
			private set;
		}

		public int BuffTime
		{
			get;
			private set;
		}

		public int CD
		{
			get;
			private set;
		}

		public int ComboEffect
		{
			get;
			private set;
		}

		public int ComboEffectAdd
		{
			get;
			private set;
		}

		public int CostMP
		{
			get;
			private set;
		}

		public int CostMP2
		{
			get;
			private set;
		}

		public int GainMP
		{
			get;
			private set;
		}

		public int GainMP2
		{
			get;
			private set;
		}

		public int GlobalCD
		{
			get;
			private set;
		}

		public int Hurt
		{
			get;
			private set;
		}

		public int HurtExtra
		{
			get;
			private set;
		}

		public int HurtExtraAdd
		{
			get;
			private set;
		}

		public int InitCD
		{
			get;
			private set;
		}

		public int Ranges
		{
			get;
			private set;
		}

		public int RangesAdd
		{
			get;
			private set;
		}

		public int BuffRateAdd
		{
			get;
			private set;
		}

		public string MutexLock
		{
			get;
			private set;
		}

		public void Serialize(ref Stream stream)
		{
			// The field order here is the wire format and must match Deserialize line for line.
			// MutexLock is written last, as a string.
			TableBase.WriteInteger(ref stream, this.AttackType);
			TableBase.WriteInteger(ref stream, this.BuffEffect);
			TableBase.WriteInteger(ref stream, this.BuffTime);
			TableBase.WriteInteger(ref stream, this.CD);
			TableBase.WriteInteger(ref stream, this.ComboEffect);
			TableBase.WriteInteger(ref stream, this.ComboEffectAdd);
			TableBase.WriteInteger(ref stream, this.CostMP);
			TableBase.WriteInteger(ref stream, this.CostMP2);
			TableBase.WriteInteger(ref stream, this.GainMP);
			TableBase.WriteInteger(ref stream, this.GainMP2);
			TableBase.WriteInteger(ref stream, this.GlobalCD);
			TableBase.WriteInteger(ref stream, this.Hurt);
			TableBase.WriteInteger(ref stream, this.HurtExtra);
			TableBase.WriteInteger(ref stream, this.HurtExtraAdd);
			TableBase.WriteInteger(ref stream, this.InitCD);
			TableBase.WriteInteger(ref stream, this.Ranges);
			TableBase.WriteInteger(ref stream, this.RangesAdd);
			TableBase.WriteInteger(ref stream, this.BuffRateAdd);
			TableBase.WriteString(ref stream, this.MutexLock);
		}

		public void Deserialize(Stream stream)
		{
			this.AttackType = TableBase.ReadInteger(stream);
			this.BuffEffect = TableBase.ReadInteger(stream);
			this.BuffTime = TableBase.ReadInteger(stream);
			this.CD = TableBase.ReadInteger(stream);
			this.ComboEffect = TableBase.ReadInteger(stream);
			this.ComboEffectAdd = TableBase.ReadInteger(stream);
			this.CostMP = TableBase.ReadInteger(stream);
			this.CostMP2 = TableBase.ReadInteger(stream);
			this.GainMP = TableBase.ReadInteger(stream);
			this.GainMP2 = TableBase.ReadInteger(stream);
			this.GlobalCD = TableBase.ReadInteger(stream);
			this.Hurt = TableBase.ReadInteger(stream);
			this.HurtExtra = TableBase.ReadInteger(stream);
			this.HurtExtraAdd = TableBase.ReadInteger(stream);
			this.InitCD = TableBase.ReadInteger(stream);
			this.Ranges = TableBase.ReadInteger(stream);
			this.RangesAdd = TableBase.ReadInteger(stream);
			this.BuffRateAdd = TableBase.ReadInteger(stream);
			this.MutexLock = TableBase.ReadString(stream);
		}

		public void Parse(System.Collections.Generic.Dictionary<object, object> jsonObj)
		{
			// The first seventeen fields are required. A missing key throws KeyNotFoundException
			// and a non-int value throws InvalidCastException; Converter catches both and drops
			// the whole row.
			this.AttackType = (int)jsonObj["AttackType"];
			this.BuffEffect = (int)jsonObj["BuffEffect"];
			this.BuffTime = (int)jsonObj["BuffTime"];
			this.CD = (int)jsonObj["CD"];
			this.ComboEffect = (int)jsonObj["ComboEffect"];
			this.ComboEffectAdd = (int)jsonObj["ComboEffectAdd"];
			this.CostMP = (int)jsonObj["CostMP"];
			this.CostMP2 = (int)jsonObj["CostMP2"];
			this.GainMP = (int)jsonObj["GainMP"];
			this.GainMP2 = (int)jsonObj["GainMP2"];
			this.GlobalCD = (int)jsonObj["GlobalCD"];
			this.Hurt = (int)jsonObj["Hurt"];
			this.HurtExtra = (int)jsonObj["HurtExtra"];
			this.HurtExtraAdd = (int)jsonObj["HurtExtraAdd"];
			this.InitCD = (int)jsonObj["InitCD"];
			this.Ranges = (int)jsonObj["Ranges"];
			this.RangesAdd = (int)jsonObj["RangesAdd"];
			// BuffRateAdd and MutexLock are optional and default to 0 and an empty string, so data
			// without these keys still parses and MutexLock is never null after Parse.
			if (jsonObj.ContainsKey("BuffRateAdd"))
			{
				this.BuffRateAdd = (int)jsonObj["BuffRateAdd"];
			}
			else
			{
				this.BuffRateAdd = 0;
			}
			if (jsonObj.ContainsKey("MutexLock"))
			{
				this.MutexLock = (string)jsonObj["MutexLock"];
			}
			else
			{
				this.MutexLock = string.Empty;
			}
		}
	}
}
