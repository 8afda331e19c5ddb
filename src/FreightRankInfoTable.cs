/*
 * Holds, for each row id, an ordered list of rank bands, each a list of ranks with its reward
 * items. Converter builds it from a parsed JSON list for each row. Serialize writes the id, a
 * variant band count, then each band's rank array and rewards, and Deserialize reads them back in
 * the same order. Parser reads a leading variant count and then that many rows, keyed by id.
 * Because data is a list, bands keep the order they were given.
 */
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Rank rewards of a freight rank list ("freightRankInfo").
/// </summary>
public class FreightRankInfoTable : TableBase
{
    /// <summary>
    /// One rank band, [rank] or [first, last], and its rewards.
    /// </summary>
    public struct stFreightRankInfoParam
    {
        public List<int> RankRange;
        public ItemData[] RankRewards;

        public void Serialize(ref Stream stream)
        {
            // Null fields are written as empty arrays, so the stream always holds both arrays for
            // every band.
            TableBase.WriteIntegerArray(ref stream, RankRange == null ? new int[0] : RankRange.ToArray());
            ItemData.SerializeArray(ref stream, RankRewards ?? new ItemData[0]);
        }

        public void Deserialize(Stream stream)
        {
            RankRange = new List<int>(TableBase.ReadIntegerArray(stream));
            RankRewards = ItemData.DeserializeArray(stream);
        }

        public static stFreightRankInfoParam Parse(Dictionary<object, object> jsonObj)
        {
            stFreightRankInfoParam row = new stFreightRankInfoParam();
            // A missing RankRange or RankRewards throws KeyNotFoundException, which the table
            // Converter catches, dropping the whole row.
            row.RankRange = new List<int>(TableBase.ConvertIntArray(jsonObj["RankRange"]));
            row.RankRewards = ItemData.ParseArray(jsonObj["RankRewards"]);
            return row;
        }
    }

    public List<stFreightRankInfoParam> data { get; private set; }

    public override void Dispose()
    {
        data = null;
    }

    /// <summary>
    /// Writes the id, then the columns in the order Deserialize reads them.
    /// </summary>
    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;
        WriteInteger(ref stream, id);
        int dataCount = data == null ? 0 : data.Count;
        WriteVariant(ref stream, dataCount);
        // Bands are written in list order with no key, so their position is their only identity on
        // the stream.
        for (int i = 0; i < dataCount; ++i)
            data[i].Serialize(ref stream);
    }

    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        int dataCount = ReadVariant(stream);
        data = new List<stFreightRankInfoParam>(dataCount);
        for (int i = 0; i < dataCount; ++i)
        {
            stFreightRankInfoParam item = new stFreightRankInfoParam();
            item.Deserialize(stream);
            data.Add(item);
        }
    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int count = ReadVariant(stream);
        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; ++i)
        {
            FreightRankInfoTable table = new FreightRankInfoTable();
            table.Deserialize(stream);
            result.Add(table.id, table);
        }
        return result;
    }

    /// <summary>
    /// Each row of the source is the data collection itself. A malformed row is logged and
    /// skipped.
    /// </summary>
    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (jsonData == null)
        {
            return null;
        }
        Dictionary<object, object> table = (Dictionary<object, object>)jsonData;
        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>(table.Count);
        foreach (KeyValuePair<object, object> kv in table)
        {
            int key = (int)kv.Key;
            try
            {
                FreightRankInfoTable row = new FreightRankInfoTable();
                row.id = key;
                // Each row's value must be a List<object> of band dictionaries; any other shape
                // throws InvalidCastException and the row is skipped.
                List<object> dataList = (List<object>)kv.Value;
                row.data = new List<stFreightRankInfoParam>(dataList.Count);
                // Bands keep the source list's order. One malformed band drops the whole row,
                // because the row is added only after the loop.
                for (int i = 0; i < dataList.Count; ++i)
                    row.data.Add(stFreightRankInfoParam.Parse((Dictionary<object, object>)dataList[i]));
                result.Add(key, row);
            }
            catch (Exception e)
            {
                Log.e("解析 FreightRankInfoTable 表格失败：{0}, {1}", key, e.StackTrace);
            }
        }
        return result;
    }
}
