/*
 * Holds one activity summary entry as a TableBase record of sixteen fields: texts, images, type,
 * group, time strings, level and VIP level values, enable, label and announce. Converter walks a
 * two-level object dictionary, with activity type as the outer key and group id as the inner key.
 * It numbers the resulting rows 0, 1, 2 and onward in enumeration order, so ids are positions
 * rather than keys from the data. Serialize and Deserialize move a row through a binary stream in
 * one fixed order. Parser rebuilds the dictionary from a count-prefixed run of rows.
 */
using System;
using System.IO;
using System.Collections.Generic;

public class ActivitiesSummaryTable : TableBase
{
    public ActivitiesSummaryTable()
    {
    }

    public string	ActivityDescribe		{get; private set;}
    public string	ActivityIcon			{get; private set;}
    public string	ActivityName			{get; private set;}
    public string	ActivityTable			{get; private set;}
    public int		ActivityType			{get; private set;}
    public int		ActivityGroupId			{get; private set;}
    public string	StartTime				{get; private set;}
    public string	EndTime					{get; private set;}
    public int		Level					{get; private set;}
    public int		VipLevel				{get; private set;}
    public int		ServerOpenInterval		{get; private set;}
    public int		Enable					{get; private set;}
	public string   ActivityBG				{get; private set;}
	public int		ActivityLabel			{get; private set;}
	public string   ActivityContentBG		{get; private set;}
	public int	  	Announce				{get; private set;}

    public override void Dispose()
    {
    }

    public override void Serialize(ref Stream stream)
    {
        this.stream	= stream;
        this.WriteInteger(id);

        // This order must match Deserialize exactly: four strings, two integers, two time strings,
        // four integers, banner, label, content banner, announce.
        this.WriteString(ActivityDescribe);
        this.WriteString(ActivityName);
        this.WriteString(ActivityTable);
        this.WriteString(ActivityIcon);
        this.WriteInteger(ActivityType);
        this.WriteInteger(ActivityGroupId);
        this.WriteString(StartTime);
        this.WriteString(EndTime);
        this.WriteInteger(Level);
        this.WriteInteger(VipLevel);
        this.WriteInteger(ServerOpenInterval);
        this.WriteInteger(Enable);
		this.WriteString(ActivityBG);
		this.WriteInteger(ActivityLabel);
		this.WriteString(ActivityContentBG);
		this.WriteInteger(Announce);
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
        StartTime = ReadString(stream);
        EndTime = ReadString(stream);
        Level = ReadInteger(stream);
        VipLevel = ReadInteger(stream);
        ServerOpenInterval = ReadInteger(stream);
        Enable = ReadInteger(stream);
		ActivityBG = ReadString(stream);
		ActivityLabel = ReadInteger(stream);
		ActivityContentBG = ReadString (stream);
		Announce = ReadInteger (stream);
    }
    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        // On this path the ids come from the stream, so the positional numbering Converter
        // assigned is kept.
        int tableSize = ReadVariant(stream);
        Dictionary<int, TableBase> ret = new Dictionary<int, TableBase>(tableSize);

        for (int i = 0; i < tableSize; i++)
        {
            ActivitiesSummaryTable aft = new ActivitiesSummaryTable();
            aft.Deserialize(stream);
            ret.Add(aft.id, aft);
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

        // This is the running id shared across every type and group; it also appears in the error
        // log.
        int index = 0;

        foreach (var item in jsonTable)
        {
            // Unboxing the outer and inner keys needs boxed ints and happens outside the try
            // block, so a key of another type ends the whole conversion.
            int aType = (int)item.Key;
            Dictionary<object, object> subTable = (Dictionary<object, object>)item.Value;

            foreach (var iItem in subTable)
            {
                int groupId = (int)iItem.Key;
                Dictionary<object, object> iTable = (Dictionary<object, object>)iItem.Value;
                try
                {
                    ActivitiesSummaryTable ast = new ActivitiesSummaryTable();

                    // For {1: {10: a, 11: b}, 2: {20: c}} the rows get ids 0, 1 and 2,
                    // ActivityType 1, 1, 2 and ActivityGroupId 10, 11, 20, in that enumeration
                    // order.
                    ast.id = index;
                    ast.ActivityType = aType;
                    ast.ActivityGroupId = groupId;
                    ast.ActivityDescribe = (string)iTable["ActivityDescribe"];
                    ast.ActivityName = (string)iTable["ActivityName"];
                    ast.ActivityTable =  (string)iTable["ActivityTable"];

					// A missing key and a null or empty value both end as string.Empty, so
					// ActivityIcon is never null; the banner below follows the same rule.
					if(iTable.ContainsKey("ActivityIcon"))
					{
						ast.ActivityIcon = (string)iTable["ActivityIcon"];
						if(string.IsNullOrEmpty(ast.ActivityIcon))
						{
							ast.ActivityIcon = string.Empty;}
					}else{
						ast.ActivityIcon = string.Empty;
					}

					if(iTable.ContainsKey("ActivityBG"))
					{
						ast.ActivityBG = (string)iTable["ActivityBG"];
						if(string.IsNullOrEmpty(ast.ActivityBG))
						{
							ast.ActivityBG = string.Empty;
						}
					}else{
						ast.ActivityBG = string.Empty;
					}

					// Writes each row's banner value to the debug log before the remaining fields
					// are read.
					Log.d ("Hello table.ActivityBG: " + ast.ActivityBG);

                    ast.StartTime = (string)iTable["StartTime"];
                    ast.EndTime = (string)iTable["EndTime"];
                    ast.Level = (int)iTable["Level"];
                    ast.VipLevel = (int)iTable["VipLevel"];
                    ast.ServerOpenInterval = (int)iTable["ServerOpenInterval"];
                    ast.Enable = (int)iTable["Enable"];
					ast.ActivityLabel = (int)iTable["ActivityLabel"];
					// The source key is ContentBG, not the property name ActivityContentBG.
					ast.ActivityContentBG = (string)iTable["ContentBG"];
					ast.Announce = (int)iTable["Announce"];

                    // index advances only when this Add is reached, so a failed row leaves no gap:
                    // if b above throws, c gets id 1 instead of 2.
                    ret.Add(index++, ast);
                }
                catch (System.Exception ex)
                {
                    // The logged index is the id the failing row would have taken.
                    Log.e("解析 ActivitiesSummaryTable 表格失败：{0}, {1}", index, ex.StackTrace);
                }
            }
        }

        return ret;
    }
}
