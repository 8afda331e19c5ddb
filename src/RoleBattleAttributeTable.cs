/*
 * Holds one record of seventeen integer attributes plus an id, loadable from a binary stream or a
 * parsed dictionary and writable back to a stream. Serialize and Deserialize list the fields in
 * one fixed order, and that order is the whole record layout: no names or lengths are stored, so
 * both methods must change together, and a reorder makes streams in the old layout load values
 * into the wrong fields. Parser reads a record count and deserializes that many records in
 * sequence, keyed by id. Converter requires every attribute key in each row and skips, with a log
 * line, any row that lacks one.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 角色战斗属性表
/// </summary>
public class RoleBattleAttributeTable : TableBase
{
    public RoleBattleAttributeTable()
    {
    }
    /// <summary>
    /// Setters are private, so values change only through Deserialize or Converter.
    /// </summary>
    public int AnimationID
    {
        get;
        private set;
    }
    public int AttackCD
    {
        get;
        private set;
    }
    public int BallID
    {
        get;
        private set;
    }
    public int CD
    {
        get;
        private set;
    }
    public int CurrentLife
    {
        get;
        private set;
    }
    public int CurrentMana
    {
        get;
        private set;
    }
    public int CurrentRage
    {
        get;
        private set;
    }
    public int DownSpeed
    {
        get;
        private set;
    }
    public int Far
    {
        get;
        private set;
    }
    public int JumpDistance
    {
        get;
        private set;
    }
    public int JumpSpeed
    {
        get;
        private set;
    }
    public int JumpTime
    {
        get;
        private set;
    }
    public int MoveDistance
    {
        get;
        private set;
    }
    public int MoveTime
    {
        get;
        private set;
    }
    public int RecoveryMana
    {
        get;
        private set;
    }
    public int RecoveryRage
    {
        get;
        private set;
    }
    public int WarningDistance
    {
        get;
        private set;
    }
    
    /// <summary>
    /// Nothing to release, since every property is an integer.
    /// </summary>
    public override void Dispose()
    {
    }

    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;

        // This order must match Deserialize exactly; swapping BallID and CD in only one of the two
        // methods would load each value into the other.
        this.WriteInteger(id);
        this.WriteInteger(AnimationID);
        this.WriteInteger(AttackCD);
        this.WriteInteger(BallID);
        this.WriteInteger(CD);
        this.WriteInteger(CurrentLife);
        this.WriteInteger(CurrentMana);
        this.WriteInteger(CurrentRage);
        this.WriteInteger(DownSpeed);
        this.WriteInteger(Far);
        this.WriteInteger(JumpDistance);
        this.WriteInteger(JumpSpeed);
        this.WriteInteger(JumpTime);
        this.WriteInteger(MoveDistance);
        this.WriteInteger(MoveTime);
        this.WriteInteger(RecoveryMana);
        this.WriteInteger(RecoveryRage);
        this.WriteInteger(WarningDistance);
    }

    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        AnimationID = ReadInteger(stream);
        AttackCD = ReadInteger(stream);
        BallID = ReadInteger(stream);
        CD = ReadInteger(stream);
        CurrentLife = ReadInteger(stream);
        CurrentMana = ReadInteger(stream);
        CurrentRage = ReadInteger(stream);
        DownSpeed = ReadInteger(stream);
        Far = ReadInteger(stream);
        JumpDistance = ReadInteger(stream);
        JumpSpeed = ReadInteger(stream);
        JumpTime = ReadInteger(stream);
        MoveDistance = ReadInteger(stream);
        MoveTime = ReadInteger(stream);
        RecoveryMana = ReadInteger(stream);
        RecoveryRage = ReadInteger(stream);
        WarningDistance = ReadInteger(stream);
    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        // Dictionary.Add throws on a repeated id; that exception leaves Parser uncaught and the
        // partly built result is lost.
        int count = ReadVariant(stream);
        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; ++i)
        {
            RoleBattleAttributeTable t = new RoleBattleAttributeTable();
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
            // The key and row casts sit outside the try, so a key that is not a boxed int or a row
            // that is not a Dictionary<object, object> throws out of Converter rather than being
            // logged.
            int id = (int)rawInfo.Key;
            Dictionary<object, object> rawValues = (Dictionary<object, object>)rawInfo.Value;
            try
            {
                RoleBattleAttributeTable t = new RoleBattleAttributeTable();
                t.id = id;
				// Each value is unboxed straight to int. A missing key throws KeyNotFoundException
				// and a value boxed as another type, such as long or double, throws
				// InvalidCastException; either way the catch below logs the id and the row is not
				// added.
				t.AnimationID = (int)rawValues["AnimationID"];
				t.AttackCD = (int)rawValues["AttackCD"];
				t.BallID = (int)rawValues["BallID"];
				t.CD = (int)rawValues["CD"];
				t.CurrentLife = (int)rawValues["CurrentLife"];
				t.CurrentMana = (int)rawValues["CurrentMana"];
				t.CurrentRage = (int)rawValues["CurrentRage"];
				t.DownSpeed = (int)rawValues["DownSpeed"];
				t.Far = (int)rawValues["Far"];
				t.JumpDistance = (int)rawValues["JumpDistance"];
				t.JumpSpeed = (int)rawValues["JumpSpeed"];
				t.JumpTime = (int)rawValues["JumpTime"];
				t.MoveDistance = (int)rawValues["MoveDistance"];
				t.MoveTime = (int)rawValues["MoveTime"];
				t.RecoveryMana = (int)rawValues["RecoveryMana"];
				t.RecoveryRage = (int)rawValues["RecoveryRage"];
				t.WarningDistance = (int)rawValues["WarningDistance"];
                result.Add(id, t);
            }
            catch (Exception exp)
            {
                Log.e("解析 RoleBattleAttributeTable 表格失败：{0}, {1}", id, exp.StackTrace);
            }
        }
        return result;
    }
}
