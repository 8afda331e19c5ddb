/*
 * Holds one reward tier, a might limit and an ItemData reward array, keyed by id. Converter builds
 * the array from JSON with one ItemData.Parse per element. Serialize writes the id, MightLimit and
 * the array through ItemData's array helper, and Deserialize reads them back in that order. Parser
 * loads a count-prefixed run of rows.
 */
using System;
using System.Collections.Generic;
using System.IO;

public class VipActivityMightFeedBackRewardTable: TableBase
{
    public VipActivityMightFeedBackRewardTable()
    {
    }

    public int MightLimit { get; private set; }
    public ItemData[] Rewards { get; private set; }




    /// <summary>
    /// Each reward item is disposed before the array is dropped; a null array is skipped.
    /// </summary>
    public override void Dispose ()
    {
        if (Rewards != null)
        {
            for (int i = 0; i < Rewards.Length; ++i)
            {
                Rewards[i].Dispose();
            }
            Rewards = null;
        }
    }


    public override void Serialize (ref Stream stream)
    {
        this.stream = stream;
        WriteInteger(id);
        WriteInteger(MightLimit);
        // The array format is set by ItemData.SerializeArray and must match
        // ItemData.DeserializeArray, used below.
        ItemData.SerializeArray(ref stream, Rewards);
    }

    public override void Deserialize (Stream stream)
    {
        id = ReadInteger(stream);
        MightLimit = ReadInteger(stream);
        Rewards = ItemData.DeserializeArray(stream);
    }

    public static Dictionary<int, TableBase> Parser (Stream stream)
    {
        int len = ReadVariant(stream);
        var ds = new Dictionary<int, TableBase>(len);
        for (int i = 0;i < len; ++i)
        {
            VipActivityMightFeedBackRewardTable t = new VipActivityMightFeedBackRewardTable();
            t.Deserialize(stream);
            ds.Add(t.id, t);
        }
        return ds;
    }

    public static Dictionary<int, TableBase> Converter (object jsonData)
    {
        if (jsonData == null)
        {
            return null;
        }
        var datas = (Dictionary<object, object>)jsonData;
        var dicts = new Dictionary<int, TableBase>(datas.Count);
        foreach(var kv in datas)
        {
            int id = (Int32)kv.Key;
            var data = (Dictionary<object, object>)kv.Value;
            try
            {
                VipActivityMightFeedBackRewardTable t = new VipActivityMightFeedBackRewardTable();
                t.id = id;
                // MightLimit is read before Rewards, so a missing MightLimit skips the row without
                // parsing any items.
                t.MightLimit = (Int32)data[@"MightLimit"];
                List<object> parms = ((List<object>)data[@"Rewards"]);
                // Sized to the JSON list, so an empty Rewards list yields a zero-length array, not
                // null.
                t.Rewards = new ItemData[parms.Count];
                for(int j=0;j< parms.Count;++j)
                {
                    ItemData item = new ItemData();
                    item.Parse(parms[j]);
                    t.Rewards[j] = item;
                }
                dicts.Add(id, t);
            }
            catch(Exception e)
            {
                // Failed rows are logged with their id and stack trace and left out; the remaining
                // rows still load.
                Log.e("解析 VipActivityMightFeedBackRewardTable 表格失败：{0}, {1}", id, e.StackTrace);
            }
        }
        return dicts;
    }
}
