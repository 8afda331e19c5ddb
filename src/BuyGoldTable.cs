/*
 * Stores, per id, a plain list of integers and converts it between the binary stream and
 * JSON-derived lists. In the stream each row is its id, a variant element count and that many
 * integers. Parser reads a variant row count first and then the rows back to back.
 */
using System;
using System.Collections.Generic;
using System.IO;

// ReSharper disable once CheckNamespace
public class BuyGoldTable : TableBase
{
    public List<int> data { get; private set; }
	public override void Dispose()
	{
		if (this.data != null)
		{
			this.data.Clear();
		}
		this.data = null;
	}
	public override void Serialize(ref Stream stream)
	{
	      this.stream = stream;
		this.WriteInteger( this.id );
		
         // Null data is written as count zero, so it comes back as an empty list. Example: data
         // [10, 20, 30] writes the id, the count 3, then the three integers.
         var __count = this.data == null ? 0 : this.data.Count;
         WriteVariant(ref this.stream, __count);
         for (var i = 0; i < __count; i++)
         {
             this.WriteInteger(this.data[i]);
         }
	}
	public override void Deserialize(Stream stream)
	{
		this.id= TableBase.ReadInteger(stream);
         
		var __count = TableBase.ReadVariant(stream);
		// An existing list is cleared and refilled rather than replaced, so any holder of the old
		// list reference sees the new contents.
		if (this.data == null)
		{
			this.data = new List<int>(__count);
		}
		else
		{
			this.data.Clear();
		}
		for (var i = 0; i < __count; i++)
		{
			var value = TableBase.ReadInteger(stream);
			this.data.Add(value);
		}
	}
	public static Dictionary<int, TableBase> Parser(Stream stream)
	{
		var count = TableBase.ReadVariant(stream);
		var res = new Dictionary<int, TableBase>(count);
		for (var i = 0; i < count; i++)
		{
			var value = new BuyGoldTable();
			value.Deserialize(stream);
			res.Add(value.id, value);
		}
		return res;
	}
	public static Dictionary<int, TableBase> Converter(object jsonData)
	{
		if(jsonData == null)
		{
			return null;
		}

		var jsonObj = (Dictionary<object, object>)jsonData;
		var res = new Dictionary<int, TableBase>(jsonObj.Count);
		foreach (var pair in jsonObj)
		{
			var key = (int)pair.Key;
			var item = (List<object>)pair.Value;
			try
			{
				var iTable = new BuyGoldTable();
				iTable.id = key;
				
                if (iTable.data == null)
                {
                    iTable.data = new List<int>(item.Count);
                }
                else
                {
                    iTable.data.Clear();
                }
                
                for (var i = 0; i < item.Count; i++)
                {
                    // Each element must be a boxed int; one bad element drops the whole row and is
                    // logged.
                    iTable.data.Add((int)item[i]);
                }
				
				res.Add(key, iTable);
			}
			catch (Exception ex)
			{
				Log.e("解析 BuyGoldTable 表格失败：{0}, {1}", key, ex.StackTrace);
			}
		}
		return res;
	}
}
