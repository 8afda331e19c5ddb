/*
 * Holds one task row, keyed by id, with a description, Score, TaskType, an ItemData reward array
 * and a list of integer TaskAim values. It uses the daily task row layout without HonorBuildLimit,
 * VipLimit and Honor. Serialize writes the id, the description, the two integers, the rewards and
 * a count-prefixed TaskAim list, and Deserialize reads them in exactly that order. Converter reads
 * snake_case keys and logs and skips rows that fail.
 */
using System.Collections.Generic;
using System.IO;

public class AllianceHonorPublicTaskTable : TableBase
{
    public AllianceHonorPublicTaskTable(){}
    
    public string Description { get; private set; }
    public int Score { get; private set; }
    public int TaskType { get; private set; }
    public ItemData[] Rewards { get; private set; }
    public List<int> TaskAim { get; private set; }

    /// <summary>
    /// Rewards items are disposed before the array is dropped, and TaskAim is cleared and set to
    /// null.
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
        this.WriteInteger(Score);
        this.WriteInteger(TaskType);
        ItemData.SerializeArray(ref stream, Rewards);
        // A null TaskAim becomes count 0 on the stream and an empty list after Deserialize.
        int length_254 = TaskAim == null ? 0 : TaskAim.Count;
        WriteVariant(ref stream, length_254);for (int i = 0; i < length_254; ++i)
        {
            TableBase.WriteInteger(ref stream, TaskAim[i]);
            }
    }

    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        Description = ReadString(stream);
        Score = ReadInteger(stream);
        TaskType = ReadInteger(stream);
        Rewards = ItemData.DeserializeArray(stream);
        // The count read here must be followed by exactly that many integers. Otherwise every
        // later row in Parser is read from the wrong offset.
        int length_254 = ReadVariant(stream);
        TaskAim = new List<int>(length_254);
        for (int i = 0; i < length_254; ++i)
        {
            this.TaskAim.Add(ReadInteger(stream));
        }
    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        // Rows are read back to back, and a duplicate id makes Add throw and ends the parse.
        int length = ReadVariant(stream);
        var dictionary = new Dictionary<int, TableBase>(length);
        for (int i = 0; i < length; ++i)
        {
            AllianceHonorPublicTaskTable item = new AllianceHonorPublicTaskTable();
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
                AllianceHonorPublicTaskTable table = new AllianceHonorPublicTaskTable();
                table.id = id;
                // description must be a string or null. Any other type fails the cast and drops
                // the row.
                table.Description = (string) item["description"];
                table.Score = (int) item["score"];
                table.TaskType = (int) item["task_type"];
                var    key_11 = (List<object>)item["rewards"];
                table.Rewards = new ItemData[key_11.Count];
                for (int i = 0, max = key_11.Count; i < max; ++i)
                {
                    ItemData itemData = new ItemData();
                    itemData.Parse(key_11[i]);
                    table.Rewards[i] = itemData;
                }
                // Example: task_aim [5, 10] gives a TaskAim of 5 then 10. An element that is not a
                // boxed int causes the row to be skipped.
                var    key_18 = (List<object>)item["task_aim"];
                if (null == table.TaskAim) { table.TaskAim = new List<int>(key_18.Count); }
                else { table.TaskAim.Clear(); }
                for (int i = 0, max = key_18.Count; i < max; ++i)
                {
                    table.TaskAim.Add((int)key_18[i]);
                }
                dataDictionary.Add(id, table);
            }
            catch (System.Exception exception)
            {
                // Rows that were already converted stay in the result even when this one fails.
                Log.e("解析 AllianceHonorPublicTaskTable 表格失败：{0}, {1}", id, exception.StackTrace);
            }
        }
        return dataDictionary;
    }
}
