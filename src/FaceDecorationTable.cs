using System;
using System.IO;
using System.Collections.Generic;

/// <summary>
/// 脸部装饰表 (face_decoration): the decoration prefab a face wears and what it lines up with
/// (MeltaNo.FaceDecorationType).
/// </summary>
public class FaceDecorationTable : TableBase
{
    public FaceDecorationTable()
    {
    }

    public string Resource { get; private set; }

    public int AlignType { get; private set; }

    public override void Dispose()
    {
    }

    /// <summary>
    /// Writes the id, Resource and AlignType; Deserialize reads them back in that order.
    /// </summary>
    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;

        this.WriteInteger(id);
        this.WriteString(Resource);
        this.WriteInteger(AlignType);
    }

    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        Resource = ReadString(stream);
        AlignType = ReadInteger(stream);
    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int count = ReadVariant(stream);
        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; ++i)
        {
            FaceDecorationTable t = new FaceDecorationTable();
            t.Deserialize(stream);
            result.Add(t.id, t);
        }
        return result;
    }

    /// <summary>
    /// "Resource" is required; a missing "AlignType" means 0 (align with the eyes).
    /// </summary>
    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (jsonData == null)
        {
            return null;
        }
        Dictionary<object, object> jsonDic = (Dictionary<object, object>)jsonData;
        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>(jsonDic.Count);
        foreach (KeyValuePair<object, object> rawInfo in jsonDic)
        {
            int id = (int)rawInfo.Key;
            Dictionary<object, object> rawValues = (Dictionary<object, object>)rawInfo.Value;
            try
            {
                FaceDecorationTable t = new FaceDecorationTable();
                t.id = id;
                t.Resource = (string)rawValues["Resource"];
                t.AlignType = rawValues.ContainsKey("AlignType") ? (int)rawValues["AlignType"] : 0;
                result.Add(id, t);
            }
            catch (Exception exp)
            {
                Log.e("解析 FaceDecorationTable 表格失败：{0}, {1}", id, exp.StackTrace);
            }
        }
        return result;
    }
}
