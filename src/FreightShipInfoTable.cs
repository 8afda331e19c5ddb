/*
 * Loads a table of parameter records, each made of four integers and a jagged list of integer
 * lists, keyed by an int inside each table and by the table id outside. Tables come from parsed
 * JSON through Converter or from a binary stream through Parser, which creates one table per entry
 * and calls Deserialize on it. Serialize writes the same layout back. At the table level each
 * record is handed to the struct's own Serialize and Deserialize, so both pairs must keep the same
 * field order: the four integers first, then the nested counts and values.
 */
using System.Collections.Generic;
using System.IO;

public class FreightShipInfoTable : TableBase
{
    public FreightShipInfoTable()
    {

    }

    /// <summary>
    /// One parameter record. Each inner list of RewardRange is written and read with its own count,
    /// so inner lists of different lengths survive a round trip.
    /// </summary>
    public struct stFreightShipInfoParam
    {
        public List<List<int>> RewardRange { get; set; }

        public int Consumes { get; set; }

        public int LastMinutes { get; set; }

        public int RewardRrate { get; set; }

        public int ScoreRate { get; set; }

        /// <summary>
        /// Clears every inner list and then the outer list through the shared list references
        /// before dropping the reference.
        /// </summary>
        public void Dispose()
        {
            if (RewardRange != null)
            {
                for (int j = 0; j < RewardRange.Count; j++)
                {
                    RewardRange[j].Clear();
                }
                RewardRange.Clear();
                RewardRange = null;
            }
        }

        /// <summary>
        /// Writes Consumes, LastMinutes, RewardRrate and ScoreRate, then the outer count, then for
        /// each inner list its count followed by its values. For RewardRange [[1,5],[6,10,20]] the
        /// stream gets the four integers, then 2, then 2,1,5, then 3,6,10,20. A null RewardRange is
        /// written as count 0.
        /// </summary>
        public void Serialize(ref Stream stream)
        {
            WriteInteger(ref stream, Consumes);
            WriteInteger(ref stream, LastMinutes);
            WriteInteger(ref stream, RewardRrate);
            WriteInteger(ref stream, ScoreRate);
            int count = (RewardRange == null ? 0 : RewardRange.Count);
            WriteVariant(ref stream, count);
            for (int i = 0; i < count; ++i)
            {
                List<int> rewardRange = RewardRange[i];
                int subCount = rewardRange.Count;
                WriteVariant(ref stream, subCount);
                for (int j = 0; j < subCount; ++j)
                    WriteInteger(ref stream, rewardRange[j]);
            }
        }

        /// <summary>
        /// Reads in exactly the order Serialize wrote. Reordering either method shifts every value
        /// read after this record.
        /// </summary>
        public void Deserialize(Stream stream)
        {
            Consumes = ReadInteger(stream);
            LastMinutes = ReadInteger(stream);
            RewardRrate = ReadInteger(stream);
            ScoreRate = ReadInteger(stream);
            int count = ReadVariant(stream);
            // An existing list is cleared and refilled rather than replaced. A count of 0 leaves
            // it empty, not null.
            if (RewardRange == null)
                RewardRange = new List<List<int>>(count);
            else RewardRange.Clear();
            for (int i = 0; i < count; ++i)
            {
                int subCount = ReadVariant(stream);
                List<int> rewardRange = new List<int>(subCount);
                for (int j = 0; j < subCount; ++j)
                {
                    rewardRange.Add(ReadInteger(stream));
                }
                RewardRange.Add(rewardRange);
            }
        }
    }

    /// <summary>
    /// Records keyed by the inner row keys. If a stream repeats a key, the Add in Deserialize
    /// throws ArgumentException.
    /// </summary>
    public Dictionary<int, stFreightShipInfoParam> data { get; private set; }

    public override void Dispose()
    {
        if (data != null)
        {
            foreach (var item in data)
            {
                item.Value.Dispose();
            }
            data.Clear();
            data = null;
        }
    }

    /// <summary>
    /// Stream layout is id, record count, then for each record its key followed by its fields. The
    /// stream is stored on the instance before the one-argument WriteInteger calls, which take no
    /// stream parameter, and these calls are mixed with the ref-stream overloads.
    /// </summary>
    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;
        int count = (data == null ? 0 : data.Count);
        WriteInteger(id);
        WriteVariant(ref this.stream, count);
        foreach (var item in data)
        {
            WriteInteger(item.Key);
            item.Value.Serialize(ref stream);
        }
    }

    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        int count = ReadVariant(stream);
        if (data == null)
        {
            data = new Dictionary<int, stFreightShipInfoParam>(count);
        }
        else
        {
            data.Clear();
        }
        for (int i = 0; i < count; ++i)
        {
            int key = ReadInteger(stream);
            stFreightShipInfoParam val = new stFreightShipInfoParam();
            val.Deserialize(stream);
            data.Add(key, val);
        }
    }

    /// <summary>
    /// Reads a table count and then that many tables. Each table's id becomes its key, so a
    /// repeated id makes Dictionary.Add throw, and nothing here catches it.
    /// </summary>
    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int length = ReadVariant(stream);
        Dictionary<int, TableBase> dict = new Dictionary<int, TableBase>(length);
        for (int i = 0; i < length; ++i)
        {
            FreightShipInfoTable table = new FreightShipInfoTable();
            table.Deserialize(stream);
            dict.Add(table.id, table);
        }
        return dict;
    }

    /// <summary>
    /// Expects a dictionary from boxed int ids to dictionaries from boxed int keys to field
    /// dictionaries. The casts of the row id and row value run before the try, so a key of another
    /// numeric type or a non-dictionary value throws out of Converter. A failure inside a row is
    /// caught, and that row is left out of the result.
    /// </summary>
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
                FreightShipInfoTable item = new FreightShipInfoTable();
                item.id = pid;
                if (item.data == null)
                {
                    item.data = new Dictionary<int, stFreightShipInfoParam>(pParamList.Count);
                }
                else
                {
                    item.data.Clear();
                }
                foreach (var pParam in pParamList)
                {
                    int key = (int)pParam.Key;
                    Dictionary<object, object> infoDict = (Dictionary<object, object>)pParam.Value;
                    stFreightShipInfoParam info = new stFreightShipInfoParam();
                    // reward_range must be a list of lists of boxed ints. Each inner list becomes
                    // a List<int> of the same length, so [[1,5],[6,10]] gives two lists of two.
                    List<object> RewardRange = (List<object>)infoDict["reward_range"];
                    info.RewardRange = new List<List<int>>(RewardRange.Count);
                    for (int i = 0; i < RewardRange.Count; ++i)
                    {
                        List<object> rangeList = (List<object>)RewardRange[i];
                        List<int> list = new List<int>(rangeList.Count);
                        for (int j = 0; j < rangeList.Count; ++j)
                            list.Add((int)rangeList[j]);
                        info.RewardRange.Add(list);
                    }
                    // A missing key throws KeyNotFoundException, and a non-int value throws
                    // InvalidCastException. Either one abandons the whole row, including records
                    // already added to it.
                    info.Consumes = (int)infoDict["consumes"];
                    info.LastMinutes = (int)infoDict["lastMinutes"];
                    info.RewardRrate = (int)infoDict["reward_rate"];
                    info.ScoreRate = (int)infoDict["score_rate"];

                    item.data.Add(key, info);
                }
                dict.Add(pid, item);
            }
            catch (System.Exception e)
            {
                Log.e("解析 FreightShipInfoTable 表格失败：{0}, {1}", pid, e.StackTrace);
            }
        }
        return dict;
    }
}
