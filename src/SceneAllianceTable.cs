using System.Collections.Generic;

/// <summary>
/// One row of the alliance dungeon table, keyed by id, holding the dungeon's reward lists, target
/// buffs and unlock conditions.
/// </summary>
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
    /// Clears each inner row before dropping the outer array, so any other holder of the outer
    /// array sees nulls rather than stale rows.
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
    /// The write order here must match Deserialize field for field, because the binary form has no
    /// field tags. Adding, removing or reordering a field in one method without the other shifts
    /// every later read.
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
    /// <summary>
    /// Reads fields in exactly the order Serialize writes them.
    /// </summary>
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
    /// The stream starts with a variant-encoded row count, followed by that many rows.
    /// Dictionary.Add throws on a duplicate id, which aborts the whole table load.
    /// </summary>
    public static Dictionary<int, TableBase> Parser(System.IO.Stream stream) {
        int num = ReadVariant(stream);
        Dictionary<int, TableBase> dictionary = new Dictionary<int, TableBase>(num);
        for (int i = 0; i < num; i++) {
            SceneAllianceTable sceneAllianceTable = new SceneAllianceTable();
            sceneAllianceTable.Deserialize(stream);
            dictionary.Add(sceneAllianceTable.id, sceneAllianceTable);
        }
        return dictionary;
    }
    /// <summary>
    /// Builds rows from parsed JSON, keyed by the outer key. A row with a missing column or a wrong
    /// type is logged and skipped, and the other rows still load. The key and row casts sit outside
    /// the try, so a bad one there aborts the whole conversion.
    /// </summary>
    public static Dictionary<int, TableBase> Converter(object jsonData) {
        if (jsonData == null) {
            return null;
        }
        Dictionary<object, object> dictionary = (Dictionary<object, object>)jsonData;
        Dictionary<int, TableBase> dictionary2 = new Dictionary<int, TableBase>(dictionary.Count);
        foreach (KeyValuePair<object, object> current in dictionary) {
            int num = (int)current.Key;
            Dictionary<object, object> dictionary3 = (Dictionary<object, object>)current.Value;
            try {
                SceneAllianceTable sceneAllianceTable = new SceneAllianceTable();
                sceneAllianceTable.id = num;
                sceneAllianceTable.SceneId = (int)dictionary3["SceneID"];
                sceneAllianceTable.DungeonID = (int)dictionary3["DungeonID"];
                sceneAllianceTable.BaseRewardList = ConvertTwoDemensionIntArray(dictionary3["BaseRewardList"]);
                sceneAllianceTable.KillRewardList = ConvertTwoDemensionIntArray(dictionary3["KillRewardList"]);
                sceneAllianceTable.HurtRewardList = ConvertTwoDemensionIntArray(dictionary3["HurtRewardList"]);
                sceneAllianceTable.CoolingTime = (int)dictionary3["CoolingTime"];
                sceneAllianceTable.HurtRewardList = ConvertTwoDemensionIntArray(dictionary3["HurtRewardList"]);
                sceneAllianceTable.TargetBuffList = ConvertTwoDemensionIntArray(dictionary3["TargetBuffList"]);
                sceneAllianceTable.DungeonDesc = ConvertStringArray(dictionary3["DungeonDesc"]);
                // The JSON column is named NextOpenSceneId, but its value is stored as
                // OpenHonorSceneID.
                sceneAllianceTable.OpenHonorSceneID = (int)dictionary3["NextOpenSceneId"];
                // OpenBuildLevel is the only optional column here. When it is absent, the row gets
                // 0.
                if (dictionary3.ContainsKey("OpenBuildLevel")) {
                    sceneAllianceTable.OpenBuildLevel = (int)dictionary3["OpenBuildLevel"];
                }
                else {
                    sceneAllianceTable.OpenBuildLevel = 0;
                }
                dictionary2.Add(num, sceneAllianceTable);
            }
            catch (System.Exception ex) {
                Log.e("解析 SceneAllianceTable 表格失败：{0}, {1}", new object[] { num, ex.StackTrace });
            }
        }
        return dictionary2;
    }
    /// <summary>
    /// Replaces each description entry in place with whatever MLManager returns for it.
    /// </summary>
    public override void Translate() {
        if (DungeonDesc != null) {
            for (int i = 0; i < DungeonDesc.Length; i++) {
                DungeonDesc[i] = MLManager.GetString(DungeonDesc[i]);
            }
        }
    }
}
