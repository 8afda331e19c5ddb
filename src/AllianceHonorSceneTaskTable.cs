/*
 * Holds one row of the alliance honor scene task config. Each row has an id and a map from task
 * key to a struct with a description, an integer array of aims and an item array of rewards.
 * Parser reads a variant row count and deserializes each row. A row reads its id and a variant
 * entry count, then for each entry an integer key followed by the struct's own fields. Converter
 * builds the same shape from dictionaries, where every field of an entry is one task. The nested
 * struct owns the per-task stream layout, so its Serialize and Deserialize must stay in step.
 */
using System.Collections.Generic;
using System;
using System.IO;
using System.Runtime.InteropServices;

/// <summary>
/// 工会荣耀之地 任务配置
/// </summary>
public class AllianceHonorSceneTaskTable : TableBase
{
    /// <summary>
    /// 任务数据
    /// </summary>
    public Dictionary<int, stAllianceHonorSceneTaskParam> data { get; private set; }

    /// <summary>
    /// 内存回收
    /// </summary>
    public override void Dispose()
    {
        if (data != null)
        {
            // Each task's Dispose runs before the map is cleared, so it can dispose its reward
            // items.
            foreach (KeyValuePair<int, stAllianceHonorSceneTaskParam> kvp in data) { kvp.Value.Dispose(); }
            data.Clear();
            data = null;
        }
    }

    /// <summary>
    /// 序列化
    /// </summary>
    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;

        WriteInteger(id);
        // A null map writes a count of 0, which reads back as an empty map. Entries follow in the
        // dictionary's enumeration order, each written as an integer key and then the struct
        // payload.
        int dataCount = data == null ? 0 : data.Count;
        WriteVariant(ref this.stream, dataCount);
        if (dataCount > 0)
        {
            foreach (KeyValuePair<int, stAllianceHonorSceneTaskParam> kvp in data)
            {
                WriteInteger(kvp.Key);
                kvp.Value.Serialize(ref stream);
            }
        }
    }

    /// <summary>
    /// 解析
    /// </summary>
    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        // data
        int dataCount = ReadVariant(stream);
        // An existing map is cleared first, so a second Deserialize on the same row does not mix
        // old and new tasks.
        if (data == null) { data = new Dictionary<int, stAllianceHonorSceneTaskParam>(dataCount); }
        else { data.Clear(); }
        for (int i = 0; i < dataCount; ++i)
        {
            int key = ReadInteger(stream);
            stAllianceHonorSceneTaskParam value = new stAllianceHonorSceneTaskParam();
            value.Deserialize(stream);
            data.Add(key, value);
        }
    }

    /// <summary>
    /// 通用解析器
    /// </summary>
    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        // Rows are keyed by id, and Dictionary.Add throws on a repeated id. The same holds for
        // repeated task keys inside a row.
        int rows = ReadVariant(stream);
        Dictionary<int, TableBase> container = new Dictionary<int, TableBase>(rows);
        for (int i = 0; i < rows; i++)
        {
            AllianceHonorSceneTaskTable row = new AllianceHonorSceneTaskTable();
            row.Deserialize(stream);
            container.Add(row.id, row);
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
                AllianceHonorSceneTaskTable row = new AllianceHonorSceneTaskTable();
                row.id = entryID;

                // data
                if (row.data == null) { row.data = new Dictionary<int, stAllianceHonorSceneTaskParam>(fields.Count); }
                else { row.data.Clear(); }
                // Every key of the entry's field dictionary is taken as a task key, so the entry
                // must hold only int-keyed task dictionaries. Any other key throws, and the whole
                // entry is logged and skipped.
                foreach (KeyValuePair<object, object> dkvp in fields)
                {
                    int dataKey = (int)dkvp.Key;
                    Dictionary<object, object> dvalue = dkvp.Value as Dictionary<object, object>;
                    stAllianceHonorSceneTaskParam dataValue = new stAllianceHonorSceneTaskParam();
                    dataValue.Description = (string)dvalue["description"]; ;
                    // _dataTaskAim
                    List<object> _dataTaskAimList = dvalue["task_aim"] as List<object>;
                    // Each aim is unboxed as an int. For task_aim [3, 10], TaskAim becomes the
                    // two-element array {3, 10}.
                    int[] _dataTaskAimValue = new int[_dataTaskAimList.Count];
                    for (int i = 0; i < _dataTaskAimList.Count; i++) { _dataTaskAimValue[i] = (int)_dataTaskAimList[i]; }
                    dataValue.TaskAim = _dataTaskAimValue;
                    // _dataRewards
                    List<object> _dataRewardsList = dvalue["rewards"] as List<object>;
                    dataValue.Rewards = new ItemData[_dataRewardsList.Count];
                    for (int i = 0; i < _dataRewardsList.Count; i++)
                    {
                        ItemData value = new ItemData();
                        value.Parse(_dataRewardsList[i]);
                        dataValue.Rewards[i] = value;
                    }
                    row.data.Add(dataKey, dataValue);
                }
                container.Add(entryID, row);
            }
            catch (Exception e)
            {
                Log.e("解析 AllianceHonorSceneTaskTable 表格失败：{0}, {1}", entryID, e.StackTrace);
            }
        }
        return container;
    }

    /// <summary>
    /// Sequential layout only fixes the in-memory order of the backing fields. The stream format
    /// comes from Serialize and Deserialize below.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct stAllianceHonorSceneTaskParam
    {
        public string Description { get; set; }
        public int[] TaskAim { get; set; }
        public ItemData[] Rewards { get; set; }
        public void Dispose()
        {
            if (Rewards != null)
            {
                for (int i = 0; i < Rewards.Length; i++) { Rewards[i].Dispose(); }
                Rewards = null;
            }
            TaskAim = null;
        }

        public void Serialize(ref Stream stream)
        {
            WriteString(ref stream, Description);
            // Aims are written as a variant count and then one integer each. A null array goes out
            // as count 0 and comes back as an empty array.
            int _dataTaskAimCount = TaskAim == null ? 0 : TaskAim.Length;
            WriteVariant(ref stream, _dataTaskAimCount);
            for (int i = 0; i < _dataTaskAimCount; i++) { WriteInteger(ref stream, TaskAim[i]); }
            ItemData.SerializeArray(ref stream, Rewards);
        }

        public void Deserialize(Stream stream)
        {
            Description = ReadString(stream);
            // TaskAim is always a new array sized by the stored count. Reading the variant 2 and
            // then two integers gives a two-element array.
            int _dataTaskAimCount = ReadVariant(stream); TaskAim = new int[_dataTaskAimCount];
            for (int i = 0; i < _dataTaskAimCount; i++)
            {
                int _dataTaskAimValue = ReadInteger(stream);
                TaskAim[i] = _dataTaskAimValue;
            }
            // Rewards are read in ItemData's own array format, matching the
            // ItemData.SerializeArray call in Serialize.
            Rewards = ItemData.DeserializeArray(stream);
        }
    }
}
