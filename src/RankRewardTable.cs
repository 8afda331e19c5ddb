/*
 * Stores per row an integer RID and an array of ItemData rewards, loaded either from a binary
 * stream or from parsed JSON. The stream layout per row is id, RID, then whatever
 * ItemData.SerializeArray writes, and Deserialize reads back in that same order through
 * ItemData.DeserializeArray. Converter reads each row from a positional list in which element 0 is
 * the RID and element 1 the list of reward entries.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

public class RankRewardTable : TableBase
{
    public int RID
    {
        get;private set;
    }

    public ItemData[] RewardList
    {
        get;private set;
    }

    /// <summary>
    /// Returns null instead of throwing when the index is negative, past the end, or the array is
    /// gone after Dispose.
    /// </summary>
    public ItemData GetReward(int idx)
    {
        if (idx < 0 || RewardList == null || idx >= RewardList.Length)
        {
            return null;
        }

        return RewardList[idx];
    }

    [NoToLua]
    public override void Dispose()
    {
        // Disposes every reward item before dropping the array, after which GetReward yields null
        // for any index.
        if (RewardList != null)
        {
            for (int i = 0; i < RewardList.Length; i++)
            {
                RewardList[i].Dispose();
            }
            RewardList = null;
        }
    }

    [NoToLua]
    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;

        // 序列化ID
        this.WriteInteger(id);
        this.WriteInteger(RID);

        ItemData.SerializeArray(ref stream, RewardList);
    }

    [NoToLua]
    public override void Deserialize(Stream stream)
    {
        // 反序列化ID
        this.id = TableBase.ReadInteger(stream);
        this.RID = TableBase.ReadInteger(stream);

        RewardList = ItemData.DeserializeArray(stream);
    }

    [NoToLua]
    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int count = TableBase.ReadVariant(stream);
        Dictionary<int, TableBase> datas = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; ++i)
        {
            RankRewardTable data = new RankRewardTable();
            data.Deserialize(stream);
            datas.Add(data.id, data);
        }
        return datas;
    }

    [NoToLua]
    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (jsonData == null)
        {
            return null;
        }
        List<object> allData = (List<object>)jsonData;
        Dictionary<int, TableBase> datas = new Dictionary<int, TableBase>(allData.Count);
        for (int index = 0; index < allData.Count; ++index)
        {
            // Row ids come from list positions, so the first row gets id 0.
            int tableID = index;
            List<object> serverData = (List<object>)allData[index];
            
            try
            {
                RankRewardTable data = new RankRewardTable();

                // 解析ID
                data.id = tableID;
                data.RID = (int)serverData[0];

                // Each reward entry is handed to ItemData.Parse; if any step throws, the catch
                // logs it and the row is dropped as a whole, even if earlier items were already
                // built.
                List<object> reward = (List<object>)serverData[1];
                data.RewardList = new ItemData[reward.Count];

                for (int i = 0; i < reward.Count; i++)
                {
                    ItemData perData = new ItemData();
                    perData.Parse(reward[i]);
                    data.RewardList[i] = perData;
                }

                datas.Add(tableID, data);

            }
            catch (Exception exp)
            {
                Log.e("解析 RankRewardTable 表格失败：{0}, {1}", tableID, exp.StackTrace);
            }
        }

        return datas;
    }
}
