/*
 * Holds the base settings of a legion war: map update and reset intervals in seconds, a
 * per-stronghold base score, a respawn time and an attacker score cap. Serialize writes id and
 * then the five integers, and Deserialize reads them back in the same order. Converter has no
 * try/catch, so any missing required key or bad cast ends the whole conversion with an exception.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// 军团战基础表
/// </summary>
public class WarBaseTable : TableBase
{
    /// <summary>
    /// 地图更新时间（单位 秒）
    /// </summary>
    public int update_time { get; private set; }

    /// <summary>
    /// 地图重置时间（单位 秒）
    /// </summary>
    public int battle_reset_time { get; private set; }
    
    /// <summary>
    /// 每个据点基础积分，一据点一分钟加一次
    /// </summary>
    public int hold_up_point { get; private set; }

    /// <summary>
    /// 重生时间（单位 秒）
    /// </summary>
    public int reborn_time { get; private set; }

    /// <summary>
    /// 进攻方积分上限
    /// </summary>
    public int max_win_point { get; private set; }

	public override void Serialize(ref Stream stream)
    {
        // The instance WriteInteger calls use this stored stream, so it is set first.
        this.stream = stream;
        this.WriteInteger(id);

        this.WriteInteger(update_time);
        this.WriteInteger(battle_reset_time);
        this.WriteInteger(hold_up_point);
        this.WriteInteger(reborn_time);
        this.WriteInteger(max_win_point);
    }

	public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);

        update_time = ReadInteger(stream);
        battle_reset_time = ReadInteger(stream);
        hold_up_point = ReadInteger(stream);
        reborn_time = ReadInteger(stream);
        max_win_point= ReadInteger(stream);
    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        // Reads the record count, then that many rows in sequence keyed by id; a repeated id makes
        // Add throw.
        int count = ReadVariant(stream);
        Dictionary<int, TableBase> dictType = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; ++i)
        {
            WarBaseTable data = new WarBaseTable();
            data.Deserialize(stream);
            dictType.Add(data.id, data);
        }

        return dictType;
    }

	public static Dictionary<int, TableBase> Converter(System.Object objData)
    {
        if (objData == null)
        {
            return null;
        }

        Dictionary<System.Object, System.Object> dictJson = objData as Dictionary<System.Object, System.Object>;
        Dictionary<int, TableBase> dictTable = new Dictionary<int, TableBase>();
        foreach (var kv in dictJson)
        {
            WarBaseTable table = new WarBaseTable();
            table.id = (int)kv.Key;
            Dictionary<System.Object, System.Object> value = kv.Value as Dictionary<System.Object, System.Object>;

            // These four keys are required; a missing one throws KeyNotFoundException.
            table.update_time = (int)value["update_time"];
            table.battle_reset_time = (int)value["battle_reset_time"];
            table.hold_up_point = (int)value["hold_up_point"];
            table.reborn_time = (int)value["reborn_time"];

            // max_win_point is optional: when the key is absent, the cap is set to 999999.
            if (value.ContainsKey("max_win_point"))
            {
                table.max_win_point = (int)value["max_win_point"];
            }
            else
            {
                table.max_win_point = 999999;
            }

            dictTable.Add(table.id, table);
        }

        return dictTable;
    }
}
