/*
 * Per-id reset rules, each holding a reward percentage and a list of buff-id groups. Serialize
 * writes the id, the percentage, then the groups as an outer count followed by each group's count
 * and its integers; Deserialize reads them back in that order. Parser reads a table count and then
 * that many tables. Converter builds the same shape from nested dictionaries and lists, and logs
 * and skips any record that fails.
 */
using System;
using System.Collections.Generic;

public class YuanZhengResetInfoTable : TableBase
{
    public YuanZhengResetInfoTable()
    {
    }

    public int RewardsPercent { get; private set; }
    public List<List<int>> TargetBuffList { get; private set; } // 有几种 Buff 效果符合重置条件

    public override void Dispose()
    {
        // Empties each inner list and then the outer one before dropping it, so a later Serialize
        // writes zero groups.
        if ( TargetBuffList != null ){
            for( int i = 0; i < TargetBuffList.Count; ++i ){
                TargetBuffList[i].Clear();
            }
            TargetBuffList.Clear();
            TargetBuffList = null;
        }
    }

    public override void Serialize(ref System.IO.Stream stream)
    {
        this.stream = stream;
        this.WriteInteger(this.id);

        this.WriteInteger(RewardsPercent);

        // Example: [[3,4],[7]] is written as 2, then 2, 3, 4, then 1, 7; a null list becomes a
        // lone 0.
        int groupListCount = TargetBuffList == null ? 0 : TargetBuffList.Count;
        TableBase.WriteVariant(ref this.stream, groupListCount);
        for( int i = 0; i < groupListCount; ++i){
            var groupList = TargetBuffList[i];

            int groupCount = groupList.Count;
            TableBase.WriteVariant(ref this.stream, groupCount);
            for( int j = 0; j < groupCount; ++j ){
                this.WriteInteger(groupList[j]);
            }
        }
    }

    public override void Deserialize(System.IO.Stream stream)
    {
        id = ReadInteger(stream);
        RewardsPercent = ReadInteger(stream);

        int dataCount = ReadVariant(stream);
        // A reused instance keeps its outer list object but loses its old groups, so stale groups
        // never mix with the new read.
        if ( TargetBuffList == null ){
            TargetBuffList = new List<List<int>>(dataCount);
        }else{
            TargetBuffList.Clear();
        }
        for( int i = 0; i < dataCount; ++i ) {
            int groupCount = TableBase.ReadVariant(stream);
            // Each inner list is created fresh and sized from the group count just read.
            var group = new List<int>(groupCount);
            for( int j = 0; j < groupCount; ++j ){
                int key = ReadInteger(stream);
                group.Add(key);
            }
            TargetBuffList.Add(group);
        }
    }

    /// <summary>
    /// pbc类型反序列化
    /// </summary>
    public static Dictionary<int, TableBase> Parser(System.IO.Stream stream)
    {
        int count = TableBase.ReadVariant(stream);
        Dictionary<int, TableBase> dictionary = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; ++i)
        {
            var dataTable = new YuanZhengResetInfoTable();
            dataTable.Deserialize(stream);
            dictionary.Add(dataTable.id, dataTable);
        }

        return dictionary;
    }

    ///// <summary>
    ///// pbc 转换 Json 后的 convertXML 类型还原
    ///// </summary>
    public static Dictionary<int, TableBase> Converter(object jsonData) 
    {
        if (jsonData == null) 
        {
            return null;
        }

        var recordHash = (Dictionary<object, object>)jsonData;
        Dictionary<int, TableBase> table = new Dictionary<int, TableBase>(recordHash.Count);

        foreach (KeyValuePair<object, object> mapPair in recordHash)
        {
            var mapKey = (int)mapPair.Key;
            var recordInfo = (Dictionary<object, object>)mapPair.Value;

            try
            {
                YuanZhengResetInfoTable targetTable = new YuanZhengResetInfoTable();
                targetTable.id = mapKey;
                // "rewards_percent" must be a boxed int and "targetBuffList" a list of int lists;
                // any other shape throws into the catch.
                targetTable.RewardsPercent = (int)recordInfo["rewards_percent"];

                List<object> buffsList = ((List<object>)(recordInfo["targetBuffList"]));
                // targetTable was just created, so TargetBuffList is null and the first branch
                // runs.
                if ( targetTable.TargetBuffList == null ){
                    targetTable.TargetBuffList = new List<List<int>>(buffsList.Count);
                }else{
                    targetTable.TargetBuffList.Clear();
                }
                for ( int i = 0; i < buffsList.Count; ++i ){
                    List<object> buffGroup = (List<object>)buffsList[i];
                    List<int> buffRes = new List<int>(buffGroup.Count);
                    for( int j = 0; j < buffGroup.Count; ++j ){
                        buffRes.Add((int)buffGroup[j]);
                    }
                    targetTable.TargetBuffList.Add(buffRes);
                }

                // A table is added only after all its groups convert, so a failing record leaves
                // no partial table behind.
                table.Add(mapKey, targetTable);
            }
            catch (System.Exception exp)
            {
                Log.e("解析 " + typeof(YuanZhengResetInfoTable).Name + " 表格失败：{0}, {1}", mapKey, exp.StackTrace);
            }
        }

        return table;
    }
}
