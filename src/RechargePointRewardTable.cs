/*
 * Holds per row a list of reward brackets, each a list of integer point bounds plus a return
 * percent, and reads or writes them as binary or from parsed JSON. Serialize writes the id and a
 * variant bracket count, then for each bracket a variant bound count, the bounds and the percent.
 * Deserialize must consume fields in exactly that order, or every later row in the stream is
 * misread. Parser calls Deserialize once per row after a leading row count, and the index getters
 * read the bracket list these loaders fill.
 */
using System;
using System.IO;
using System.Collections.Generic;

public class RechargePointRewardTable : TableBase
{
    /// <summary>
    /// A value type: an element read from RechargeRewardList is a copy that shares the same
    /// PointRange list object, but assigning a property on the copy does not change the stored
    /// element.
    /// </summary>
    public struct stRechargePointRewardParam
    {
        public List<int> PointRange
        {
            get; set;
        }

        public int returnPercent
        {
            get; set;
        }

        public void Dispose()
        {
            if(PointRange != null)
            {
                PointRange.Clear();
                PointRange = null;
            }
        }
    }

    /// <summary>
    /// Returns 0 when idx is at or past the end of the bracket list.
    /// </summary>
    public int GetReturnPercentByIndex(int idx)
    {
        if(idx < RechargeRewardList.Count)
        {
            return RechargeRewardList[idx].returnPercent;
        }
        return 0;
    }

    /// <summary>
    /// Returns -1 for an idx past the last bracket; jdx goes straight to the list indexer, so it
    /// must lie inside that bracket's PointRange or an ArgumentOutOfRangeException is thrown.
    /// </summary>
    public int GetPointRangeByDoubleIndex(int idx, int jdx)
    {
        if(idx < RechargeRewardList.Count)
        {
            return RechargeRewardList[idx].PointRange[jdx];
        }
        return -1;
    }

    public int GetLengthByIndex(int idx)
    {
        return RechargeRewardList.Count;
    }

    public List<stRechargePointRewardParam> RechargeRewardList
    {
        get;private set;
    }

    public override void Dispose()
    {
        if (RechargeRewardList != null)
        {
            for (int i = 0; i < RechargeRewardList.Count; i++)
            {
                RechargeRewardList[i].Dispose();
            }
            RechargeRewardList.Clear();

            RechargeRewardList = null;
        }
    }

    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;

        // 序列化ID
        this.WriteInteger(id);

        // A list left null by Deserialize is written as zero brackets, which reads back the same
        // way.
        int arrayLen = RechargeRewardList == null ? 0 : RechargeRewardList.Count;
        TableBase.WriteVariant(ref this.stream, arrayLen);

        for (int i = 0; i < arrayLen; i++)
        {
            var arrayElement = RechargeRewardList[i];

            // 序列化PointRange
            int pointRanageLen = arrayElement.PointRange == null ? 0 : arrayElement.PointRange.Count;
            TableBase.WriteVariant(ref stream, pointRanageLen);

            for (int j = 0; j < pointRanageLen; j++)
            {
                int pointRange = arrayElement.PointRange[j];
                TableBase.WriteInteger(ref stream, pointRange);
            }

            int returnPercent = arrayElement.returnPercent;
            TableBase.WriteInteger(ref stream, returnPercent);
        }
    }

    public override void Deserialize(Stream stream)
    {
        // 反序列化ID
        this.id = TableBase.ReadInteger(stream);

        int arrayLen = TableBase.ReadVariant(stream);

        // With zero brackets a fresh instance keeps RechargeRewardList null and a reused one is
        // only cleared, so readers must allow for a null list; with brackets a new list replaces
        // any old one.
        if (arrayLen > 0)
        {
            RechargeRewardList = new List<stRechargePointRewardParam>(arrayLen);

            for (int i = 0; i < arrayLen; i++)
            {
                stRechargePointRewardParam arrayElement = new stRechargePointRewardParam();

                // 反序列化PointRange
                int pointRangeLen = TableBase.ReadVariant(stream);
                arrayElement.PointRange = new List<int>(pointRangeLen);

                for (int j = 0; j < pointRangeLen; j++)
                {
                    int pointRange = 0;
                    pointRange = TableBase.ReadInteger(stream);
                    arrayElement.PointRange.Add(pointRange);
                }

                // 反序列化returnPercent
                arrayElement.returnPercent = TableBase.ReadInteger(stream);

                RechargeRewardList.Add(arrayElement);
            }
        }
        else if (RechargeRewardList != null)
        {
            RechargeRewardList.Clear();
        }
    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int count = TableBase.ReadVariant(stream);
        Dictionary<int, TableBase> datas = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; ++i)
        {
            RechargePointRewardTable data = new RechargePointRewardTable();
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
            List<object> serverData = (List<object>)pair.Value;
            
            try
            {
            RechargePointRewardTable data = new RechargePointRewardTable();

                // 解析ID
                data.id = tableID;

                // 解析data
                if (data.RechargeRewardList == null)
                {
                    data.RechargeRewardList = new List<stRechargePointRewardParam>(serverData.Count);
                }
                else
                {
                    data.RechargeRewardList.Clear();
                }

                for (int i = 0; i < serverData.Count; i++)
                {
                    // A bracket that is not a dictionary becomes null through as, and the lookup
                    // below then throws; like a missing point_range or return_percent key, this
                    // drops the whole row through the catch.
                    Dictionary<object, object> allServerArrayData = serverData[i] as Dictionary<object, object>;
                    
                    stRechargePointRewardParam perServerArrayData = new stRechargePointRewardParam();

                    // 解析PointRange
                    List<object> pointRange = (List<object>)allServerArrayData["point_range"];
                    perServerArrayData.PointRange = new List<int>(pointRange.Count);
                    for (int j = 0; j < pointRange.Count; j++)
                    {
                        // Each bound must be boxed as int, e.g. a bound boxed as long throws
                        // InvalidCastException and the row is skipped with a log line.
                        int param = (int)pointRange[j];
                        perServerArrayData.PointRange.Add(param);
                    }

                    // 解析returnPercent
                    perServerArrayData.returnPercent = (int)allServerArrayData["return_percent"];

                    // 把解析数据加到列表中去
                    data.RechargeRewardList.Add(perServerArrayData);
                }

            datas.Add(tableID, data);

            }
            catch (Exception exp)
            {
                Log.e("解析 RechargePointRewardTable 表格失败：{0}, {1}", tableID, exp.StackTrace);
            }
        }

        return datas;
    }
}
