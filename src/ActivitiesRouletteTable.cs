/*
 * Holds one roulette activity row: name, time strings, type, count, group, enable flag and
 * description. Converter builds rows from an object dictionary keyed by row id, and the rows
 * travel through a binary stream in one fixed field order. Its binary layout matches
 * ActivitiesHoleTable field for field.
 */
using System;
using System.IO;
using System.Collections.Generic;

public class ActivitiesRouletteTable : TableBase
{
    public ActivitiesRouletteTable()
    {
    }

    public string	ActivityName			{get; private set;}
    public string	StartTime				{get; private set;}
    public string	EndTime					{get; private set;}
    public int		ActivityType			{get; private set;}
    public int		ActivityNum				{get; private set;}
    public int		Groupid					{get; private set;}
    public int		Enable					{get; private set;}
    public string	ActivityDescribe		{get; private set;}

    public override void Dispose()
    {
    }

    public override void Serialize(ref Stream stream)
    {
        this.stream	= stream;
        // The write order puts ActivityNum before Groupid, and Deserialize must read in exactly
        // this order.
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
        // The count prefix gives both the loop bound and the dictionary capacity; a repeated id
        // makes Add throw.
        int tableSize = ReadVariant(stream);
        Dictionary<int, TableBase> ret = new Dictionary<int, TableBase>(tableSize);

        for (int i = 0; i < tableSize; i++)
        {
            ActivitiesRouletteTable sat = new ActivitiesRouletteTable();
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

        

        // This Converter has no try block, so one bad row throws out of the method and no
        // dictionary is returned.
        foreach (var item in jsonTable)
        {
            int gid = (int)item.Key;
            Dictionary<object, object> subTable = (Dictionary<object, object>)item.Value;
            ActivitiesRouletteTable at = new ActivitiesRouletteTable();

            at.id = gid;
            // The source keys are the property names themselves, and the time values stay unparsed
            // strings.
            at.ActivityName = (string)subTable["ActivityName"];
            at.StartTime = (string)subTable["StartTime"];
            at.EndTime = (string)subTable["EndTime"];
            at.ActivityType = (int)subTable["ActivityType"];
            at.ActivityNum = (int)subTable["ActivityNum"];
            at.Groupid = (int)subTable["Groupid"];
            // Enable is copied as given, with no reduction to 0 or 1.
            at.Enable = (int)subTable["Enable"];
            at.ActivityDescribe = (string)subTable["ActivityDescribe"];

            ret.Add(gid, at);
        }

        return ret;
    }

}
