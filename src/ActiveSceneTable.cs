/*
 * Holds, per row id, a dictionary from scene id to that scene's entry count, cool-down and
 * super-challenge cost. Rows come from a binary stream through Parser or from parsed JSON-like
 * data through Converter. Parser reads a variant row count and deserializes that many rows;
 * Converter builds each row from a nested dictionary with ActiveSceneData.Parse. A binary row is
 * the id, a variant entry count, then each entry as an integer key followed by its three integers,
 * so Serialize and Deserialize must stay in step.
 */
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Activity scenes of one type ("active_scene"), keyed by scene id.
/// </summary>
public class ActiveSceneTable : TableBase
{
    /// <summary>
    /// Entries a day, the cool-down and the credits a super challenge costs.
    /// </summary>
    public struct ActiveSceneData
    {
        public int EnterCnt;
        public int ActiveCD;
        public int SuperChallengeCredits;

        public void Serialize(ref Stream stream)
        {
            TableBase.WriteInteger(ref stream, EnterCnt);
            TableBase.WriteInteger(ref stream, ActiveCD);
            TableBase.WriteInteger(ref stream, SuperChallengeCredits);
        }

        public void Deserialize(Stream stream)
        {
            EnterCnt = TableBase.ReadInteger(stream);
            ActiveCD = TableBase.ReadInteger(stream);
            SuperChallengeCredits = TableBase.ReadInteger(stream);
        }

        public static ActiveSceneData Parse(Dictionary<object, object> jsonObj)
        {
            ActiveSceneData row = new ActiveSceneData();
            // A missing key or a value of another type throws; Converter catches it and drops the
            // whole row, not only this entry.
            row.EnterCnt = (int)jsonObj["EnterCnt"];
            row.ActiveCD = (int)jsonObj["ActiveCD"];
            row.SuperChallengeCredits = (int)jsonObj["SuperChallengeCredits"];
            return row;
        }
    }

    public Dictionary<int, ActiveSceneData> ActiveData { get; private set; }

    public override void Dispose()
    {
        ActiveData = null;
    }

    /// <summary>
    /// Writes the id, then the columns in the order Deserialize reads them.
    /// </summary>
    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;
        WriteInteger(ref stream, id);
        int ActiveDataCount = ActiveData == null ? 0 : ActiveData.Count;
        WriteVariant(ref stream, ActiveDataCount);
        // The null check lets a missing dictionary be written as count 0; Deserialize then builds
        // an empty one.
        if (ActiveData != null)
        {
            // Entries are written in the dictionary's enumeration order, and each key goes ahead
            // of its three values.
            foreach (var pair in ActiveData)
            {
                WriteInteger(ref stream, pair.Key);
                pair.Value.Serialize(ref stream);
            }
        }
    }

    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        int ActiveDataCount = ReadVariant(stream);
        ActiveData = new Dictionary<int, ActiveSceneData>(ActiveDataCount);
        for (int i = 0; i < ActiveDataCount; ++i)
        {
            int key = ReadInteger(stream);
            ActiveSceneData item = new ActiveSceneData();
            item.Deserialize(stream);
            // Add throws on a scene id repeated within one row, and Parser doesn't catch it.
            ActiveData.Add(key, item);
        }
    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int count = ReadVariant(stream);
        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; ++i)
        {
            ActiveSceneTable table = new ActiveSceneTable();
            table.Deserialize(stream);
            // A repeated row id also throws here and stops the parse.
            result.Add(table.id, table);
        }
        return result;
    }

    /// <summary>
    /// Each row of the source is the ActiveData collection itself. A malformed row is logged and
    /// skipped.
    /// </summary>
    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (jsonData == null)
        {
            // Null input returns null, not an empty dictionary.
            return null;
        }
        Dictionary<object, object> table = (Dictionary<object, object>)jsonData;
        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>(table.Count);
        foreach (KeyValuePair<object, object> kv in table)
        {
            // This cast sits outside the try, so a non-int row key throws out of Converter.
            int key = (int)kv.Key;
            try
            {
                ActiveSceneTable row = new ActiveSceneTable();
                row.id = key;
                Dictionary<object, object> ActiveDataDict = (Dictionary<object, object>)kv.Value;
                row.ActiveData = new Dictionary<int, ActiveSceneData>(ActiveDataDict.Count);
                foreach (var pair in ActiveDataDict)
                    row.ActiveData.Add((int)pair.Key, ActiveSceneData.Parse((Dictionary<object, object>)pair.Value));
                result.Add(key, row);
            }
            catch (Exception e)
            {
                Log.e("解析 ActiveSceneTable 表格失败：{0}, {1}", key, e.StackTrace);
            }
        }
        return result;
    }
}
