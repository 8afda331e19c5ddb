/*
 * Holds, per row id, an ordered list of int judgement values. Serialize and Deserialize frame it
 * as id, a ReadVariant count and that many ints. Parser reads a row count and then that many rows.
 * Converter copies the Judgement list out of decoded dictionaries.
 */
using System.Collections.Generic;

public class SceneStarJudgementTable : TableBase {
    public SceneStarJudgementTable() {
    }
    public List<int> Judgement { get; private set; }
    public override void Dispose() {
        if (Judgement != null) {
            Judgement.Clear();
        }
        Judgement = null;
    }
    public override void Serialize(ref System.IO.Stream stream) {
        this.stream = stream;
        this.WriteInteger(id);
        // A null list is written as count 0, and Deserialize returns it as an empty list.
        int count = (Judgement == null) ? 0 : Judgement.Count;
        WriteVariant(ref stream, count);
        for (int i = 0; i < count; i++) {
            this.WriteInteger(Judgement[i]);
        }
    }
    public override void Deserialize(System.IO.Stream stream) {
        this.id = ReadInteger(stream);
        int count = ReadVariant(stream);
        if (Judgement == null) {
            Judgement = new List<int>();
        }
        else {
            Judgement.Clear();
        }
        for (int i = 0; i < count; i++) {
            Judgement.Add(ReadInteger(stream));
        }
    }
    public static Dictionary<int, TableBase> Parser(System.IO.Stream stream) {
        int rowCount = ReadVariant(stream);
        Dictionary<int, TableBase> rows = new Dictionary<int, TableBase>(rowCount);
        for (int i = 0; i < rowCount; i++) {
            SceneStarJudgementTable sceneStarJudgementTable = new SceneStarJudgementTable();
            sceneStarJudgementTable.Deserialize(stream);
            // A repeated id makes Add throw, and nothing here catches it.
            rows.Add(sceneStarJudgementTable.id, sceneStarJudgementTable);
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
            Dictionary<object, object> fields = (Dictionary<object, object>)entry.Value;
            try {
                SceneStarJudgementTable sceneStarJudgementTable = new SceneStarJudgementTable();
                sceneStarJudgementTable.id = rowId;
                sceneStarJudgementTable.Judgement = new List<int>(fields.Count);
                // A missing Judgement key throws, and so does a null value once Count is read on
                // the next line. Either way the catch logs the row and leaves it out.
                List<object> judgementList = (List<object>)fields["Judgement"];
                // Values are copied in source order. A non-int element throws and drops the whole
                // row.
                for (int i = 0; i < judgementList.Count; i++) {
                    sceneStarJudgementTable.Judgement.Add((int)judgementList[i]);
                }
                rows.Add(rowId, sceneStarJudgementTable);
            }
            catch (System.Exception ex) {
                Log.e("解析 SceneStarJudgementTable 表格失败：{0}, {1}", new object[] { rowId, ex.StackTrace });
            }
        }
        return rows;
    }
}
