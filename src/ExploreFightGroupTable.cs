/*
 * Rows of the explore fight group table: per id, a group and scene, attack and defense values,
 * life, two buffs, NPC quality and star, and a level range. Parser reads a variant row count and
 * then each row through Deserialize, and Converter builds rows from a parsed dictionary of column
 * names. Serialize writes fields in exactly Deserialize's order; the stream has no field tags, so
 * any reordering shifts every later column.
 */
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Enemy stats of a world explore fight group in a scene ("explore_fight_group").
/// </summary>
public class ExploreFightGroupTable : TableBase
{
    public int GroupId { get; private set; }
    public int SceneId { get; private set; }
    public int Attack { get; private set; }
    public int MagicAttack { get; private set; }
    public int PhysicsDefense { get; private set; }
    public int MagicDefense { get; private set; }
    public int Life { get; private set; }
    public int Buff1 { get; private set; }
    public int Buff2 { get; private set; }
    public int NpcQuality { get; private set; }
    public int NpcStar { get; private set; }
    public int MinLevel { get; private set; }
    public int MaxLevel { get; private set; }

    /// <summary>
    /// Nothing to release, because every column is a value-type int.
    /// </summary>
    public override void Dispose()
    {
    }

    /// <summary>
    /// Writes the id, then the columns in the order Deserialize reads them.
    /// </summary>
    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;
        // The id comes first, matching Deserialize and Parser's use of it as the dictionary key.
        WriteInteger(ref stream, id);
        WriteInteger(ref stream, GroupId);
        WriteInteger(ref stream, SceneId);
        WriteInteger(ref stream, Attack);
        WriteInteger(ref stream, MagicAttack);
        WriteInteger(ref stream, PhysicsDefense);
        WriteInteger(ref stream, MagicDefense);
        WriteInteger(ref stream, Life);
        WriteInteger(ref stream, Buff1);
        WriteInteger(ref stream, Buff2);
        WriteInteger(ref stream, NpcQuality);
        WriteInteger(ref stream, NpcStar);
        // MinLevel precedes MaxLevel on both write and read; swapping one side alone would
        // silently swap the range.
        WriteInteger(ref stream, MinLevel);
        WriteInteger(ref stream, MaxLevel);
    }

    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        GroupId = ReadInteger(stream);
        SceneId = ReadInteger(stream);
        Attack = ReadInteger(stream);
        MagicAttack = ReadInteger(stream);
        PhysicsDefense = ReadInteger(stream);
        MagicDefense = ReadInteger(stream);
        Life = ReadInteger(stream);
        Buff1 = ReadInteger(stream);
        Buff2 = ReadInteger(stream);
        NpcQuality = ReadInteger(stream);
        NpcStar = ReadInteger(stream);
        MinLevel = ReadInteger(stream);
        MaxLevel = ReadInteger(stream);
    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        // The count both bounds the loop and presizes the dictionary.
        int count = ReadVariant(stream);
        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; ++i)
        {
            ExploreFightGroupTable table = new ExploreFightGroupTable();
            table.Deserialize(stream);
            // A duplicate id makes Add throw, ending the parse with no partial result returned.
            result.Add(table.id, table);
        }
        return result;
    }

    /// <summary>
    /// Each row of the source maps column names to values. A malformed row is logged and
    /// skipped.
    /// </summary>
    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (jsonData == null)
        {
            // A null source gives null, so callers must test before use.
            return null;
        }
        Dictionary<object, object> table = (Dictionary<object, object>)jsonData;
        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>(table.Count);
        foreach (KeyValuePair<object, object> kv in table)
        {
            // A non-int key throws here, outside the try, so it escapes Converter rather than
            // being logged.
            int key = (int)kv.Key;
            try
            {
                ExploreFightGroupTable row = new ExploreFightGroupTable();
                row.id = key;
                Dictionary<object, object> val = (Dictionary<object, object>)kv.Value;
                // Each unboxing cast needs an exact boxed int; a missing column, or a value boxed
                // as long or double, throws and drops the whole row.
                row.GroupId = (int)val["GroupId"];
                row.SceneId = (int)val["SceneId"];
                row.Attack = (int)val["Attack"];
                row.MagicAttack = (int)val["MagicAttack"];
                row.PhysicsDefense = (int)val["PhysicsDefense"];
                row.MagicDefense = (int)val["MagicDefense"];
                row.Life = (int)val["Life"];
                row.Buff1 = (int)val["Buff1"];
                row.Buff2 = (int)val["Buff2"];
                row.NpcQuality = (int)val["NpcQuality"];
                row.NpcStar = (int)val["NpcStar"];
                row.MinLevel = (int)val["MinLevel"];
                row.MaxLevel = (int)val["MaxLevel"];
                // The row is added only after every column converts, so result never holds a
                // half-filled row.
                result.Add(key, row);
            }
            catch (Exception e)
            {
                // The log records the key and stack trace but not the message, and the loop goes
                // on with the next row.
                Log.e("解析 ExploreFightGroupTable 表格失败：{0}, {1}", key, e.StackTrace);
            }
        }
        return result;
    }
}
