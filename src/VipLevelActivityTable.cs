/*
 * Holds one VIP activity row: completion condition, activity type, subgroup, opening VIP level, an
 * enabled flag, and text for the description, name and start and end times. Rows come either from
 * the binary stream through Parser, which calls Deserialize once per record, or from nested
 * dictionaries through Converter, which reads each field by key. Serialize and Deserialize must
 * keep the same field order. In that order Enabled comes last, after the four strings, rather than
 * where it is declared.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// VIP活动表
/// </summary>
public class VipLevelActivityTable : TableBase
{
    /// <summary>
    /// 活动完成条件
    /// </summary>
    public int ActivityCondition { get; private set; }

    /// <summary>
    /// 活动类型ID
    /// </summary>
    public int ActivityType { get; private set; }

    /// <summary>
    /// 子组ID
    /// </summary>
    public int SubGroupId { get; private set; }

    /// <summary>
    /// 开启VIP等级
    /// </summary>
    public int VipLevel { get; private set; }

    /// <summary>
    /// 是否开启
    /// </summary>
    public bool Enabled { get; private set; }

    /// <summary>
    /// 活动描述
    /// </summary>
    public string ActivityDescribe { get; private set; }

    /// <summary>
    /// 活动名称
    /// </summary>
    public string ActivityName { get; private set; }

    /// <summary>
    /// 活动开始时间
    /// </summary>
    public string StartTime { get; private set; }

    /// <summary>
    /// 活动结束时间
    /// </summary>
    public string EndTime { get; private set; }

	public override void Dispose ()
    {
	}

    public override void Serialize(ref Stream stream)
    {
        // The instance Write calls use the stored stream, so it is assigned first.
        this.stream = stream;
        // 写入
        this.WriteInteger(id);
        this.WriteInteger(ActivityCondition);
        this.WriteInteger(ActivityType);
        this.WriteInteger(SubGroupId);
        this.WriteInteger(VipLevel);
        this.WriteString(ActivityDescribe);
        this.WriteString(ActivityName);
        this.WriteString(StartTime);
        this.WriteString(EndTime);
        // Enabled is written last and Deserialize reads it last; moving either side shifts every
        // later field and record in the stream.
        WriteBoolean(Enabled);
    }

    public override void Deserialize(Stream stream)
    {
        // 序列化初始化
        id = ReadInteger(stream);
        ActivityCondition = ReadInteger(stream);
        ActivityType = ReadInteger(stream);
        SubGroupId = ReadInteger(stream);
        VipLevel = ReadInteger(stream);
        ActivityDescribe = ReadString(stream);
        ActivityName = ReadString(stream);
        StartTime = ReadString(stream);
        EndTime = ReadString(stream);
        Enabled = ReadBoolean(stream);
    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        // Reads the record count, then deserializes that many rows in sequence, keying each by its
        // id; two rows with the same id make Add throw an ArgumentException.
        int count = ReadVariant(stream);
        Dictionary<int, TableBase> dictType = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; ++i)
        {
            VipLevelActivityTable data = new VipLevelActivityTable();
            data.Deserialize(stream);
            dictType.Add(data.id, data);
        }

        return dictType;
    }

    public static Dictionary<int, TableBase> Converter(System.Object jsonData)
    {
        if (jsonData == null)
        {
            return null;
        }

        Dictionary<System.Object, System.Object> dictJson = jsonData as Dictionary<System.Object, System.Object>;

        Dictionary<int, TableBase> dictType = new Dictionary<int, TableBase>(dictJson.Count);
        foreach (var kv in dictJson)
        {
            // The key cast is outside the try, so a key that is not a boxed int ends the whole
            // conversion with an exception.
            int Key = (int)kv.Key;
            Dictionary<System.Object, System.Object> Value = kv.Value as Dictionary<System.Object, System.Object>;
            try
            {
                VipLevelActivityTable data = new VipLevelActivityTable();
                data.id = Key;
                // Each field is a direct key lookup plus a cast; a missing key or a value of
                // another type throws, and the catch logs the row key and skips the row.
                data.ActivityCondition = (int)Value["ActivityCondition"];
                data.ActivityType = (int)Value["ActivityType"];
                data.SubGroupId = (int)Value["SubGroupId"];
                data.VipLevel = (int)Value["VipLevel"];
                data.ActivityDescribe = (string)Value["ActivityDescribe"];
                data.ActivityName = (string)Value["ActivityName"];
                data.StartTime = (string)Value["StartTime"];
                data.EndTime = (string)Value["EndTime"];

                // The data key is Enable, not Enabled, and only the value 1 turns the flag on; 0
                // and 2, for example, both give false.
                int enable = (int)Value["Enable"];
                data.Enabled = enable == 1;

                dictType.Add(Key, data);
            }
            catch (System.Exception e)
            {
                Log.e("解析 VipLevelActivity 表格失败：{0}, {1}", Key, e.StackTrace);
            }
        }

        return dictType;
    }
}
