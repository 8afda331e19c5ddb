/*
 * Describes one building on a legion war map: position, per-round scoring sides, hold and spawn
 * scores, type, name and icon. It does not derive from TableBase and instead calls TableBase's
 * static read and write helpers, passing the stream on each call. The owner must therefore call
 * Serialize and Deserialize at matching points in its own stream. Convert fills the fields from
 * one dictionary and takes pos from the caller rather than from the data.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.IO;

/// <summary>
/// 军团战地图建筑表
/// </summary>
public class WarMapBuildInfo
{
    public WarMapBuildInfo()
    {
        
    }

    /// <summary>
    /// 建筑ID
    /// </summary>
    public int pos { get; set; }

    /// <summary>
    /// 轮次加分阵营map
    /// </summary>
    public int[][] round_point { get; set; }

    /// <summary>
    /// 据点分数
    /// </summary>
    public int hold_point { get; set; }

    /// <summary>
    /// 出生分数
    /// </summary>
    public int born_point { get; set; }

    /// <summary>
    /// 建筑类型
    /// </summary>
    public int build_type { get; set; }

    /// <summary>
    /// 建筑名称
    /// </summary>
    public string build_name { get; set; }
 
    /// <summary>
    /// 建筑icon
    /// </summary>
    public string icon { get; set; }

    public void Dispose()
    {
        
    }

    public void Serialize(ref Stream stream)
    {
        TableBase.WriteInteger(ref stream, pos);
        // round_point is a jagged array written by WriteIntegerArrayArray; ReadIntegerArrayArray
        // in Deserialize must stay paired with it at the same position.
        TableBase.WriteIntegerArrayArray(ref stream, round_point);
        TableBase.WriteInteger(ref stream, hold_point);
        TableBase.WriteInteger(ref stream, born_point);
        TableBase.WriteInteger(ref stream, build_type);
        TableBase.WriteString(ref stream, build_name);
        TableBase.WriteString(ref stream, icon);
    }

    public void Deserialize(Stream stream)
    {
        pos = TableBase.ReadInteger(stream);
        round_point = TableBase.ReadIntegerArrayArray(stream);
        hold_point = TableBase.ReadInteger(stream);
        born_point = TableBase.ReadInteger(stream);
        build_type = TableBase.ReadInteger(stream);
        build_name = TableBase.ReadString(stream);
        icon = TableBase.ReadString(stream);
    }

    public void Convert(int pos, System.Object objData)
    {
        // pos comes from the caller, not from the dictionary.
        this.pos = pos;
        // objData must be a Dictionary<object, object>; otherwise dictJson is null and the first
        // lookup throws.
        Dictionary<System.Object, System.Object> dictJson = objData as Dictionary<System.Object, System.Object>;

        round_point = TableBase.ConvertTwoDemensionIntArray(dictJson["round_point"]);
        hold_point = (int)dictJson["hold_point"];
        born_point = (int)dictJson["born_point"];
        build_type = (int)dictJson["build_type"];
        build_name = (string)dictJson["build_name"];
        // icon is read from the build_icon key.
        icon = (string)dictJson["build_icon"];
    }
}
