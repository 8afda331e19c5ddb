/*
 * Reward rows, each with a type, a remaining value and an array of ItemData, stored by id.
 * Serialize and Deserialize share one field order (id, type, remaining, rewards), and Parse reads
 * a count and then that many rows. ConVerTer flattens a two-level dictionary into rows, using the
 * outer key as type and the inner key as remaining, and numbers the ids from zero.
 */
using System.Collections.Generic;
using System.IO;


public class WarReward : TableBase
{
    public WarReward() { }
    public int type { get; set; }
    public int remaining { get; set; }
    public ItemData[] rewardInfo { get; set; }
 
    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;
        this.WriteInteger(this.id);
        this.WriteInteger(this.type);
        this.WriteInteger(this.remaining);
        // ItemData handles the array's own encoding, and DeserializeArray reads it back as the
        // last field.
        ItemData.SerializeArray(ref stream, this.rewardInfo);      
    }
    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        type = ReadInteger(stream);
        remaining = ReadInteger(stream);
        rewardInfo = ItemData.DeserializeArray(stream);
    }

    /// <summary>
    /// 解析压缩数据
    /// </summary>
    /// <param name="stream"></param>
    public static Dictionary<int, TableBase> Parse(Stream stream)
    {
        int count = ReadVariant(stream);

        Dictionary<int, TableBase> list = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; i++) {
            WarReward data = new WarReward();
            data.Deserialize(stream);

            list.Add(data.id, data);
        }

        return list;
    }

    /// <summary>
    /// 解析pbc
    /// </summary>
    public static Dictionary<int, TableBase> ConVerTer(object jsonData)
    {
        if (jsonData == null)
        {
            return null;
        }
        Dictionary<object, object> dicativityReward = (Dictionary<object, object>)jsonData;
        Dictionary<int, TableBase> dictionary = new Dictionary<int, TableBase>();
        // A running counter shared by both loops, so ids keep rising across types instead of
        // restarting for each one.
        int i = 0;
        foreach (KeyValuePair<object, object> pair in dicativityReward)
        {
            var reward = (Dictionary<object, object>)pair.Value;
            foreach (KeyValuePair<object, object> temppair in reward)
            {
                WarReward table = new WarReward();
                // Example: {1:{5:a,3:b},2:{7:c}} yields ids 0, 1 and 2 as (type 1, remaining 5),
                // (type 1, remaining 3) and (type 2, remaining 7), in the order the dictionaries
                // enumerate.
                table.id = i; ++i;
                table.type = (int)pair.Key;
                int key = (int)temppair.Key;
                table.remaining = key;
                Dictionary<object, object> data = (Dictionary<object, object>)temppair.Value;
                // Each inner value must hold a "reward" list; every element is parsed into one
                // ItemData, and list order is kept.
                List<object> Infolist = ((List<object>)(data["reward"]));
                table.rewardInfo = new ItemData[Infolist.Count];
                for (int l = 0; l < Infolist.Count; ++l)
                {
                    var awardid = new ItemData();
                    awardid.Parse( Infolist[l]);
                    table.rewardInfo[l] = awardid;
                }
                dictionary.Add(table.id, table);
            }
        }
        return dictionary;
    }
}
