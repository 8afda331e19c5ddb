/*
 * Holds one roulette reward row: group, IIndex, cost, and a map from an integer key to a list of
 * integers. Converter builds rows from an object dictionary keyed by row id. The map is written as
 * an entry count, then for each entry its key and a count-prefixed integer list. Deserialize reads
 * the same layout back, reusing and clearing any map already present. Converter always produces a
 * map with exactly one entry, keyed by the row's own Cost.
 */
using System;
using System.IO;
using System.Collections.Generic;

public class ActivitiesRouletteRewardTable : TableBase
{
    public ActivitiesRouletteRewardTable()
    {
    }

    public int	Groupid					{get; private set;}
    public int	IIndex					{get; private set;}
    public int	Cost					{get; private set;}
    public Dictionary<int, List<int>>	CostRewards					{get; private set;}

    public override void Dispose()
    {
        // Each inner list is cleared before the map itself is cleared and released.
        if(CostRewards != null)
        {
            foreach(var item in CostRewards)
            {
                if(item.Value != null)
                {
                    item.Value.Clear();
                }
            }

            CostRewards.Clear();
            CostRewards = null;
        }
    }

    public override void Serialize(ref Stream stream)
    {
        this.stream	= stream;
        WriteInteger(id);

        WriteInteger(Groupid);
        WriteInteger(IIndex);
        WriteInteger(Cost);

        // A null map is written as count 0 and reads back as an empty map, not null.
        int count = CostRewards != null ? CostRewards.Count : 0;
        WriteVariant(ref stream, count);
        if(CostRewards != null)
        {
            // Entries go out in the map's enumeration order, and Deserialize adds them back in
            // stream order.
            foreach(var item in CostRewards)
            {
                WriteInteger(item.Key);
                int size = item.Value != null ? item.Value.Count : 0;
                TableBase.WriteVariant(ref stream, size);
                for(int i = 0; i < size; i++)
                {
                    WriteInteger(item.Value[i]);
                }
            }
        }
    }

    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);

        Groupid = ReadInteger(stream);
        IIndex = ReadInteger(stream);
        Cost = ReadInteger(stream);

        int count = ReadVariant(stream);
        // An existing map is cleared rather than replaced, so Deserialize can refill a row that
        // was already loaded.
        if(CostRewards == null)
        {
            CostRewards = new Dictionary<int, List<int>>();
        }
        else
        {
            CostRewards.Clear();
        }

        for(int i = 0; i < count; i++)
        {
            int cost = ReadInteger(stream);
            int rewardSize = ReadVariant(stream);
            List<int> rewards = new List<int>(rewardSize);
            for(int j = 0; j < rewardSize; j++)
            {
                rewards.Add(ReadInteger(stream));
            }

            // A repeated key in the stream makes Add throw out of Deserialize and out of Parser.
            CostRewards.Add(cost, rewards);
        }
    }
    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int tableSize = ReadVariant(stream);
        Dictionary<int, TableBase> ret = new Dictionary<int, TableBase>(tableSize);

        for (int i = 0; i < tableSize; i++)
        {
            ActivitiesRouletteRewardTable at = new ActivitiesRouletteRewardTable();
            at.Deserialize(stream);
            ret.Add(at.id, at);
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
            int gid = (int)item.Key;
            Dictionary<object, object> subTable = (Dictionary<object, object>)item.Value;
            ActivitiesRouletteRewardTable at = new ActivitiesRouletteRewardTable();
            at.CostRewards = new Dictionary<int, List<int>>();
            at.id = gid;
            // Keys are read in PascalCase exactly as the property names; this loop has no try
            // block, so any missing key ends the whole conversion.
            at.IIndex = (int)subTable["IIndex"];
            at.Cost = (int)subTable["Cost"];
            at.Groupid = (int)subTable["Groupid"];

            List<int> rewards = new List<int>();
            // Rewards is a list of lists and only the first element of each inner list is kept:
            // [[101, 5], [102, 1]] gives {101, 102}. An empty inner list throws.
            List<object> inRewards = (List<object>)subTable["Rewards"];
            foreach(var r in inRewards)
            {
                List<object> rId = (List<object>)r;
               rewards.Add((int)rId[0]); 
            }

            if(at.CostRewards == null)
            {
                at.CostRewards = new Dictionary<int, List<int>>();
            }
            else
            {
                at.CostRewards.Clear();
            }
            // The single entry is keyed by Cost, so a row with Cost 50 gets CostRewards {50:
            // rewards}.
            at.CostRewards.Add(at.Cost, rewards);

            ret.Add(gid, at);
        }

        return ret;
    }

}
