/*
 * Holds one reward-schedule row for a scene, a dungeon and a day, with six numbered reward slots,
 * each a count plus an int[][] list. Rows come either from a binary stream through Parser, which
 * calls Deserialize once per row, or from decoded dictionaries through Converter, which maps
 * source keys onto the properties. Serialize writes the same fields in the same order that
 * Deserialize reads them, so the two must change together.
 */
using System.Collections.Generic;

public class SceneAllianceTreasureTable : TableBase {
    public SceneAllianceTreasureTable() {
    }
    public int SceneID { get; private set; }
    public int DungeonID { get; private set; }
    public int Day { get; private set; }
    public int RewardNum1 { get; private set; }
    public int RewardNum2 { get; private set; }
    public int RewardNum3 { get; private set; }
    public int RewardNum4 { get; private set; }
    public int RewardNum5 { get; private set; }
    public int RewardNum6 { get; private set; }
    public int[][] Reward1 { get; private set; }
    public int[][] Reward2 { get; private set; }
    public int[][] Reward3 { get; private set; }
    public int[][] Reward4 { get; private set; }
    public int[][] Reward5 { get; private set; }
    public int[][] Reward6 { get; private set; }
    /// <summary>
    /// Drops the six reward lists, clearing every inner array first, and skips any list that is
    /// already null. The scalar properties keep their values.
    /// </summary>
    public override void Dispose() {
        if (Reward1 != null) {
            for (int i = 0; i < Reward1.Length; i++) {
                Reward1[i] = null;
            }
            Reward1 = null;
        }
        if (Reward2 != null) {
            for (int i = 0; i < Reward2.Length; i++) {
                Reward2[i] = null;
            }
            Reward2 = null;
        }
        if (Reward3 != null) {
            for (int i = 0; i < Reward3.Length; i++) {
                Reward3[i] = null;
            }
            Reward3 = null;
        }
        if (Reward4 != null) {
            for (int i = 0; i < Reward4.Length; i++) {
                Reward4[i] = null;
            }
            Reward4 = null;
        }
        if (Reward5 != null) {
            for (int i = 0; i < Reward5.Length; i++) {
                Reward5[i] = null;
            }
            Reward5 = null;
        }
        if (Reward6 != null) {
            for (int i = 0; i < Reward6.Length; i++) {
                Reward6[i] = null;
            }
            Reward6 = null;
        }
    }
    /// <summary>
    /// Writes id, the three identifying ints, all six counts, then all six lists. Counts and lists
    /// are grouped rather than interleaved per slot, and Deserialize depends on that grouping.
    /// </summary>
    public override void Serialize(ref System.IO.Stream stream) {
        this.stream = stream;
        this.WriteInteger(id);
        this.WriteInteger(SceneID);
        this.WriteInteger(DungeonID);
        this.WriteInteger(Day);
        this.WriteInteger(RewardNum1);
        this.WriteInteger(RewardNum2);
        this.WriteInteger(RewardNum3);
        this.WriteInteger(RewardNum4);
        this.WriteInteger(RewardNum5);
        this.WriteInteger(RewardNum6);
        this.WriteIntegerArrayArray(Reward1);
        this.WriteIntegerArrayArray(Reward2);
        this.WriteIntegerArrayArray(Reward3);
        this.WriteIntegerArrayArray(Reward4);
        this.WriteIntegerArrayArray(Reward5);
        this.WriteIntegerArrayArray(Reward6);
    }
    /// <summary>
    /// Consumes exactly one row in the layout Serialize writes, so the next call starts at the next
    /// row.
    /// </summary>
    public override void Deserialize(System.IO.Stream stream) {
        this.id = ReadInteger(stream);
        SceneID = ReadInteger(stream);
        DungeonID = ReadInteger(stream);
        Day = ReadInteger(stream);
        RewardNum1 = ReadInteger(stream);
        RewardNum2 = ReadInteger(stream);
        RewardNum3 = ReadInteger(stream);
        RewardNum4 = ReadInteger(stream);
        RewardNum5 = ReadInteger(stream);
        RewardNum6 = ReadInteger(stream);
        Reward1 = ReadIntegerArrayArray(stream);
        Reward2 = ReadIntegerArrayArray(stream);
        Reward3 = ReadIntegerArrayArray(stream);
        Reward4 = ReadIntegerArrayArray(stream);
        Reward5 = ReadIntegerArrayArray(stream);
        Reward6 = ReadIntegerArrayArray(stream);
    }
    /// <summary>
    /// Reads a ReadVariant row count, then that many rows. A repeated id makes Dictionary.Add
    /// throw, which ends the whole parse because nothing here catches it.
    /// </summary>
    public static Dictionary<int, TableBase> Parser(System.IO.Stream stream) {
        int rowCount = ReadVariant(stream);
        Dictionary<int, TableBase> rows = new Dictionary<int, TableBase>(rowCount);
        for (int i = 0; i < rowCount; i++) {
            SceneAllianceTreasureTable sceneAllianceTreasureTable = new SceneAllianceTreasureTable();
            sceneAllianceTreasureTable.Deserialize(stream);
            rows.Add(sceneAllianceTreasureTable.id, sceneAllianceTreasureTable);
        }
        return rows;
    }
    /// <summary>
    /// Returns null for null input. Otherwise it returns one row for each source entry that
    /// converts without error.
    /// </summary>
    public static Dictionary<int, TableBase> Converter(object jsonData) {
        if (jsonData == null) {
            return null;
        }
        Dictionary<object, object> source = (Dictionary<object, object>)jsonData;
        Dictionary<int, TableBase> rows = new Dictionary<int, TableBase>(source.Count);
        foreach (KeyValuePair<object, object> entry in source) {
            // The key is unboxed before the try, so a key that is not an int aborts the whole
            // conversion rather than skipping one row.
            int rowId = (int)entry.Key;
            Dictionary<object, object> fields = (Dictionary<object, object>)entry.Value;
            // Every key read in this block is required. A missing one throws, and the catch logs
            // the row id and stack trace and continues, leaving this row out of the result.
            try {
                SceneAllianceTreasureTable sceneAllianceTreasureTable = new SceneAllianceTreasureTable();
                sceneAllianceTreasureTable.id = rowId;
                sceneAllianceTreasureTable.SceneID = (int)fields["SceneID"];
                sceneAllianceTreasureTable.DungeonID = (int)fields["DungeonID"];
                sceneAllianceTreasureTable.Day = (int)fields["Day"];
                // Source keys put the slot number before Num, as in Reward1Num, while the
                // properties put it after, as in RewardNum1. Each of these six lines pairs slot n
                // with slot n.
                sceneAllianceTreasureTable.RewardNum1 = (int)fields["Reward1Num"];
                sceneAllianceTreasureTable.RewardNum2 = (int)fields["Reward2Num"];
                sceneAllianceTreasureTable.RewardNum3 = (int)fields["Reward3Num"];
                sceneAllianceTreasureTable.RewardNum4 = (int)fields["Reward4Num"];
                sceneAllianceTreasureTable.RewardNum5 = (int)fields["Reward5Num"];
                sceneAllianceTreasureTable.RewardNum6 = (int)fields["Reward6Num"];
                // Each reward list comes from the source key with the same name as its property.
                sceneAllianceTreasureTable.Reward1 = ConvertTwoDemensionIntArray(fields["Reward1"]);
                sceneAllianceTreasureTable.Reward2 = ConvertTwoDemensionIntArray(fields["Reward2"]);
                sceneAllianceTreasureTable.Reward3 = ConvertTwoDemensionIntArray(fields["Reward3"]);
                sceneAllianceTreasureTable.Reward4 = ConvertTwoDemensionIntArray(fields["Reward4"]);
                sceneAllianceTreasureTable.Reward5 = ConvertTwoDemensionIntArray(fields["Reward5"]);
                sceneAllianceTreasureTable.Reward6 = ConvertTwoDemensionIntArray(fields["Reward6"]);
                rows.Add(rowId, sceneAllianceTreasureTable);
            }
            catch (System.Exception ex) {
                Log.e("解析 SceneAllianceTreasureTable 表格失败：{0}, {1}", new object[] { rowId, ex.StackTrace });
            }
        }
        return rows;
    }
}
