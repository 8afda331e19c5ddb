/*
 * Describes when a feature opens: texts, an icon, a boolean open flag and two lists of unlock
 * conditions. Each condition is a type code plus one or more integer values. Converter builds
 * entries from JSON and uses stUnlockCondition.Parse for each condition. Parser reads a binary
 * stream through Deserialize, which mirrors Serialize field for field. Translate runs after
 * loading and swaps three of the text fields for their MLManager lookups.
 */
using System.Collections.Generic;
using System.IO;

public class FunctionOpenTable : TableBase
{
    /// <summary>
    /// A condition is stored as its type code and a list of integer values. A single JSON value is
    /// also wrapped in a list, so callers always read param1 as a list.
    /// </summary>
    public struct stUnlockCondition
    {
        // 条件类型，比如等级，关卡ID
        public int param0 { get; private set; }

        public List<int> param1 { get; private set; }

        public void Dispose()
        {
            param0 = 0;
            if (param1 != null)
            {
                param1.Clear();
            }
            param1 = null;
        }

        /// <summary>
        /// Writes param0, then the count and values of param1. A null param1 is written as count 0.
        /// </summary>
        public void Serialize(ref Stream stream)
        {
            WriteInteger(ref stream, param0);
            int count = (param1 == null ? 0 : param1.Count);
            WriteVariant(ref stream, count);
            for (int i = 0; i < count; ++i)
            {
                WriteInteger(ref stream, param1[i]);
            }
        }

        /// <summary>
        /// Mirrors Serialize. An existing param1 is cleared and refilled, and a count of 0 leaves
        /// it empty, not null.
        /// </summary>
        public void Deserialize(Stream stream)
        {
            param0 = ReadInteger(stream);
            int count = ReadVariant(stream);
            if (param1 == null)
                param1 = new List<int>();
            else param1.Clear();
            for (int i = 0; i < count; ++i)
            {
                param1.Add(ReadInteger(stream));
            }
        }

        /// <summary>
        /// jsonObj needs at least two elements; the Converter skips shorter ones before calling
        /// this. [1, 30] gives param0 1 and param1 [30], and [2, [101, 102]] gives param0 2 and
        /// param1 [101, 102].
        /// </summary>
        public void Parse(List<object> jsonObj)
        {
            this.param0 = (int)jsonObj[0];
            object requirement = jsonObj[1];
            // A List<object> reports IsGenericType true and a boxed int reports false, which is
            // how a list of values is told apart from a single value.
            if (requirement.GetType().IsGenericType)
            {
                List<object> triggerRequirement = (List<object>)requirement;
                this.param1 = new List<int>(triggerRequirement.Count);
                for (int i = 0; i < triggerRequirement.Count; ++i)
                {
                    this.param1.Add((int)triggerRequirement[i]);
                }
            }
            else
            {
                this.param1 = new List<int>();
                this.param1.Add((int)requirement);
            }
        }
    }

    public string Description { get; private set; }

    /// <summary>
    /// Both lists hold stUnlockCondition values and are filled the same way. They stay null after
    /// Converter when their JSON field is not a list.
    /// </summary>
    public List<stUnlockCondition> UnlockRequirements { get; private set; }

    public List<stUnlockCondition> conditions { get; private set; }

    public string icon { get; private set; }

    public string tips { get; private set; }

    public string iconTxt { get; private set; }

    public bool open { get; private set; }

    /// <summary>
    /// Each condition clears its own param1 list through the shared reference before the outer list
    /// is cleared and dropped.
    /// </summary>
    public override void Dispose()
    {
        if (null != UnlockRequirements)
        {
            for (int i = 0; i < UnlockRequirements.Count; ++i)
            {
                stUnlockCondition info = UnlockRequirements[i];
                info.Dispose();
            }
            UnlockRequirements.Clear();
        }
        this.UnlockRequirements = null;
        if (null != conditions)
        {
            for (int i = 0; i < conditions.Count; ++i)
            {
                conditions[i].Dispose();
            }
            conditions.Clear();
        }
        this.conditions = null;
    }

