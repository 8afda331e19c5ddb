/*
 * Holds one reward-tier row as a TableBase record of four integers and two integer lists, built
 * from an object dictionary keyed by row id. Each list is written as a count followed by that many
 * integers. Deserialize rebuilds the lists in the same order, FinalAward before LuckyAward.
 * Converter copies each list element by element from the source data. Dispose clears both lists
 * and releases them.
 */
using System;
using System.IO;
using System.Collections.Generic;

public class ActivitiesHoleRewardTable : TableBase
{
    public ActivitiesHoleRewardTable()
    {

    }

    public int	Groupid					{get; private set;}
    public int	Level					{get; private set;}
    public int	CreditsUpperLimit		{get; private set;}
    public int	LuckyPlayers		    {get; private set;}
    public List<int> FinalAward         {get; private set;}
    public List<int> LuckyAward         {get; private set;}

    public override void Dispose()
    {
        // Both lists are checked for null because Dispose may run on a row that was never filled.
        if(FinalAward != null)
        {
            FinalAward.Clear();
            FinalAward = null;
        }

        if(LuckyAward != null)
        {
            LuckyAward.Clear();
            LuckyAward = null;
        }
    }

    public override void Serialize(ref Stream stream)
    {
        this.stream	= stream;
        this.WriteInteger(id);

        this.WriteInteger(Groupid);
        this.WriteInteger(Level);
        this.WriteInteger(CreditsUpperLimit);
        this.WriteInteger(LuckyPlayers);

        // A null list is written as count 0, so it reads back as an empty list rather than null.
        int count = FinalAward != null ? FinalAward.Count : 0;
        WriteVariant(ref stream, count);

        for(int i = 0; i < count; i++)
        {
            this.WriteInteger(FinalAward[i]);
        }

        count = LuckyAward != null ? LuckyAward.Count : 0;
        WriteVariant(ref stream, count);

        for(int i = 0; i < count; i++)
        {
            this.WriteInteger(LuckyAward[i]);
        }
    }

    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);

        Groupid = ReadInteger(stream);
        Level = ReadInteger(stream);
        CreditsUpperLimit = ReadInteger(stream);
        LuckyPlayers = ReadInteger(stream);

        // Each list is preallocated to the stored count before its integers are read.
        int count = ReadVariant(stream);
        FinalAward = new List<int>(count);
        for(int i = 0; i < count; i++)
        {
            FinalAward.Add(ReadInteger(stream));
        }

        count = ReadVariant(stream);
        LuckyAward = new List<int>(count);
        for(int i = 0; i < count; i++)
        {
            LuckyAward.Add(ReadInteger(stream));
        }
    }
    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int tableSize = ReadVariant(stream);
        Dictionary<int, TableBase> ret = new Dictionary<int, TableBase>(tableSize);

        for (int i = 0; i < tableSize; i++)
        {
            ActivitiesHoleRewardTable ahr = new ActivitiesHoleRewardTable();
            ahr.Deserialize(stream);
            ret.Add(ahr.id, ahr);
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
            // Unboxing the key needs a boxed int and sits outside the try block, so a key of
            // another type ends the whole conversion.
            int gid = (int)item.Key;
            Dictionary<object, object> subTable = (Dictionary<object, object>)item.Value;

            try 
            {
                ActivitiesHoleRewardTable ahr = new ActivitiesHoleRewardTable();

                // The outer key is the row id; group_id inside the row goes separately to Groupid,
                // so several rows can share one group.
                ahr.id = gid;

                ahr.Groupid = (int)subTable["group_id"];
                ahr.Level = (int)subTable["level"];
                ahr.CreditsUpperLimit = (int)subTable["credits_upper_limit"];
                ahr.LuckyPlayers = (int)subTable["lucky_user_max_num"];

                ahr.FinalAward = new List<int>();
                // final_blow_award must be a List<object> of boxed ints; [7, 9] becomes FinalAward
                // {7, 9}, while a missing key or non-list value throws and the row is skipped.
                List<object> tmp = (List<object>)subTable["final_blow_award"];
                for(int i = 0; i < tmp.Count; i++)
                {
                    ahr.FinalAward.Add((int)tmp[i]);
                }

                ahr.LuckyAward = new List<int>();
                tmp = (List<object>)subTable["lucky_award"];
                for(int i = 0; i < tmp.Count; i++)
                {
                    ahr.LuckyAward.Add((int)tmp[i]);
                }

                // On any exception the partly filled row is discarded, and only the logged key
                // shows which entry failed.
                ret.Add(gid, ahr);
            }
            catch (System.Exception ex)
            {
                Log.e("解析 ActivitiesHoleRewardTable 表格失败：{0}, {1}", gid, ex.StackTrace);
            }
        }

        return ret;
    }

}
