/*
 * Holds, per scene id, a list of level entries, each with weekdays, a fight scene id, might, a
 * description, reward items and two lists of unlock conditions. Converter builds rows from a
 * JSON-style dictionary, Serialize writes them to a binary stream, and Parser reads a stream of
 * rows back through Deserialize, so the two binary methods must keep one field order. The index
 * getters read a level's fields by its position in Levels. The unlock conditions parse and
 * serialize themselves through FunctionOpenTable.stUnlockCondition.
 */
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// A magic clash scene ("global_res_scene"), with one entry for each difficulty level.
/// </summary>
public class MagicClashSceneTable : TableBase
{
    /// <summary>
    /// One level: the weekdays it is played on, its dungeon, might, description, reward and conditions.
    /// </summary>
    public struct stSceneLevel
    {
        public List<int> Weekday;
        public int FightSceneID;
        public int Might;
        public string Description;
        public ItemData[] Reward;
        public List<FunctionOpenTable.stUnlockCondition> SceneUnlockConditions;
        public List<FunctionOpenTable.stUnlockCondition> SceneQuicklyFightUnlockConditions;

        /// <summary>
        /// Field order here is the binary format: weekday array, fight scene id, might,
        /// description, reward array, then each condition list as a variant count followed by its
        /// entries. Null lists and a null Reward are written as empty, so they come back empty
        /// rather than null.
        /// </summary>
        public void Serialize(ref Stream stream)
        {
            TableBase.WriteIntegerArray(ref stream, Weekday == null ? new int[0] : Weekday.ToArray());
            TableBase.WriteInteger(ref stream, FightSceneID);
            TableBase.WriteInteger(ref stream, Might);
            TableBase.WriteString(ref stream, Description);
            ItemData.SerializeArray(ref stream, Reward ?? new ItemData[0]);
            int SceneUnlockConditionsCount = SceneUnlockConditions == null ? 0 : SceneUnlockConditions.Count;
            TableBase.WriteVariant(ref stream, SceneUnlockConditionsCount);
            for (int i = 0; i < SceneUnlockConditionsCount; ++i)
                SceneUnlockConditions[i].Serialize(ref stream);
            int SceneQuicklyFightUnlockConditionsCount = SceneQuicklyFightUnlockConditions == null ? 0 : SceneQuicklyFightUnlockConditions.Count;
            TableBase.WriteVariant(ref stream, SceneQuicklyFightUnlockConditionsCount);
            for (int i = 0; i < SceneQuicklyFightUnlockConditionsCount; ++i)
                SceneQuicklyFightUnlockConditions[i].Serialize(ref stream);
        }

        /// <summary>
        /// Reads in exactly the order Serialize writes; each condition list's count comes before
        /// its entries, and reading out of order would shift every later value in the stream.
        /// </summary>
        public void Deserialize(Stream stream)
        {
            Weekday = new List<int>(TableBase.ReadIntegerArray(stream));
            FightSceneID = TableBase.ReadInteger(stream);
            Might = TableBase.ReadInteger(stream);
            Description = TableBase.ReadString(stream);
            Reward = ItemData.DeserializeArray(stream);
            int SceneUnlockConditionsCount = TableBase.ReadVariant(stream);
            SceneUnlockConditions = new List<FunctionOpenTable.stUnlockCondition>(SceneUnlockConditionsCount);
            for (int i = 0; i < SceneUnlockConditionsCount; ++i)
            {
                FunctionOpenTable.stUnlockCondition item = new FunctionOpenTable.stUnlockCondition();
                item.Deserialize(stream);
                SceneUnlockConditions.Add(item);
            }
            int SceneQuicklyFightUnlockConditionsCount = TableBase.ReadVariant(stream);
            SceneQuicklyFightUnlockConditions = new List<FunctionOpenTable.stUnlockCondition>(SceneQuicklyFightUnlockConditionsCount);
            for (int i = 0; i < SceneQuicklyFightUnlockConditionsCount; ++i)
            {
                FunctionOpenTable.stUnlockCondition item = new FunctionOpenTable.stUnlockCondition();
                item.Deserialize(stream);
                SceneQuicklyFightUnlockConditions.Add(item);
            }
        }

