/*
 * Per-id calendar tables that map an integer key to a struct holding a buff description, a scene
 * name and drop rewards. The struct encodes itself as two strings followed by the reward array,
 * and the table wraps that with its id, an entry count and each key. Parser reads a count and then
 * that many tables; Converter builds them from nested dictionaries and catches failures per
 * record, so a bad record is logged and skipped while the rest are kept. Translate swaps both
 * strings for MLManager lookups and needs data to be filled first by either path.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

public class YuanZhengCalendarInfoTable : TableBase
{
    /// <summary>
    /// The private setter means only this class's loaders, Dispose and Translate replace the
    /// dictionary.
    /// </summary>
    public Dictionary<int, stYuanZhengCalendarInfoParam> data { get; private set; }

    public YuanZhengCalendarInfoTable()
    {
    }

    public override void Dispose()
    {
        if (data != null)
        {
            foreach (var value in data)
            {
                value.Value.Dispose();
            }
            data.Clear();
            // With data set to null, Serialize still works afterward and writes a count of zero.
            data = null;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct stYuanZhengCalendarInfoParam
    {
        public string BuffDescription { get; set; }
        public string SceneName { get; set; }

        public ItemData[] DropRewards { get; set; }

        /// <summary>
        /// Replaces each string with MLManager.GetString of its current value, so running it twice
        /// looks up the already-returned text.
        /// </summary>
        public void Translate()
        {
            this.SceneName = MLManager.GetString(SceneName);
            this.BuffDescription = MLManager.GetString(BuffDescription);
        }

        public void Dispose()
        {
            if ( DropRewards != null ){
                for ( int i = 0; i < DropRewards.Length; ++i ){
                    DropRewards[i].Dispose();
                }

                DropRewards = null;
            }
        }

        /// <summary>
        /// The order here is description, scene name, then rewards; Deserialize below must match it
        /// field for field.
        /// </summary>
        public void Serialize(ref System.IO.Stream stream)
        {
            TableBase.WriteString(ref stream, BuffDescription);
            TableBase.WriteString(ref stream, SceneName);
            ItemData.SerializeArray(ref stream, DropRewards);
        }

        public void Deserialize(System.IO.Stream stream)
        {
            BuffDescription = TableBase.ReadString(stream);
            SceneName = TableBase.ReadString(stream);
            DropRewards = ItemData.DeserializeArray(stream);
        }
    }

    public override void Serialize(ref System.IO.Stream stream)
    {
        this.stream = stream;
        this.WriteInteger(this.id);

        int dataCount = data == null ? 0 : data.Count;
        // Writes zero for a null dictionary and then stops, so Deserialize yields an empty
        // dictionary, not null.
        TableBase.WriteVariant(ref this.stream, dataCount);
        if (data == null)
            return;
        foreach( KeyValuePair<int, stYuanZhengCalendarInfoParam> pair in data ) {
            this.WriteInteger(pair.Key);
            pair.Value.Serialize(ref stream);
        }
    }

    public override void Deserialize(System.IO.Stream stream)
    {
        id = ReadInteger(stream);

        int dataCount = ReadVariant(stream);
        // Reuses and clears an existing dictionary; otherwise it creates one sized to the count
        // just read.
        if (data == null){
            data = new Dictionary<int, stYuanZhengCalendarInfoParam>(dataCount);
        }else{
            data.Clear();
        }
        for( int i = 0; i < dataCount; ++i ) {
            int key = ReadInteger(stream);
            // A fresh default struct per entry, so no field carries over from the previous key.
            var value = default(stYuanZhengCalendarInfoParam);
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
            var dataTable = new YuanZhengCalendarInfoTable();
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

            // The try covers a single record: a bad cast or a missing field logs that record's key
            // and stack trace, and the loop moves on.
            try
            {
                YuanZhengCalendarInfoTable calendarParam = new YuanZhengCalendarInfoTable();
                calendarParam.id = mapKey;

                // calendarParam was just created, so data is null here and the first branch runs.
                if (calendarParam.data == null)
                {
                    calendarParam.data = new Dictionary<int, stYuanZhengCalendarInfoParam>(recordInfo.Count);
                }
                else
                {
                    calendarParam.data.Clear();
                }

                foreach (KeyValuePair<object, object> pair in recordInfo)
                {
                    var key = (int)pair.Key;
                    var value = (Dictionary<object, object>)pair.Value;

                    stYuanZhengCalendarInfoParam param = default(stYuanZhengCalendarInfoParam);

                    // "drop_rewards", "buff_description" and "scene_name" must all exist in each
                    // entry; a missing one throws into the catch below.
                    List<object> rewardsList = ((List<object>)(value["drop_rewards"]));
                    param.DropRewards = new ItemData[rewardsList.Count];
                    for (int j = 0; j < rewardsList.Count; ++j)
                    {
                        var rewardData = new ItemData();
                        rewardData.Parse(rewardsList[j]);
                        param.DropRewards[j] = rewardData;
                    }

                    param.BuffDescription = (string)value["buff_description"];
                    param.SceneName = (string)value["scene_name"];

                    calendarParam.data.Add(key, param);
                }

                // This is reached only when every entry parsed, so a table is added whole or not
                // at all.
                table.Add ( mapKey, calendarParam );
            }
            catch (System.Exception exp)
            {
                Log.e("解析 " + typeof(YuanZhengCalendarInfoTable).Name + " 表格失败：{0}, {1}", mapKey, exp.StackTrace);
            }
        }

        return table;
    }

    public override void Translate(){
        // The struct is a value type, so value.Value is a copy; each translated copy is stored
        // into a new dictionary, which then replaces data.
        Dictionary<int, stYuanZhengCalendarInfoParam> dict = new Dictionary<int, stYuanZhengCalendarInfoParam>();
        foreach( var value in data ) {
            var recordInfo = value.Value;
            recordInfo.Translate();
            dict[value.Key] = recordInfo;
        }
        this.data = dict;
    }
}
