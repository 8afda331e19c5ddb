/*
 * Reward item that carries a key and sorts in ascending key order through CompareTo.
 */
using System;

public class GuildRankReward:VirtualItem, System.IComparable<GuildRankReward>
{
    private int mKey;
    public GuildRankReward(int key, int id) : base(id)
    {
        mKey = key;
    }

    public int CompareTo(GuildRankReward other)
    {
        return mKey - other.mKey;
    }
}
