/*
 * Holds one buff record: integer settings, three strings, a flag and two integer arrays of target
 * rules, keyed by id. Serialize and Deserialize share one positional layout with no field names,
 * so their orders must match; both handle SelectTargetRule before FilterTargetRule, which is the
 * reverse of declaration order. Converter fills records from a parsed dictionary. Rate,
 * FollowSkill, BuffType and SortValue are optional there and default to zero or false, and the two
 * rule arrays fall back to empty arrays. Translate replaces Description after loading.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 角色buffer属性表
/// </summary>
public class RoleBuffTable : TableBase
{
    public RoleBuffTable()
    {
    }
    public int AvilablePeriod
    {
        get;
        private set;
    }
    public int BuffTarget
    {
        get;
        private set;
    }
    public int BuffTime
    {
        get;
        private set;
    }
    public int BuffTimeDe
    {
        get;
        private set;
    }
    public string Description
    {
        get;
        private set;
    }
    public int EffectID
    {
        get;
        private set;
    }
    public string Limitation
    {
        get;
        private set;
    }
    public string Name
    {
        get;
        private set;
    }
    public int Rate
    {
        get;
        private set;
    }
    /// <summary>
    /// 生存周期结束后是否跟随本次技能的生命周期
    /// </summary>
    public bool FollowSkill
    {
        get;
        private set;
    }
    /// <summary>
    /// 选取目标规则
    /// </summary>
    public int[] FilterTargetRule
    {
        get;
        private set;
    }
    /// <summary>
    /// 查找目标规则
    /// </summary>
    public int[] SelectTargetRule
    {
        get;
        private set;
    }
    /// <summary>
    /// 类型
    /// </summary>
    public int BuffType
    {
        get;
        private set;
    }
    /// <summary>
    /// 排序值
    /// </summary>
    public int SortValue
    {
        get;
        private set;
    }
    
    /// <summary>
    /// Only the two arrays are dropped; scalar and string properties keep their values.
    /// </summary>
    public override void Dispose()
    {
        FilterTargetRule = null;
        SelectTargetRule = null;
    }

    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;

        this.WriteInteger(id);
        this.WriteInteger(AvilablePeriod);
        this.WriteInteger(BuffTarget);
        this.WriteInteger(BuffTime);
        this.WriteInteger(BuffTimeDe);
        this.WriteString(Description);
        this.WriteInteger(EffectID);
        this.WriteString(Limitation);
        this.WriteString(Name);
        this.WriteInteger(Rate);
        // The flag and the two arrays sit at the same positions in Deserialize; reordering only
        // one side misreads every field after them.
        WriteBoolean(FollowSkill);
        this.WriteIntegerArray(SelectTargetRule);
        this.WriteIntegerArray(FilterTargetRule);
        this.WriteInteger(BuffType);
        this.WriteInteger(SortValue);
    }

    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        AvilablePeriod = ReadInteger(stream);
        BuffTarget = ReadInteger(stream);
        BuffTime = ReadInteger(stream);
        BuffTimeDe = ReadInteger(stream);
        Description = ReadString(stream);
        EffectID = ReadInteger(stream);
        Limitation = ReadString(stream);
        Name = ReadString(stream);
        Rate = ReadInteger(stream);
        FollowSkill = ReadBoolean(stream);
        SelectTargetRule = ReadIntegerArray(stream);
        FilterTargetRule = ReadIntegerArray(stream);
        BuffType = ReadInteger(stream);
        SortValue = ReadInteger(stream);
    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int count = ReadVariant(stream);
        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; ++i)
        {
            RoleBuffTable t = new RoleBuffTable();
            t.Deserialize(stream);
            result.Add(t.id, t);
        }
        return result;
    }

    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (jsonData == null)
        {
            return null;
        }
        Dictionary<object, object> jsonDic = (Dictionary<object, object>)jsonData;
        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>(jsonDic.Count);
        foreach (KeyValuePair<object, object> rawInfo in jsonDic)
        {
            // The key and row casts are outside the try, so bad ones throw out of Converter.
            // Description, Limitation, Name, AvilablePeriod, BuffTarget, BuffTime, BuffTimeDe and
            // EffectID are required; if one is missing, the id is logged and the row is skipped.
            int id = (int)rawInfo.Key;
            Dictionary<object, object> rawValues = (Dictionary<object, object>)rawInfo.Value;
            try
            {
                RoleBuffTable t = new RoleBuffTable();
                t.id = id;
				t.AvilablePeriod = (int)rawValues["AvilablePeriod"];
				t.BuffTarget = (int)rawValues["BuffTarget"];
				t.BuffTime = (int)rawValues["BuffTime"];
				t.BuffTimeDe = (int)rawValues["BuffTimeDe"];
				t.Description = (string)rawValues["Description"];
				t.EffectID = (int)rawValues["EffectID"];
				t.Limitation = (string)rawValues["Limitation"];
				t.Name = (string)rawValues["Name"];
				// A missing Rate gives 0, but a present value that is not a boxed int still throws
				// and drops the row.
				if (rawValues.ContainsKey("Rate"))
				{
					t.Rate = (int)rawValues["Rate"];
				}
				else
				{
					t.Rate = 0;
				}
				if (rawValues.ContainsKey("FollowSkill"))
				{
					// Stored as an int in the row: any nonzero value, such as 1 or 2, gives true,
					// and 0 gives false.
					t.FollowSkill = ((int)rawValues["FollowSkill"] != 0);
				}
				else
				{
					t.FollowSkill = false;
				}
				// This inner catch turns any failure into an empty array, whether the key is
				// missing, the value is not a List<object> or an element is not a boxed int. Bad
				// rule data therefore never drops the row.
				try
				{
					t.SelectTargetRule = ((List<object>)rawValues["SelectTargetRule"]).ConvertAll<int>(
						delegate(object a){ return (int)a; }).ToArray();
				}
				catch{t.SelectTargetRule = new int[0];}
				try
				{
					t.FilterTargetRule = ((List<object>)rawValues["FilterTargetRule"]).ConvertAll<int>(
						delegate(object a){ return (int)a; }).ToArray();
				}
				catch{t.FilterTargetRule = new int[0];}
				// BuffType is read from the key BuffFunctionType, not BuffType.
				if (rawValues.ContainsKey("BuffFunctionType"))
				{
					t.BuffType = (int)rawValues["BuffFunctionType"];
				}
				else
				{
					t.BuffType = 0;
				}
				if (rawValues.ContainsKey("SortValue"))
				{
					t.SortValue = (int)rawValues["SortValue"];
				}
				else
				{
					t.SortValue = 0;
				}
                result.Add(id, t);
            }
            catch (Exception exp)
            {
                Log.e("解析 RoleBuffTable 表格失败：{0}, {1}", id, exp.StackTrace);
            }
        }
        return result;
    }

    /// <summary>
    /// Overwrites Description with whatever MLManager.GetString returns for it, so a second call
    /// passes the already-returned string back in as the argument.
    /// </summary>
    public override void Translate()
    {
        Description=MLManager.GetString(Description);
    }
}
