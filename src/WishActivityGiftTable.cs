/*
 * Gift bundles keyed by id, each mapping a group id to one ItemData made of a type, an id and a
 * count. Serialize writes the bundle id, an entry count, then for each entry its key followed by
 * the three item integers; Deserialize reads them in that order into a fresh dictionary. Parser
 * reads a count and then that many bundles, and Converter builds bundles from a list of group
 * records.
 */
using System.Collections.Generic;
using System.IO;

/// <summary>
/// ID：活动礼包编号
/// 类型：根据策划填配内容，对应为道具1，道具2，道具3…，例如糖果X1、巧克力X2、面包X3
/// 数量
/// </summary>
public class WishActivityGiftTable : TableBase
{
    public Dictionary<int, ItemData> data;

    public WishActivityGiftTable()
    {
    }

    /// <summary>
    /// 序列化 ptoto 表数据
    /// </summary>
    /// <param name="stream"></param>
    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;
        this.WriteInteger(this.id);

        // The count comes first so Deserialize knows how many four-integer entries follow.
        this.WriteVariant(data.Count);
        foreach (KeyValuePair<int, ItemData> item in data) {
            this.WriteInteger(item.Key);
            this.WriteInteger(item.Value.Type);
            this.WriteInteger(item.Value.ID);
            this.WriteInteger(item.Value.Count);
        }
    }

    /// <summary>
    /// 反序列化 proto 表数据
    /// </summary>
    /// <param name="stream"></param>
    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        // A new dictionary is made on every call, so reading into a reused instance discards its
        // older entries.
        data = new Dictionary<int, ItemData>();
        int count = ReadVariant(stream);
        for (int i = 0; i < count; i++) {
            int val = ReadInteger(stream);
            ItemData value = new ItemData();
            value.Type = ReadInteger(stream);
            value.ID = ReadInteger(stream);
            value.Count = ReadInteger(stream);
            // Add throws if the stream repeats a group key within one bundle.
            data.Add(val, value);
        }
    }
        
    /// <summary>
    /// 反序列化 proto 数据
    /// </summary>
    /// <param name="stream"></param>
    /// <returns></returns>
    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
		int count = TableBase.ReadVariant(stream);
		Dictionary<int, TableBase> list = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; i++)
        {
			WishActivityGiftTable table = new WishActivityGiftTable();
			table.Deserialize(stream);
			list.Add(table.id, table);
        }
        return list;
    }

    /// <summary>
    /// 转换 ptoto 表结构
    /// </summary>
    /// <param name="jsonData"></param>
    /// <returns></returns>
    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (jsonData == null)
        {
            return null;
        }

        Dictionary<int, TableBase> data = new Dictionary<int, TableBase>();
        Dictionary<object, object> json = (Dictionary<object, object>)jsonData;
        foreach (KeyValuePair<object, object> item in json) {
            int id = (int)item.Key;
            WishActivityGiftTable table = new WishActivityGiftTable();
            table.id = id;
            table.data = new Dictionary<int, ItemData>();
            // Each id maps to a list of records shaped as {"groupid": g, "item": [type, id,
            // count]}.
            List<object> valList = item.Value as List<object>;
            foreach (object value in valList) {
                Dictionary<object, object> valData = value as Dictionary<object, object>;
                int key = (int)valData["groupid"];
                List<object> itemList = (List<object>)valData["item"];
                ItemData valTable = new ItemData();
                // Position decides the field: for "item": [1, 1001, 3] the entry gets Type 1, ID
                // 1001 and Count 3.
                valTable.Type = (int)itemList[0];
                valTable.ID = (int)itemList[1];
                valTable.Count = (int)itemList[2];

                // Two records with the same groupid in one bundle make Add throw.
                table.data.Add(key,valTable);
            }
            data.Add(id,table);
        }
        return data;
    }
}
