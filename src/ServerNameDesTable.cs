/*
 * Holds a name and a description string per integer id. Rows are loaded either one by one from a
 * binary stream or from a parsed JSON dictionary. Serialize writes id, Name and Des in the order
 * Deserialize reads them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

public class ServerNameDesTable : TableBase
{
	public ServerNameDesTable()
	{
	}

	public string Name { get; private set; }
	public string Des { get; private set; }
	public override void Dispose()
	{

	}

	public override void Serialize(ref Stream stream)
	{
		this.stream = stream;
		this.WriteInteger(this.id);
		this.WriteString(this.Name);
		this.WriteString(this.Des);
	}

	public override void Deserialize(Stream stream)
	{
		this.id = TableBase.ReadInteger(stream);
		this.Name = TableBase.ReadString(stream);
		this.Des = TableBase.ReadString(stream);
	}

	public static Dictionary<int, TableBase> Parser(Stream stream)
	{
		// The stream starts with a variant-encoded row count; a repeated id throws from Add.
		int nCount = TableBase.ReadVariant(stream);
		Dictionary<int, TableBase> xmlList = new Dictionary<int, TableBase>(nCount);
		for (int idx = 0; idx < nCount; ++idx)
		{
			ServerNameDesTable table = new ServerNameDesTable();
			table.Deserialize(stream);
			xmlList.Add(table.id, table);
		}
		return xmlList;
	}

	public static Dictionary<int, TableBase> Converter(object jsonData)
	{
		if(null == jsonData)
		{
			return null;
		}
		Dictionary<object, object> jsonList = (Dictionary<object, object>)jsonData;
		Dictionary<int, TableBase> xmlList = new Dictionary<int, TableBase>(jsonList.Count);
		foreach (KeyValuePair<object, object> kv in jsonList)
		{
			// Key and value casts sit outside the try, so a non-integer key or a non-dictionary
			// value escapes to the caller instead of being logged.
			int kkey = (int)kv.Key;
			Dictionary<object, object> kvalue = (Dictionary<object, object>)kv.Value;
			try
			{
				ServerNameDesTable table = new ServerNameDesTable();
				table.id = kkey;
				// The JSON keys ServerName and ServerDesc feed Name and Des; a missing key throws
				// and the row is skipped.
				table.Name = (string)kvalue["ServerName"];
				table.Des= (string)kvalue["ServerDesc"];
				xmlList.Add(kkey, table);
			}
			catch (Exception ex)
			{
				Log.e("解析 ServerNameDesTable 表格失败：{0}, {1}", kkey, ex.StackTrace);
			}
		}

		return xmlList;
	}
}
