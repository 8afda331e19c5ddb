/*
 * Holds per-id achievement data: a name, two icon strings, two reward item arrays and a list of
 * integers. Parser reads a count and runs Deserialize per record, and Converter builds each record
 * from JSON, parsing every reward entry through ItemData.Parse. Serialize writes id, the three
 * strings, the daily rewards, the level rewards and the integer list in the order Deserialize
 * reads them.
 */
using System;
using System.IO;
using System.Collections.Generic;

public class AllianceAchievementTable : TableBase
{
    public string Name { get; private set; }
    public string Icon { get; private set; }
    public string BgIcon { get; private set; }
    public ItemData[] DailyRewards { get; private set; }
    public ItemData[] LevelRewards { get; private set; }
    /// <summary>
    /// Integers taken from the JSON key aims.
    /// </summary>
    public List<int> Aims { get; private set; }

    public AllianceAchievementTable()
    {

    }

    public override void Dispose()
    {
        // Each reward item is disposed before its array is dropped, and all three collections end
        // up null.
        if (DailyRewards != null)
        {
            for (int i = 0; i < DailyRewards.Length; ++i)
                DailyRewards[i].Dispose();
            DailyRewards = null;
        }
        if (LevelRewards != null)
        {
            for (int i = 0; i < LevelRewards.Length; ++i)
                LevelRewards[i].Dispose();
            LevelRewards = null;
        }
        if (Aims != null)
        {
            Aims.Clear();
            Aims = null;
        }
    }

    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;
        this.WriteInteger(id);
        this.WriteString(Name);
        this.WriteString(Icon);
        this.WriteString(BgIcon);
        // Both reward arrays are handed to ItemData.SerializeArray, and their order, daily before
        // level, must match Deserialize.
        ItemData.SerializeArray(ref stream, DailyRewards);
        ItemData.SerializeArray(ref stream, LevelRewards);
        // A null list is written as count 0, so it reads back as an empty list rather than null.
        int aimCount = Aims == null ? 0 : Aims.Count;
        TableBase.WriteVariant(ref stream, aimCount);
        for (int i = 0; i < aimCount; ++i)
            TableBase.WriteInteger(ref stream, Aims[i]);

    }//end of Serialize

    public override void Deserialize(Stream stream)
    {
        id = TableBase.ReadInteger(stream);
        Name = TableBase.ReadString(stream);
        Icon = TableBase.ReadString(stream);
        BgIcon = TableBase.ReadString(stream);
        DailyRewards = ItemData.DeserializeArray(stream);
        LevelRewards = ItemData.DeserializeArray(stream);

        int aimCount = TableBase.ReadVariant(stream);
        Aims = new List<int>(aimCount);
        for (int i = 0; i < aimCount; i++)
            Aims.Add(TableBase.ReadInteger(stream));
    }//end of Deserialize

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int count = TableBase.ReadVariant(stream);
        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; i++)
        {
            AllianceAchievementTable info = new AllianceAchievementTable();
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
            int key = (int)pair.Key;
            Dictionary<object, object> desc = (Dictionary<object, object>)pair.Value;

            try
            {
                AllianceAchievementTable info = new AllianceAchievementTable();
                info.id = key;
                info.Name = (string)desc["name"];
                info.Icon = (string)desc["icon"];
                info.BgIcon = (string)desc["bgicon"];
                // All six keys are required and the three lists must be non-null. A missing key or
                // null list throws, and the catch skips this id.
                List<object> dailyRewards = (List<object>)desc["daily_rewards"];
                info.DailyRewards = new ItemData[dailyRewards.Count];
                for (int i = 0; i < dailyRewards.Count; ++i)
                {
                    var item = new ItemData();
                    // ItemData.Parse receives the raw JSON element, so the element format is
                    // decided there.
                    item.Parse(dailyRewards[i]);
                    info.DailyRewards[i] = item;
                }

                List<object> levelRewards = (List<object>)desc["level_rewards"];
                info.LevelRewards = new ItemData[levelRewards.Count];
                for (int i = 0; i < levelRewards.Count; ++i)
                {
                    var item = new ItemData();
                    item.Parse(levelRewards[i]);
                    info.LevelRewards[i] = item;
                }

                List<object> aims = (List<object>)desc["aims"];
                info.Aims = new List<int>(aims.Count);
                for (int i = 0; i < aims.Count; ++i)
                    info.Aims.Add((int)aims[i]);

                retObj.Add(key, info);
            }
            catch (Exception e)
            {
                Log.e("解析 AllianceAchievementTable 表格失败：{0}, {1}", key, e.StackTrace);
            }
        }

        return retObj;
    }
}
