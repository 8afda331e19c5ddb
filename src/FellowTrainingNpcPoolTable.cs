/*
 * Keeps, per id, a map from one int to another and moves it between a binary stream and parsed
 * data. Serialize writes the id, the entry count as a variant and then each key followed by its
 * value; Deserialize reads the same layout into a new dictionary. In Converter the whole row
 * dictionary becomes the map, with no named column.
 */
using System.Collections.Generic;

public class FellowTrainingNpcPoolTable : TableBase
{
    /// <summary>
    /// Both keys and values are ints; Converter fills it straight from the row's entries.
    /// </summary>
    public Dictionary<int, int> FellowData;

	public FellowTrainingNpcPoolTable()
	{
	}

    /// <summary>
    /// Clears the map before dropping it; a null map stays null.
    /// </summary>
    public override void Dispose()
    {
        if (FellowData != null)
        {
            FellowData.Clear();
        }
        FellowData = null;
    }

    public override void Serialize(ref System.IO.Stream stream)
    {
        this.stream = stream;
        WriteInteger(this.id);
        // A null map is written as a count of 0 with no pairs, so it reads back as an empty
        // dictionary.
        int FellowDataLenth = (FellowData != null ? FellowData.Count : 0);
        WriteVariant(ref stream, FellowDataLenth);
        if (FellowData != null)
        {
            foreach (var kv in FellowData)
            {
                WriteInteger(kv.Key);
                WriteInteger(kv.Value);
            }
        }
    }

    public override void Deserialize(System.IO.Stream stream)
    {
        id = ReadInteger(stream);
        int FellowDataLenth = ReadVariant(stream);
        // A new dictionary is made on each call, replacing any earlier map; duplicate keys in the
        // stream make Add throw.
        FellowData = new Dictionary<int, int>(FellowDataLenth);
        for (int i = 0; i < FellowDataLenth; ++i)
        {
            int key = ReadInteger(stream);
			int value = ReadInteger(stream);
                FellowData.Add(key,value);
        }
    }

    /// <summary>
    /// Reads a variant count and that many records keyed by id; a repeated id makes Add throw.
    /// </summary>
    public static Dictionary<int, TableBase> Parser(System.IO.Stream stream)
    {
        int len = ReadVariant(stream);
        Dictionary<int, TableBase> dict = new Dictionary<int, TableBase>(len);
        for (int i = 0; i < len; ++i)
        {
			FellowTrainingNpcPoolTable argsT = new FellowTrainingNpcPoolTable();
            argsT.Deserialize(stream);
            dict.Add(argsT.id, argsT);
        }
        return dict;
    }
    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (jsonData == null)
        {
            return null;
        }

        Dictionary<object, object> dicJsonData = (Dictionary<object, object>)jsonData;
        Dictionary<int, TableBase> dicTable = new Dictionary<int, TableBase>(dicJsonData.Count);
        foreach (KeyValuePair<object, object> kv in dicJsonData) 
        {
            int __id = (int)kv.Key;
            var __item = (Dictionary<object, object>)kv.Value; 
            try
            {
                FellowTrainingNpcPoolTable arg = new FellowTrainingNpcPoolTable();
                arg.id = __id;
            {
                if (arg.FellowData == null)
                {
                    arg.FellowData = new Dictionary<int, int>(__item.Count);
                }
                else
                {
                    arg.FellowData.Clear();
                }
                // For example a row {101: 3, 102: 5} gives FellowData 101 to 3 and 102 to 5; a
                // non-int key or value throws and the row is logged and skipped.
                foreach (var kvs in __item)
                {
					int FellowData_key_1 = (int)kvs.Key;
					int FellowData_item_1 = (int)kvs.Value;
					arg.FellowData.Add(FellowData_key_1, FellowData_item_1);
				}
			}

                dicTable.Add(__id, arg);
            }
            catch (System.Exception ex)
            {
                Log.e("解析 FellowTrainingNpcPoolTable 表格失败：{0}, {1}", __id, ex.StackTrace);
                continue;
            }
        }     
        return dicTable;
    }
    

	

    
}
