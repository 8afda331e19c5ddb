/*
 * Holds one row of the adjutant hall master configuration: an id and a map from integer key to
 * stAdjutantCabinMasterParam, each with a name, a description, an unlock condition, an adjutant
 * count and a nested integer list Attr. The outer Serialize and Deserialize handle the id and
 * entry count and hand each entry to the struct's own Serialize and Deserialize, whose field
 * orders must match. Parser reads a counted run of rows from a binary stream, and Converter builds
 * rows from nested decoded dictionaries with snake_case keys. Translate replaces each entry's Name
 * and Description with what MLManager.GetString returns for them.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Runtime.InteropServices;

/// <summary>
/// 副官馆Table
/// </summary>
public class AdjutantCabinMasterTable : TableBase
{
    public Dictionary<int, stAdjutantCabinMasterParam> data{get;private set;}

    /// <summary>
    /// Entries fetched from data are copies of this struct, which is why Translate rebuilds the map
    /// instead of editing entries in place.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct stAdjutantCabinMasterParam
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 描述
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// 解锁条件
        /// </summary>
        public int Conditions { get; set; }

        /// <summary>
        /// 副官人数
        /// </summary>
        public int FellowCount { get; set; }

        /// <summary>
        /// 副官基础属性半径，基础属性加成
        /// </summary>
        public List<List<int>> Attr { get; set; }


        /// <summary>
        /// Clears every non-null inner row and then the outer list. The rows are shared references,
        /// so clearing them through a copy also empties the lists the stored entry holds.
        /// </summary>
        public void Dispose()
        {
            if (Attr != null)
            {
                for (int i = 0; i < Attr.Count; i++)
                {
                    if (Attr[i] != null)
                    {
                        Attr[i].Clear();
                    }
                }

                Attr.Clear();
                Attr = null;
            }
        }

        // 序列化
        public void Serialize(ref Stream stream)
        {
            // Writes directly to the passed stream. Attr is written as a variant row count, then
            // each row as a variant length followed by its integers; for example, [[1, 2], [3]]
            // becomes 2, 2, 1, 2, 1, 3.
            WriteString(ref stream, Name);
            WriteString(ref stream, Description);
            WriteInteger(ref stream, Conditions);
            WriteInteger(ref stream, FellowCount);

            WriteVariant(ref stream, Attr.Count);
            for (int i = 0; i < Attr.Count; i++)
            {
                List<int> row = Attr[i];
                WriteVariant(ref stream, row.Count);
                for (int j = 0; j < row.Count; j++)
                {
                    WriteInteger(ref stream, row[j]);
                }
            }
        }

        // 反序列化
        public void Deserialize(Stream stream)
        {
            Name = ReadString(stream);
            Description = ReadString(stream);
            Conditions = ReadInteger(stream);
            FellowCount = ReadInteger(stream);

            // Rebuilds Attr row by row from the counts Serialize wrote, so row shapes, including
            // empty rows, are preserved.
            var Attr_count = ReadVariant(stream);
            Attr = new List<List<int>>(Attr_count);
            for (int i = 0; i < Attr_count; i++)
            {
                var len = ReadVariant(stream);
                List<int> row = new List<int>();
                for (int j = 0; j < len; j++)
                {
                    row.Add(ReadInteger(stream));
                }
                Attr.Add(row);
            }
        }
    }
    
    public override void Dispose()
    {
        if (data != null)
        {
            foreach (var item in data)
            {
                item.Value.Dispose();
            }
            data.Clear();
            data = null;
        }
    }
    
    // 序列化
    public override void Serialize( ref Stream stream )
    {
        // The id and entry count go through the instance's stream, and each entry is written
        // through the parameter assigned to it just before. Both therefore reach the same stream
        // in this order: id, count, then each key followed by that entry's fields.
        this.stream = stream;
        WriteInteger( id );

        var count = data == null ? 0 : data.Count;
        WriteVariant(ref this.stream, count);
        foreach (var item in data)
        {
            WriteInteger(item.Key);
            item.Value.Serialize(ref stream);
        }
    }

    // 反序列化
    public override void Deserialize( Stream stream )
    {
        id = ReadInteger( stream );

        var count = ReadVariant(stream);
        // An existing map is cleared and reused; otherwise a new one sized to the count is
        // created. A repeated key in the stream throws from Add.
        if (data == null)
        {
            data = new Dictionary<int, stAdjutantCabinMasterParam>(count);
        }
        else
        {
            data.Clear();
        }

        for (int i = 0; i < count; i++)
        {
            var key = ReadInteger(stream);
            stAdjutantCabinMasterParam stParam = new stAdjutantCabinMasterParam();
            stParam.Deserialize(stream);
            data.Add(key, stParam);
        }
    }

    public static Dictionary<int, TableBase> Parser( Stream stream )
    {
        // 获得表格长度
        int count = ReadVariant( stream );

        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>( count );

        for ( int i = 0; i < count; i++ )
        {
            AdjutantCabinMasterTable table = new AdjutantCabinMasterTable();
            table.Deserialize( stream );
            result.Add(table.id, table);
        }

        return result;
    }

    public static Dictionary<int, TableBase> Converter( object jsonData )
    {
        if (null == jsonData)
            return null;

        Dictionary<object, object> JsonObject = (Dictionary<object, object>)jsonData;
        Dictionary<int, TableBase> bslDict = new Dictionary<int, TableBase>( JsonObject.Count );
        foreach ( KeyValuePair<object, object> pair in JsonObject )
        {
            // This unboxing and the row cast run outside the try, so a bad top-level key or row
            // aborts the whole conversion.
            int key = (int)pair.Key;
            
            Dictionary<object, object> data = (Dictionary<object, object>)pair.Value;
            try
            {
                AdjutantCabinMasterTable table = new AdjutantCabinMasterTable();
                table.id = key;

                if (table.data == null)
                {
                    table.data = new Dictionary<int, stAdjutantCabinMasterParam>(data.Count);
                }
                else
                {
                    table.data.Clear();
                }

                foreach (KeyValuePair<object, object> subPair in data)
                {
                    int subKey = (int)subPair.Key;
                    Dictionary<object, object> subData = (Dictionary<object, object>)subPair.Value;
                    stAdjutantCabinMasterParam stParam = new stAdjutantCabinMasterParam();
                    // Field keys are snake_case. A missing key or a value of another type throws,
                    // and the whole row is logged and skipped.
                    stParam.Name = (string)subData["name"];
                    stParam.Description = (string)subData["description"];
                    stParam.Conditions = (int)subData["conditions"];
                    stParam.FellowCount = (int)subData["fellow_count"];
                    
                    var Attr_list = (List<object>)subData["attr"];
                    if (stParam.Attr == null)
                    {
                        stParam.Attr = new List<List<int>>(Attr_list.Count);
                    }
                    else
                    {
                        stParam.Attr.Clear();
                    }

                    // Each Attr row is copied into a new List<int> by unboxing every element, so
                    // one non-int element also drops the row.
                    for (int i = 0; i < Attr_list.Count; i++)
                    {
                        var row = (List<object>)Attr_list[i];
                        var listAttr = new List<int>(row.Count);
                        for (int k = 0; k < row.Count; k++)
                        {
                            listAttr.Add((int)row[k]);
                        }
                        stParam.Attr.Add(listAttr);
                    }

                    table.data.Add(subKey, stParam);
                }


                bslDict.Add(key, table);
            }
            catch ( Exception e )
            {
                Log.e( "解析 AdjutantCabinMasterTable 表格失败：{0}, {1}", key, e.StackTrace );
            }
        }
        return bslDict;
    }

    public override void Translate()
    {
        // Entries are structs, so edits to value change only a local copy, and data cannot be
        // written while it is being enumerated. The edited copies are therefore collected into a
        // new map, which then replaces data.
        var Evo = new Dictionary<int, stAdjutantCabinMasterParam>();
        foreach (var item in data)
        {
            var value = item.Value;
            value.Name = MLManager.GetString(value.Name);
            value.Description = MLManager.GetString(value.Description);

            Evo[item.Key] = value;
        }
        data = Evo;
    }
}
