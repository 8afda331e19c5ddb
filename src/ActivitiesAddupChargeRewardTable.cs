/*
 * Holds one reward row as a TableBase record: five integers and an ItemData reward array. The row
 * moves between three forms. Converter builds rows from a two-level object dictionary, keyed first
 * by group id and then by row id. Serialize writes a row to a binary stream and Deserialize reads
 * it back. Parser reads a count followed by that many rows into a dictionary keyed by id. The
 * stream carries no field tags, so Serialize and Deserialize must keep the same order.
 */
using System;
using System.IO;
using System.Collections.Generic;

public class ActivitiesAddupChargeRewardTable : TableBase
{
    public ActivitiesAddupChargeRewardTable()
    {
        Rewards	= 	null;
    }

    public int	RewardGroupId			{get; private set;}
    public int	ActivityRewardId		{get; private set;}
    public ItemData[] Rewards			{get; private set;}
    public int	Condition				{get; private set;}
    public int	ExtraArgs				{get; private set;}
    public int	Week					{get; private set;}

    public override void Dispose()
    {
        Rewards	= 	null;
    }

    public override void Serialize(ref Stream stream)
    {
        // The integer write helpers take no stream argument, so the target stream is stored on the
        // instance before the first write.
        this.stream	= stream;
        this.WriteInteger(id);

        this.WriteInteger(RewardGroupId);
        this.WriteInteger(ActivityRewardId);
        this.WriteInteger(Condition);
        this.WriteInteger(ExtraArgs);
        this.WriteInteger(Week);
        // The reward array goes last, after the five integers, and Deserialize reads it in that
        // same position.
        ItemData.SerializeArray( ref stream, Rewards );
    }

    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);

        RewardGroupId = ReadInteger(stream);
        ActivityRewardId = ReadInteger(stream);
        Condition = ReadInteger(stream);
        ExtraArgs = ReadInteger(stream);
        Week = ReadInteger(stream);
        Rewards = ItemData.DeserializeArray( stream );

    }
    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        // The row count comes first and also sets the dictionary's initial capacity; rows follow
        // back to back with no separators.
        int tableSize = ReadVariant(stream);
        Dictionary<int, TableBase> ret = new Dictionary<int, TableBase>(tableSize);

        for (int i = 0; i < tableSize; i++)
        {
            ActivitiesAddupChargeRewardTable addc = new ActivitiesAddupChargeRewardTable();
            addc.Deserialize(stream);
            // Add throws on a repeated id and nothing here catches it, so two rows sharing an id
            // abort the whole parse.
            ret.Add(addc.id, addc);
        }

        return ret;
    }

     public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (jsonData == null)
        {
            return null;
        }

        Dictionary<object, object> jsonTable = (Dictionary<object, object>)jsonData;
        Dictionary<int, TableBase> ret = new Dictionary<int, TableBase>(jsonTable.Count);

        int index = 0;

        foreach (var gitem in jsonTable)
        {//Group iterator
            // Keys are unboxed straight to int, so a key boxed as any other numeric type throws
            // InvalidCastException here, outside the try block.
            int groupId = (int)gitem.Key;
            Dictionary<object, object> table = (Dictionary<object, object>)gitem.Value;

            foreach (var item in table)
            {
                Dictionary<object, object> itemDict = (Dictionary<object, object>)item.Value;
                try
                {
                    ActivitiesAddupChargeRewardTable addc = new ActivitiesAddupChargeRewardTable();

                    // For {3: {301: {...}}} the row gets id 301, ActivityRewardId 301 and
                    // RewardGroupId 3.
                    addc.id = (int)item.Key;

                    addc.RewardGroupId = groupId;
                    addc.ActivityRewardId = addc.id;
                    addc.Rewards = ItemData.ParseArray(itemDict["Reward"]);
                    addc.Condition = (int)itemDict["ActivityCondition"];
                    addc.ExtraArgs = (int)itemDict["ExtraArgs"];
                    addc.Week = (int)itemDict["WeekNumber"];
                    // Ids must be unique across all groups: if groups 3 and 4 both hold key 301,
                    // the second Add throws, the catch logs it and that row is dropped.
                    ret.Add(addc.id, addc);
                }
                catch (System.Exception ex)
                {
                    Log.e("解析 ActivitiesAddupChargeRewardTable 表格失败：{0}, {1}", index, ex.StackTrace);
                }
            }
        }

        return ret;
    }
}
