/*
 * Stores per-row Enable and Days settings and moves them between a binary stream and parsed
 * dictionaries. Serialize writes id, Enable and Days in the order Deserialize reads them, Parser
 * builds one row per count from the stream, and Converter builds rows from field dictionaries,
 * logging and skipping rows that fail.
 */
using System;
using System.Collections.Generic;
using System.IO;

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

	public override void Serialize(ref Stream stream)
	{
		this.stream = stream;
		this.WriteInteger(this.id);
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
		int rowCount = TableBase.ReadVariant(stream);
		Dictionary<int, TableBase> rows = new Dictionary<int, TableBase>(rowCount);
		for (int i = 0; i < rowCount; i++)
		{
			QuestOpenInfoTable questOpenInfoTable = new QuestOpenInfoTable();
			questOpenInfoTable.Deserialize(stream);
			rows.Add(questOpenInfoTable.id, questOpenInfoTable);
		}
		return rows;
	}

	public static Dictionary<int, TableBase> Converter(object objData)
	{
		if (objData == null)
		{
			return null;
		}
		Dictionary<object, object> source = (Dictionary<object, object>)objData;
		Dictionary<int, TableBase> rows = new Dictionary<int, TableBase>(source.Count);
		foreach (KeyValuePair<object, object> entry in source)
		{
			// A key that is not an int throws outside the try and stops the whole conversion.
			int rowId = (int)entry.Key;
			Dictionary<object, object> fields = (Dictionary<object, object>)entry.Value;
			try
			{
				QuestOpenInfoTable questOpenInfoTable = new QuestOpenInfoTable();
				questOpenInfoTable.id = rowId;
				// Enable is true only when the field equals exactly 1, so 0 and 2 both give false;
				// a non-int value throws and the row is skipped.
				questOpenInfoTable.Enable = ((int)fields["Enable"] == 1);
				questOpenInfoTable.Days = (int)fields["Days"];
				rows.Add(rowId, questOpenInfoTable);
			}
			catch (Exception ex)
			{
				Log.e("解析 QuestOpenInfoTable 表格失败：{0}, {1}", new object[]
				{
					rowId,
					ex.StackTrace
				});
			}
		}
		return rows;
	}
}
