/*
 * Holds one activity definition row as a TableBase record of strings and integers, converted from
 * a one-level object dictionary keyed by activity id. Converter turns each value dictionary into a
 * row. It defaults the icon and banner to empty strings and reduces the open flag to 0 or 1.
 * Serialize and Deserialize carry the row through a binary stream in one fixed field order. Parser
 * rebuilds the dictionary from a count-prefixed run of rows.
 */
using System;
using System.IO;
using System.Collections.Generic;

public class ActivitiesAddupChargeTable : TableBase
{
    public ActivitiesAddupChargeTable()
    {
    }

    public string	ActivityDescribe		{get; private set;}
    public string	ActivityIcon			{get; private set;}
    public string	ActivityName			{get; private set;}
    public string	ActivityTable			{get; private set;}
    public int		ActivityType			{get; private set;}
    public int		ActivityGroupId			{get; private set;}
    public int		Enable					{get; private set;}
	public string   ActivityBG				{get; private set;}
	public int		ActivityLabel			{get; private set;}
	public int      Weeks					{get; private set;}
	public int		RewardGroupId			{get; private set;}

    public override void Dispose()
    {
    }

    public override void Serialize(ref Stream stream)
    {
        this.stream	= stream;
        this.WriteInteger(id);

        // This order differs from the property declarations and must match Deserialize exactly:
        // four strings, then three integers, then Weeks, the banner, the label and the reward
        // group.
        this.WriteString(ActivityDescribe);
        this.WriteString(ActivityName);
        this.WriteString(ActivityTable);
        this.WriteString(ActivityIcon);
        this.WriteInteger(ActivityType);
        this.WriteInteger(ActivityGroupId);
        this.WriteInteger(Enable);
		this.WriteInteger(Weeks);
		this.WriteString(ActivityBG);
		this.WriteInteger(ActivityLabel);
		this.WriteInteger(RewardGroupId);
    }

    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);

        ActivityDescribe = ReadString(stream);
        ActivityName = ReadString(stream);
        ActivityTable = ReadString(stream);
        ActivityIcon = ReadString(stream);
        ActivityType = ReadInteger(stream);
        ActivityGroupId = ReadInteger(stream);
        Enable = ReadInteger(stream);
		Weeks = ReadInteger(stream);
		ActivityBG = ReadString (stream);
		ActivityLabel = ReadInteger (stream);
		RewardGroupId = ReadInteger (stream);
    }
    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        // A repeated id among the rows makes Add throw, and nothing in this loop catches it.
        int tableSize = ReadVariant(stream);
        Dictionary<int, TableBase> ret = new Dictionary<int, TableBase>(tableSize);

        for (int i = 0; i < tableSize; i++)
        {
            ActivitiesAddupChargeTable addc = new ActivitiesAddupChargeTable();
            addc.Deserialize(stream);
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

        foreach (var item in jsonTable)
        {
            // The outer key serves as both id and ActivityGroupId; unboxing needs a boxed int, and
            // this line sits outside the try block.
            int aType = (int)item.Key;
            Dictionary<object, object> subTable = (Dictionary<object, object>)item.Value;


            try
            {
                ActivitiesAddupChargeTable addc = new ActivitiesAddupChargeTable();

                addc.id = aType;
               	addc.ActivityType = (int)subTable["ActivityType"];
                addc.ActivityGroupId = (int)item.Key;
                addc.ActivityDescribe = (string)subTable["ActivityDescription"];
                addc.ActivityName = (string)subTable["ActivityName"];

				// A missing key and a null or empty value both end as string.Empty, so
				// ActivityIcon is never null after conversion; a non-string value throws and the
				// row is skipped.
				if(subTable.ContainsKey("ActivityIcon"))
				{
					addc.ActivityIcon = (string)subTable["ActivityIcon"];
					if(string.IsNullOrEmpty(addc.ActivityIcon))
					{
						addc.ActivityIcon = string.Empty;
					}
				}else{
					addc.ActivityIcon = string.Empty;
				}

				// The banner is read from the key ActivityBanner but stored in ActivityBG, with
				// the same empty-string defaulting as the icon.
				if(subTable.ContainsKey("ActivityBanner"))
				{
					addc.ActivityBG = (string)subTable["ActivityBanner"];
					if(string.IsNullOrEmpty(addc.ActivityBG))
					{
						addc.ActivityBG = string.Empty;
					}
				}else{
					addc.ActivityBG = string.Empty;
				}

				// Any positive isOpen becomes 1 and zero or negative becomes 0; for example 5
				// gives 1 and -2 gives 0.
				addc.Enable = (int)subTable["isOpen"] <= 0 ? 0 : 1;
				addc.RewardGroupId =  (int)subTable["ActivityRewardGroupId"];
				addc.Weeks = (int)subTable["HowManyWeekLast"];
				// The label is the constant 2 for every row here, not read from the data.
				addc.ActivityLabel = 2;

				// A missing key, such as ActivityRewardGroupId, throws KeyNotFoundException before
				// this Add, so the catch logs it and the row is left out of the result.
				ret.Add (addc.id, addc);

            }
            catch (System.Exception ex)
            {
                Log.e("解析 ActivitiesAddupChargeTable 表格失败：{0}, {1}", index, ex.StackTrace);
            }
        }

        return ret;
    }
}
