/*
 * Holds one row of the alliance honor tiers: id, minimum honor, week, icon, name and an array of
 * weekly reward items. Serialize writes id, MinHonor, Week, Icon and Name, then the rewards
 * through ItemData.SerializeArray. Deserialize reads them back in that same order. Parser reads a
 * variant row count followed by rows keyed by id. Converter builds rows from a dictionary that
 * maps each entry id to snake_case fields.
 */
using System.Collections.Generic;
using System;
using System.IO;

/// <summary>
/// 工会荣誉
/// </summary>
public class AllianceHonorTable : TableBase
{
    /// <summary>
    /// 最低荣誉值
    /// </summary>
    public int MinHonor { get; private set; }

    /// <summary>
    /// 几周
    /// </summary>
    public int Week { get; private set; }

    /// <summary>
    /// 图标
    /// </summary>
    public string Icon { get; private set; }

    /// <summary>
    /// 名字
    /// </summary>
    public string Name { get; private set; }

    /// <summary>
    /// 周奖励（第几周奖励）
    /// </summary>
    public ItemData[] WeeklyRewards { get; private set; }

    /// <summary>
    /// 内存回收
    /// </summary>
    public override void Dispose()
    {
        // Each reward item's own Dispose is called before the array reference is dropped.
        if (WeeklyRewards != null)
        {
            for (int i = 0; i < WeeklyRewards.Length; i++) { WeeklyRewards[i].Dispose(); }
            WeeklyRewards = null;
        }
    }

    /// <summary>
    /// 序列化
    /// </summary>
    public override void Serialize(ref Stream stream)
    {
        // The field is set first because WriteInteger and WriteString are called without a stream
        // argument.
        this.stream = stream;

        WriteInteger(id);
        WriteInteger(MinHonor);
        WriteInteger(Week);
        WriteString(Icon);
        WriteString(Name);
        // The rewards go through the static helper with the parameter stream, so their layout is
        // whatever ItemData.SerializeArray defines.
        ItemData.SerializeArray(ref stream, WeeklyRewards);
    }

    /// <summary>
    /// 解析
    /// </summary>
    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        MinHonor = ReadInteger(stream);
        Week = ReadInteger(stream);
        Icon = ReadString(stream);
        Name = ReadString(stream);
        WeeklyRewards = ItemData.DeserializeArray(stream);
    }

    /// <summary>
    /// 通用解析器
    /// </summary>
    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        // Rows are keyed by id, and a repeated id makes Dictionary.Add throw and ends the parse.
        int rows = ReadVariant(stream);
        Dictionary<int, TableBase> container = new Dictionary<int, TableBase>(rows);
        for (int i = 0; i < rows; i++)
        {
            AllianceHonorTable row = new AllianceHonorTable();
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
                AllianceHonorTable row = new AllianceHonorTable();
                row.id = entryID;

                // Each cast needs the exact type: an int for min_honor and week, and a string for
                // icon and name. Any mismatch or missing key throws, and the entry is logged and
                // skipped.
                row.MinHonor = (int)fields["min_honor"];
                row.Week = (int)fields["week"];
                row.Icon = (string)fields["icon"];
                row.Name = (string)fields["name"];
                List<object> WeeklyRewardsList = fields["weekly_rewards"] as List<object>;
                // The array always matches the list length, so an empty weekly_rewards list yields
                // an empty array.
                row.WeeklyRewards = new ItemData[WeeklyRewardsList.Count];
                for (int i = 0; i < WeeklyRewardsList.Count; i++)
                {
                    ItemData value = new ItemData();
                    value.Parse(WeeklyRewardsList[i]);
                    row.WeeklyRewards[i] = value;
                }
                container.Add(entryID, row);
            }
            catch (Exception e)
            {
                Log.e("解析 AllianceHonorTable 表格失败：{0}, {1}", entryID, e.StackTrace);
            }
        }
        return container;
    }
}
