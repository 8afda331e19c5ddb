/*
 * Holds one scene's settings: five strings, six ints and a Chest list of ints. Serialize and
 * Deserialize share one fixed field order that ends with a ReadVariant count and that many chest
 * values. Parser reads a row count and then that many rows. Converter fills rows from decoded
 * dictionaries whose keys mostly match the property names. Translate later localizes Name.
 */
using System.Collections.Generic;

public class SceneSettingTable : TableBase {
    public SceneSettingTable() {
    }
    public string Name { get; private set; }
    public string Path { get; private set; }
    public string AssetPath { get; private set; }
    public string BGMusic { get; private set; }
    public string Description { get; private set; }
    public int ConsumeMoney { get; private set; }
    public int LowLevel { get; private set; }
    public int PreposeSceneID { get; private set; }
    public int SceneDiff { get; private set; }
    public int StarNum { get; private set; }
    public int type { get; private set; }
    public List<int> Chest { get; private set; }
    /// <summary>
    /// Empties and drops Chest, while the strings and ints keep their values.
    /// </summary>
    public override void Dispose() {
        if (Chest != null) {
            Chest.Clear();
        }
        Chest = null;
    }
    /// <summary>
    /// On disk the order is id, the five strings, the six ints, then the chest count and values.
    /// Deserialize reads in this same order, so a change to one needs the same change to the other.
    /// </summary>
    public override void Serialize(ref System.IO.Stream stream) {
        this.stream = stream;
        this.WriteInteger(id);
        this.WriteString(Name);
        this.WriteString(Path);
        this.WriteString(AssetPath);
        this.WriteString(BGMusic);
        this.WriteString(Description);
        this.WriteInteger(ConsumeMoney);
        this.WriteInteger(LowLevel);
        this.WriteInteger(PreposeSceneID);
        this.WriteInteger(SceneDiff);
        this.WriteInteger(StarNum);
        this.WriteInteger(type);
        // A null Chest is written as count 0. Deserialize always creates a list, so it comes back
        // empty rather than null.
        int count = (Chest == null) ? 0 : Chest.Count;
        WriteVariant(ref stream, count);
        for (int i = 0; i < count; i++) {
            this.WriteInteger(Chest[i]);
        }
    }
    public override void Deserialize(System.IO.Stream stream) {
        this.id = ReadInteger(stream);
        Name = ReadString(stream);
        Path = ReadString(stream);
        AssetPath = ReadString(stream);
        BGMusic = ReadString(stream);
        Description = ReadString(stream);
        ConsumeMoney = ReadInteger(stream);
        LowLevel = ReadInteger(stream);
        PreposeSceneID = ReadInteger(stream);
        SceneDiff = ReadInteger(stream);
        StarNum = ReadInteger(stream);
        type = ReadInteger(stream);
        int count = ReadVariant(stream);
        if (Chest == null) {
            Chest = new List<int>(count);
        }
        else {
            Chest.Clear();
        }
        for (int i = 0; i < count; i++) {
            Chest.Add(ReadInteger(stream));
        }
    }
    public static Dictionary<int, TableBase> Parser(System.IO.Stream stream) {
        int rowCount = ReadVariant(stream);
        // A repeated id makes Dictionary.Add throw, and Parser does not catch it.
        Dictionary<int, TableBase> rows = new Dictionary<int, TableBase>(rowCount);
        for (int i = 0; i < rowCount; i++) {
            SceneSettingTable sceneSettingTable = new SceneSettingTable();
            sceneSettingTable.Deserialize(stream);
            rows.Add(sceneSettingTable.id, sceneSettingTable);
        }
        return rows;
    }
    public static Dictionary<int, TableBase> Converter(object jsonData) {
        if (jsonData == null) {
            return null;
        }
        Dictionary<object, object> source = (Dictionary<object, object>)jsonData;
        Dictionary<int, TableBase> rows = new Dictionary<int, TableBase>(source.Count);
        foreach (KeyValuePair<object, object> entry in source) {
            // The key and row casts run before the try, so a wrong type there ends the whole
            // conversion. Errors inside the try skip and log only this row.
            int rowId = (int)entry.Key;
            Dictionary<object, object> fields = (Dictionary<object, object>)entry.Value;
            try {
                SceneSettingTable sceneSettingTable = new SceneSettingTable();
                sceneSettingTable.id = rowId;
                sceneSettingTable.Name = (string)fields["Name"];
                sceneSettingTable.Path = (string)fields["Path"];
                sceneSettingTable.AssetPath = (string)fields["AssetPath"];
                sceneSettingTable.BGMusic = (string)fields["BGMusic"];
                sceneSettingTable.Description = (string)fields["Description"];
                sceneSettingTable.ConsumeMoney = (int)fields["ConsumeMoney"];
                sceneSettingTable.LowLevel = (int)fields["LowLevel"];
                sceneSettingTable.PreposeSceneID = (int)fields["PreposeSceneID"];
                sceneSettingTable.SceneDiff = (int)fields["SceneDiff"];
                sceneSettingTable.StarNum = (int)fields["StarNum"];
                // The property type is read from the source key Type, with a capital T.
                sceneSettingTable.type = (int)fields["Type"];
                // A present but null Chest value leaves the property null. A missing Chest key
                // throws, and the row is skipped.
                List<object> chestList = (List<object>)fields["Chest"];
                if (chestList != null) {
                    sceneSettingTable.Chest = new List<int>(chestList.Count);
                    for (int i = 0; i < chestList.Count; i++) {
                        sceneSettingTable.Chest.Add((int)chestList[i]);
                    }
                }
                rows.Add(rowId, sceneSettingTable);
            }
            catch (System.Exception ex) {
                Log.e("解析 SceneSettingTable 表格失败：{0}, {1}", new object[] { rowId, ex.StackTrace });
            }
        }
        return rows;
    }
    public override void Translate() {
        // Only Name goes through MLManager.GetString. Description and the other strings keep their
        // stored text.
        Name = MLManager.GetString(Name);
    }
}
