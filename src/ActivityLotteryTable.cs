/*
 * Holds one row of the lottery activity configuration: a ten-draw discount, two group ids, two
 * scores, three ItemData arrays for costs and rewards, and a start and end time string. Rows
 * arrive in one of two ways. Parser reads a count-prefixed binary stream and calls Deserialize for
 * each row, while Converter builds rows from a decoded object of nested Dictionary<object, object>
 * values. Serialize writes the fields in the same order Deserialize reads them, so a new field
 * must go in the same position in both. Dispose releases each ItemData element and drops the three
 * arrays.
 */
using System;
using System.IO;
using System.Collections.Generic;

/// <summary>
/// 抽卡活动Table
/// </summary>
///这个是随机活动中的抽卡活动
public class ActivityLotteryTable : TableBase
{
    /// <summary>
    /// 10连抽折扣
    /// </summary>
    public int Discount { get; private set; }

    /// <summary>
    /// 普通组Id
    /// </summary>
    public int NormalGroupId { get; private set; }

    /// <summary>
    /// 特殊组Id
    /// </summary>
    public int SpecialGroupId { get; private set; }

    /// <summary>
    /// 折扣积分
    /// </summary>
    public int Score1 { get; private set; }

    /// <summary>
    /// 普通积分
    /// </summary>
    public int Score2 { get; private set; }

    /// <summary>
    /// 单次抽花费
    /// </summary>
    public ItemData[] ConsueItemList1 { get; private set; }

    /// <summary>
    /// 10连抽花费
    /// </summary>
    public ItemData[] ConsueItemList2 { get; private set; }

    /// <summary>
    /// 累计奖励
    /// </summary>
    public ItemData[] FixAward{get;private set;}

    /// <summary>
    /// 开始时间
    /// </summary>
    public string StartTime { get; private set; }

    /// <summary>
    /// 结束时间
    /// </summary>
    public string EndTime { get; private set; }

    /// <summary>
    /// Each array element is disposed before the array reference is cleared, and a null array is
    /// skipped, so a second call to Dispose does nothing further.
    /// </summary>
    public override void Dispose()
    {
        if (ConsueItemList1 != null)
        {
            for ( int i = 0; i < ConsueItemList1.Length; i++ )
            {
                ConsueItemList1[i].Dispose();
            }
            ConsueItemList1 = null;
        }

        if ( ConsueItemList2 != null )
        {
            for ( int i = 0; i < ConsueItemList2.Length; i++ )
            {
                ConsueItemList2[i].Dispose();
            }
            ConsueItemList2 = null;
        }

        if ( FixAward != null )
        {
            for ( int i = 0; i < FixAward.Length; i++ )
            {
                FixAward[i].Dispose();
            }
            FixAward = null;
        }
    }
    
    // 序列化
    public override void Serialize( ref Stream stream )
    {
        // The one-argument Write helpers take no stream, so the target is stored on the instance
        // before they run; the ItemData arrays are written through the passed stream directly.
        this.stream = stream;
        WriteInteger(id);
        WriteInteger(Discount);
        WriteInteger(NormalGroupId);
        WriteInteger(SpecialGroupId);
        WriteInteger(Score1);
        WriteInteger(Score2);
        ItemData.SerializeArray( ref stream, ConsueItemList1 );
        ItemData.SerializeArray( ref stream, ConsueItemList2 );
        ItemData.SerializeArray(ref stream, FixAward);
        WriteString(StartTime);
        WriteString(EndTime);
    }

    // 反序列化
    public override void Deserialize( Stream stream )
    {
        // Reads the fields in exactly the order Serialize writes them: id, five integers, three
        // ItemData arrays, then the two strings.
        id = ReadInteger(stream);
        Discount = ReadInteger(stream);
        NormalGroupId = ReadInteger(stream);
        SpecialGroupId = ReadInteger(stream);
        Score1 = ReadInteger(stream);
        Score2 = ReadInteger(stream);
        ConsueItemList1 = ItemData.DeserializeArray( stream );
        ConsueItemList2 = ItemData.DeserializeArray( stream );
        FixAward = ItemData.DeserializeArray(stream);
        StartTime = ReadString(stream);
        EndTime = ReadString(stream);
    }

    /// <summary>
    /// Reads a variant row count, then deserializes that many rows back to back from the same
    /// stream and keys each by its id. Two rows with the same id make Dictionary.Add throw, and
    /// nothing here catches that.
    /// </summary>
    public static Dictionary<int, TableBase> Parser( Stream stream )
    {
        // 获得表格长度
        int count = ReadVariant( stream );

        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>( count );

        for ( int i = 0; i < count; i++ )
        {
            ActivityLotteryTable table = new ActivityLotteryTable();
            table.Deserialize( stream );
            result.Add(table.id, table);
        }

        return result;
    }

    public static Dictionary<int, TableBase> Converter( object jsonData )
    {
        if (null == jsonData)
            return null;

        Dictionary<object, object> JsonObject = (Dictionary<object, object>)jsonData;
        Dictionary<int, TableBase> bslDict = new Dictionary<int, TableBase>( JsonObject.Count );
        foreach ( KeyValuePair<object, object> pair in JsonObject )
        {
            // Unboxing with (int) needs a boxed Int32. This cast and the row cast below sit
            // outside the try, so a bad key or a non-dictionary row aborts the whole conversion
            // instead of skipping the row.
            int key = (int)pair.Key;
            
            Dictionary<object, object> data = (Dictionary<object, object>)pair.Value;
            try
            {
                ActivityLotteryTable table = new ActivityLotteryTable();
                table.id = key;
                // A missing key or a value of another type throws here; the catch below logs the
                // row and leaves it out of the result.
                table.Discount = (int)data["Discount"];
                table.NormalGroupId = (int)data["NormalGroupId"];
                table.SpecialGroupId = (int)data["SpecialGroupId"];
                table.Score1 = (int)data["Score1"];
                table.Score2 = (int)data["Score2"];

                table.ConsueItemList1 = ItemData.ParseArray( data["ConsueItemList1"] );
                table.ConsueItemList2 = ItemData.ParseArray( data["ConsueItemList2"] );
                table.FixAward = ItemData.ParseArray(data["FixAward"]);

                // StartTime and EndTime are optional. When a key is absent, a fixed default string
                // is used, so rows without a schedule still get both values.
                if (data.ContainsKey("StartTime"))
                    table.StartTime = (string)data["StartTime"];
                else
                    table.StartTime = "20000101000000";
                if (data.ContainsKey("EndTime"))
                    table.EndTime = (string)data["EndTime"];
                else
                    table.EndTime = "23000101000000";

                bslDict.Add(key, table);
            }
            catch ( Exception e )
            {
                Log.e( "解析 ActivityLotteryTable 表格失败：{0}, {1}", key, e.StackTrace );
            }
        }
        return bslDict;
    }
}
