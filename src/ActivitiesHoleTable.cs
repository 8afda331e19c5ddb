/*
 * Holds one activity schedule row: name, start and end time strings, type, group, count, enable
 * flag and description. Converter builds rows from an object dictionary keyed by row id, and the
 * rows travel through a binary stream in one fixed field order. Times stay as the strings found in
 * the data, and nothing here parses them.
 */
using System;
using System.IO;
using System.Collections.Generic;

public class ActivitiesHoleTable : TableBase
{
    public ActivitiesHoleTable()
    {
    }

    public string	ActivityName			{get; private set;}
    public string	StartTime				{get; private set;}
    public string	EndTime					{get; private set;}
    public int		ActivityType			{get; private set;}
    public int		Groupid					{get; private set;}
    public int		ActivityNum				{get; private set;}
    public int		Enable					{get; private set;}
    public string	ActivityDescribe		{get; private set;}

    public override void Dispose()
    {
        ActivityName = null;
        ActivityDescribe = null;
    }

    public override void Serialize(ref Stream stream)
    {
        this.stream	= stream;
        // Fields are written in a different order from the declarations, with ActivityNum before
        // Groupid; Deserialize must read them in exactly this order.
        this.WriteInteger(id);

        this.WriteString(ActivityName);
        this.WriteString(StartTime);
        this.WriteString(EndTime);
        this.WriteInteger(ActivityType);
        this.WriteInteger(ActivityNum);
        this.WriteInteger(Groupid);
        this.WriteInteger(Enable);
        this.WriteString(ActivityDescribe);
    }

    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        
        ActivityName = ReadString(stream);
        StartTime = ReadString(stream);
        EndTime = ReadString(stream);
        ActivityType = ReadInteger(stream);
        ActivityNum = ReadInteger(stream);
        Groupid = ReadInteger(stream);
        Enable = ReadInteger(stream);
        ActivityDescribe = ReadString(stream);
    }
    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        // The count prefix is read first and gives both the loop bound and the dictionary
        // capacity.
        int tableSize = ReadVariant(stream);
        Dictionary<int, TableBase> ret = new Dictionary<int, TableBase>(tableSize);

        for (int i = 0; i < tableSize; i++)
        {
            ActivitiesHoleTable sat = new ActivitiesHoleTable();
            sat.Deserialize(stream);
            ret.Add(sat.id, sat);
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

        foreach (var item in jsonTable)
        {
            // This Converter has no try block, so one row with a missing key or a wrong value type
            // throws out of the method and no dictionary is returned.
            int gid = (int)item.Key;
            Dictionary<object, object> subTable = (Dictionary<object, object>)item.Value;

            ActivitiesHoleTable ahr = new ActivitiesHoleTable();

            ahr.id = gid;
            ahr.ActivityName = (string)subTable["name"];
            ahr.StartTime = (string)subTable["start_time"];
            ahr.EndTime = (string)subTable["end_time"];
            ahr.ActivityType = (int)subTable["type"];
            ahr.Groupid = (int)subTable["group_id"];
            ahr.ActivityNum = (int)subTable["num"];
            // Enable is copied as given, with no reduction to 0 or 1.
            ahr.Enable = (int)subTable["enable"];
            ahr.ActivityDescribe = (string)subTable["activity_desc"];

            // The ids come from distinct dictionary keys, so this Add does not meet a duplicate.
            ret.Add(gid, ahr);
        }

        return ret;
    }
}
