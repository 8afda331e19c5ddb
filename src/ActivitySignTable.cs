/*
 * Holds one sign-in activity row: an ID plus a map from tier key to ActivitySignData, which
 * carries a claim count, a doubling value, a list of reward ids and a VIP value. The row uses its
 * own ID property, which Serialize, Deserialize and Parser all go through. Binary records follow
 * the per-tier layout that Serialize writes. Converter builds the same structure from nested
 * decoded dictionaries, and Dispose clears each tier's reward list before dropping the map.
 */
using System;
using System.IO;
using System.Collections.Generic;

/// <summary>
/// 活动Table
/// </summary>
public class ActivitySignTable : TableBase
{
    public int ID { get; private set; }

    public Dictionary<int, ActivitySignData> ActivityData;

    /// <summary>
    /// A value type, so copies taken from the dictionary share the Reward list with the stored
    /// entry but not its scalar fields.
    /// </summary>
    public struct ActivitySignData
    {
        public int Cnt; //领取奖励
        public int DoubleNum;//翻倍字段
        public List<int> Reward;//奖励配置表ID
        public int Vip; //VIP加成字段

        /// <summary>
        /// Reward is a reference, so clearing it empties the list shared by every copy of this
        /// struct.
        /// </summary>
        public void Dispose()
        {
            if (Reward != null)
            {
                Reward.Clear();
            }
            Reward = null;
        }
    }

    public override void Dispose()
    {
        if (ActivityData != null)
        {
            foreach (var item in ActivityData)
            {
                item.Value.Dispose();
            }
            ActivityData.Clear();
            ActivityData = null;
        }
    }
    
    // 序列化
    public override void Serialize( ref Stream stream )
    {
        this.stream = stream;
        WriteInteger( ID );

        var count = ActivityData != null ? ActivityData.Count : 0;
        WriteVariant(ref stream,count);
        if ( ActivityData != null )
        {
            foreach ( var item in ActivityData )
            {
                // Each tier is written as: tier key, Cnt, DoubleNum, variant reward count, each
                // reward id, Vip. Example: tier 3 with Reward [101, 102] writes 3, Cnt, DoubleNum,
                // 2, 101, 102, Vip.
                var levelID = item.Key;
                var activity = item.Value;
                WriteInteger( levelID ); //档位
                WriteInteger( activity.Cnt ); //领取奖励
                WriteInteger( activity.DoubleNum ); //翻倍字段
                WriteVariant( ref stream, activity.Reward.Count ); //奖励配置表ID
                for(int i = 0; i < activity.Reward.Count; i++ )
                {
                    WriteInteger(activity.Reward[i]);
                }
                WriteInteger(activity.Vip);//增加VIP

            }
        }
    }

    // 反序列化
    public override void Deserialize( Stream stream )
    {
        ID = ReadInteger( stream );
        var count = ReadVariant(stream);
        // Reads tiers in the field order Serialize writes them. Each tier gets a new Reward list,
        // filled using the variant count read just before it.
        ActivityData = new Dictionary<int, ActivitySignData>();
        for ( int i = 0; i < count; i++ )
        {
            var levelID = ReadInteger(stream);
            ActivitySignData data = new ActivitySignData();

            data.Cnt = ReadInteger(stream);
            data.DoubleNum = ReadInteger(stream);
            data.Reward = new List<int>();
            var rewardID = ReadVariant(stream);
            for (int j = 0; j < rewardID; j++)
            {
                data.Reward.Add(ReadInteger(stream));
            }
            data.Vip = ReadInteger(stream);
            ActivityData.Add(levelID,data);
        }

    }

    public static Dictionary<int, TableBase> Parser( Stream stream )
    {
        // 获得表格长度
        int count = ReadVariant( stream );

        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>( count );

        for ( int i = 0; i < count; i++ )
        {
            ActivitySignTable table = new ActivitySignTable();
            table.Deserialize( stream );
            // Rows are keyed by ID, the first value Deserialize reads, so a repeated ID throws
            // from Add.
            result.Add( table.ID, table );
        }

        return result;
    }

    public static Dictionary<int, TableBase> Converter( object jsonData )
    {
        if (null == jsonData)
            return null;

        Dictionary<object, object> JsonObject = (Dictionary<object, object>)jsonData;
        Dictionary<int, TableBase> bslDict = new Dictionary<int, TableBase>( JsonObject.Count );

        foreach ( KeyValuePair<object, object> pair in JsonObject )
        {
            int key = (int)pair.Key;

            Dictionary<object, object> data = (Dictionary<object, object>)pair.Value;
            try
            {
                ActivitySignTable table = new ActivitySignTable();
                table.ActivityData = new Dictionary<int, ActivitySignData>();
                table.ID = key;
                // Each entry of the row is one tier. Its key must be a boxed int, and its value a
                // dictionary with Cnt, DoubleNum, Reward (a list of boxed ints) and Vip. A missing
                // or mistyped field drops the whole row through the catch below.
                foreach (KeyValuePair<object, object> activity in data)
                {
                    int atKey = (int)activity.Key;
                    Dictionary<object, object> atData = (Dictionary<object, object>)activity.Value;
                    ActivitySignData sign = new ActivitySignData();
                    sign.Cnt = (int)atData["Cnt"];
                    sign.DoubleNum = (int)atData["DoubleNum"];
                    sign.Reward = new List<int>();
                    List<object> rewardList = (List<object>)atData["Reward"];
                    for (int i = 0; i < rewardList.Count; i++)
                    {
                        sign.Reward.Add((int)rewardList[i]);
                    }
                    sign.Vip = (int)atData["Vip"];
                    table.ActivityData.Add(atKey,sign);
                }

                bslDict.Add( key, table );
            }
            catch ( Exception e )
            {
                Log.e( "解析 ActiveSceneTable 表格失败：{0}, {1}", key, e.StackTrace );
            }
        }

        return bslDict;
    }
}