        /// <summary>
        /// Every key must be present and hold the expected type; a missing key or a failed cast
        /// throws, and Converter then drops the whole scene, not just this level.
        /// </summary>
        public static stSceneLevel Parse(Dictionary<object, object> jsonObj)
        {
            stSceneLevel row = new stSceneLevel();
            row.Weekday = new List<int>(TableBase.ConvertIntArray(jsonObj["Weekday"]));
            row.FightSceneID = (int)jsonObj["FightSceneID"];
            row.Might = (int)jsonObj["Might"];
            row.Description = (string)jsonObj["Description"];
            row.Reward = ItemData.ParseArray(jsonObj["Reward"]);
            List<object> SceneUnlockConditionsList = (List<object>)jsonObj["SceneUnlockConditions"];
            // Capacity follows the source count, but skipped short entries can leave the list
            // shorter than that.
            row.SceneUnlockConditions = new List<FunctionOpenTable.stUnlockCondition>(SceneUnlockConditionsList.Count);
            for (int i = 0; i < SceneUnlockConditionsList.Count; ++i)
            {
                // A condition is [type, [args]]; shorter entries are dropped, as in GoldSceneTable.
                List<object> jsonArray = (List<object>)SceneUnlockConditionsList[i];
                if (jsonArray.Count < 2)
                    continue;
                FunctionOpenTable.stUnlockCondition item = new FunctionOpenTable.stUnlockCondition();
                item.Parse(jsonArray);
                row.SceneUnlockConditions.Add(item);
            }
            List<object> SceneQuicklyFightUnlockConditionsList = (List<object>)jsonObj["SceneQuicklyFightUnlockConditions"];
            row.SceneQuicklyFightUnlockConditions = new List<FunctionOpenTable.stUnlockCondition>(SceneQuicklyFightUnlockConditionsList.Count);
            for (int i = 0; i < SceneQuicklyFightUnlockConditionsList.Count; ++i)
            {
                // A condition is [type, [args]]; shorter entries are dropped, as in GoldSceneTable.
                List<object> jsonArray = (List<object>)SceneQuicklyFightUnlockConditionsList[i];
                if (jsonArray.Count < 2)
                    continue;
                FunctionOpenTable.stUnlockCondition item = new FunctionOpenTable.stUnlockCondition();
                item.Parse(jsonArray);
                row.SceneQuicklyFightUnlockConditions.Add(item);
            }
            return row;
        }
    }

    public List<stSceneLevel> Levels { get; private set; }

    /// <summary>
    /// Each getter indexes Levels directly, so an index outside 0 to Levels.Count minus 1 throws,
    /// and any call after Dispose throws on the null list.
    /// </summary>
    public List<int> GetWeekdayByIndex(int index)
    {
        return Levels[index].Weekday;
    }

    public int GetFightSceneIDByIndex(int index)
    {
        return Levels[index].FightSceneID;
    }

    public int GetMightByIndex(int index)
    {
        return Levels[index].Might;
    }

    public string GetDescriptionByIndex(int index)
    {
        return Levels[index].Description;
    }

    public ItemData[] GetRewardByIndex(int index)
    {
        return Levels[index].Reward;
    }

    public List<FunctionOpenTable.stUnlockCondition> GetSceneUnlockConditionsByIndex(int index)
    {
        return Levels[index].SceneUnlockConditions;
    }

    public List<FunctionOpenTable.stUnlockCondition> GetSceneQuicklyFightUnlockConditionsByIndex(int index)
    {
        return Levels[index].SceneQuicklyFightUnlockConditions;
    }

    public override void Dispose()
    {
        Levels = null;
    }

    /// <summary>
    /// Writes the id, then the columns in the order Deserialize reads them.
    /// </summary>
    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;
        WriteInteger(ref stream, id);
        // Writing a null Levels as count 0 lets Deserialize rebuild it as an empty list. Example:
        // a scene with three levels writes its id, the count 3, then three level records.
        int LevelsCount = Levels == null ? 0 : Levels.Count;
        WriteVariant(ref stream, LevelsCount);
        for (int i = 0; i < LevelsCount; ++i)
            Levels[i].Serialize(ref stream);
    }

    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        int LevelsCount = ReadVariant(stream);
        Levels = new List<stSceneLevel>(LevelsCount);
        for (int i = 0; i < LevelsCount; ++i)
        {
            stSceneLevel item = new stSceneLevel();
            item.Deserialize(stream);
            Levels.Add(item);
        }
    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        // Rows follow the count back to back with no length of their own, so one misread field
        // misaligns every later row; a duplicate id throws from Dictionary.Add.
        int count = ReadVariant(stream);
        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; ++i)
        {
            MagicClashSceneTable table = new MagicClashSceneTable();
            table.Deserialize(stream);
            result.Add(table.id, table);
        }
        return result;
    }

    /// <summary>
    /// Each row of the source is the Levels collection itself. A malformed row is logged and
    /// skipped.
    /// </summary>
    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        // A null input gives null, not an empty dictionary.
        if (jsonData == null)
        {
            return null;
        }
        Dictionary<object, object> table = (Dictionary<object, object>)jsonData;
        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>(table.Count);
        foreach (KeyValuePair<object, object> kv in table)
        {
            // The key cast is outside the try, so a key that is not a boxed int stops the whole
            // conversion rather than skipping one scene.
            int key = (int)kv.Key;
            try
            {
                MagicClashSceneTable row = new MagicClashSceneTable();
                row.id = key;
                List<object> LevelsList = (List<object>)kv.Value;
                row.Levels = new List<stSceneLevel>(LevelsList.Count);
                for (int i = 0; i < LevelsList.Count; ++i)
                    row.Levels.Add(stSceneLevel.Parse((Dictionary<object, object>)LevelsList[i]));
                // Reached only after all levels parsed, so a scene with any failing level is left
                // out entirely instead of being stored partly filled.
                result.Add(key, row);
            }
            catch (Exception e)
            {
                // The log carries the scene id and the stack trace; the loop then goes on with the
                // next scene.
                Log.e("解析 MagicClashSceneTable 表格失败：{0}, {1}", key, e.StackTrace);
            }
        }
        return result;
    }
}
