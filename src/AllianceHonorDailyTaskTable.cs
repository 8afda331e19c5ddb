/*
 * Holds one task row, keyed by id, with a description, four integer settings, an ItemData reward
 * array and a list of integer TaskAim values. Serialize writes these in declaration order, ending
 * with a variable-length count and the TaskAim integers, and Deserialize reads them back in that
 * order. Converter reads snake_case keys from a parsed dictionary and logs and skips any row that
 * fails.
 */
using System.Collections.Generic;
using System.IO;

public class AllianceHonorDailyTaskTable : TableBase
{
    public AllianceHonorDailyTaskTable(){}
    
    public string Description { get; private set; }
    public int HonorBuildLimit { get; private set; }
    public int TaskType { get; private set; }
    public int VipLimit { get; private set; }
    public int Honor { get; private set; }
    public ItemData[] Rewards { get; private set; }
    public List<int> TaskAim { get; private set; }

    /// <summary>
    /// Rewards items are disposed and the array is dropped. TaskAim is cleared if present and is
    /// set to null either way.
    /// </summary>
    public override void Dispose()
    {
        if (null != Rewards)
        {
            for (int i = 0, max = Rewards.Length; i < max; ++i)
            {
                Rewards[i].Dispose();
            }
            Rewards = null;
        }
        if (null != TaskAim)
        {
            TaskAim.Clear();
        }
        TaskAim = null;
    }

    public override void Serialize(ref Stream stream)
    {
        this.stream  = stream;
        this.WriteInteger(id);
        this.WriteString(Description);
        this.WriteInteger(HonorBuildLimit);
        this.WriteInteger(TaskType);
        this.WriteInteger(VipLimit);
        this.WriteInteger(Honor);
        ItemData.SerializeArray(ref stream, Rewards);
        // A null TaskAim is written as count 0, so it reloads as an empty list.
        int length_228 = TaskAim == null ? 0 : TaskAim.Count;
        WriteVariant(ref stream, length_228);for (int i = 0; i < length_228; ++i)
        {
            TableBase.WriteInteger(ref stream, TaskAim[i]);
            }
    }

    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        Description = ReadString(stream);
        HonorBuildLimit = ReadInteger(stream);
        TaskType = ReadInteger(stream);
        VipLimit = ReadInteger(stream);
        Honor = ReadInteger(stream);
        Rewards = ItemData.DeserializeArray(stream);
        int length_228 = ReadVariant(stream);
        // Example: a stored count of 3 reads three integers into a list with capacity 3. A count
        // of 0 gives an empty list.
        TaskAim = new List<int>(length_228);
        for (int i = 0; i < length_228; ++i)
        {
            this.TaskAim.Add(ReadInteger(stream));
        }
    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        // A duplicate id in the stream makes Add throw and ends the parse.
        int length = ReadVariant(stream);
        var dictionary = new Dictionary<int, TableBase>(length);
        for (int i = 0; i < length; ++i)
        {
            AllianceHonorDailyTaskTable item = new AllianceHonorDailyTaskTable();
            item.Deserialize(stream);
            dictionary.Add(item.id, (TableBase)item);
        }
        return dictionary;
    }

    public static Dictionary<int, TableBase>    Converter(object jsonData)
    {
        if (null == jsonData)
        {
            return null;
        }
        var srcDictionary = (Dictionary<object, object>) jsonData;//转化为字典类
        Dictionary<int, TableBase> dataDictionary = new Dictionary<int, TableBase>(srcDictionary.Count);
        foreach (var pair in srcDictionary)
        {
            int id = (int)pair.Key;
            var item = (Dictionary<object, object>)pair.Value;
            try
            {
                AllianceHonorDailyTaskTable table = new AllianceHonorDailyTaskTable();
                table.id = id;
                // A (string) cast accepts null but throws InvalidCastException for a non-string
                // value such as a number, which drops the row.
                table.Description = (string) item["description"];
                table.HonorBuildLimit = (int) item["honor_build_limit"];
                table.TaskType = (int) item["task_type"];
                table.VipLimit = (int) item["vip_limit"];
                table.Honor = (int) item["honor"];
                // An empty rewards list gives a zero-length array. A missing key throws and the
                // row is skipped.
                var    key_10 = (List<object>)item["rewards"];
                table.Rewards = new ItemData[key_10.Count];
                for (int i = 0, max = key_10.Count; i < max; ++i)
                {
                    ItemData itemData = new ItemData();
                    itemData.Parse(key_10[i]);
                    table.Rewards[i] = itemData;
                }
                var    key_17 = (List<object>)item["task_aim"];
                if (null == table.TaskAim) { table.TaskAim = new List<int>(key_17.Count); }
                else { table.TaskAim.Clear(); }
                // Each element must be a boxed int. A long or string element throws
                // InvalidCastException, and the whole row is skipped.
                for (int i = 0, max = key_17.Count; i < max; ++i)
                {
                    table.TaskAim.Add((int)key_17[i]);
                }
                dataDictionary.Add(id, table);
            }
            catch (System.Exception exception)
            {
                // The log records the id and the stack trace, but not the exception message.
                Log.e("解析 AllianceHonorDailyTaskTable 表格失败：{0}, {1}", id, exception.StackTrace);
            }
        }
        return dataDictionary;
    }
}
