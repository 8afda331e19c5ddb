/*
 * Loads and saves a table in which each row id maps to groups, and each group maps an entry key to
 * a single integer. Parser reads a row count from a binary stream and calls Deserialize per row.
 * Converter builds rows from parsed JSON-like dictionaries, taking each entry's integer from its
 * "id" field. Serialize and Deserialize share one layout: integer row id, variant group count,
 * then per group an integer key, a variant entry count and that many integer key/value pairs.
 */
using System;
using System.IO;
using System.Collections.Generic;
public class SnatchGroupTable : TableBase
{
	public SnatchGroupTable()
	{
	}

	/// <summary>
	/// Row data as group key to (entry key to integer value). It is null before loading and after
	/// Dispose.
	/// </summary>
	public Dictionary<int, Dictionary<int, int>> Groups
	{
		get;
		private set;
	}

    /// <summary>
    /// Clears each inner dictionary and the outer one before dropping the reference. A second call
    /// does nothing.
    /// </summary>
    public override void Dispose()
    {
        if (this.Groups != null)
        {
            foreach (var pair in this.Groups)
            {
                pair.Value.Clear();
            }
            this.Groups.Clear();
            this.Groups = null;
        }
    }
    public override void Serialize(ref Stream stream)
    {
        // The instance WriteInteger writes to this field, so it is assigned before the row id and
        // all keys and values are written.
        this.stream = stream;
        this.WriteInteger(this.id);
        int count = (this.Groups != null) ? this.Groups.Count : 0;
        TableBase.WriteVariant(ref stream, count);
        // With no groups, only the id and a zero count are written. Example: Groups {2: {1: 50, 2:
        // 60}} writes id, 1, 2, 2, 1, 50, 2, 60.
        if (count > 0)
        {
            foreach (var pair in this.Groups)
            {
                WriteInteger(pair.Key);
                var indexDict = pair.Value;
                // A null group is written with an entry count of zero; the guard below skips
                // iterating it, and it reads back as an empty dictionary.
                int entryCount = (indexDict != null) ? indexDict.Count : 0;
                TableBase.WriteVariant(ref stream, entryCount);
                if (entryCount > 0)
                {
                    foreach (var iter in indexDict)
                    {
                        WriteInteger(iter.Key);
                        WriteInteger(iter.Value);
                    }
                }
            }
        }
    }
    public override void Deserialize(Stream stream)
    {
        this.id = TableBase.ReadInteger(stream);
        int count = TableBase.ReadVariant(stream);
        if (this.Groups == null)
        {
            this.Groups = new Dictionary<int, System.Collections.Generic.Dictionary<int, int>>();
        }
        else
        {
            this.Groups.Clear();
        }
        // A zero count leaves Groups as an empty dictionary rather than null, which is what a null
        // Groups becomes after a write and read.
        if (count > 0)
        {
            for (int i = 0; i < count; i++)
            {
                int groupKey = TableBase.ReadInteger(stream);
                int entryCount = TableBase.ReadVariant(stream);
                var group = new Dictionary<int, int>(entryCount);
                if (entryCount > 0)
                {
                    for (int j = 0; j < entryCount; j++)
                    {
                        int entryKey = TableBase.ReadInteger(stream);
                        int value = TableBase.ReadInteger(stream);
                        // A duplicate entry key or group key in the stream makes Add throw.
                        group.Add(entryKey, value);
                    }
                }
                this.Groups.Add(groupKey, group);
            }
        }
    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
	{
		int count = TableBase.ReadVariant(stream);
		System.Collections.Generic.Dictionary<int, TableBase> rows = new System.Collections.Generic.Dictionary<int, TableBase>(count);
		for (int i = 0; i < count; i++)
		{
			SnatchGroupTable snatchGroupTable = new SnatchGroupTable();
			snatchGroupTable.Deserialize(stream);
			rows.Add(snatchGroupTable.id, snatchGroupTable);
		}
		return rows;
	}

	public static System.Collections.Generic.Dictionary<int, TableBase> Converter(object jsonData)
	{
		if (jsonData == null)
		{
			return null;
		}
		System.Collections.Generic.Dictionary<object, object> source = (System.Collections.Generic.Dictionary<object, object>)jsonData;
		System.Collections.Generic.Dictionary<int, TableBase> rows = new System.Collections.Generic.Dictionary<int, TableBase>(source.Count);
		foreach (System.Collections.Generic.KeyValuePair<object, object> entry in source)
		{
			// The row key and value casts sit outside the try, so a wrong type here propagates
			// instead of being logged.
			int rowId = (int)entry.Key;
			System.Collections.Generic.Dictionary<object, object> groups = (System.Collections.Generic.Dictionary<object, object>)entry.Value;
			try
			{
				SnatchGroupTable snatchGroupTable = new SnatchGroupTable();
				snatchGroupTable.id = rowId;
				snatchGroupTable.Groups = new System.Collections.Generic.Dictionary<int, Dictionary<int, int>>(groups.Count);
				foreach (System.Collections.Generic.KeyValuePair<object, object> groupEntry in groups)
				{
					int key = (int)groupEntry.Key;
					System.Collections.Generic.Dictionary<object, object> groupSource = (System.Collections.Generic.Dictionary<object, object>)groupEntry.Value;
					System.Collections.Generic.Dictionary<int, int> group = new System.Collections.Generic.Dictionary<int, int>(groupSource.Count);
					foreach (System.Collections.Generic.KeyValuePair<object, object> itemEntry in groupSource)
					{
						int itemKey = (int)itemEntry.Key;
						System.Collections.Generic.Dictionary<object, object> itemFields = (System.Collections.Generic.Dictionary<object, object>)itemEntry.Value;
						// Only the "id" field of each entry record is kept. A missing id or a
						// non-int value fails the whole row, which is logged and skipped.
						int value = (int)itemFields["id"];
						group.Add(itemKey, value);
					}
					snatchGroupTable.Groups.Add(key, group);
				}
				rows.Add(rowId, snatchGroupTable);
			}
			catch (Exception ex)
			{
				Log.e("解析 SnatchGroupTable 表格失败：{0}, {1}", new object[]
				{
					rowId,
					ex.StackTrace
				});
			}
		}
		return rows;
	}
}
