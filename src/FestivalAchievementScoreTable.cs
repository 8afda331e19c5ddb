/*
 * Each row id holds an array of stItemScore records, each four ints: festival, achievement type,
 * item and score. In the binary form a row is its id, a variant record count, then four ints per
 * record in field order; Serialize and Deserialize must keep that order matched, both at row and
 * at record level. Parser reads a variant row count and collects rows by id. Converter builds rows
 * from a dictionary whose values are lists of column dictionaries, logging and dropping any row
 * that fails.
 */
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Item and score of each festival achievement target ("festival_achievement_score").
/// </summary>
public class FestivalAchievementScoreTable : TableBase
{
    /// <summary>
    /// One target: the festival, the achievement type, the reward item and its score.
    /// </summary>
    public struct stItemScore
    {
        public int FestivalId;
        public int AchievementType;
        public int ItemId;
        public int Score;

        /// <summary>
        /// Writes the four fields in declaration order, the same order Deserialize reads them back.
        /// </summary>
        public void Serialize(ref Stream stream)
        {
            TableBase.WriteInteger(ref stream, FestivalId);
            TableBase.WriteInteger(ref stream, AchievementType);
            TableBase.WriteInteger(ref stream, ItemId);
            TableBase.WriteInteger(ref stream, Score);
        }

        public void Deserialize(Stream stream)
        {
            FestivalId = TableBase.ReadInteger(stream);
            AchievementType = TableBase.ReadInteger(stream);
            ItemId = TableBase.ReadInteger(stream);
            Score = TableBase.ReadInteger(stream);
        }

        /// <summary>
        /// A missing column throws KeyNotFoundException and a non-int value throws
        /// InvalidCastException; neither is caught here, so the caller's catch drops the whole row.
        /// </summary>
        public static stItemScore Parse(Dictionary<object, object> jsonObj)
        {
            stItemScore row = new stItemScore();
            row.FestivalId = (int)jsonObj["FestivalId"];
            row.AchievementType = (int)jsonObj["AchievementType"];
            row.ItemId = (int)jsonObj["ItemId"];
            row.Score = (int)jsonObj["Score"];
            return row;
        }
    }

    /// <summary>
    /// Deserialize and Converter always allocate the array, even at length 0; it is null only after
    /// Dispose.
    /// </summary>
    public stItemScore[] itemScores { get; private set; }

    public override void Dispose()
    {
        // After Dispose, Serialize still works and writes a count of 0 for this row.
        itemScores = null;
    }

    /// <summary>
    /// Writes the id, then the columns in the order Deserialize reads them.
    /// </summary>
    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;
        WriteInteger(ref stream, id);
        // A null array counts as zero, so a disposed row is written as its id plus count 0 and
        // reads back as an empty array, not null.
        int itemScoresCount = itemScores == null ? 0 : itemScores.Length;
        WriteVariant(ref stream, itemScoresCount);
        for (int i = 0; i < itemScoresCount; ++i)
            itemScores[i].Serialize(ref stream);
    }

    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        // The array is sized from the stored count; e.g. a count of 3 means exactly 12 ints must
        // follow for this row.
        int itemScoresCount = ReadVariant(stream);
        itemScores = new stItemScore[itemScoresCount];
        for (int i = 0; i < itemScoresCount; ++i)
        {
            stItemScore item = new stItemScore();
            item.Deserialize(stream);
            // A struct is a value, so the filled copy is stored into the array slot.
            itemScores[i] = item;
        }
    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int count = ReadVariant(stream);
        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; ++i)
        {
            FestivalAchievementScoreTable table = new FestivalAchievementScoreTable();
            table.Deserialize(stream);
            // A repeated id throws ArgumentException and ends the whole parse.
            result.Add(table.id, table);
        }
        return result;
    }

    /// <summary>
    /// Each row of the source is the itemScores collection itself. A malformed row is logged and
    /// skipped.
    /// </summary>
    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (jsonData == null)
        {
            return null;
        }
        Dictionary<object, object> table = (Dictionary<object, object>)jsonData;
        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>(table.Count);
        foreach (KeyValuePair<object, object> kv in table)
        {
            // The key cast sits outside the try, so a non-int key throws out of the whole method.
            int key = (int)kv.Key;
            try
            {
                FestivalAchievementScoreTable row = new FestivalAchievementScoreTable();
                row.id = key;
                // The value must be a List<object> whose items are dictionaries; one bad item
                // drops the entire row, not just that record.
                List<object> itemScoresList = (List<object>)kv.Value;
                row.itemScores = new stItemScore[itemScoresList.Count];
                for (int i = 0; i < itemScoresList.Count; ++i)
                    row.itemScores[i] = stItemScore.Parse((Dictionary<object, object>)itemScoresList[i]);
                result.Add(key, row);
            }
            catch (Exception e)
            {
                // Logs the key and stack trace; that id is then missing from the result.
                Log.e("解析 FestivalAchievementScoreTable 表格失败：{0}, {1}", key, e.StackTrace);
            }
        }
        return result;
    }
}
