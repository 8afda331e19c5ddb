/*
 * Holds one row of the activity consumption table and moves it between three forms. Serialize
 * writes it to a binary stream, and Parser rebuilds rows from that stream through Deserialize.
 * Converter builds rows from an already decoded JSON object. Both Parser and Converter return a
 * dictionary keyed by row id. The field order in Serialize and Deserialize defines the binary
 * layout, so the two must change together.
 */
using System;
using System.Collections.Generic;
using System.IO;

//活动类型消耗表
public class ShipActivityConsumeTable : TableBase
{
	public ShipActivityConsumeTable () {}

	//活动品质
	public int ActivityQuality { get; private set; }

	//购买活动个数
	public int BuyActivityNum { get; private set; }

	//打一次消耗的元素
	public int[][] ConsumeList { get; private set; }

	public override void Dispose()
	{
		if( ConsumeList != null ) 
        {
            for( int i = 0; i < ConsumeList.Length; ++i )
            {
			    ConsumeList[i] = null;
            }
            ConsumeList = null;
        }
	}

	public override void Serialize(ref Stream stream)
	{
		// The Write helpers below take no stream argument, so the stream is stored on the instance
		// before any field is written.
		this.stream = stream;

		this.WriteInteger (id);
		this.WriteInteger (ActivityQuality);
		this.WriteInteger (BuyActivityNum);
		this.WriteIntegerArrayArray (ConsumeList);
	}

	/// <summary>
	/// Reads fields in exactly the order Serialize wrote them: id, quality, purchase count, then
	/// the jagged consumption array. Any reordering misaligns this row and every later row in the
	/// stream.
	/// </summary>
	public override void Deserialize(Stream stream)
	{
		id = TableBase.ReadInteger (stream);
		ActivityQuality = TableBase.ReadInteger (stream);
		BuyActivityNum = TableBase.ReadInteger (stream);
		ConsumeList = TableBase.ReadIntegerArrayArray (stream);
	}

	public static Dictionary<int, TableBase> Parser(Stream stream)
    {
		// The count prefix sizes the dictionary. A repeated id makes Add throw, which ends the
		// whole parse.
		int count = TableBase.ReadVariant(stream);
		Dictionary<int, TableBase> table = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; ++i)
        {
            ShipActivityConsumeTable e = new ShipActivityConsumeTable();
            e.Deserialize(stream);
            table.Add(e.id, e);
        }
        return table;
    }

    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (jsonData == null)
        {
            return null;
        }
        Dictionary<object, object> source = (Dictionary<object, object>)jsonData;
        Dictionary<int, TableBase> table = new Dictionary<int, TableBase>(source.Count);
        foreach (KeyValuePair<object, object> pair in source)
        {
            // The key and row casts sit outside the try. A non-int key or a non-dictionary row
            // aborts the whole conversion, while a missing or mistyped field only logs and skips
            // that row.
            int id = (int)pair.Key;
            Dictionary<object, object> dict = (Dictionary<object, object>)pair.Value;
            try
            {
                ShipActivityConsumeTable entry = new ShipActivityConsumeTable();
                entry.id = id;
                entry.ActivityQuality = (int)dict["ActivityQuality"];
                entry.BuyActivityNum = (int)dict["BuyActivityNum"];
                entry.ConsumeList = TableBase.ConvertTwoDemensionIntArray(dict["ConsumeList"]);

                table.Add(id, entry);
            } 
            catch (Exception e)
            {
                Log.e("解析 ShipActivityConsumeTable 表格失败：{0}, {1}", id, e.StackTrace);
            }
        }
        return table;
    }

}
