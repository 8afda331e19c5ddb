/*
 * Maps each holding side's id to its alliance war score for one stronghold id. The binary form is
 * the id, a variant entry count, then key and value integer pairs. A null map is written as count
 * 0. Converter takes the win_point field of each inner entry and stores it in the map.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// 据点持有者阵营战积分表
/// </summary>
public class WarBuildHoldWinPoint : TableBase
{
    /// <summary>
    /// 持有阵营联盟战积分
    /// </summary>
    public Dictionary<int, int> point_map;

	public override void Serialize(ref Stream stream)
    {
        this.stream = stream;
        this.WriteInteger(id);
        // A null map is written as zero entries, and Deserialize turns that back into an empty
        // map, not null.
        if (point_map != null)
        {
            this.WriteVariant(point_map.Count);
            foreach (var kv in point_map)
            {
                this.WriteInteger(kv.Key);
                this.WriteInteger(kv.Value);
            }
        }
        else
        {
            this.WriteVariant(0);
        }
    }

	public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);

	    point_map = new Dictionary<int, int>();
	    int count = ReadVariant(stream);
	    for (int i = 0; i < count; ++i)
	    {
	        // C# evaluates arguments left to right, so the first integer read is the key and the
	        // second the value, matching Serialize; a repeated key throws.
	        point_map.Add(ReadInteger(stream), ReadInteger(stream));
	    }
    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int count = ReadVariant(stream);
        Dictionary<int, TableBase> dictType = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; ++i)
        {
            WarBuildHoldWinPoint data = new WarBuildHoldWinPoint();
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
            WarBuildHoldWinPoint table = new WarBuildHoldWinPoint();
            table.id = (int)kv.Key;
	        table.point_map = new Dictionary<int, int>();
            Dictionary<System.Object, System.Object> value = kv.Value as Dictionary<System.Object, System.Object>;
	        foreach (var kv2 in value)
	        {
	            // Each inner key is a side id, and its value is a dictionary from which only
	            // win_point is taken; a missing win_point throws, and this method has no catch.
	            table.point_map.Add((int) kv2.Key, (int) (kv2.Value as Dictionary<System.Object, System.Object>)["win_point"]);
	        } 

            dictTable.Add(table.id, table);
        }

        return dictTable;
    }
}
