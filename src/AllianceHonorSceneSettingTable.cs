/*
 * Holds one row of the alliance challenge settings: an id and a challenge count. Parser reads a
 * variant row count and then two integers per row. Converter builds the same rows from a
 * dictionary that maps each entry id to its fields. Serialize writes id and then ChallengeNum, the
 * order Deserialize reads them back.
 */
using System.Collections.Generic;
using System;
using System.IO;

/// <summary>
/// 工会挑战 挑战次数
/// </summary>
public class AllianceHonorSceneSettingTable : TableBase
{
    /// <summary>
    /// 挑战次数
    /// </summary>
    public int ChallengeNum { get; private set; }

    /// <summary>
    /// 内存回收
    /// </summary>
    public override void Dispose()
    {

    }

    /// <summary>
    /// 序列化
    /// </summary>
    public override void Serialize(ref Stream stream)
    {
        // WriteInteger is called without a stream argument, so the target stream is stored first.
        this.stream = stream;

        WriteInteger(id);
        WriteInteger(ChallengeNum);
    }

    /// <summary>
    /// 解析
    /// </summary>
    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        ChallengeNum = ReadInteger(stream);
    }

    /// <summary>
    /// 通用解析器
    /// </summary>
    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        // Each row is keyed by its id, and a repeated id makes Dictionary.Add throw.
        int rows = ReadVariant(stream);
        Dictionary<int, TableBase> container = new Dictionary<int, TableBase>(rows);
        for (int i = 0; i < rows; i++)
        {
            AllianceHonorSceneSettingTable v = new AllianceHonorSceneSettingTable();
            v.Deserialize(stream);
            container.Add(v.id, v);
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
                AllianceHonorSceneSettingTable v = new AllianceHonorSceneSettingTable();
                v.id = entryID;
                // The unboxing cast needs exactly a boxed int. A long, a double or a missing key
                // throws, and the entry is logged and skipped.
                v.ChallengeNum = (int)fields["ChallengeNum"];
                container.Add(entryID, v);
            }
            catch (Exception e)
            {
                Log.e("解析 AllianceHonorSceneSettingTable 表格失败：{0}, {1}", entryID, e.StackTrace);
            }
        }
        return container;
    }
}
