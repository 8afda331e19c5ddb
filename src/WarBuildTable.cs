/*
 * Holds one legion war stronghold: description text, a list of building buff ids and the buff
 * attribute number, stored as public fields rather than properties. Serialize and Deserialize use
 * the same order of id, description, buff array and attribute number. TableBase's integer array
 * helpers handle the array. Converter fills the fields from dictionaries without catching errors.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// 军团战据点表
/// </summary>
public class WarBuildTable : TableBase
{
    /// <summary>
    /// 描述
    /// </summary>
    public string build_desc;

    /// <summary>
    /// 建筑buff
    /// </summary>
    public int[]  buff_list;


    /// <summary>
    /// 对应据点buff属性编号
    /// </summary>
    public int build_attr_number;

	public override void Serialize(ref Stream stream)
    {
        this.stream = stream;
        this.WriteInteger(id);
        this.WriteString(build_desc);
        // The static array writer takes the ref stream directly; ReadIntegerArray in Deserialize
        // must read the same format at the same position.
        WriteIntegerArray(ref stream, buff_list);
        this.WriteInteger(build_attr_number);
    }

	public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        build_desc = ReadString(stream);
        buff_list = ReadIntegerArray(stream);
        build_attr_number = ReadInteger(stream);
    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        // Reads the record count, then that many rows keyed by id; a repeated id makes Add throw.
        int count = ReadVariant(stream);
        Dictionary<int, TableBase> dictType = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; ++i)
        {
            WarBuildTable data = new WarBuildTable();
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
            WarBuildTable table = new WarBuildTable();
            table.id = (int)kv.Key;
            Dictionary<System.Object, System.Object> value = kv.Value as Dictionary<System.Object, System.Object>;
            table.build_desc = (string)value["build_desc"];
            // ConvertIntArray turns the raw buff_list value into int[].
            table.buff_list = ConvertIntArray(value["buff_list"]);
            table.build_attr_number = (int)value["build_attr_number"];

            dictTable.Add(table.id, table);
        }

        return dictTable;
    }
}
