/*
 * Maps each lottery-activity id to a dictionary of score entries keyed by an int, each holding a
 * RewardItemList of ItemData. Converter fills it from JSON in which every entry has a
 * RewardItemList value. Serialize and Deserialize write and read the id, an entry count, and each
 * key followed by its rewards through ItemData's array helpers. Parser loads a counted run of
 * tables keyed by id, and Dispose disposes each reward before dropping the dictionary.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.IO;

public class ActivityLotteryScoreTable : TableBase
{
    #region field
    public Dictionary<int, stActivityLotteryScoreParam> data { get; private set; }
    #endregion

    public ActivityLotteryScoreTable() { }

    public override void Dispose()
    {
        if (null != this.data)
        {
            foreach (var query in this.data)
                query.Value.Dispose();
            this.data.Clear();
            this.data = null;
        }
    }

    /// <summary>
    /// Entries go out in dictionary enumeration order, key then rewards, matching the read order in
    /// Deserialize.
    /// </summary>
    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;
        this.WriteInteger(this.id);
        int dataLen = null == this.data ? 0 : this.data.Count;
        TableBase.WriteVariant(ref this.stream, dataLen);
        foreach (var query in this.data)
        {
            this.WriteInteger(query.Key);
            query.Value.Serialize(ref stream);
        }
    }

    /// <summary>
    /// An existing dictionary is cleared and reused, and a duplicate key in the stream makes Add
    /// throw out of this method.
    /// </summary>
    public override void Deserialize(Stream stream)
    {
        this.id = TableBase.ReadInteger(stream);
        int len = TableBase.ReadVariant(stream);
        if (null == this.data)
        {
            this.data = new Dictionary<int, stActivityLotteryScoreParam>(len);
        }
        else
        {
            this.data.Clear();
        }
        for (int i = 0; i < len; ++i)
        {
            int key = TableBase.ReadInteger(stream);
            stActivityLotteryScoreParam value = new stActivityLotteryScoreParam();
            value.Deserialize(stream);
            this.data.Add(key, value);
        }
    }

    /// <summary>
    /// Reads a leading count, then that many tables back to back; a duplicate table id makes Add
    /// throw uncaught.
    /// </summary>
    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int len = ReadVariant(stream);
        var rtn = new Dictionary<int, TableBase>(len);
        for (var i = 0; i < len; ++i)
        {
            var param = new ActivityLotteryScoreTable();
            param.Deserialize(stream);
            rtn.Add(param.id, param);
        }
        return rtn;
    }

    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (null == jsonData) return null;
        Dictionary<object, object> raws = (Dictionary<object, object>)jsonData;
        Dictionary<int, TableBase> rtn = new Dictionary<int, TableBase>(raws.Count);
        foreach (var raw in raws)
        {
            int id = (int)raw.Key;
            // This cast is outside the try, so a non-dictionary value stops the whole conversion.
            Dictionary<object, object> data = (Dictionary<object, object>)raw.Value;
            try
            {
                ActivityLotteryScoreTable param = new ActivityLotteryScoreTable();
                param.id = id;
                if (null == param.data)
                {
                    param.data = new Dictionary<int, stActivityLotteryScoreParam>(data.Count);
                }
                else
                {
                    param.data.Clear();
                }
                foreach (var single in data)
                {
                    int t_nid = (int)single.Key;
                    Dictionary<object, object> t_data = (Dictionary<object, object>)single.Value;
                    stActivityLotteryScoreParam value = new stActivityLotteryScoreParam();
                    // Each entry must contain RewardItemList. A missing key throws, and the catch
                    // below logs the activity id and drops the whole activity row.
                    value.RewardItemList = ItemData.ParseArray(t_data["RewardItemList"]);
                    param.data.Add(t_nid, value);
                }
                rtn.Add(id, param);
            }
            catch (Exception ex)
            {
                Log.e("解析 ActivityLotteryScoreTable 表格失败：{0}, {1}", id, ex.StackTrace);
            }
        }
        return rtn;
    }

    /// <summary>
    /// Wraps one entry's rewards. Encoding is delegated wholly to ItemData.SerializeArray and
    /// DeserializeArray, so both directions stay symmetric.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    public struct stActivityLotteryScoreParam
    {
        #region field
        public ItemData[] RewardItemList { get; set; }
        #endregion

        /// <summary>
        /// Disposes each reward and then drops the array on this copy; a null list is left
        /// untouched.
        /// </summary>
        public void Dispose()
        {
            if (null != this.RewardItemList)
            {
                for (int i = 0; i < this.RewardItemList.Length; ++i)
                {
                    this.RewardItemList[i].Dispose();
                }
                this.RewardItemList = null;
            }
        }

        public void Serialize(ref Stream stream)
        {
            ItemData.SerializeArray(ref stream, this.RewardItemList);
        }

        public void Deserialize(Stream stream)
        {
            this.RewardItemList = ItemData.DeserializeArray(stream);
        }
    }
}
