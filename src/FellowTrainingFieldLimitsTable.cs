/*
 * Stores two level requirements per id and converts them to and from a binary stream or a parsed
 * dictionary row. Serialize writes id, NeedCropsLevel and NeedBuildingLevel in that order and
 * Deserialize reads them back in the same order; Parser reads a counted run of such records keyed
 * by id, and Converter fills them from named columns.
 */
using System.Collections.Generic;

public class FellowTrainingFieldLimitsTable : TableBase
{
    public int NeedCropsLevel { get; private set; }

    public int NeedBuildingLevel { get; private set; }

	public FellowTrainingFieldLimitsTable()
	{
	}

    /// <summary>
    /// Only int properties are held, so there is nothing to release.
    /// </summary>
    public override void Dispose()
    {
    }

    public override void Serialize(ref System.IO.Stream stream)
    {
        this.stream = stream;
        WriteInteger(this.id);
        WriteInteger(this.NeedCropsLevel);
        WriteInteger(this.NeedBuildingLevel);
    }

    public override void Deserialize(System.IO.Stream stream)
    {
        id = ReadInteger(stream);
        NeedCropsLevel = ReadInteger(stream);
        NeedBuildingLevel = ReadInteger(stream);
    }

    /// <summary>
    /// Reads a variant count and then that many records; a repeated id makes Add throw.
    /// </summary>
    public static Dictionary<int, TableBase> Parser(System.IO.Stream stream)
    {
        int len = ReadVariant(stream);
        Dictionary<int, TableBase> dict = new Dictionary<int, TableBase>(len);
        for (int i = 0; i < len; ++i)
        {
			FellowTrainingFieldLimitsTable argsT = new FellowTrainingFieldLimitsTable();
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
            // A non-int key or a row that is not a dictionary throws outside the try and stops the
            // whole conversion.
            int __id = (int)kv.Key;
            var __item = (Dictionary<object, object>)kv.Value; 
            try
            {
                FellowTrainingFieldLimitsTable arg = new FellowTrainingFieldLimitsTable();
                arg.id = __id;
                // A missing column or a non-int value throws inside the try, so the row is logged
                // by id and skipped.
                arg.NeedCropsLevel = (int)__item["NeedCropsLevel"];
                arg.NeedBuildingLevel = (int)__item["NeedBuildingLevel"];

                dicTable.Add(__id, arg);
            }
            catch (System.Exception ex)
            {
                Log.e("解析 FellowTrainingFieldLimitsTable 表格失败：{0}, {1}", __id, ex.StackTrace);
                continue;
            }
        }     
        return dicTable;
    }
 

    
}
