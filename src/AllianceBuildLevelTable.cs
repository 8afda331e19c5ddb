/*
 * Each row maps an id to a nested dictionary of AllianceBuildStruct entries keyed by integer. Each
 * entry carries a description, an icon, a name and a NeedCostruction amount. Serialize writes the
 * id, a variable-length count, then key and struct pairs, and Deserialize rebuilds the dictionary
 * in that same order. Converter treats every key of a source row as an entry, so the row
 * dictionary must contain only integer keys mapped to field dictionaries.
 */
using System.Collections.Generic;
using System.IO;

public class AllianceBuildLevelTable : TableBase
{
    public AllianceBuildLevelTable(){}

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 1)]
    public struct AllianceBuildStruct
    {
        public string    Description { get; private set; }
        public string    Icon { get; private set; }
        public string    Name { get; private set; }
        public int    NeedCostruction { get; private set; }

        public void Dispose()
        {
        }

        /// <summary>
        /// Deserialize expects this field order: Description, Icon, Name, NeedCostruction. Parse
        /// can read in any order because it looks fields up by name.
        /// </summary>
        public void Serialize(ref Stream stream)
        {
            WriteString(ref stream, Description);
            WriteString(ref stream, Icon);
            WriteString(ref stream, Name);
            WriteInteger(ref stream, NeedCostruction);
        }

        public void Deserialize(Stream stream)
        {
            Description = ReadString(stream);
            Icon = ReadString(stream);
            Name = ReadString(stream);
            NeedCostruction = ReadInteger(stream);
        }

        public void Parse(Dictionary<object, object> jsonObj)
        {
            // A missing key throws KeyNotFoundException. The try in Converter turns that into a
            // logged, skipped row.
            NeedCostruction = (int)jsonObj["NeedCostruction"];
            Description = jsonObj["Description"].ToString();
            Icon = jsonObj["Icon"].ToString();
            Name = jsonObj["Name"].ToString();
        }
    }


    public Dictionary<int, AllianceBuildStruct> AllianceBuildData;

    public override void Dispose()
    {
        if (null != AllianceBuildData)
        {
            foreach (var pair in AllianceBuildData)
            {
                pair.Value.Dispose();
            }
            AllianceBuildData.Clear();
            AllianceBuildData = null;
        }
    }

    public override void Serialize(ref Stream stream)
    {
        this.stream  = stream;
        this.WriteInteger(id);
        {
            // A null dictionary is written as count 0 and reads back as an empty dictionary.
            int count = AllianceBuildData != null ? AllianceBuildData.Count : 0;
            WriteVariant(ref stream, count);
            if (count > 0)
            {
                // Pairs are written in the dictionary's enumeration order. Deserialize re-adds
                // them by key, so lookups do not depend on that order.
                foreach (var pair in AllianceBuildData)
                {
					this.WriteInteger(pair.Key);
					pair.Value.Serialize(ref stream);
                }
            }
        }
    }

    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        {
            int length = ReadVariant(stream);
            AllianceBuildData = new Dictionary<int, AllianceBuildStruct>(length);
            for (int i = 0; i < length; ++i)
            {
                int key;
				key = ReadInteger(stream);
                AllianceBuildStruct value;
				// The struct is filled while it is a local and only then added. A struct read out
				// of a dictionary is a copy, so it could not be filled in place.
				value = new AllianceBuildStruct();
				value.Deserialize(stream);
				// A repeated key within one row throws here and stops the whole Parser run.
				AllianceBuildData.Add(key, value);
            }
        }
    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int length = ReadVariant(stream);
        var dictionary = new Dictionary<int, TableBase>(length);
        for (int i = 0; i < length; ++i)
        {
            AllianceBuildLevelTable item = new AllianceBuildLevelTable();
            item.Deserialize(stream);
            dictionary.Add(item.id, (TableBase)item);
        }
        return dictionary;
    }

    public static Dictionary<int, TableBase>    Converter(object jsonData)
    {
        if (null == jsonData)
        {
            return null;
        }
        var srcDictionary = (Dictionary<object, object>) jsonData;//转化为字典类
        Dictionary<int, TableBase> dataDictionary = new Dictionary<int, TableBase>(srcDictionary.Count);
        foreach (var pair in srcDictionary)
        {
            int id = (int)pair.Key;
            var item = (Dictionary<object, object>)pair.Value;
            try
            {
                AllianceBuildLevelTable table = new AllianceBuildLevelTable();
                table.id = id;
                {
                    // Example: a row {1: {...}, 2: {...}} yields two entries keyed 1 and 2. A
                    // non-int key or a non-dictionary value throws, and the row is logged and
                    // dropped.
                    table.AllianceBuildData = new Dictionary<int, AllianceBuildStruct>(item.Count);
                    foreach (var child in item)
                    {
                        int key_6 = (int)child.Key;
                        AllianceBuildStruct value_10;
                        value_10 = new AllianceBuildStruct();
                        value_10.Parse((Dictionary<object, object>)child.Value);
                        table.AllianceBuildData.Add(key_6, value_10);
                    }
                }
                dataDictionary.Add(id, table);
            }
            catch (System.Exception exception)
            {
                Log.e("解析 AllianceBuildLevelTable 表格失败：{0}, {1}", id, exception.StackTrace);
            }
        }
        return dataDictionary;
    }
}
