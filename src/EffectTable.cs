/*
 * Describes one effect row, made up of an Effect string, delay, lifetime, follow and target
 * settings, three Vector3 transforms and sound settings, and converts it to and from a binary
 * stream or a parsed JSON dictionary. Parser reads a variant row count and deserializes each row
 * in turn, keyed by id. Serialize writes one row in the same fixed order that Deserialize reads
 * it. Converter builds rows from nested dictionaries and logs and skips any row that fails.
 */
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using System;

public class EffectTable : TableBase
{
    public int Delay { get; private set; }

    public string Des { get; private set; }

    public string Effect { get; private set; }

    public int FollowType { get; private set; }

    public int LifeTime { get; private set; }

    public Vector3 MirrorRotation { get; private set; }

    public string Name { get; private set; }

    public Vector3 Offset { get; private set; }

    public Vector3 Rotation { get; private set; }

    public string Sound { get; private set; }

    public int SoundRepeat { get; private set; }

    public string TargetObjName { get; private set; }

    public int TargetType { get; private set; }

    public EffectTable()
        : base()
    {
    }

    /// <summary>
    /// Nothing is released, because the row holds only value fields and strings and no collections.
    /// </summary>
    public override void Dispose()
    {
    }

    public override void Serialize(ref Stream stream)
    {
        // Stored on the instance ahead of the one-argument Write calls, which take no stream of
        // their own.
        this.stream = stream;
        // Fourteen values in a fixed order, the id first and then the properties alphabetically,
        // with each Vector3 written through WriteVector3; reordering here without matching
        // Deserialize makes every later field read from the wrong position.
        WriteInteger(id);
        WriteInteger(Delay);
        WriteString(Des);
        WriteString(Effect);
        WriteInteger(FollowType);
        WriteInteger(LifeTime);
        WriteVector3(MirrorRotation);
        WriteString(Name);
        WriteVector3(Offset);
        WriteVector3(Rotation);
        WriteString(Sound);
        WriteInteger(SoundRepeat);
        WriteString(TargetObjName);
        WriteInteger(TargetType);
    }

    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        Delay = ReadInteger(stream);
        Des = ReadString(stream);
        Effect = ReadString(stream);
        FollowType = ReadInteger(stream);
        LifeTime = ReadInteger(stream);
        MirrorRotation = ReadVector3(stream);
        Name = ReadString(stream);
        Offset = ReadVector3(stream);
        Rotation = ReadVector3(stream);
        Sound = ReadString(stream);
        SoundRepeat = ReadInteger(stream);
        TargetObjName = ReadString(stream);
        TargetType = ReadInteger(stream);
    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        // For example, a count of 2 reads two rows back to back, and a repeated id makes Add throw
        // and stops parsing.
        int __Count = ReadVariant(stream);
        Dictionary<int, TableBase> ret = new Dictionary<int, TableBase>(__Count);

        for (int i = 0; i < __Count; ++i)
        {
            EffectTable tmpData = new EffectTable();
            tmpData.Deserialize(stream);
            ret.Add(tmpData.id, tmpData);
        }

        return ret;
    }

    //json格式数据转换函数
    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (jsonData == null)
        {
            return null;
        }
        // The row key is unboxed outside the try, so a key that is not a boxed int throws out of
        // Converter instead of skipping the row.
        Dictionary<object, object> data = (Dictionary<object, object>)jsonData;
        Dictionary<int, TableBase> ret = new Dictionary<int, TableBase>(data.Count);

        foreach (KeyValuePair<object, object> kvpRowData in data)
        {
            //Key
            int key = (System.Int32)kvpRowData.Key;

            Dictionary<object, object> dicTmp = (Dictionary<object, object>)kvpRowData.Value;

            try
            {
                EffectTable tableItem = new EffectTable();
                tableItem.id = key;
                tableItem.Delay = (System.Int32)dicTmp["Delay"];
                // ToString needs each string field to be present and non-null; a null value throws
                // NullReferenceException, which the catch below turns into a skipped row.
                tableItem.Des = dicTmp["Des"].ToString();
                tableItem.Effect = dicTmp["Effect"].ToString();
                tableItem.FollowType = (System.Int32)dicTmp["FollowType"];
                tableItem.LifeTime = (System.Int32)dicTmp["LifeTime"];
                // Each Vector3 is built by PocHelper.ConvertCfgVector3 from the raw JSON value of
                // its field.
                tableItem.MirrorRotation = PocHelper.ConvertCfgVector3(dicTmp["MirrorRotation"]);
                tableItem.Name = dicTmp["Name"].ToString();
                tableItem.Offset = PocHelper.ConvertCfgVector3(dicTmp["Offset"]);
                tableItem.Rotation = PocHelper.ConvertCfgVector3(dicTmp["Rotation"]);
                tableItem.Sound = dicTmp["Sound"].ToString();
                tableItem.SoundRepeat = (System.Int32)dicTmp["SoundRepeat"];
                tableItem.TargetObjName = dicTmp["TargetObjName"].ToString();
                tableItem.TargetType = (System.Int32)dicTmp["TargetType"];
                ret.Add(key, tableItem);
            }
            catch (Exception e)
            {
                // The failed row never reaches ret because Add is the last step in the try; the
                // key and stack trace are logged and parsing moves on to the next row.
                Log.e("解析 EffectTable 表格失败：{0}, {1}", key, e.StackTrace);
                continue;
            }
        }

        return ret;
    }
};
