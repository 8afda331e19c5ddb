/*
 * Maps a role id to a single integer, ReliveBuffId. The row loads from JSON through Converter or
 * from a binary stream through Parser. Serialize writes id then ReliveBuffId, and Deserialize
 * reads them back in the same order.
 */
using System.Collections.Generic;
using System.IO;

public class GhostRoleTable : TableBase
{
	/// <summary>
	/// A public field, so it can be changed after loading, unlike the private-set properties of
	/// other tables.
	/// </summary>
	public int ReliveBuffId;

	public GhostRoleTable() 
	{
	}

	public override void Dispose()
	{
	}

	public override void Serialize(ref Stream stream) 
	{
		this.stream = stream;
		this.WriteInteger(id);
		this.WriteInteger(ReliveBuffId);
	}

	public override void Deserialize(Stream stream)
	{
		id = TableBase.ReadInteger(stream);
		ReliveBuffId = TableBase.ReadInteger(stream);
	}

	public static Dictionary<int, TableBase> Parser(Stream stream)
	{
		// A repeated id in the stream throws from Dictionary.Add, and it is not caught.
		int length = ReadVariant(stream);
		Dictionary<int, TableBase> dict = new Dictionary<int, TableBase>(length);
		for (int i = 0; i < length; ++i)
		{
			GhostRoleTable table = new GhostRoleTable();
			table.Deserialize(stream);
			dict.Add(table.id, table);
		}
		return dict;
	}

	public static Dictionary<int, TableBase> Converter(object jsonData)
	{
		if (jsonData == null) { return null; }
		Dictionary<object, object> dataList = (Dictionary<object, object>)jsonData;
		Dictionary<int, TableBase> dict = new Dictionary<int, TableBase>(dataList.Count);
		foreach (var p in dataList)
		{
			int pid = (int)p.Key;
			Dictionary<object, object> pParamList = (Dictionary<object, object>)p.Value;
			try
			{
				GhostRoleTable info = new GhostRoleTable();
				info.id = pid;
				// The JSON key is ReliveBuff, without the Id suffix. A missing key or a non-int
				// value throws, and the row is skipped.
				info.ReliveBuffId = (int)pParamList["ReliveBuff"];
				dict.Add(pid, info);
			}
			catch (System.Exception e)
			{
				Log.e("解析 RoleTable 表格失败：{0}, {1}", pid, e.StackTrace);
			}
		}
		return dict;
	}
}
