/*
 * Holds one row of the alliance ranking reward config: id, group id, reward id, reward type,
 * display style and a list of rank integers. Serialize writes the five integers and then the rank
 * list as a variant count plus one integer per rank. Deserialize reads that same order back.
 * Parser reads a variant row count and rows keyed by id. Converter builds rows from a dictionary
 * that maps each entry id to fields named like the properties.
 */
using System.Collections.Generic;
using System;
using System.IO;

/// <summary>
/// 公会排行奖励配置表
/// </summary>
public class AllianceRewardTable : TableBase
{
    /// <summary>
    /// 排名组ID
    /// </summary>
    public int groupid { get; private set; }

    /// <summary>
    /// 奖励类别内的奖励ID
    /// </summary>
    public int rewardid { get; private set; }

    /// <summary>
    /// 奖励类别
    /// </summary>
    public int rewardtype { get; private set; }

    /// <summary>
    /// 奖励展示样式
    /// </summary>
    public int style { get; private set; }

    /// <summary>
    /// 排名
    /// </summary>
    public List<int> rank { get; private set; }

    /// <summary>
    /// 内存回收
    /// </summary>
    public override void Dispose()
    {
        // Clearing before dropping the reference leaves the list empty for any code still holding
        // it.
        if (rank != null) { rank.Clear(); }
        rank = null;
    }

    /// <summary>
    /// 序列化
    /// </summary>
    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;

        WriteInteger(id);
        WriteInteger(groupid);
        WriteInteger(rewardid);
        WriteInteger(rewardtype);
        WriteInteger(style);
        // A null rank list writes a count of 0 and reads back as an empty list. Ranks [1, 3] write
        // the variant 2 and then the integers 1 and 3.
        int rankCount = rank == null ? 0 : rank.Count;
        WriteVariant(ref stream, rankCount);
        if (rankCount > 0)
        {
            for (int i = 0; i < rankCount; i++) { WriteInteger(rank[i]); }
        }
    }

    /// <summary>
    /// 解析
    /// </summary>
    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        groupid = ReadInteger(stream);
        rewardid = ReadInteger(stream);
        rewardtype = ReadInteger(stream);
        style = ReadInteger(stream);
        // rank
        int rankCount = ReadVariant(stream);
        // The list is always rebuilt, pre-sized from the stored count.
        rank = new List<int>(rankCount);
        for (int i = 0; i < rankCount; ++i)
        {
            rank.Add(ReadInteger(stream));
        }
    }

    /// <summary>
    /// 通用解析器
    /// </summary>
    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        // Rows are keyed by id, and a repeated id makes Dictionary.Add throw.
        int rows = ReadVariant(stream);
        Dictionary<int, TableBase> container = new Dictionary<int, TableBase>(rows);
        for (int i = 0; i < rows; i++)
        {
            AllianceRewardTable v = new AllianceRewardTable();
            v.Deserialize(stream);
            container.Add(v.id, v);
        }
        return container;
    }

    /// <summary>
    /// 通用json格式转换器
    /// </summary>
    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (jsonData == null) { return null; }
        Dictionary<object, object> data = jsonData as Dictionary<object, object>;
        Dictionary<int, TableBase> container = new Dictionary<int, TableBase>(data.Count);

        foreach (KeyValuePair<object, object> kvp in data)
        {
            int entryID = (int)kvp.Key;
            Dictionary<object, object> fields = kvp.Value as Dictionary<object, object>;
            try
            {
                AllianceRewardTable v = new AllianceRewardTable();
                v.id = entryID;

                // All four scalars must be boxed ints. A long, a double or a missing key throws,
                // and only this entry is logged and dropped.
                v.groupid = (int)fields["groupid"];
                v.rewardid = (int)fields["rewardid"];
                v.rewardtype = (int)fields["rewardtype"];
                v.style = (int)fields["style"];
                List<object> rankList = fields["rank"] as List<object>;
                v.rank = new List<int>(rankList.Count);
                // Each rank element is unboxed as an int in list order.
                for (int i = 0; i < rankList.Count; i++) { v.rank.Add((int)rankList[i]); }
                container.Add(entryID, v);
            }
            catch (Exception e)
            {
                Log.e("解析 AllianceRewardTable 表格失败：{0}, {1}", entryID, e.StackTrace);
            }
        }
        return container;
    }
}
