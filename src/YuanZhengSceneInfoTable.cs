/*
 * Per-id scene tables that map an integer key to a struct of five integer fields, a reward array
 * and buff-id groups. The struct writes its five integers in a fixed order, then its rewards
 * through ItemData, then its groups as an outer count and, for each group, a count and its
 * integers. The table prefixes this with its id, an entry count and each key, and Deserialize
 * mirrors both layers in the same order. Parser reads a table count and then that many tables;
 * Converter fills the same shape from nested dictionaries and logs and skips any record that
 * throws.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

public class YuanZhengSceneInfoTable : TableBase
{
    public Dictionary<int, stYuanZhengSceneInfoParam> data { get; private set; }

    public YuanZhengSceneInfoTable()
    {
    }

    public override void Dispose()
    {
        // Each entry's Dispose releases its rewards and clears its buff groups before the
        // dictionary is cleared and set to null.
        if (data != null)
        {
            foreach (var value in data)
            {
                value.Value.Dispose();
            }
            data.Clear();
            data = null;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct stYuanZhengSceneInfoParam
    {
        public int BaseScores { get; set; }
        public int BoxID { get; set; }
        public int FinalScores { get; set; }
        public int SceneScores { get; set; }
        public int SceneID { get; set; }

        public ItemData[] Rewards { get; set; }
        public List<List<int>> TargetBuffList{ get; set; }

        /// <summary>
        /// Nulls Rewards and TargetBuffList after releasing them, so calling it again on the same
        /// variable finds nothing left to do.
        /// </summary>
        public void Dispose()
        {
            if ( Rewards != null ){
                for ( int i = 0; i < Rewards.Length; ++i ){
                    Rewards[i].Dispose();
                }

                Rewards = null;
            }

            if ( TargetBuffList != null ){
                for( int i = 0; i < TargetBuffList.Count; ++i ){
                    TargetBuffList[i].Clear();
                }
                TargetBuffList.Clear();
                TargetBuffList = null;
            }
        }

        public void Serialize(ref System.IO.Stream stream)
        {
            // The five integers, then the rewards array, then the groups form the struct's layout;
            // Deserialize reads them back in exactly this order.
            TableBase.WriteInteger(ref stream, BaseScores);
            TableBase.WriteInteger(ref stream, BoxID);
            TableBase.WriteInteger(ref stream, FinalScores);
            TableBase.WriteInteger(ref stream, SceneScores);
            TableBase.WriteInteger(ref stream, SceneID);

            ItemData.SerializeArray(ref stream, Rewards);

            // Example: groups [[10,11],[12]] go out as 2, 2, 10, 11, 1, 12, and a null list goes
            // out as a single 0.
            int groupListCount = TargetBuffList == null ? 0 : TargetBuffList.Count;
            TableBase.WriteVariant(ref stream, groupListCount);
            for( int i = 0; i < groupListCount; ++i){
                var groupList = TargetBuffList[i];

                int groupCount = groupList.Count;
                TableBase.WriteVariant(ref stream, groupCount);
                for( int j = 0; j < groupCount; ++j ){
                    TableBase.WriteInteger(ref stream, groupList[j]);
                }
            }
        }

        public void Deserialize(System.IO.Stream stream)
        {
            BaseScores = TableBase.ReadInteger(stream);
            BoxID = TableBase.ReadInteger(stream);
            FinalScores = TableBase.ReadInteger(stream);
            SceneScores = TableBase.ReadInteger(stream);
            SceneID = TableBase.ReadInteger(stream);

            Rewards = ItemData.DeserializeArray(stream);

            int dataCount = ReadVariant(stream);
            // The table's Deserialize calls this on a default struct, so TargetBuffList starts
            // null and a new list is made; a reused struct would have its list cleared instead.
            if ( TargetBuffList == null ){
                TargetBuffList = new List<List<int>>(dataCount);
            }else{
                TargetBuffList.Clear();
            }
            for( int i = 0; i < dataCount; ++i ) {
                int groupCount = ReadVariant(stream);
                var group = new List<int>(groupCount);
                for( int j = 0; j < groupCount; ++j ){
                    int key = ReadInteger(stream);
                    group.Add(key);
                }
                TargetBuffList.Add(group);
            }
        }
    }

    public override void Serialize(ref System.IO.Stream stream)
    {
        this.stream = stream;
        this.WriteInteger(this.id);

        // Zero is written for a null dictionary and writing stops, so reading it back gives an
        // empty dictionary.
        int dataCount = data == null ? 0 : data.Count;
        TableBase.WriteVariant(ref this.stream, dataCount);
        if (data == null)
            return;
        // Each key is written just before its struct, which is the pairing Deserialize expects.
        foreach( KeyValuePair<int, stYuanZhengSceneInfoParam> pair in data ) {
            this.WriteInteger(pair.Key);
            pair.Value.Serialize(ref stream);
        }
    }

    public override void Deserialize(System.IO.Stream stream)
    {
        id = ReadInteger(stream);

        int dataCount = ReadVariant(stream);
        if (data == null){
            data = new Dictionary<int, stYuanZhengSceneInfoParam>(dataCount);
        }else{
            data.Clear();
        }
        for( int i = 0; i < dataCount; ++i ) {
            int key = ReadInteger(stream);
            // Starting from default for each entry keeps fields of the previous entry out of this
            // one.
            var value = default(stYuanZhengSceneInfoParam);
            value.Deserialize(stream);
            data.Add(key, value);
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
            var dataTable = new YuanZhengSceneInfoTable();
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
                YuanZhengSceneInfoTable sceneParam = new YuanZhengSceneInfoTable();
                sceneParam.id = mapKey;

                // sceneParam was just created, so data is null and is built with the record's
                // entry count as capacity.
                if (sceneParam.data == null){
                    sceneParam.data = new Dictionary<int, stYuanZhengSceneInfoParam>(recordInfo.Count);
                }else{
                    sceneParam.data.Clear();
                }

                foreach ( KeyValuePair<object, object> pair in recordInfo )
                {
                    var key = (int)pair.Key;
                    var value = (Dictionary<object, object>)pair.Value;
  
                    stYuanZhengSceneInfoParam param = default(stYuanZhengSceneInfoParam);

                    // Each entry needs "targetBuffList", "rewards", "baseScores", "boxID",
                    // "finalScores", "sceneScores" and "sceneId"; the order they are read in here
                    // has no bearing on the stream layout.
                    List<object> buffsList = ((List<object>)(value["targetBuffList"]));
                    param.TargetBuffList = new List<List<int>>(buffsList.Count);
                    for ( int i = 0; i < buffsList.Count; ++i ){
                        List<object> buffGroup = (List<object>)buffsList[i];
                        List<int> buffRes = new List<int>(buffGroup.Count);
                        for( int j = 0; j < buffGroup.Count; ++j ){
                            buffRes.Add((int)buffGroup[j]);
                        }
                        param.TargetBuffList.Add(buffRes);
                    }

                    List<object> rewardsList = ((List<object>)(value["rewards"]));
                    param.Rewards = new ItemData[rewardsList.Count];
                    for ( int j = 0; j < rewardsList.Count; ++j ){
                        var rewardData = new ItemData();
                        rewardData.Parse(rewardsList[j]);
                        param.Rewards[j] = rewardData;
                    }

                    // Each of these must be a boxed int; any other type throws, and the record is
                    // logged and skipped.
                    param.BaseScores = (int)value["baseScores"];
                    param.BoxID = (int)value["boxID"];
                    param.FinalScores = (int)value["finalScores"];
                    param.SceneScores = (int)value["sceneScores"];
                    param.SceneID = (int)value["sceneId"];

                    sceneParam.data.Add(key, param);
                }

                // This is reached only if every entry converted, so a table is added whole or left
                // out.
                table.Add(mapKey, sceneParam);
            }
            catch (System.Exception exp)
            {
                // Logs the failing record's key and stack trace; the records before and after it
                // still appear in the result.
                Log.e("解析 " + typeof(YuanZhengSceneInfoTable).Name + " 表格失败：{0}, {1}", mapKey, exp.StackTrace);
            }
        }

        return table;
    }
}
