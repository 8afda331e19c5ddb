/*
 * Holds per-id aim data: an integer value plus a description string and an icon string. The data
 * is read from binary through Parser and Deserialize or from JSON through Converter. The binary
 * record is id, AimValue, then the two strings, and Serialize and Deserialize must keep that
 * order.
 */
using System;
using System.IO;
using System.Collections.Generic;

public class AllianceAchievementAimTable : TableBase
{
    public int AimValue { get; private set; }
    public string AimDescription { get; private set; }
    public string AimIcon { get; private set; }

    public AllianceAchievementAimTable()
    {
    }

    public override void Dispose()
    {
    }

    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;
        this.WriteInteger(id);
        this.WriteInteger(AimValue);
        // The strings go through WriteString and must be read back with ReadString at the same
        // positions.
        this.WriteString(AimDescription);
        this.WriteString(AimIcon);
    }//end of Serialize

    public override void Deserialize(Stream stream)
    {
        id = TableBase.ReadInteger(stream);
        AimValue = TableBase.ReadInteger(stream);
        AimDescription = TableBase.ReadString(stream);
        AimIcon = TableBase.ReadString(stream);
    }//end of Deserialize

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int count = TableBase.ReadVariant(stream);
        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; i++)
        {
            AllianceAchievementAimTable info = new AllianceAchievementAimTable();
            info.Deserialize(stream);
            result.Add(info.id, info as TableBase);
        }
        return result;
    }

    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (jsonData == null) return null;

        Dictionary<object, object> jsonObj = (Dictionary<object, object>)jsonData;
        Dictionary<int, TableBase> retObj = new Dictionary<int, TableBase>(jsonObj.Count);
        foreach (KeyValuePair<object, object> pair in jsonObj)
        {
            // The key and value casts run outside the try, so a failure here propagates out of
            // Converter instead of being logged.
            int key = (int)pair.Key;
            Dictionary<object, object> desc = (Dictionary<object, object>)pair.Value;

            try
            {
                AllianceAchievementAimTable info = new AllianceAchievementAimTable();
                info.id = key;
                info.AimValue = (int)desc["aim_value"];
                // A string cast of a null JSON value gives null rather than throwing. A non-string
                // value throws, and the entry is then skipped.
                info.AimDescription = (string)desc["aim_description"];
                info.AimIcon = (string)desc["aim_icon"];

                retObj.Add(key, info);
            }
            catch (Exception e)
            {
                Log.e("解析 AllianceAchievementAimTable 表格失败：{0}, {1}", key, e.StackTrace);
            }
        }

        return retObj;
    }
}
