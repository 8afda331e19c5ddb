/*
 * Holds one row of the alliance honor scene consumption config: an integer id, an array of
 * consumed items and an array of reward items. Rows come either from a binary stream through
 * Parser, which reads a row count and calls Deserialize once per row, or from already-parsed
 * dictionaries through Converter. Serialize writes the same layout that Deserialize reads: the id,
 * then for each list a variant count followed by each item's own payload. The two methods must
 * therefore change together. Both entry points return the rows keyed by id.
 */
using System.Collections.Generic;
using System;
using System.IO;

/// <summary>
/// 工会荣耀之地 消耗配置
/// </summary>
public class AllianceHonorSceneConsumeTable : TableBase
{
    /// <summary>
    /// 消耗物品列表
    /// </summary>
    public ItemData[] CunsumeItemList { get; private set; }

    /// <summary>
    /// 奖励物品列表
    /// </summary>
    public ItemData[] RewardItemList { get; private set; }

    /// <summary>
    /// 内存回收
    /// </summary>
    public override void Dispose()
    {
        // Dispose only drops references. It nulls each slot and then the array, without calling
        // any method on the items.
        if (CunsumeItemList != null)
        {
            for (int i = 0; i < CunsumeItemList.Length; i++) { CunsumeItemList[i] = null; }
            CunsumeItemList = null;
        }

        if (RewardItemList != null)
        {
            for (int i = 0; i < RewardItemList.Length; i++) { RewardItemList[i] = null; }
            RewardItemList = null;
        }
    }

    /// <summary>
    /// 序列化
    /// </summary>
    public override void Serialize(ref Stream stream)
    {
        // The write helpers are called without a stream argument, and WriteVariant is passed
        // this.stream, so the field is set first.
        this.stream = stream;

        WriteInteger(id);
        // A null list is written as a count of 0, so it reads back as an empty array rather than
        // null. For two consumed items, the stream gets the variant 2 followed by both item
        // payloads.
        int itemCount = CunsumeItemList == null ? 0 : CunsumeItemList.Length;
        WriteVariant(ref this.stream, itemCount);
        int i = 0;
        for (; i < itemCount; ++i) { CunsumeItemList[i].Serialize(ref stream); }
        itemCount = RewardItemList == null ? 0 : RewardItemList.Length;
        WriteVariant(ref this.stream, itemCount);
        for (i = 0; i < itemCount; i++) { RewardItemList[i].Serialize(ref stream); }
    }

    /// <summary>
    /// 解析
    /// </summary>
    public override void Deserialize(Stream stream)
    {
        // Fields are read in exactly the order Serialize writes them; any mismatch shifts every
        // later read.
        id = ReadInteger(stream);
        // CunsumeItemList
        int itemCount = ReadVariant(stream);
        // On a fresh row the array is sized from the count just read. A count of 0 gives an empty
        // array and skips the loop.
        if (CunsumeItemList == null) { CunsumeItemList = new ItemData[itemCount]; }
        for (int i = 0; i < itemCount; ++i)
        {
            ItemData item = new ItemData(); item.Deserialize(stream);
            CunsumeItemList[i] = item;
        }
        itemCount = ReadVariant(stream);
        if (RewardItemList == null) { RewardItemList = new ItemData[itemCount]; }
        for (int i = 0; i < itemCount; i++)
        {
            ItemData item = new ItemData(); item.Deserialize(stream);
            RewardItemList[i] = item;
        }
    }

    /// <summary>
    /// 通用解析器
    /// </summary>
    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        // The stream starts with a variant row count, and each row then reads its own fields.
        // Dictionary.Add throws on a repeated id, which ends the parse with that exception.
        int rows = ReadVariant(stream);
        Dictionary<int, TableBase> container = new Dictionary<int, TableBase>(rows);
        for (int i = 0; i < rows; i++)
        {
            AllianceHonorSceneConsumeTable row = new AllianceHonorSceneConsumeTable();
            row.Deserialize(stream);
            container.Add(row.id, row);
        }
        return container;
    }

    /// <summary>
    /// 通用json格式转换器
    /// </summary>
    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        // Expects a dictionary that maps each entry id to a field dictionary holding
        // CunsumeItemList and RewardItemList lists.
        if (jsonData == null) { return null; }
        Dictionary<object, object> data = jsonData as Dictionary<object, object>;
        Dictionary<int, TableBase> container = new Dictionary<int, TableBase>(data.Count);

        foreach (KeyValuePair<object, object> kvp in data)
        {
            // The id cast sits outside the try, so a key that is not a boxed int propagates to the
            // caller instead of being logged.
            int entryID = (int)kvp.Key;
            Dictionary<object, object> fields = kvp.Value as Dictionary<object, object>;
            // A missing key, a wrong type or a failing item parse skips only this entry: it is
            // logged with its id and left out of the result.
            try
            {
                AllianceHonorSceneConsumeTable row = new AllianceHonorSceneConsumeTable();
                row.id = entryID;

                List<object> CunsumeItemListList = fields["CunsumeItemList"] as List<object>;
                if (row.CunsumeItemList == null) { row.CunsumeItemList = new ItemData[CunsumeItemListList.Count]; }
                for (int i = 0; i < CunsumeItemListList.Count; i++)
                {
                    ItemData value = new ItemData();
                    value.Parse(CunsumeItemListList[i]);
                    row.CunsumeItemList[i] = value;
                }

                List<object> RewardItemListList = fields["RewardItemList"] as List<object>;
                if (row.RewardItemList == null) { row.RewardItemList = new ItemData[RewardItemListList.Count]; }
                for (int i = 0; i < RewardItemListList.Count; i++)
                {
                    ItemData value = new ItemData();
                    value.Parse(RewardItemListList[i]);
                    row.RewardItemList[i] = value;
                }
                container.Add(entryID, row);
            }
            catch (Exception e)
            {
                Log.e("解析 AllianceHonorSceneConsumeTable 表格失败：{0}, {1}", entryID, e.StackTrace);
            }
        }
        return container;
    }
}
