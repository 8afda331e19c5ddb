using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Stores whether quest unlocking is enabled and for how many days.
/// </summary>
public class QuestOpenInfoTable : TableBase
{
	public bool Enable
	{
		get;
		private set;
	}

	public int Days
	{
		get;
		private set;
	}

	public string EndTime
	{
		get;
		private set;
	}

	public override void Dispose()
	{
	}

	/// <summary>
	/// EndTime is neither written nor read here, so it does not survive a save to the cache and a
	/// reload.
	/// </summary>
	public override void Serialize(ref Stream stream)
	{
		this.stream = stream;
		this.WriteInteger(this.id);
		// Field order id, Enable, Days must match Deserialize exactly.
		this.WriteBoolean(this.Enable);
		this.WriteInteger(this.Days);
	}

	public override void Deserialize(Stream stream)
	{
		this.id = TableBase.ReadInteger(stream);
		this.Enable = this.ReadBoolean(stream);
		this.Days = TableBase.ReadInteger(stream);
	}

	public static Dictionary<int, TableBase> Parser(Stream stream)
	{
		int num = TableBase.ReadVariant(stream);
		Dictionary<int, TableBase> dictionary = new Dictionary<int, TableBase>(num);
		for (int i = 0; i < num; i++)
		{
			QuestOpenInfoTable questOpenInfoTable = new QuestOpenInfoTable();
			questOpenInfoTable.Deserialize(stream);
			dictionary.Add(questOpenInfoTable.id, questOpenInfoTable);
		}
		return dictionary;
	}

	public static Dictionary<int, TableBase> Converter(object objData)
	{
		if (objData == null)
		{
			return null;
		}
		Dictionary<object, object> dictionary = (Dictionary<object, object>)objData;
		Dictionary<int, TableBase> dictionary2 = new Dictionary<int, TableBase>(dictionary.Count);
		foreach (KeyValuePair<object, object> current in dictionary)
		{
			int num = (int)current.Key;
			Dictionary<object, object> dictionary3 = (Dictionary<object, object>)current.Value;
			try
			{
				QuestOpenInfoTable questOpenInfoTable = new QuestOpenInfoTable();
				questOpenInfoTable.id = num;
				// The source stores the flag as an int; only 1 counts as enabled, so 0, 2 or -1
				// all read as disabled.
				questOpenInfoTable.Enable = ((int)dictionary3["Enable"] == 1);
				questOpenInfoTable.Days = (int)dictionary3["Days"];
				dictionary2.Add(num, questOpenInfoTable);
			}
			catch (Exception ex)
			{
				Log.e("解析 QuestOpenInfoTable 表格失败：{0}, {1}", new object[]
				{
					num,
					ex.StackTrace
				});
			}
		}
		return dictionary2;
	}
}
