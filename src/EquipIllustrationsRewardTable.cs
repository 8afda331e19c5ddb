/*
 * Defines a table record holding a list of reward items, each serialized by ItemData itself.
 * Serialize writes id, a varint count and each item, and Deserialize reads them back in that
 * order. Parser reads a leading record count and keys records by id, while Converter reads each
 * record's "reward" array through ItemData.Parse.
 */
using System;
using System.IO;
using System.Collections.Generic;

public class EquipIllustrationsRewardTable : TableBase
{
    public List<ItemData> rewards;
    /// <summary>
    /// Layout: id, varint reward count, then each item as ItemData writes it.
    /// </summary>
    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;
        WriteInteger(id);
        WriteVariant(rewards.Count);
        foreach (var reward in rewards) {
            reward.Serialize(ref stream);
        }
    }
    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        // A fresh list is created on every read, so any list obtained earlier keeps its old
        // contents.
        rewards = new List<ItemData>();
        int size = ReadVariant(stream);
        for (int i = 0; i < size; ++i)
        {
            ItemData itemData = new ItemData();
            itemData.Deserialize(stream);
            rewards.Add(itemData);
        }
    }
    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int size = ReadVariant(stream);
        Dictionary<int, TableBase> datas = new Dictionary<int, TableBase>(size);

        for (int index = 0; index < size; ++index)
        {
            EquipIllustrationsRewardTable data = new EquipIllustrationsRewardTable();
            data.Deserialize(stream);
            datas.Add(data.id, data);
        }

        return datas;
    }
    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (jsonData == null)
        {
            return null;
        }
        var rawData = (Dictionary<object, object>)jsonData;
        // There is no try here, so any record that fails to convert throws out of Converter and no
        // table is returned.
        Dictionary<int, TableBase> datas = new Dictionary<int, TableBase>();
        foreach (var pair in rawData)
        {
            int pairKey = (int)pair.Key;

            EquipIllustrationsRewardTable data = new EquipIllustrationsRewardTable();
            data.id = pairKey;
            data.rewards = new List<ItemData>();

            var pairValue = pair.Value as Dictionary<object, object>;
            // Expects a "reward" array on every record; the as-casts yield null on a wrong type,
            // which then fails when the loop starts.
            var arrRewards = pairValue["reward"] as List<object>;
            foreach(var rewardJson in arrRewards)
            {
                ItemData item = new ItemData();
                item.Parse(rewardJson);
                data.rewards.Add(item);
            }
            
            datas.Add(pairKey, data);
        }

        return datas;
    }
}
