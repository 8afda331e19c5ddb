/*
 * Holds one table row, keyed by id, with four integer settings (MaxMember, ViceNumber,
 * ManagerNumber, Week) and three ItemData reward arrays for chairman, vice and manager. Serialize
 * writes the id, the four integers and then the three arrays in that order. Deserialize must read
 * them back in exactly that order, or every later field shifts. Converter fills rows from
 * snake_case keys in a parsed dictionary, and Parser reads a count-prefixed sequence of binary
 * rows.
 */
using System.Collections.Generic;
using System.IO;

public class AllianceHallTable : TableBase
{
    public AllianceHallTable(){}
    
    public int MaxMember { get; private set; }
    public int ViceNumber { get; private set; }
    public int ManagerNumber { get; private set; }
    public int Week { get; private set; }
    public ItemData[] ChairmanWeeklyRewards { get; private set; }
    public ItemData[] ViceWeeklyRewards { get; private set; }
    public ItemData[] ManagerWeeklyRewards { get; private set; }

    /// <summary>
    /// Each of the three arrays is handled on its own. A null array is skipped, and a non-null one
    /// has every item disposed before the reference is cleared.
    /// </summary>
    public override void Dispose()
    {
        if (null != ChairmanWeeklyRewards)
        {
            for (int i = 0, max = ChairmanWeeklyRewards.Length; i < max; ++i)
            {
                ChairmanWeeklyRewards[i].Dispose();
            }
            ChairmanWeeklyRewards = null;
        }
        if (null != ViceWeeklyRewards)
        {
            for (int i = 0, max = ViceWeeklyRewards.Length; i < max; ++i)
            {
                ViceWeeklyRewards[i].Dispose();
            }
            ViceWeeklyRewards = null;
        }
        if (null != ManagerWeeklyRewards)
        {
            for (int i = 0, max = ManagerWeeklyRewards.Length; i < max; ++i)
            {
                ManagerWeeklyRewards[i].Dispose();
            }
            ManagerWeeklyRewards = null;
        }
    }

    public override void Serialize(ref Stream stream)
    {
        this.stream  = stream;
        this.WriteInteger(id);
        this.WriteInteger(MaxMember);
        this.WriteInteger(ViceNumber);
        this.WriteInteger(ManagerNumber);
        this.WriteInteger(Week);
        // The three arrays are written back to back with ItemData.SerializeArray. Swapping any two
        // here without also swapping them in Deserialize would load rewards into the wrong role.
        ItemData.SerializeArray(ref stream, ChairmanWeeklyRewards);
        ItemData.SerializeArray(ref stream, ViceWeeklyRewards);
        ItemData.SerializeArray(ref stream, ManagerWeeklyRewards);
    }

    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        MaxMember = ReadInteger(stream);
        ViceNumber = ReadInteger(stream);
        ManagerNumber = ReadInteger(stream);
        Week = ReadInteger(stream);
        ChairmanWeeklyRewards = ItemData.DeserializeArray(stream);
        ViceWeeklyRewards = ItemData.DeserializeArray(stream);
        ManagerWeeklyRewards = ItemData.DeserializeArray(stream);
    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        // The row count is a variable-length integer. Each row is read in full before the next
        // begins, because the row format written by Serialize has no length prefix of its own.
        int length = ReadVariant(stream);
        var dictionary = new Dictionary<int, TableBase>(length);
        for (int i = 0; i < length; ++i)
        {
            AllianceHallTable item = new AllianceHallTable();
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
            // These casts are outside the try, so a non-int key or a non-dictionary row throws out
            // of Converter rather than being logged.
            int id = (int)pair.Key;
            var item = (Dictionary<object, object>)pair.Value;
            try
            {
                AllianceHallTable table = new AllianceHallTable();
                table.id = id;
                // The source keys are snake_case, unlike the PascalCase property names. A missing
                // key throws KeyNotFoundException and the row is skipped.
                table.MaxMember = (int) item["max_member"];
                table.ViceNumber = (int) item["vice_number"];
                table.ManagerNumber = (int) item["manager_number"];
                table.Week = (int) item["week"];
                // Each reward list yields an array of exactly its length. An empty list gives a
                // zero-length array, not null.
                var    key_8 = (List<object>)item["chairman_weekly_rewards"];
                table.ChairmanWeeklyRewards = new ItemData[key_8.Count];
                for (int i = 0, max = key_8.Count; i < max; ++i)
                {
                    ItemData itemData = new ItemData();
                    itemData.Parse(key_8[i]);
                    table.ChairmanWeeklyRewards[i] = itemData;
                }
                var    key_15 = (List<object>)item["vice_weekly_rewards"];
                table.ViceWeeklyRewards = new ItemData[key_15.Count];
                for (int i = 0, max = key_15.Count; i < max; ++i)
                {
                    ItemData itemData = new ItemData();
                    itemData.Parse(key_15[i]);
                    table.ViceWeeklyRewards[i] = itemData;
                }
                var    key_22 = (List<object>)item["manager_weekly_rewards"];
                table.ManagerWeeklyRewards = new ItemData[key_22.Count];
                for (int i = 0, max = key_22.Count; i < max; ++i)
                {
                    ItemData itemData = new ItemData();
                    itemData.Parse(key_22[i]);
                    table.ManagerWeeklyRewards[i] = itemData;
                }
                dataDictionary.Add(id, table);
            }
            catch (System.Exception exception)
            {
                // Only the failing row is lost; rows already added stay in dataDictionary.
                Log.e("解析 AllianceHallTable 表格失败：{0}, {1}", id, exception.StackTrace);
            }
        }
        return dataDictionary;
    }
}
