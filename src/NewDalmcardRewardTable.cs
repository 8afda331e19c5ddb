/*
 * Holds one reward array per draw level for the Dalmcard exchange. Parse builds the table from a
 * binary stream by running Deserialize once per record, and ConVerTer builds it from nested
 * key/value data. In ConVerTer the ids are generated rather than read from the source keys.
 */
using System.IO;
using System.Collections.Generic;

/// <summary>
/// 运营活动--达尔马卡牌兑换 -- 奖品配置
/// </summary>
public class NewDalmcardRewardTable : TableBase
{
    public NewDalmcardRewardTable()
    {
    }

    public int DrawLevl { get; private set; }

    public ItemData[] RewardInfo { get; private set; }

    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;
        WriteInteger(id);
        WriteInteger(DrawLevl);
        ItemData.SerializeArray(ref stream, RewardInfo);
    }

    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        DrawLevl = ReadInteger(stream);
        RewardInfo = ItemData.DeserializeArray(stream);
    }

    public static Dictionary<int, TableBase> Parse(Stream stream)
    {
        int count = ReadVariant(stream);
        Dictionary<int, TableBase> data = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; ++i)
        {
            NewDalmcardRewardTable cell = new NewDalmcardRewardTable();
            cell.Deserialize(stream);
            data.Add(cell.id, cell);
        }
        return data;
    }

    public static Dictionary<int, TableBase> ConVerTer(object objData)
    {
        if (null == objData)
            return null;

        Dictionary<object, object> datas = objData as Dictionary<object, object>;
        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>();
        // One counter runs across both loops, so ids are sequential over all inner entries: two
        // outer entries holding two levels each give ids 0, 1, 2 and 3, and the outer keys are not
        // kept.
        int key = 0;
        foreach (KeyValuePair<object, object> pair in datas)
        {
            Dictionary<object, object> qualityDic = pair.Value as Dictionary<object, object>;
            foreach (KeyValuePair<object, object> sconPair in qualityDic)
            {
                NewDalmcardRewardTable bean = new NewDalmcardRewardTable();
                bean.id = key;
                key++;
                // The inner key becomes the draw level and must be a boxed int; with no try here,
                // any malformed entry aborts the whole conversion.
                bean.DrawLevl = (int)sconPair.Key;

                Dictionary<object, object> valueDic = sconPair.Value as Dictionary<object, object>;
                var rewardList = valueDic["reward"] as List<object>;
                bean.RewardInfo = new ItemData[rewardList.Count];
                for (int i = 0; i < rewardList.Count; ++i)
                {
                    ItemData item = new ItemData();
                    item.Parse(rewardList[i]);
                    bean.RewardInfo[i] = item;
                }
                result.Add(bean.id, bean);
            }
        }
        return result;
    }
}
