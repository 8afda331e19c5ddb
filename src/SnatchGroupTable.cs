using System;
using System.IO;
using System.Collections.Generic;
/// <summary>
/// One id maps to groups, each group mapping an index to an id value.
/// </summary>
public class SnatchGroupTable : TableBase
{
	public SnatchGroupTable()
	{
	}

	public Dictionary<int, Dictionary<int, int>> Groups
	{
		get;
		private set;
	}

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
    /// <summary>
    /// Layout: id, group count, then per group its key, entry count, and key/value integer pairs;
    /// an empty or null group writes only a count of 0.
    /// </summary>
    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;
        this.WriteInteger(this.id);
        int num = (this.Groups != null) ? this.Groups.Count : 0;
        TableBase.WriteVariant(ref stream, num);
        if (num > 0)
        {
            foreach (var pair in this.Groups)
            {
                WriteInteger(pair.Key);
                var indexDict = pair.Value;
                int num2 = (indexDict != null) ? indexDict.Count : 0;
                TableBase.WriteVariant(ref stream, num2);
                if (num2 > 0)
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
    /// <summary>
    /// Groups are always rebuilt fresh; a zero count leaves an empty dictionary, never null.
    /// </summary>
    public override void Deserialize(Stream stream)
    {
        this.id = TableBase.ReadInteger(stream);
        int num = TableBase.ReadVariant(stream);
        if (this.Groups == null)
        {
            this.Groups = new Dictionary<int, System.Collections.Generic.Dictionary<int, int>>();
        }
        else
        {
            this.Groups.Clear();
        }
        if (num > 0)
        {
            for (int i = 0; i < num; i++)
            {
                int key0 = TableBase.ReadInteger(stream);
                int num2 = TableBase.ReadVariant(stream);
                var array = new Dictionary<int, int>(num2);
                if (num2 > 0)
                {
                    for (int j = 0; j < num2; j++)
                    {
                        int key1 = TableBase.ReadInteger(stream);
                        int value = TableBase.ReadInteger(stream);
                        // A repeated key inside one group throws, aborting the read of the rest of
                        // the stream.
                        array.Add(key1, value);
                    }
                }
                this.Groups.Add(key0, array);
            }
        }
    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
	{
		int count = TableBase.ReadVariant(stream);
		System.Collections.Generic.Dictionary<int, TableBase> dictionary = new System.Collections.Generic.Dictionary<int, TableBase>(count);
		for (int i = 0; i < count; i++)
		{
			SnatchGroupTable snatchGroupTable = new SnatchGroupTable();
			snatchGroupTable.Deserialize(stream);
			dictionary.Add(snatchGroupTable.id, snatchGroupTable);
		}
		return dictionary;
	}

	/// <summary>
	/// Expects id to group to index to an object holding "id"; only that field is kept, any others
	/// are ignored.
	/// </summary>
	public static System.Collections.Generic.Dictionary<int, TableBase> Converter(object jsonData)
	{
		if (jsonData == null)
		{
			return null;
		}
		System.Collections.Generic.Dictionary<object, object> dictionary = (System.Collections.Generic.Dictionary<object, object>)jsonData;
		System.Collections.Generic.Dictionary<int, TableBase> dictionary2 = new System.Collections.Generic.Dictionary<int, TableBase>(dictionary.Count);
		foreach (System.Collections.Generic.KeyValuePair<object, object> current in dictionary)
		{
			int num = (int)current.Key;
			System.Collections.Generic.Dictionary<object, object> dictionary3 = (System.Collections.Generic.Dictionary<object, object>)current.Value;
			try
			{
				SnatchGroupTable snatchGroupTable = new SnatchGroupTable();
				snatchGroupTable.id = num;
				snatchGroupTable.Groups = new System.Collections.Generic.Dictionary<int, Dictionary<int, int>>(dictionary3.Count);
				foreach (System.Collections.Generic.KeyValuePair<object, object> current2 in dictionary3)
				{
					int key = (int)current2.Key;
					System.Collections.Generic.Dictionary<object, object> dictionary4 = (System.Collections.Generic.Dictionary<object, object>)current2.Value;
					System.Collections.Generic.Dictionary<int, int> dictionary5 = new System.Collections.Generic.Dictionary<int, int>(dictionary4.Count);
					foreach (System.Collections.Generic.KeyValuePair<object, object> current3 in dictionary4)
					{
						int key2 = (int)current3.Key;
						System.Collections.Generic.Dictionary<object, object> dictionary6 = (System.Collections.Generic.Dictionary<object, object>)current3.Value;
						int value = (int)dictionary6["id"];
						dictionary5.Add(key2, value);
					}
					snatchGroupTable.Groups.Add(key, dictionary5);
				}
				dictionary2.Add(num, snatchGroupTable);
			}
			catch (Exception ex)
			{
				Log.e("解析 SnatchGroupTable 表格失败：{0}, {1}", new object[]
				{
					num,
					ex.StackTrace
				});
			}
		}
		return dictionary2;
	}
}
