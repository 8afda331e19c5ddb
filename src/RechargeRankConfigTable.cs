/*
 * Stores per row a set of configs keyed by a day number, each with start and end time strings and
 * a minimum point value, and offers lookups by that key. Serialize writes the id and a variant
 * count, then for each entry the key, end time, start time and minimum point. Deserialize reads in
 * the same order and restores dayNum from the key, since dayNum is not written as a separate
 * field. Converter builds the same map from a dictionary of id to dictionaries of day number to
 * field dictionaries.
 */
using System;
using System.IO;
using System.Collections.Generic;

public class RechargeRankConfigTable : TableBase
{
    /// <summary>
    /// Private, so outside code reaches entries only through the getters below.
    /// </summary>
    private struct stRechargeRankConfigParam
    {
        public string endTime
        {
            get; set;
        }

        public string startTime
        {
            get; set;
        }

        public int dayNum
        {
            get; set;
        }

        public int minPoint
        {
            get; set;
        }

        public void Dispose()
        {
        }
    }

    private Dictionary<int, stRechargeRankConfigParam> data
    {
        get; set;
    }

    /// <summary>
    /// idx is a dictionary key, not a position: with keys 1 and 3, GetEndTimeByIndex(2) finds
    /// nothing and returns null.
    /// </summary>
    public string GetEndTimeByIndex(int idx)
    {
        stRechargeRankConfigParam param;
        if (data.TryGetValue(idx, out param))
        {
            return param.endTime;
        }
        return null;
    }

    public string GetStartTimeByIndex(int idx)
    {
        stRechargeRankConfigParam param;
        if(data.TryGetValue(idx, out param))
        {
            return param.startTime;
        }
        return null;
    }

    /// <summary>
    /// This getter and GetMinPointByIndex return -1 for a missing key, so a stored -1 cannot be
    /// told apart from an absent day.
    /// </summary>
    public int GetDayNumByIndex(int idx)
    {
        stRechargeRankConfigParam param;
        if (data.TryGetValue(idx, out param))
        {
            return param.dayNum;
        }

        return -1;
    }

    public int GetMinPointByIndex(int idx)
    {
        stRechargeRankConfigParam param;
        if (data.TryGetValue(idx, out param))
        {
            return param.minPoint;
        }

        return -1;
    }

    /// <summary>
    /// Counts entries, not the highest key, so with keys 1 and 3 it returns 2 and is no upper bound
    /// for the getters' idx.
    /// </summary>
    public int GetLength()
    {
        return data.Count;
    }

    public override void Dispose()
    {
        if (data != null)
        {
            foreach (var pair in data)
            {
                pair.Value.Dispose();
            }
            data.Clear();
            data = null;
        }
    }

    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;

        // 序列化ID
        this.WriteInteger(id);

        int arrayLen = data == null ? 0 : data.Count;
        TableBase.WriteVariant(ref this.stream, arrayLen);

        foreach(var pair in data)
        {
            this.WriteInteger(pair.Key);

            var param = pair.Value;

            this.WriteString(param.endTime);
            this.WriteString(param.startTime);
            this.WriteInteger(param.minPoint);
        }
    }

    public override void Deserialize(Stream stream)
    {
        // 反序列化ID
        this.id = TableBase.ReadInteger(stream);

        int arrayLen = TableBase.ReadVariant(stream);

        if (data == null)
        {
            // A reused instance is cleared so days from an earlier read cannot linger.
            data = new Dictionary<int, stRechargeRankConfigParam>(arrayLen);
        }
        else
        {
            data.Clear();
        }

        for (int i = 0; i < arrayLen; i++)
        {
            int dayNum = TableBase.ReadInteger(stream);
            stRechargeRankConfigParam param = new stRechargeRankConfigParam();

            param.dayNum = dayNum;
            param.endTime = TableBase.ReadString(stream);
            param.startTime = TableBase.ReadString(stream);
            param.minPoint = TableBase.ReadInteger(stream);

            // A day number repeated in the stream makes Add throw; Parser does not catch it, so
            // loading stops there.
            data.Add(dayNum, param);
        }
    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int count = TableBase.ReadVariant(stream);
        Dictionary<int, TableBase> datas = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; ++i)
        {
            RechargeRankConfigTable data = new RechargeRankConfigTable();
            data.Deserialize(stream);
            datas.Add(data.id, data);
        }
        return datas;
    }

    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (jsonData == null)
        {
            return null;
        }
        Dictionary<object, object> allData = (Dictionary<object, object>)jsonData;
        Dictionary<int, TableBase> datas = new Dictionary<int, TableBase>(allData.Count);
        foreach (var pair in allData)
        {
            int tableID = (int)pair.Key;
            Dictionary<object, object> serverData = (Dictionary<object, object>)pair.Value;

            try
            {
                RechargeRankConfigTable data = new RechargeRankConfigTable();

                // 解析ID
                data.id = tableID;

                // 解析data
                if (data.data == null)
                {
                    data.data = new Dictionary<int, stRechargeRankConfigParam>(serverData.Count);
                }
                else
                {
                    data.data.Clear();
                }

                foreach(var configPair in serverData)
                {
                    // Inner keys must be boxed ints; each becomes both the map key and dayNum,
                    // which keeps the two equal as Serialize relies on.
                    int key = (int)configPair.Key;
                    Dictionary<object, object> allServerArrayData = configPair.Value as Dictionary<object, object>;

                    stRechargeRankConfigParam perServerArrayData = new stRechargeRankConfigParam();

                    perServerArrayData.dayNum = key;
                    perServerArrayData.endTime = (string)allServerArrayData["end_time"];
                    perServerArrayData.startTime = (string)allServerArrayData["start_time"];
                    // A missing end_time, start_time or min_point key throws KeyNotFoundException
                    // and the catch drops the whole row.
                    perServerArrayData.minPoint = (int)allServerArrayData["min_point"];

                    // 把解析数据加到列表中去
                    data.data.Add(key, perServerArrayData);
                }

                datas.Add(tableID, data);

            }
            catch (Exception exp)
            {
                Log.e("解析 RechargeRankConfigTable  表格失败：{0}, {1}", tableID, exp.StackTrace);
            }
        }

        return datas;
    }
}