    /// <summary>
    /// Order is id, the four strings, UnlockRequirements, conditions, then open. A null list is
    /// written as count 0, so it deserializes as an empty list.
    /// </summary>
    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;
        WriteInteger(id);
        WriteString(Description);
        WriteString(icon);
        WriteString(tips);
        WriteString(iconTxt);
        int count = (null == UnlockRequirements) ? 0 : UnlockRequirements.Count;
        WriteVariant(ref stream, count);
        for (int i = 0; i < count; ++i)
        {
            stUnlockCondition info = UnlockRequirements[i];
            info.Serialize(ref stream);
        }
        count = (null == conditions) ? 0 : conditions.Count;
        WriteVariant(ref stream, count);
        for (int i = 0; i < count; ++i)
        {
            conditions[i].Serialize(ref stream);
        }
        WriteBoolean(open);
    }

    /// <summary>
    /// Must read in the same order Serialize writes. Both lists are always recreated, so they are
    /// never null after this.
    /// </summary>
    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        Description = ReadString(stream);
        icon = ReadString(stream);
        tips = ReadString(stream);
        iconTxt = ReadString(stream);
        int count = ReadVariant(stream);
        UnlockRequirements = new List<stUnlockCondition>(count);
        for (int i = 0; i < count; ++i)
        {
            stUnlockCondition info = new stUnlockCondition();
            info.Deserialize(stream);
            UnlockRequirements.Add(info);
        }
        count = ReadVariant(stream);
        conditions = new List<stUnlockCondition>(count);
        for (int i = 0; i < count; ++i)
        {
            stUnlockCondition info = new stUnlockCondition();
            info.Deserialize(stream);
            conditions.Add(info);
        }
        open = ReadBoolean(stream);
    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        // A repeated id in the stream makes Dictionary.Add throw, outside any catch.
        int length = ReadVariant(stream);
        Dictionary<int, TableBase> dict = new Dictionary<int, TableBase>(length);
        for (int i = 0; i < length; ++i)
        {
            FunctionOpenTable table = new FunctionOpenTable();
            table.Deserialize(stream);
            dict.Add(table.id, table);
        }
        return dict;
    }

    /// <summary>
    /// Reads the four strings with direct casts, so any non-string value throws
    /// InvalidCastException and drops the row. A null value passes the cast but fails at GetType on
    /// the list fields.
    /// </summary>
    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (jsonData == null) { return null; }
        Dictionary<object, object> dataList = (Dictionary<object, object>)jsonData;
        Dictionary<int, TableBase> dict = new Dictionary<int, TableBase>(dataList.Count);
        foreach (var p in dataList)
        {
            int id = (int)p.Key;
            Dictionary<object, object> pParamList = (Dictionary<object, object>)p.Value;
            try
            {
                FunctionOpenTable info = new FunctionOpenTable();
                info.id = id;
                info.Description = (string)pParamList["Description"];
                info.icon = (string)pParamList["icon"];
                info.tips = (string)pParamList["tips"];
                info.iconTxt = (string)pParamList["iconTxt"];
                object fieldValue = pParamList["UnlockRequirements"];
                // A non-list value such as a bare number is skipped, and the property stays null.
                if (fieldValue.GetType().IsGenericType)
                {
                    List<object> list = (List<object>)fieldValue;
                    info.UnlockRequirements = new List<stUnlockCondition>(list.Count);
                    for (int i = 0; i < list.Count; ++i)
                    {
                        List<object> conditions = (List<object>)list[i];
                        // Entries with fewer than two elements are dropped silently. The list
                        // capacity still counts them.
                        if (conditions.Count < 2)
                        {
                            continue;
                        }
                        stUnlockCondition condition = new stUnlockCondition();
                        condition.Parse(conditions);
                        info.UnlockRequirements.Add(condition);
                    }
                }
                fieldValue = pParamList["conditions"];
                if (fieldValue.GetType().IsGenericType)
                {
                    List<object> list = (List<object>)fieldValue;
                    info.conditions = new List<stUnlockCondition>(list.Count);
                    for (int i = 0; i < list.Count; ++i)
                    {
                        List<object> conditions = (List<object>)list[i];
                        if (conditions.Count < 2)
                        {
                            continue;
                        }
                        stUnlockCondition condition = new stUnlockCondition();
                        condition.Parse(conditions);
                        info.conditions.Add(condition);
                    }
                }
                // Only the value 1 opens the function; 0, 2 or any other int gives false. A
                // non-int value throws and drops the row.
                info.open = ((int)pParamList["open"]) == 1;
                dict.Add(id, info);
            }
            catch (System.Exception e)
            {
                Log.e("解析 FunctionOpenTable 表格失败：{0}, {1}", id, e.StackTrace);
            }
        }
        return dict;
    }

    /// <summary>
    /// Replaces the three display texts with MLManager.GetString lookups. icon is left untouched.
    /// Calling this twice looks up the already translated text.
    /// </summary>
    public override void Translate()
    {
        Description = MLManager.GetString(Description);
        tips = MLManager.GetString(tips);
        iconTxt = MLManager.GetString(iconTxt);
    }
}
