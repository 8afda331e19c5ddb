/*
 * Holds, per lottery activity id, two tiers named RankItems and ScoreItems, each an array of
 * ActivityRankItem pairing an int range with an ItemData reward list. Converter reads them from
 * JSON under the integer keys 1 and 2. Serialize and Deserialize carry them through a binary
 * stream, and Parser loads a counted sequence of tables keyed by id. After a binary load both
 * arrays are sorted by the first value of each range using ActivityRankItem.Comparer, while
 * Converter keeps JSON order. Dispose releases every reward item and then drops both arrays.
 */
using System;
using System.Collections.Generic;
using System.IO;

public class ActivityLotteryRankTable : TableBase
{
    #region field
    public ActivityRankItem[] RankItems { get; private set; }
    public ActivityRankItem[] ScoreItems { get; private set; }
    #endregion

    public ActivityLotteryRankTable() { }

    /// <summary>
    /// Calls Dispose on the array elements in place, so the cleared fields stay cleared before the
    /// arrays are dropped.
    /// </summary>
    public override void Dispose()
    {
        if (null != this.RankItems)
        {
            for (int i = 0; i < this.RankItems.Length; ++i)
            {
                this.RankItems[i].Dispose();
            }
            this.RankItems = null;
        }
        if (null != this.ScoreItems)
        {
            for (int i = 0; i < this.ScoreItems.Length; ++i)
            {
                this.ScoreItems[i].Dispose();
            }
            this.ScoreItems = null;
        }
    }

    /// <summary>
    /// Calls base.Serialize first and then writes the id. Each array is written as a variant count
    /// followed, per item, by its range as an integer array and its rewards through
    /// ItemData.SerializeArray. A null array is written as count 0, so it reloads as an empty array
    /// rather than null.
    /// </summary>
    public override void Serialize(ref Stream stream)
    {
        base.Serialize(ref stream);

        this.WriteInteger(this.id);

        if (null != this.RankItems)
        {
            this.WriteVariant(this.RankItems.Length);
            for (int i = 0; i < this.RankItems.Length; ++i)
            {
                this.WriteIntegerArray(this.RankItems[i].RankRange);
                ItemData.SerializeArray(ref stream, this.RankItems[i].RewardList);
            }
        }
        else
        {
            this.WriteVariant(0);
        }

        if (null != this.ScoreItems)
        {
            this.WriteVariant(this.ScoreItems.Length);
            for (int i = 0; i < this.ScoreItems.Length; ++i)
            {
                this.WriteIntegerArray(this.ScoreItems[i].RankRange);
                ItemData.SerializeArray(ref stream, this.ScoreItems[i].RewardList);
            }
        }
        else
        {
            this.WriteVariant(0);
        }
    }

