/*
 * Holds one VIP lottery prize row: id, opening level, prize name and an array of ItemData rewards.
 * The reward array is serialized through ItemData.SerializeArray and read back through
 * ItemData.DeserializeArray, which must agree with each other and come after the three scalar
 * fields. Parser rebuilds rows from the binary stream. Converter builds them from dictionaries and
 * logs, then skips, any row that fails.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// VIP小窝抽奖奖品表
/// </summary>
public class VipXiaowoRewardTable : TableBase
{
    /// <summary>
    /// 开启等级
    /// </summary>
    public int OpenLevel { get; private set; }

    /// <summary>
    /// 奖品名称
    /// </summary>
    public string RewardName { get; private set; }

    /// <summary>
    /// 奖品
    /// </summary>
    public ItemData[] Reward { get; private set; }

    public override void Dispose()
    {
        // Disposes each reward item, then drops the array; on a row whose Reward is already null
        // this does nothing.
        if (Reward != null)
        {
            for (int i = 0; i < Reward.Length; ++i)
            {
                Reward[i].Dispose();
            }
            Reward = null;
        }
    }

    public override void Serialize(ref Stream stream)
    {
        // Assigned before the instance Write calls, which write to this stored stream.
        this.stream = stream;
        // 写入
        WriteInteger(id);
        WriteInteger(OpenLevel);
        WriteString(RewardName);
        // The array goes through the static ItemData helper with the ref stream rather than the
        // stored field.
        ItemData.SerializeArray(ref stream, Reward);
    }

    public override void Deserialize(Stream stream)
    {
        // 序列化初始化
        id = ReadInteger(stream);
        OpenLevel = ReadInteger(stream);
        RewardName = ReadString(stream);
        Reward = ItemData.DeserializeArray(stream);
    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int count = ReadVariant(stream);
        Dictionary<int, TableBase> dictType = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; ++i)
        {
            VipXiaowoRewardTable data = new VipXiaowoRewardTable();
            data.Deserialize(stream);
            dictType.Add(data.id, data);
        }

        return dictType;
    }

    public static Dictionary<int, TableBase> Converter(System.Object jsonData)
    {
        if (jsonData == null)
        {
            return null;
        }

        Dictionary<System.Object, System.Object> dictJson = jsonData as Dictionary<System.Object, System.Object>;

        Dictionary<int, TableBase> dictType = new Dictionary<int, TableBase>(dictJson.Count);
        foreach (var kv in dictJson)
        {
            // The key cast is outside the try, so a key that is not a boxed int throws out of
            // Converter.
            int Key = (int)kv.Key;
            Dictionary<System.Object, System.Object> Value = kv.Value as Dictionary<System.Object, System.Object>;
            try
            {
                VipXiaowoRewardTable data = new VipXiaowoRewardTable();
                data.id = Key;
                data.OpenLevel = (int)Value["OpenLevel"];
                data.RewardName = (string)Value["RewardName"];
                // ItemData.ParseArray receives the raw Reward value and does its own
                // interpretation of it.
                data.Reward = ItemData.ParseArray(Value["Reward"]);

                dictType.Add(Key, data);
            }
            catch (System.Exception e)
            {
                Log.e("解析 VipXiaowoRewardTable 表格失败：{0}, {1}", Key, e.StackTrace);
            }
        }

        return dictType;
    }
}
