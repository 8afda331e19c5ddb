using System.Collections.Generic;

/// <summary>
/// Star rating thresholds for one id, stored as an ordered integer list.
/// </summary>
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
    /// <summary>
    /// Writes the id, then a variant-encoded count, then each value in list order. A null list is
    /// written as count 0.
    /// </summary>
    public override void Serialize(ref System.IO.Stream stream) {
        this.stream = stream;
        this.WriteInteger(id);
        int num = (Judgement == null) ? 0 : Judgement.Count;
        WriteVariant(ref stream, num);
        for (int i = 0; i < num; i++) {
            this.WriteInteger(Judgement[i]);
        }
    }
    /// <summary>
    /// Reading always produces a list, which is empty when the count is 0.
    /// </summary>
    public override void Deserialize(System.IO.Stream stream) {
        this.id = ReadInteger(stream);
        int num = ReadVariant(stream);
        if (Judgement == null) {
            Judgement = new List<int>();
        }
        else {
            Judgement.Clear();
        }
        for (int i = 0; i < num; i++) {
            Judgement.Add(ReadInteger(stream));
        }
    }
    public static Dictionary<int, TableBase> Parser(System.IO.Stream stream) {
        int num = ReadVariant(stream);
        Dictionary<int, TableBase> dictionary = new Dictionary<int, TableBase>(num);
        for (int i = 0; i < num; i++) {
            SceneStarJudgementTable sceneStarJudgementTable = new SceneStarJudgementTable();
            sceneStarJudgementTable.Deserialize(stream);
            dictionary.Add(sceneStarJudgementTable.id, sceneStarJudgementTable);
        }
        return dictionary;
    }
    /// <summary>
    /// Judgement is a required column. A missing column or a non-integer entry drops that row after
    /// logging.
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
                SceneStarJudgementTable sceneStarJudgementTable = new SceneStarJudgementTable();
                sceneStarJudgementTable.id = num;
                sceneStarJudgementTable.Judgement = new List<int>(dictionary3.Count);
                List<object> list = (List<object>)dictionary3["Judgement"];
                for (int i = 0; i < list.Count; i++) {
                    sceneStarJudgementTable.Judgement.Add((int)list[i]);
                }
                dictionary2.Add(num, sceneStarJudgementTable);
            }
            catch (System.Exception ex) {
                Log.e("解析 SceneStarJudgementTable 表格失败：{0}, {1}", new object[] { num, ex.StackTrace });
            }
        }
        return dictionary2;
    }
}
