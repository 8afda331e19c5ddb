/*
 * Parses player summaries from positional JSON arrays. A player record holds eight fixed fields
 * followed by a list of hero records, each six numbers. Fields are read strictly by index, so the
 * order must match the sender's. A null or too short record leaves the struct at its defaults,
 * with Actors null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public struct PlayerActorBaseInfoStruct
{
    public int ID { get; private set; }
    public int Exp { get; private set; }
    public int Level { get; private set; }
    public int Star { get; private set; }
    public int Angle { get; private set; }
    public int Quality { get; private set; }

    /// <summary>
    /// Reads ID, Exp, Level, Star, Angle and Quality from indexes 0 to 5; numbers are truncated
    /// toward zero, so 3.9 becomes 3.
    /// </summary>
    public void Init(JSONObject data)
    {
        int i = 0;
        if(data == null || data.Count < 6)
        {
            return;
        }

        ID = (int)data[i++].n;
        Exp = (int)data[i++].n;
        Level = (int)data[i++].n;
        Star = (int)data[i++].n;
        Angle = (int)data[i++].n;
        Quality = (int)data[i++].n;
    }
}

public struct PlayerBaseInfoStruct
{
    public int Rank { get; private set; }
    public int Cid { get; private set; }
    public string Name { get; private set; }
    public string GuildName { get; private set; }
    public int VipLevel { get; private set; }
    public int Level { get; private set; }
    public int MaxMight { get; private set; }
    public int IconID { get; private set; }
    public List<PlayerActorBaseInfoStruct> Actors { get; private set; }
    /// <summary>
    /// Array order differs from declaration order: Name is third, VipLevel fourth, and GuildName
    /// eighth, after IconID.
    /// </summary>
    public void Init(JSONObject data)
    {
        int i = 0;
        // Only eight entries are required; the hero list in data[8] is read below only when present.
        if(data == null || data.Count < 8)
        {
            return;
        }

        Rank = (int)data[i++].n;
        Cid = (int)data[i++].n;
        Name = data[i++].str;
        VipLevel = (int)data[i++].n;
        Level = (int)data[i++].n;
        MaxMight = (int)data[i++].n;
        IconID = (int)data[i++].n;
        GuildName = data[i++].str;
        JSONObject actorListJson = data[i];
        // A fresh list is built on every Init; each hero entry goes through its own length check,
        // so short entries are added with default values.
        Actors = new List<PlayerActorBaseInfoStruct>();
        for(int a = 0; actorListJson != null && a < actorListJson.Count; ++a)
        {
            PlayerActorBaseInfoStruct actor = new PlayerActorBaseInfoStruct();
            actor.Init(actorListJson[a]);
            Actors.Add(actor);
        }

    }
}