    /// <summary>
    /// base.Deserialize runs before anything is read. The id and each RankRange come from the
    /// parameterless instance readers, while counts and rewards are read from stream directly. This
    /// matches the split in Serialize, so the two methods must change together.
    /// </summary>
    public override void Deserialize(Stream stream)
    {
        base.Deserialize(stream);

        this.id = this.ReadInteger();

        int rankItemLen = TableBase.ReadVariant(stream);
        this.RankItems = new ActivityRankItem[rankItemLen];
        for (int i = 0; i < rankItemLen; ++i)
        {
            this.RankItems[i] = new ActivityRankItem();
            this.RankItems[i].RankRange = this.ReadIntegerArray();
            this.RankItems[i].RewardList = ItemData.DeserializeArray(stream);
        }
        // After loading, index order follows the lowest range start: items with ranges [4,10],
        // [1,3] and [11,20] end up as [1,3], [4,10], [11,20].
        Array.Sort(this.RankItems, ActivityRankItem.Comparer);

        int scoreItemLen = TableBase.ReadVariant(stream);
        this.ScoreItems = new ActivityRankItem[scoreItemLen];
        for (int i = 0; i < scoreItemLen; ++i)
        {
            this.ScoreItems[i] = new ActivityRankItem();
            this.ScoreItems[i].RankRange = this.ReadIntegerArray();
            this.ScoreItems[i].RewardList = ItemData.DeserializeArray(stream);
        }
        // Score tiers are sorted the same way, independently of the rank tiers.
        Array.Sort(this.ScoreItems, ActivityRankItem.Comparer);
    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int len = ReadVariant(stream);
        var rtn = new Dictionary<int, TableBase>(len);
        for (var i = 0; i < len; ++i)
        {
            var param = new ActivityLotteryRankTable();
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
        // Unlike the sibling converters, the try wraps the whole loop, so the first bad row ends
        // conversion and the rows already added are returned.
        try
        {
            foreach (var raw in raws)
            {
                int id = (int)raw.Key;
                ActivityLotteryRankTable param = new ActivityLotteryRankTable();
                param.id = id;

                Dictionary<object, object> data = (Dictionary<object, object>)raw.Value;
                object rankListObj = null;
                // Key 1 holds the rank tier and key 2 the score tier. A missing key, or a value
                // that is not a dictionary, leaves that array null.
                if (data.TryGetValue(1, out rankListObj))
                {
                    Dictionary<object, object> rankList = rankListObj as Dictionary<object, object>;
                    if (rankList != null)
                    {
                        param.RankItems = new ActivityRankItem[rankList.Count];
                        int i = 0;
                        foreach (var rankItem in rankList)
                        {
                            // If the value is not a dictionary, item is null, and the TryGetValue
                            // call below throws into the outer catch.
                            var item = rankItem.Value as Dictionary<object, object>;
                            param.RankItems[i] = new ActivityRankItem();
                            object rankRange = null;
                            // A missing RankRange or RewardItemList leaves that field null on this
                            // item.
                            if (item.TryGetValue("RankRange", out rankRange))
                            {
                                param.RankItems[i].RankRange = TableBase.ConvertIntArray(rankRange);
                            }
                            object rewards = null;
                            if (item.TryGetValue("RewardItemList", out rewards))
                            {
                                param.RankItems[i].RewardList = ItemData.ParseArray(rewards);
                            }
                            i++;
                        }
                    }
                }

                object scoreListObj = null;
                if (data.TryGetValue(2, out scoreListObj))
                {
                    Dictionary<object, object> scoreList = scoreListObj as Dictionary<object, object>;
                    if (scoreList != null)
                    {
                        param.ScoreItems = new ActivityRankItem[scoreList.Count];
                        int i = 0;
                        foreach (var scoreItem in scoreList)
                        {
                            var item = scoreItem.Value as Dictionary<object, object>;
                            param.ScoreItems[i] = new ActivityRankItem();
                            object rankRange = null;
                            if (item.TryGetValue("RankRange", out rankRange))
                            {
                                param.ScoreItems[i].RankRange = TableBase.ConvertIntArray(rankRange);
                            }
                            object rewards = null;
                            if (item.TryGetValue("RewardItemList", out rewards))
                            {
                                param.ScoreItems[i].RewardList = ItemData.ParseArray(rewards);
                            }
                            i++;
                        }
                    }
                }

                rtn.Add(id, param);
            }
        }
        catch (Exception ex)
        {
            Log.e("解析 ActivityLotteryRankTable 表格失败：{0}", ex.StackTrace);
        }
        return rtn;
    }

    /// <summary>
    /// One tier row pairing a RankRange int array with its RewardList items.
    /// </summary>
    public struct ActivityRankItem
    {
        #region field
        public int[] RankRange;
        public ItemData[] RewardList;
        #endregion

        /// <summary>
        /// Null reward slots are skipped, and both arrays end up null. The effect persists only
        /// where Dispose is called on the stored element rather than on a copy.
        /// </summary>
        public void Dispose()
        {
            if (null != this.RewardList)
            {
                for (int i = 0; i < this.RewardList.Length; ++i)
                {
                    if (null != this.RewardList[i])
                        this.RewardList[i].Dispose();
                }
                this.RewardList = null;
            }
            this.RankRange = null;
        }

        /// <summary>
        /// Orders by RankRange[0] ascending and treats a null or empty range as greater, so such
        /// items sort to the end. Only the first element is compared, so [1,3] and [1,5] compare
        /// equal, and Array.Sort gives them no guaranteed relative order.
        /// </summary>
        public static int Comparer(ActivityRankItem left, ActivityRankItem right)
        {
            if (left.RankRange == null || left.RankRange.Length == 0)
                return 1;
            if (right.RankRange == null || right.RankRange.Length == 0)
                return -1;
            if(left.RankRange[0] < right.RankRange[0])
            {
                return -1;
            }
            else if(left.RankRange[0] > right.RankRange[0])
            {
                return 1;
            }

            return 0;
        }
    }
}
