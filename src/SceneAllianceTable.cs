/*
 * Holds one alliance-scene row and moves it between a binary stream and decoded JSON-like
 * dictionaries. Parser reads a row count and then calls Deserialize once per row. Converter maps
 * source keys onto the properties. Both build a Dictionary keyed by row id. Serialize and
 * Deserialize walk the fields in one fixed order, and that order alone is the binary layout.
 * Translate runs after loading and rewrites DungeonDesc in place.
 */
using System.Collections.Generic;

public class SceneAllianceTable : TableBase {
    public SceneAllianceTable() {
    }
    public int SceneId { get; private set; }
    public int DungeonID { get; private set; }
    public int[][] BaseRewardList { get; private set; }
    public int[][] KillRewardList { get; private set; }
    public int[][] HurtRewardList { get; private set; }
    public int CoolingTime { get; private set; }
    public int[][] TargetBuffList { get; private set; }
    public string[] DungeonDesc { get; private set; }
    public int OpenHonorSceneID { get; private set; }
    public int OpenBuildLevel { get; private set; }
    /// <summary>
    /// Clears every inner slot before dropping each outer array, for the four int[][] lists and
    /// DungeonDesc. A list that is already null is skipped, so a second call changes nothing.
    /// </summary>
    public override void Dispose() {
        if (BaseRewardList != null) {
            for (int i = 0; i < BaseRewardList.Length; i++) {
                BaseRewardList[i] = null;
            }
            BaseRewardList = null;
        }
        if (KillRewardList != null) {
            for (int i = 0; i < KillRewardList.Length; i++) {
                KillRewardList[i] = null;
            }
            KillRewardList = null;
        }
        if (HurtRewardList != null) {
            for (int i = 0; i < HurtRewardList.Length; i++) {
                HurtRewardList[i] = null;
            }
            HurtRewardList = null;
        }
        if (TargetBuffList != null) {
            for (int i = 0; i < TargetBuffList.Length; i++) {
                TargetBuffList[i] = null;
            }
            TargetBuffList = null;
        }
        if (DungeonDesc != null) {
            for (int i = 0; i < DungeonDesc.Length; i++) {
                DungeonDesc[i] = null;
            }
            DungeonDesc = null;
        }
    }
    /// <summary>
    /// Writes id first, then the fields in exactly the order Deserialize reads them. Adding,
    /// removing or reordering a field here without the same change there misaligns every later
    /// value and every later row.
    /// </summary>
    public override void Serialize(ref System.IO.Stream stream) {
        this.stream = stream;
        this.WriteInteger(id);
        this.WriteInteger(SceneId);
        this.WriteInteger(DungeonID);
        this.WriteIntegerArrayArray(BaseRewardList);
        this.WriteIntegerArrayArray(KillRewardList);
        this.WriteIntegerArrayArray(HurtRewardList);
        this.WriteInteger(CoolingTime);
        this.WriteIntegerArrayArray(TargetBuffList);
        this.WriteStringArray(DungeonDesc);
        this.WriteInteger(OpenHonorSceneID);
        this.WriteInteger(OpenBuildLevel);
    }
    public override void Deserialize(System.IO.Stream stream) {
        this.id = ReadInteger(stream);
        SceneId = ReadInteger(stream);
        DungeonID = ReadInteger(stream);
        BaseRewardList = ReadIntegerArrayArray(stream);
        KillRewardList = ReadIntegerArrayArray(stream);
        HurtRewardList = ReadIntegerArrayArray(stream);
        CoolingTime = ReadInteger(stream);
        TargetBuffList = ReadIntegerArrayArray(stream);
        DungeonDesc = ReadStringArray(stream);
        OpenHonorSceneID = ReadInteger(stream);
        OpenBuildLevel = ReadInteger(stream);
    }
    /// <summary>
    /// Reads a ReadVariant row count, then that many rows back to back, and a count of zero yields
    /// an empty dictionary. A repeated id makes Dictionary.Add throw, and nothing here catches it,
    /// so the whole parse ends.
    /// </summary>
    public static Dictionary<int, TableBase> Parser(System.IO.Stream stream) {
        int rowCount = ReadVariant(stream);
        Dictionary<int, TableBase> rows = new Dictionary<int, TableBase>(rowCount);
        for (int i = 0; i < rowCount; i++) {
            SceneAllianceTable sceneAllianceTable = new SceneAllianceTable();
            sceneAllianceTable.Deserialize(stream);
            rows.Add(sceneAllianceTable.id, sceneAllianceTable);
        }
        return rows;
    }
    /// <summary>
    /// Returns null, not an empty dictionary, when given null.
    /// </summary>
    public static Dictionary<int, TableBase> Converter(object jsonData) {
        if (jsonData == null) {
            return null;
        }
        Dictionary<object, object> source = (Dictionary<object, object>)jsonData;
        Dictionary<int, TableBase> rows = new Dictionary<int, TableBase>(source.Count);
        foreach (KeyValuePair<object, object> entry in source) {
            // The key is unboxed outside the try, so a key that is not a boxed int stops the whole
            // conversion instead of one row.
            int rowId = (int)entry.Key;
            Dictionary<object, object> fields = (Dictionary<object, object>)entry.Value;
            // A missing required key or a wrong type inside this block skips only this row. The
            // catch logs the row id and stack trace, and the loop moves on to the next entry.
            try {
                SceneAllianceTable sceneAllianceTable = new SceneAllianceTable();
                sceneAllianceTable.id = rowId;
                sceneAllianceTable.SceneId = (int)fields["SceneID"];
                sceneAllianceTable.DungeonID = (int)fields["DungeonID"];
                sceneAllianceTable.BaseRewardList = ConvertTwoDemensionIntArray(fields["BaseRewardList"]);
                sceneAllianceTable.KillRewardList = ConvertTwoDemensionIntArray(fields["KillRewardList"]);
                sceneAllianceTable.HurtRewardList = ConvertTwoDemensionIntArray(fields["HurtRewardList"]);
                sceneAllianceTable.CoolingTime = (int)fields["CoolingTime"];
                sceneAllianceTable.HurtRewardList = ConvertTwoDemensionIntArray(fields["HurtRewardList"]);
                sceneAllianceTable.TargetBuffList = ConvertTwoDemensionIntArray(fields["TargetBuffList"]);
                sceneAllianceTable.DungeonDesc = ConvertStringArray(fields["DungeonDesc"]);
                // OpenHonorSceneID is filled from the source key NextOpenSceneId, so renaming
                // either side must keep this pairing.
                sceneAllianceTable.OpenHonorSceneID = (int)fields["NextOpenSceneId"];
                // OpenBuildLevel is the only optional field, and a row without it gets 0. Every
                // other key read above throws if absent.
                if (fields.ContainsKey("OpenBuildLevel")) {
                    sceneAllianceTable.OpenBuildLevel = (int)fields["OpenBuildLevel"];
                }
                else {
                    sceneAllianceTable.OpenBuildLevel = 0;
                }
                rows.Add(rowId, sceneAllianceTable);
            }
            catch (System.Exception ex) {
                Log.e("解析 SceneAllianceTable 表格失败：{0}, {1}", new object[] { rowId, ex.StackTrace });
            }
        }
        return rows;
    }
    /// <summary>
    /// Each entry is overwritten with what MLManager.GetString returns for it, so a Serialize after
    /// this writes the returned strings.
    /// </summary>
    public override void Translate() {
        if (DungeonDesc != null) {
            for (int i = 0; i < DungeonDesc.Length; i++) {
                DungeonDesc[i] = MLManager.GetString(DungeonDesc[i]);
            }
        }
    }
}
