/*
 * Holds one black-market activity opening row (activity type, show/start/end time strings, VIP and
 * level ranges, an enable flag, icon names, and name and description text) and moves it between a
 * binary stream and parsed JSON data. Serialize and Deserialize walk the fields in one fixed
 * order, writing each list as a variant-encoded count followed by its elements, so any field that
 * is added or reordered must be changed in both. Parser reads a row count and then that many rows
 * into a dictionary keyed by id. Converter builds the same dictionary from a JSON object keyed by
 * id.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class ActivityBlackMarketOpenTable : TableBase
{
    #region field
    /// <summary>
    /// Converter fills this from the JSON key MarketType, not ActivityType.
    /// </summary>
    public int ActivityType { get; private set; }
    public String ShowTime { get; private set; }
    public String StartTime { get; private set; }
    public String EndTime { get; private set; }
    public List<int> VipLevelRange { get; private set; }
    public List<int> LevelRange { get; private set; }
    /// <summary>
    /// Kept as a plain integer; no code here interprets its value.
    /// </summary>
    public int Enable { get; private set; }
    public List<String> IconList { get; private set; }
    /// <summary>
    /// Converter fills this from MarketName, and ActivityDescribe from MarketContent.
    /// </summary>
    public String ActivityName { get; private set; }
    public String ActivityDescribe { get; private set; }
    #endregion

    public ActivityBlackMarketOpenTable() { }

    /// <summary>
    /// Stores stream in the inherited field before any write, because the instance WriteInteger and
    /// WriteString calls go through it while the list counts are passed the stream directly. Every
    /// list must be non-null here. An empty list writes only a count of 0.
    /// </summary>
    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;
        this.WriteInteger(this.id);
        this.WriteInteger(this.ActivityType);
        this.WriteString(this.ShowTime);
        this.WriteString(this.StartTime);
        this.WriteString(this.EndTime);
        int VipLevelRangeLen = VipLevelRange.Count;
        WriteVariant(ref stream, VipLevelRangeLen);
        int VipLevelRange_i;
        for (VipLevelRange_i = 0; VipLevelRange_i < VipLevelRangeLen; VipLevelRange_i++)
        {
            this.WriteInteger(VipLevelRange[VipLevelRange_i]);
        }
        int LevelRangeLen = LevelRange.Count;
        WriteVariant(ref stream, LevelRangeLen);
        int LevelRange_i;
        for (LevelRange_i = 0; LevelRange_i < LevelRangeLen; LevelRange_i++)
        {
            this.WriteInteger(LevelRange[LevelRange_i]);
        }
        this.WriteInteger(this.Enable);
        int IconListLen = IconList.Count;
        WriteVariant(ref stream, IconListLen);
        for (int IconList_i = 0; IconList_i < IconListLen; IconList_i++)
        {
            this.WriteString(IconList[IconList_i]);
        }
        this.WriteString(this.ActivityName);
        this.WriteString(this.ActivityDescribe);
    }

    /// <summary>
    /// Reads the fields in exactly the order Serialize wrote them, so one mismatch shifts every
    /// later field. Existing lists are cleared and refilled rather than replaced, so a reused
    /// instance keeps the same list objects.
    /// </summary>
    public override void Deserialize(Stream stream)
    {
        this.id = ReadInteger(stream);
        this.ActivityType = ReadInteger(stream);
        this.ShowTime = ReadString(stream);
        this.StartTime = ReadString(stream);
        this.EndTime = ReadString(stream);
        // For a row whose VIP range was written as [3, 8], this reads 2, and the loop below then
        // adds 3 and 8.
        int VipLevelRangeLen = ReadVariant(stream);
        if (this.VipLevelRange == null)
        {
            this.VipLevelRange = new List<int>(VipLevelRangeLen);
        }
        else
        {
            this.VipLevelRange.Clear();
        }
        int VipLevelRange_i;
        for (VipLevelRange_i = 0; VipLevelRange_i < VipLevelRangeLen; VipLevelRange_i++)
        {
            this.VipLevelRange.Add(ReadInteger(stream));
        }
        int LevelRangeLen = ReadVariant(stream);
        if (this.LevelRange == null)
        {
            this.LevelRange = new List<int>(VipLevelRangeLen);
        }
        else
        {
            this.LevelRange.Clear();
        }
        int LevelRange_i;
        for (LevelRange_i = 0; LevelRange_i < LevelRangeLen; LevelRange_i++)
        {
            this.LevelRange.Add(ReadInteger(stream));
        }
        this.Enable = ReadInteger(stream);
        // Icon names follow the same count-then-elements layout, with strings in place of
        // integers.
        int IconListLen = ReadVariant(stream);
        if (this.IconList == null)
        {
            this.IconList = new List<String>(IconListLen);
        }
        else
        {
            this.IconList.Clear();
        }
        for (int i = 0; i < IconListLen; i++)
        {
            this.IconList.Add(ReadString(stream));
        }
        this.ActivityName = ReadString(stream);
        this.ActivityDescribe = ReadString(stream);
    }

    /// <summary>
    /// Expects a leading row count. A duplicate id in the stream makes Dictionary.Add throw, and
    /// nothing here catches it.
    /// </summary>
    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int len = ReadVariant(stream);
        var rtn = new Dictionary<int, TableBase>(len);
        for (var i = 0; i < len; ++i)
        {
            var param = new ActivityBlackMarketOpenTable();
            param.Deserialize(stream);
            rtn.Add(param.id, param);
        }
        return rtn;
    }

    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        // A null input yields null rather than an empty dictionary.
        if (null == jsonData) return null;
        Dictionary<object, object> raws = (Dictionary<object, object>)jsonData;
        Dictionary<int, TableBase> rtn = new Dictionary<int, TableBase>(raws.Count);
        foreach (var raw in raws)
        {
            // Each raw key must be a boxed int and each value an object-keyed dictionary. These
            // casts sit outside the try, so one bad key or value aborts the whole conversion.
            int id = (int)raw.Key;
            Dictionary<object, object> data = (Dictionary<object, object>)raw.Value;
            // A missing key or wrong type inside a row is caught per row: that row is logged with
            // its id and stack trace and skipped, and the remaining rows still convert.
            try
            {
                ActivityBlackMarketOpenTable param = new ActivityBlackMarketOpenTable();
                param.id = id;
                param.ActivityType = (int)data["MarketType"];
                param.ShowTime = (string)data["ShowTime"];
                param.StartTime = (string)data["StartTime"];
                param.EndTime = (string)data["EndTime"];
                List<object> VipLevelRanges = (List<object>)data["VipLevelRange"];

                param.VipLevelRange = new List<int>(VipLevelRanges.Count);
                for (int i = 0; i < VipLevelRanges.Count; i++)
                {
                    // Elements are unboxed straight to int, so an entry stored as another numeric
                    // type fails the cast and drops the row.
                    param.VipLevelRange.Add((int)VipLevelRanges[i]);
                }
                List<object> LevelRanges = (List<object>)data["LevelRange"];
                param.LevelRange = new List<int>(LevelRanges.Count);
                for (int i = 0; i < LevelRanges.Count; i++)
                {
                    param.LevelRange.Add((int)LevelRanges[i]);
                }
                param.Enable = (int)data["Enable"];
                List<object> IconLists = (List<object>)data["IconList"];

                param.IconList = new List<string>(IconLists.Count);
                for (int i = 0; i < IconLists.Count; i++)
                {
                    param.IconList.Add((string)IconLists[i]);
                }
                param.ActivityName = (string)data["MarketName"];
                param.ActivityDescribe = (string)data["MarketContent"];
                rtn.Add(id, param);
            }
            catch (Exception ex)
            {
                Log.e("解析 表格失败：{0}, {1}", id, ex.StackTrace);
            }
        }
        return rtn;
    }
}
