/*
 * Holds one table row, keyed by id, that pairs an integer Score with an ItemData reward array. The
 * stream form is id, score, then the reward array, and Deserialize reads them in the same order.
 * Converter builds rows from the score and rewards keys of a parsed dictionary.
 */
using System.Collections.Generic;
using System.IO;

public class AllianceHonorPublicTaskScoreBoxTable : TableBase
{
    public AllianceHonorPublicTaskScoreBoxTable(){}
    
    public int Score { get; private set; }
    public ItemData[] Rewards { get; private set; }

    /// <summary>
    /// Disposes each reward before dropping the array. Calling it again does nothing because
    /// Rewards is then null.
    /// </summary>
    public override void Dispose()
    {
        if (null != Rewards)
        {
            for (int i = 0, max = Rewards.Length; i < max; ++i)
            {
                Rewards[i].Dispose();
            }
            Rewards = null;
        }
    }

    public override void Serialize(ref Stream stream)
    {
        this.stream  = stream;
        this.WriteInteger(id);
        this.WriteInteger(Score);
        ItemData.SerializeArray(ref stream, Rewards);
    }

    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        Score = ReadInteger(stream);
        Rewards = ItemData.DeserializeArray(stream);
    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int length = ReadVariant(stream);
        var dictionary = new Dictionary<int, TableBase>(length);
        for (int i = 0; i < length; ++i)
        {
            AllianceHonorPublicTaskScoreBoxTable item = new AllianceHonorPublicTaskScoreBoxTable();
            item.Deserialize(stream);
            // The row is added without a cast. The implicit upcast to TableBase does the same as
            // the explicit cast in the other tables.
            dictionary.Add(item.id, item);
        }
        return dictionary;
    }

    public static Dictionary<int, TableBase>    Converter(object jsonData)
    {
        if (null == jsonData)
        {
            return null;
        }
        var srcDictionary = (Dictionary<object, object>) jsonData;//转化为字典类
        Dictionary<int, TableBase> dataDictionary = new Dictionary<int, TableBase>(srcDictionary.Count);
        foreach (var pair in srcDictionary)
        {
            // The key cast sits outside the try, so a non-int key is not caught here.
            int id = (int)pair.Key;
            var item = (Dictionary<object, object>)pair.Value;
            try
            {
                AllianceHonorPublicTaskScoreBoxTable table = new AllianceHonorPublicTaskScoreBoxTable();
                table.id = id;
                // A missing score or rewards key, or a non-int score, throws, and the row is
                // logged and left out.
                table.Score = (int) item["score"];
                var    key_14 = (List<object>)item["rewards"];
                table.Rewards = new ItemData[key_14.Count];
                for (int i = 0, max = key_14.Count; i < max; ++i)
                {
                    ItemData itemData = new ItemData();
                    itemData.Parse(key_14[i]);
                    table.Rewards[i] = itemData;
                }
                dataDictionary.Add(id, table);
            }
            catch (System.Exception exception)
            {
                Log.e("解析 AllianceHonorPublicTaskScoreBoxTable 表格失败：{0}, {1}", id, exception.StackTrace);
            }
        }
        return dataDictionary;
    }
}
