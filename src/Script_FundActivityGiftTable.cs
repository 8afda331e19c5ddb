/*
 * Holds, per id, a list of gift entries, each with a sub-id, a condition value and an array of
 * ItemData. Converter builds these from JSON, where each id maps to a list of dictionaries rather
 * than a dictionary. Parser reads tables from a binary stream through Deserialize. Serialize
 * writes the two integers of each entry inline and hands the gift array to
 * ItemData.SerializeArray, and Deserialize reads them back with ItemData.DeserializeArray in the
 * same order.
 */
using System.Collections.Generic;
using System.IO;

// 理财活动礼包
public struct stFundActivityGiftParam
{
    public int ActivitySubId { get; set; }

    public int ActivityCondition { get; set; }

    /// <summary>
    /// Array of ItemData. Its serialized form comes entirely from ItemData.SerializeArray and
    /// ItemData.DeserializeArray.
    /// </summary>
    public ItemData[] GiftList { get; set; }

    /// <summary>
    /// Calls Dispose on every ItemData in the array before dropping the array reference.
    /// </summary>
    public void Dispose()
    {
        if (GiftList != null)
        {
            for (int j = 0; j < GiftList.Length; j++)
            {
                GiftList[j].Dispose();
            }
            GiftList = null;
        }
    }
}

public class FundActivityGiftTable : TableBase
{
    public FundActivityGiftTable()
    {

    }

    /// <summary>
    /// Entries kept in the order they were listed in the source, so an index, not a key, identifies
    /// an entry.
    /// </summary>
    public List<stFundActivityGiftParam> data { get; private set; }

    public override void Dispose()
    {
        if (data != null)
        {
            for (int i = 0; i < data.Count; ++i)
            {
                data[i].Dispose();
            }
            data.Clear();
            data = null;
        }
    }

    /// <summary>
    /// Layout is id, entry count, then for each entry ActivitySubId, ActivityCondition and the gift
    /// array.
    /// </summary>
    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;
        int count = (data == null ? 0 : data.Count);
        WriteInteger(id);
        WriteVariant(ref this.stream, count);
        for (int i = 0; i < count; ++i)
        {
            stFundActivityGiftParam info = data[i];
            WriteInteger(info.ActivitySubId);
            WriteInteger(info.ActivityCondition);
            ItemData.SerializeArray(ref stream, info.GiftList);
        }
    }

    /// <summary>
    /// Mirrors Serialize and always replaces data with a new list sized to the read count.
    /// </summary>
    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        int count = ReadVariant(stream);
        data = new List<stFundActivityGiftParam>(count);
        for (int i = 0; i < count; ++i)
        {
            stFundActivityGiftParam info = new stFundActivityGiftParam();
            info.ActivitySubId = ReadInteger(stream);
            info.ActivityCondition = ReadInteger(stream);
            info.GiftList = ItemData.DeserializeArray(stream);
            data.Add(info);
        }
    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int length = ReadVariant(stream);
        Dictionary<int, TableBase> dict = new Dictionary<int, TableBase>(length);
        for (int i = 0; i < length; ++i)
        {
            FundActivityGiftTable table = new FundActivityGiftTable();
            table.Deserialize(stream);
            dict.Add(table.id, table);
        }
        return dict;
    }

    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (jsonData == null) { return null; }
        Dictionary<object, object> dataList = (Dictionary<object, object>)jsonData;
        Dictionary<int, TableBase> dict = new Dictionary<int, TableBase>(dataList.Count);
        foreach (var p in dataList)
        {
            int pid = (int)p.Key;
            // Unlike the other tables, each row here is a List<object> of field dictionaries. This
            // cast runs outside the try, so a dictionary-shaped row throws out of Converter.
            List<object> pParamList = (List<object>)p.Value;
            try
            {
                FundActivityGiftTable item = new FundActivityGiftTable();
                item.id = pid;
                if (item.data == null)
                {
                    item.data = new List<stFundActivityGiftParam>(pParamList.Count);
                }
                else
                {
                    item.data.Clear();
                }
                for (int j = 0; j < pParamList.Count; ++j)
                {
                    Dictionary<object, object> dic = (Dictionary<object, object>)pParamList[j];
                    stFundActivityGiftParam info = new stFundActivityGiftParam();
                    info.ActivitySubId = (int)dic["ActivitySubId"];
                    info.ActivityCondition = (int)dic["ActivityCondition"];
                    List<object> giftList = (List<object>)dic["GiftList"];
                    // Each JSON gift entry is handed unchanged to ItemData.Parse. The array length
                    // equals the JSON list length, so [a, b, c] gives three items.
                    info.GiftList = new ItemData[giftList.Count];
                    for (int i = 0; i < giftList.Count; ++i)
                    {
                        ItemData itemData = new ItemData();
                        itemData.Parse(giftList[i]);
                        info.GiftList[i] = itemData;
                    }
                    item.data.Add(info);
                }
                // A failure in any entry abandons the whole row, and no partial table is added.
                dict.Add(pid, item);
            }
            catch (System.Exception e)
            {
                Log.e("解析 VipChargeTable 表格失败：{0}, {1}", pid, e.StackTrace);
            }
        }
        return dict;
    }
}
