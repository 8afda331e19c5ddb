/*
 * Holds one activity row per id: a name, start and end times kept as raw strings, several integer
 * settings and a description. Converter fills rows from JSON by direct casts. Parser reads them
 * from a binary stream through Deserialize, and Serialize writes them back in the same field
 * order. No field holds a collection, so disposal has nothing to release.
 */
using System.Collections.Generic;
using System.IO;
using System;

public class FundActivityTable : TableBase
{
    public FundActivityTable()
    {

    }

    public string ActivityName { get; private set; }
    /// <summary>
    /// The times stay as the strings read from the source. Nothing here parses or checks their
    /// format.
    /// </summary>
    public string StartTime { get; private set; }
    public string EndTime { get; private set; }
    public int ActivityType { get; set; }
    public int VipLevel { get; private set; }
    public int SubGroupId { get; private set; }
    public string ActivityDescribe { get; set; }
    public int Enable { get; set; }
    public int ActivityCondition { get; set; }

    public override void Dispose() { }

    /// <summary>
    /// Layout is id, ActivityName, StartTime, EndTime, ActivityType, VipLevel, SubGroupId,
    /// ActivityDescribe, Enable, ActivityCondition. Deserialize must read in this exact order.
    /// </summary>
    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;
        WriteInteger(id);
        WriteString(ActivityName);
        WriteString(StartTime);
        WriteString(EndTime);
        WriteInteger(ActivityType);
        WriteInteger(VipLevel);
        WriteInteger(SubGroupId);
        WriteString(ActivityDescribe);
        WriteInteger(Enable);
        WriteInteger(ActivityCondition);
    }

    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        ActivityName = ReadString(stream);
        StartTime = ReadString(stream);
        EndTime = ReadString(stream);
        ActivityType = ReadInteger(stream);
        VipLevel = ReadInteger(stream);
        SubGroupId = ReadInteger(stream);
        ActivityDescribe = ReadString(stream);
        Enable = ReadInteger(stream);
        ActivityCondition = ReadInteger(stream);
    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        // A repeated id in the stream makes Dictionary.Add throw, and nothing catches it.
        int length = ReadVariant(stream);
        Dictionary<int, TableBase> dict = new Dictionary<int, TableBase>(length);
        for (int i = 0; i < length; ++i)
        {
            FundActivityTable table = new FundActivityTable();
            table.Deserialize(stream);
            dict.Add(table.id, table);
        }
        return dict;
    }

    /// <summary>
    /// The id cast and the row cast run before the try and can throw out of Converter. Inside the
    /// try, a missing key or a value of the wrong type throws, and that row is left out.
    /// </summary>
    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (jsonData == null) { return null; }
        Dictionary<object, object> dataList = (Dictionary<object, object>)jsonData;
        Dictionary<int, TableBase> dict = new Dictionary<int, TableBase>(dataList.Count);
        foreach (var p in dataList)
        {
            int pid = (int)p.Key;
            Dictionary<object, object> pParamList = (Dictionary<object, object>)p.Value;
            try
            {
                FundActivityTable item = new FundActivityTable();
                item.id = pid;
                // Casts to string accept a null value. Casts to int require an exact boxed int, so
                // a boxed long or a double throws.
                item.ActivityName = (string)pParamList["ActivityName"];
                item.StartTime = (string)pParamList["StartTime"];
                item.EndTime = (string)pParamList["EndTime"];
                item.ActivityType = (int)pParamList["ActivityType"];
                item.VipLevel = (int)pParamList["VipLevel"];
                item.SubGroupId = (int)pParamList["SubGroupId"];
                item.ActivityDescribe = (string)pParamList["ActivityDescribe"];
                item.Enable = (int)pParamList["Enable"];
                item.ActivityCondition = (int)pParamList["ActivityCondition"];
                dict.Add(pid, item);
            }
            catch (System.Exception e)
            {
                Log.e("解析 VipChargeTable 表格失败：{0}, {1}", pid, e.StackTrace);
            }
        }
        return dict;
    }
}
