/*
 * Describes a scene's monsters as a list of entries, each with a wave, a team, a captain and a
 * list of monster ids. The stSceneMonsterItem struct reads and writes itself through TableBase's
 * static helpers. SceneMonsterTable frames a row as an id, a ReadVariant count and that many
 * entries in list order. Parser builds rows from a binary stream, and Converter builds them from
 * decoded data whose row values are lists of field maps.
 */
using System.Collections.Generic;

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 1)]
public struct stSceneMonsterItem  {
    public int Wave { get; private set; }
    public int Team { get; private set; }
    public int MonstersCaptain { get; private set; }
    public List<int> Monsters { get; private set; }
    /// <summary>
    /// Returns the id at idx, or -1 when idx is negative, past the end, or the list is null.
    /// Example: with Monsters [101, 102], idx 1 gives 102 and idx 2 gives -1.
    /// </summary>
    public int GetSingleMonsterId(int idx) {
        if (idx < 0 || this.Monsters == null || idx >= this.Monsters.Count) {
            return -1;
        }
        return this.Monsters[idx];
    }
    public void Dispose() {
        if (this.Monsters != null) {
            this.Monsters.Clear();
            this.Monsters = null;
        }
    }
    public void Serialize(ref System.IO.Stream stream) {
        TableBase.WriteInteger(ref stream, Wave);
        TableBase.WriteInteger(ref stream, Team);
        TableBase.WriteInteger(ref stream, MonstersCaptain);
        // A null list is written as count 0. Deserialize always creates a list, so null comes back
        // as empty.
        int count = (Monsters == null) ? 0 : Monsters.Count;
        TableBase.WriteVariant(ref stream, count);
        for (int i = 0; i < count; i++) {
            TableBase.WriteInteger(ref stream, Monsters[i]);
        }
    }
    public void Deserialize(System.IO.Stream stream) {
        Wave = TableBase.ReadInteger(stream);
        Team = TableBase.ReadInteger(stream);
        MonstersCaptain = TableBase.ReadInteger(stream);
        int count = TableBase.ReadVariant(stream);
        // Reuses an existing list after clearing it, or allocates one with the count as capacity.
        if (Monsters == null) {
            Monsters = new List<int>(count);
        }
        else {
            Monsters.Clear();
        }
        for (int i = 0; i < count; i++) {
            Monsters.Add(TableBase.ReadInteger(stream));
        }
    }
    /// <summary>
    /// Wave, Team, MonstersCaptain and the Monsters key are required and throw if absent. A null
    /// Monsters value leaves the list as it was, which is null for a fresh default struct.
    /// </summary>
    public void Parse(Dictionary<object, object> jsonObj) {
        Wave = (int)jsonObj["Wave"];
        Team = (int)jsonObj["Team"];
        MonstersCaptain = (int)jsonObj["MonstersCaptain"];
        List<object> monsterIds = (List<object>)jsonObj["Monsters"];
        if (monsterIds != null) {
            if (Monsters == null) {
                Monsters = new List<int>(monsterIds.Count);
            }
            else {
                Monsters.Clear();
            }
            for (int i = 0; i < monsterIds.Count; i++) {
                Monsters.Add((int)monsterIds[i]);
            }
        }
    }
}

public class SceneMonsterTable : TableBase {
    public SceneMonsterTable() {
    }
    public List<stSceneMonsterItem> Items { get; private set; }
    
    public override void Dispose() {
        if (Items != null) {
            for (int i = 0; i < Items.Count; i++) {
                Items[i].Dispose();
            }
            Items.Clear();
            Items = null;
        }
    }
    public override void Serialize(ref System.IO.Stream stream) {
        this.stream = stream;
        this.WriteInteger(id);
        // Entries carry no key of their own, so list order is the only thing preserved about their
        // position.
        int count = (Items == null) ? 0 : Items.Count;
        TableBase.WriteVariant(ref stream, count);
        for (int i = 0; i < count; i++) {
            Items[i].Serialize(ref stream);
        }
    }
    public override void Deserialize(System.IO.Stream stream) {
        this.id = ReadInteger(stream);
        int count = ReadVariant(stream);
        if (Items == null) {
            Items = new List<stSceneMonsterItem>(count);
        }
        else {
            Items.Clear();
        }
        for (int i = 0; i < count; i++) {
            // The entry is filled as a local before Add, which stores a copy of the struct.
            stSceneMonsterItem item = default(stSceneMonsterItem);
            item.Deserialize(stream);
            Items.Add(item);
        }
    }
    public static Dictionary<int, TableBase> Parser(System.IO.Stream stream) {
        int rowCount = ReadVariant(stream);
        Dictionary<int, TableBase> rows = new Dictionary<int, TableBase>(rowCount);
        for (int i = 0; i < rowCount; i++) {
            SceneMonsterTable sceneMonsterTable = new SceneMonsterTable();
            sceneMonsterTable.Deserialize(stream);
            rows.Add(sceneMonsterTable.id, sceneMonsterTable);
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
            int rowId = (int)entry.Key;
            // Each row value here is a list rather than a field map. This cast and the key cast
            // both run before the try, so a wrong shape aborts the whole conversion.
            List<object> monsterRows = (List<object>)entry.Value;
            try {
                SceneMonsterTable sceneMonsterTable = new SceneMonsterTable();
                sceneMonsterTable.id = rowId;
                sceneMonsterTable.Items = new List<stSceneMonsterItem>(monsterRows.Count);
                // Source order is kept. An entry that fails to parse drops the whole row after
                // logging.
                for (int i = 0; i < monsterRows.Count; i++) {
                    stSceneMonsterItem item = default(stSceneMonsterItem);
                    item.Parse((Dictionary<object, object>)monsterRows[i]);
                    sceneMonsterTable.Items.Add(item);
                }
                rows.Add(rowId, sceneMonsterTable);
            }
            catch (System.Exception ex) {
                Log.e("解析 SceneMonsterTable 表格失败：{0}, {1}", new object[] { rowId, ex.StackTrace });
            }
        }
        return rows;
    }
}
