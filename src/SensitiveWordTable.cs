/*
 * Holds one word per row keyed by an integer id; Serialize writes the id then the word, and
 * Deserialize reads them back in that order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

public class SensitiveWordTable : TableBase
{
	public SensitiveWordTable()
	{
	}

	public string word { get; private set; }
	public override void Dispose()
	{

	}

	public override void Serialize(ref Stream stream)
	{
		this.stream = stream;
		this.WriteInteger(this.id);
		this.WriteString(this.word);
	}

	public override void Deserialize(Stream stream)
	{
		this.id = TableBase.ReadInteger(stream);
		this.word = TableBase.ReadString(stream);
	}

	public static Dictionary<int, TableBase> Parser(Stream stream)
	{
		// The stream starts with a variant-encoded row count.
		int nCount = TableBase.ReadVariant(stream);
		Dictionary<int, TableBase> xmlList = new Dictionary<int, TableBase>(nCount);
		for (int idx = 0; idx < nCount; ++idx)
		{
			SensitiveWordTable table = new SensitiveWordTable();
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
		// Input is a plain list, so ids are list positions: a list of three words yields ids 0, 1
		// and 2.
		List<object> jsonList = (List<object>)jsonData;
		Dictionary<int, TableBase> xmlList = new Dictionary<int, TableBase>(jsonList.Count);
		for(int i = 0; i < jsonList.Count; ++i)
		{
			try
			{
				SensitiveWordTable table = new SensitiveWordTable();
				table.id = i;
				// A non-string element fails the cast and is logged, leaving a gap at that id.
				table.word = (string)jsonList[i];
				xmlList.Add(i, table);
			}
			catch (Exception ex)
			{
				Log.e("解析 SensitiveWordTable 表格失败：{0}, {1}", i, ex.StackTrace);
			}
		}

		return xmlList;
	}
}
