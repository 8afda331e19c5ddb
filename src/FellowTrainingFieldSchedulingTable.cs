/*
 * Keeps, per id, an ItemData array of training costs and an int array of training times, and
 * converts them to and from a stream or parsed data. Serialize writes id, TrainingCost and
 * TrainingTimes, and Deserialize reads them in that order, both arrays going through shared array
 * helpers. Parser reads a counted run of records keyed by id.
 */
using System.Collections.Generic;

public class FellowTrainingFieldSchedulingTable : TableBase
{
    public ItemData[] TrainingCost { get; private set; }

    public int[] TrainingTimes { get; private set; }

	public FellowTrainingFieldSchedulingTable()
	{
	}

    public override void Dispose()
    {
    }

    /// <summary>
    /// this.stream is set first because WriteInteger and WriteIntegerArray write to it, while
    /// ItemData.SerializeArray gets the stream passed in.
    /// </summary>
    public override void Serialize(ref System.IO.Stream stream)
    {
        this.stream = stream;
        WriteInteger(this.id);
		ItemData.SerializeArray(ref stream, TrainingCost);
		WriteIntegerArray(this.TrainingTimes);
    }

    public override void Deserialize(System.IO.Stream stream)
    {
        id = ReadInteger(stream);
		TrainingCost = ItemData.DeserializeArray(stream);
		TrainingTimes = ReadIntegerArray(stream);
    }

    /// <summary>
    /// Reads a variant count, then that many records keyed by id; a repeated id makes Add throw.
    /// </summary>
    public static Dictionary<int, TableBase> Parser(System.IO.Stream stream)
    {
        int len = ReadVariant(stream);
        Dictionary<int, TableBase> dict = new Dictionary<int, TableBase>(len);
        for (int i = 0; i < len; ++i)
        {
			FellowTrainingFieldSchedulingTable argsT = new FellowTrainingFieldSchedulingTable();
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
            // These casts sit outside the try, so a bad key or a row that is not a dictionary
            // stops the whole conversion.
            int __id = (int)kv.Key;
            var __item = (Dictionary<object, object>)kv.Value; 
            try
            {
                FellowTrainingFieldSchedulingTable arg = new FellowTrainingFieldSchedulingTable();
                arg.id = __id;
                // Any exception from these helpers or from a missing column is caught below, and
                // the row is logged by id and skipped.
                arg.TrainingCost = ItemData.ParseArray(__item["TrainingCost"]);
                arg.TrainingTimes = TableBase.ConvertIntArray(__item["TrainingTimes"]);

                dicTable.Add(__id, arg);
            }
            catch (System.Exception ex)
            {
                Log.e("解析 FellowTrainingFieldSchedulingTable 表格失败：{0}, {1}", __id, ex.StackTrace);
                continue;
            }
        }     
        return dicTable;
    }
 

	
}
