using System.Collections.Generic;

/// <summary>
/// Settings for one scene: display text, asset locations, entry cost and level, prerequisite scene,
/// and chest list.
/// </summary>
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
    public override void Dispose() {
        if (Chest != null) {
            Chest.Clear();
        }
        Chest = null;
    }
    /// <summary>
    /// The five strings come first, then six integers, then the Chest count and values. Deserialize
    /// reads them in the same order.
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
        // A null Chest is written as count 0, so after a round trip it comes back as an empty list
        // rather than null.
        int num = (Chest == null) ? 0 : Chest.Count;
        WriteVariant(ref stream, num);
        for (int i = 0; i < num; i++) {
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
        int num = ReadVariant(stream);
        if (Chest == null) {
            Chest = new List<int>(num);
        }
        else {
            Chest.Clear();
        }
        for (int i = 0; i < num; i++) {
            Chest.Add(ReadInteger(stream));
        }
    }
    public static Dictionary<int, TableBase> Parser(System.IO.Stream stream) {
        int num = ReadVariant(stream);
        Dictionary<int, TableBase> dictionary = new Dictionary<int, TableBase>(num);
        for (int i = 0; i < num; i++) {
            SceneSettingTable sceneSettingTable = new SceneSettingTable();
            sceneSettingTable.Deserialize(stream);
            dictionary.Add(sceneSettingTable.id, sceneSettingTable);
        }
        return dictionary;
    }
    /// <summary>
    /// Every listed column is required. When the Chest value is null, Chest stays null for that
    /// row.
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
                SceneSettingTable sceneSettingTable = new SceneSettingTable();
                sceneSettingTable.id = num;
                sceneSettingTable.Name = (string)dictionary3["Name"];
                sceneSettingTable.Path = (string)dictionary3["Path"];
                sceneSettingTable.AssetPath = (string)dictionary3["AssetPath"];
                sceneSettingTable.BGMusic = (string)dictionary3["BGMusic"];
                sceneSettingTable.Description = (string)dictionary3["Description"];
                sceneSettingTable.ConsumeMoney = (int)dictionary3["ConsumeMoney"];
                sceneSettingTable.LowLevel = (int)dictionary3["LowLevel"];
                sceneSettingTable.PreposeSceneID = (int)dictionary3["PreposeSceneID"];
                sceneSettingTable.SceneDiff = (int)dictionary3["SceneDiff"];
                sceneSettingTable.StarNum = (int)dictionary3["StarNum"];
                // The JSON column is Type, and the property is the lowercase type.
                sceneSettingTable.type = (int)dictionary3["Type"];
                List<object> list = (List<object>)dictionary3["Chest"];
                if (list != null) {
                    sceneSettingTable.Chest = new List<int>(list.Count);
                    for (int i = 0; i < list.Count; i++) {
                        sceneSettingTable.Chest.Add((int)list[i]);
                    }
                }
                dictionary2.Add(num, sceneSettingTable);
            }
            catch (System.Exception ex) {
                Log.e("解析 SceneSettingTable 表格失败：{0}, {1}", new object[] { num, ex.StackTrace });
            }
        }
        return dictionary2;
    }
    /// <summary>
    /// Only Name is passed through MLManager. Description and the other strings are kept as loaded.
    /// </summary>
    public override void Translate() {
        Name = MLManager.GetString(Name);
    }
}
