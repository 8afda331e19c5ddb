/*
 * Holds, per skill id, the frame events of that skill's action, loaded either from a binary stream
 * or from parsed JSON-like data. Parser reads a variant row count and calls Deserialize once per
 * row. Converter instead walks a dictionary keyed by id and builds each event with
 * ActionEventParam.Parse. Both give a dictionary from id to row. A row's binary layout is the id
 * as an integer, the event count as a variant, then each event's frame, type, parameter text and
 * parameter array, so Serialize and Deserialize must change together.
 */
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// The frame events of one skill's action, keyed by skill id ("action_event").
/// </summary>
public class ActionEventTable : TableBase
{
    /// <summary>
    /// One event: the frame it fires on, its SkillActionFrameEventType, its raw parameter text and the parameters.
    /// </summary>
    public struct ActionEventParam
    {
        public int ActionFrame;
        public int EventType;
        public string Params;
        public List<string> FrameEParams;

        public void Serialize(ref Stream stream)
        {
            TableBase.WriteInteger(ref stream, ActionFrame);
            TableBase.WriteInteger(ref stream, EventType);
            TableBase.WriteString(ref stream, Params);
            // A null list is written as an empty array, so Deserialize brings it back as an empty
            // list rather than null.
            TableBase.WriteStringArray(ref stream, FrameEParams == null ? new string[0] : FrameEParams.ToArray());
        }

        public void Deserialize(Stream stream)
        {
            ActionFrame = TableBase.ReadInteger(stream);
            EventType = TableBase.ReadInteger(stream);
            Params = TableBase.ReadString(stream);
            FrameEParams = new List<string>(TableBase.ReadStringArray(stream));
        }

        public static ActionEventParam Parse(Dictionary<object, object> jsonObj)
        {
            ActionEventParam row = new ActionEventParam();
            // Each key must be present and hold the type it is cast to; otherwise an exception
            // escapes, which Converter catches and logs for the whole row.
            row.ActionFrame = (int)jsonObj["ActionFrame"];
            row.EventType = (int)jsonObj["EventType"];
            row.Params = (string)jsonObj["Params"];
            row.FrameEParams = new List<string>(TableBase.ConvertStringArray(jsonObj["FrameEParams"]));
            return row;
        }
    }

    public List<ActionEventParam> ActionEventList { get; private set; }

    public override void Dispose()
    {
        // Only drops the list reference; the row reads as null until Deserialize fills it again.
        ActionEventList = null;
    }

    /// <summary>
    /// Writes the id, then the columns in the order Deserialize reads them.
    /// </summary>
    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;
        WriteInteger(ref stream, id);
        // A null list is written as count 0 and read back as an empty list.
        int ActionEventListCount = ActionEventList == null ? 0 : ActionEventList.Count;
        // The count uses the variant encoding while the id uses a plain integer; Deserialize reads
        // them back with the same pair.
        WriteVariant(ref stream, ActionEventListCount);
        for (int i = 0; i < ActionEventListCount; ++i)
            ActionEventList[i].Serialize(ref stream);
    }

    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        int ActionEventListCount = ReadVariant(stream);
        ActionEventList = new List<ActionEventParam>(ActionEventListCount);
        for (int i = 0; i < ActionEventListCount; ++i)
        {
            ActionEventParam item = new ActionEventParam();
            item.Deserialize(stream);
            ActionEventList.Add(item);
        }
    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int count = ReadVariant(stream);
        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; ++i)
        {
            ActionEventTable table = new ActionEventTable();
            table.Deserialize(stream);
            // Add throws on an id already read, and nothing here catches it, so a repeated id ends
            // the whole parse.
            result.Add(table.id, table);
        }
        return result;
    }

    /// <summary>
    /// Each row of the source is the ActionEventList collection itself. A malformed row is logged and
    /// skipped.
    /// </summary>
    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        // Null input gives null rather than an empty dictionary, so callers must check for it.
        if (jsonData == null)
        {
            return null;
        }
        Dictionary<object, object> table = (Dictionary<object, object>)jsonData;
        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>(table.Count);
        foreach (KeyValuePair<object, object> kv in table)
        {
            // The key cast sits outside the try, so a non-int key throws out of Converter instead
            // of being logged.
            int key = (int)kv.Key;
            try
            {
                ActionEventTable row = new ActionEventTable();
                row.id = key;
                List<object> ActionEventListList = (List<object>)kv.Value;
                row.ActionEventList = new List<ActionEventParam>(ActionEventListList.Count);
                for (int i = 0; i < ActionEventListList.Count; ++i)
                    row.ActionEventList.Add(ActionEventParam.Parse((Dictionary<object, object>)ActionEventListList[i]));
                result.Add(key, row);
            }
            catch (Exception e)
            {
                // Only the key and the stack trace are logged, not the exception message.
                Log.e("解析 ActionEventTable 表格失败：{0}, {1}", key, e.StackTrace);
            }
        }
        return result;
    }
}
