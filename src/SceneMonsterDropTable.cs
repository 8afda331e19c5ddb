/*
 * Holds, per row id, a map from an int key to drop entries that each carry six ints. Parser loads
 * rows from a binary stream, and each row's Deserialize reads an id, a ReadVariant count and that
 * many key/entry pairs. Converter loads rows from decoded dictionaries, and each entry's Parse
 * fills the six values. The nested struct reads and writes itself through TableBase's static
 * helpers, in one field order shared by both directions.
 */
using System.Collections.Generic;

public class SceneMonsterDropTable : TableBase {
    public SceneMonsterDropTable() {
    }
    public Dictionary<int, SceneMonsterDropTable.stSceneMonsterDropItem> Items { get; private set; }

    [NoToLua]
    public override void Dispose() {
        if (Items != null) {
            Items.Clear();
        }
        Items = null;
    }

    [NoToLua]
    public override void Serialize(ref System.IO.Stream stream) {
        this.stream = stream;
        this.WriteInteger(id);
        int count = (Items == null) ? 0 : Items.Count;
        WriteVariant(ref stream, count);
        if (Items != null)
        foreach (KeyValuePair<int, SceneMonsterDropTable.stSceneMonsterDropItem> entry in Items) {
            this.WriteInteger(entry.Key);
            entry.Value.Serialize(ref stream);
        }
    }

    [NoToLua]
    public override void Deserialize(System.IO.Stream stream) {
        // Reuses an existing map after clearing it, or allocates one sized to the count just read.
        // Example: id 7, count 2, then keys 1 and 3 each followed by six ints yields Items with
        // keys 1 and 3.
        this.id = ReadInteger(stream);
        int count = ReadVariant(stream);
        if (Items == null) {
            Items = new Dictionary<int, SceneMonsterDropTable.stSceneMonsterDropItem>(count);
        }
        else {
            Items.Clear();
        }
        for (int i = 0; i < count; i++) {
            int key = ReadInteger(stream);
            // The entry is a struct filled while still a local. Add stores a copy, so changes made
            // after Add would not reach the map.
            SceneMonsterDropTable.stSceneMonsterDropItem value = default(SceneMonsterDropTable.stSceneMonsterDropItem);
            value.Deserialize(stream);
            // A key repeated within one row makes Add throw.
            Items.Add(key, value);
        }
    }

    [NoToLua]
    public static Dictionary<int, TableBase> Parser(System.IO.Stream stream) {
        // A repeated row id makes Add throw, and the exception leaves Parser uncaught.
        int rowCount = ReadVariant(stream);
        Dictionary<int, TableBase> rows = new Dictionary<int, TableBase>(rowCount);
        for (int i = 0; i < rowCount; i++) {
            SceneMonsterDropTable sceneMonsterDropTable = new SceneMonsterDropTable();
            sceneMonsterDropTable.Deserialize(stream);
            rows.Add(sceneMonsterDropTable.id, sceneMonsterDropTable);
        }
        return rows;
    }

    [NoToLua]
    public static Dictionary<int, TableBase> Converter(object jsonData) {
        if (jsonData == null) {
            return null;
        }
        Dictionary<object, object> source = (Dictionary<object, object>)jsonData;
        Dictionary<int, TableBase> rows = new Dictionary<int, TableBase>(source.Count);
        foreach (KeyValuePair<object, object> entry in source) {
            // Both this cast and the value cast run before the try, so a wrong type there ends the
            // whole conversion. A failure inside the try, including a bad inner key or entry,
            // drops only this row.
            int rowId = (int)entry.Key;
            Dictionary<object, object> drops = (Dictionary<object, object>)entry.Value;
            try {
                SceneMonsterDropTable sceneMonsterDropTable = new SceneMonsterDropTable();
                sceneMonsterDropTable.id = rowId;
                sceneMonsterDropTable.Items = new Dictionary<int, SceneMonsterDropTable.stSceneMonsterDropItem>(drops.Count);
                foreach (KeyValuePair<object, object> dropEntry in drops) {
                    int key = (int)dropEntry.Key;
                    Dictionary<object, object> jsonObj = (Dictionary<object, object>)dropEntry.Value;
                    SceneMonsterDropTable.stSceneMonsterDropItem value = default(SceneMonsterDropTable.stSceneMonsterDropItem);
                    value.Parse(jsonObj);
                    sceneMonsterDropTable.Items.Add(key, value);
                }
                rows.Add(rowId, sceneMonsterDropTable);
            }
            catch (System.Exception ex) {
                Log.e("解析 AdventureSceneSpecialTable 表格失败：{0}, {1}", new object[] { rowId, ex.StackTrace });
            }
        }
        return rows;
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 1)]
    public struct stSceneMonsterDropItem {
        public int AddRate { get; private set; }
        public int ItemID { get; private set; }
        public int ItemNum { get; private set; }
        public int ItemType { get; private set; }
        public int MaxRate { get; private set; }
        public int Rate { get; private set; }

        [NoToLua]
        public void Serialize(ref System.IO.Stream stream) {
            TableBase.WriteInteger(ref stream, this.AddRate);
            TableBase.WriteInteger(ref stream, this.ItemID);
            TableBase.WriteInteger(ref stream, this.ItemNum);
            TableBase.WriteInteger(ref stream, this.ItemType);
            TableBase.WriteInteger(ref stream, this.MaxRate);
            TableBase.WriteInteger(ref stream, this.Rate);
        }

        [NoToLua]
        public void Deserialize(System.IO.Stream stream) {
            this.AddRate = TableBase.ReadInteger(stream);
            this.ItemID = TableBase.ReadInteger(stream);
            this.ItemNum = TableBase.ReadInteger(stream);
            this.ItemType = TableBase.ReadInteger(stream);
            this.MaxRate = TableBase.ReadInteger(stream);
            this.Rate = TableBase.ReadInteger(stream);
        }

        [NoToLua]
        public void Parse(Dictionary<object, object> jsonObj) {
            this.AddRate = ((!jsonObj.ContainsKey("AddRate")) ? 0 : ((int)jsonObj["AddRate"]));
            this.ItemID = ((!jsonObj.ContainsKey("ItemID")) ? 0 : ((int)jsonObj["ItemID"]));
            this.ItemNum = ((!jsonObj.ContainsKey("ItemNum")) ? 0 : ((int)jsonObj["ItemNum"]));
            this.ItemType = ((!jsonObj.ContainsKey("ItemType")) ? 0 : ((int)jsonObj["ItemType"]));
            this.MaxRate = ((!jsonObj.ContainsKey("MaxRate")) ? 0 : ((int)jsonObj["MaxRate"]));
            this.Rate = ((!jsonObj.ContainsKey("Rate")) ? 0 : ((int)jsonObj["Rate"]));
        }
    }
}
