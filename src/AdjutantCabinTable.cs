/*
 * Holds one row of the adjutant hall level configuration: an id and a map from integer key to
 * stAdjutantCabinParam. Each entry has three display strings, an opening level, a quality, an
 * ItemData array of upgrade costs and a nested integer list Attr. The table-level methods write
 * and read the id and entry count and delegate each entry to the struct's Serialize and
 * Deserialize, whose field orders must match. Parser turns a counted binary stream into rows,
 * Converter turns nested decoded dictionaries into rows, and Translate runs the three strings
 * through MLManager.GetString.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Runtime.InteropServices;

/// <summary>
/// 副官馆Table
/// </summary>
public class AdjutantCabinTable : TableBase
{
    public Dictionary<int, stAdjutantCabinParam> data{get;private set;}

    /// <summary>
    /// Entries are copied out of data as values, but LvUpCost and Attr are references, so those
    /// copies share the same array and lists.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct stAdjutantCabinParam
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 修饰名称
        /// </summary>
        public string LevelName { get; set; }

        /// <summary>
        /// 头像框颜色名称
        /// </summary>
        public string FrameName { get; set; }

        /// <summary>
        /// 开启等级
        /// </summary>
        public int OpenLevel { get; set; }

        /// <summary>
        /// 副官品质
        /// </summary>
        public int Quality { get; set; }

        /// <summary>
        /// 升级需求材料
        /// </summary>
        public ItemData[] LvUpCost { get; set; }

        /// <summary>
        /// 副官基础属性半径，基础属性加成
        /// </summary>
        public List<List<int>> Attr { get; set; }


        /// <summary>
        /// Each cost item is disposed before the array is dropped, and then every non-null Attr row
        /// and the outer list are cleared. Either part is skipped if it is already null.
        /// </summary>
        public void Dispose()
        {
            if (LvUpCost != null)
            {
                for (int i = 0; i < LvUpCost.Length; i++)
                {
                    LvUpCost[i].Dispose();
                }
                LvUpCost = null;
            }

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
            // The order is Name, LevelName, FrameName, OpenLevel, Quality, the cost array, then
            // Attr. Deserialize reads them in this order, so a new field must go in the same place
            // in both.
            WriteString(ref stream, Name);
            WriteString(ref stream, LevelName);
            WriteString(ref stream, FrameName);
            WriteInteger(ref stream, OpenLevel);
            WriteInteger(ref stream, Quality);
            ItemData.SerializeArray(ref stream, LvUpCost);

            // Attr is written as a variant row count, then each row as a variant length followed
            // by its integers; for example, [[5, 10], []] becomes 2, 2, 5, 10, 0.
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
            LevelName = ReadString(stream);
            FrameName = ReadString(stream);
            OpenLevel = ReadInteger(stream);
            Quality = ReadInteger(stream);
            LvUpCost = ItemData.DeserializeArray(stream);

            // Rows keep their written lengths, so an empty row is read back as an empty list
            // rather than skipped.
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
        // The id and count go to the stream held on the instance, which is assigned here, and each
        // entry writes through the same stream passed by reference. The result is id, count, then
        // each entry's key and fields.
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
        // Reuses the existing map after clearing it, or creates one sized to the count. Keys read
        // from the stream must be unique, or Add throws.
        if (data == null)
        {
            data = new Dictionary<int, stAdjutantCabinParam>(count);
        }
        else
        {
            data.Clear();
        }

        for (int i = 0; i < count; i++)
        {
            var key = ReadInteger(stream);
            stAdjutantCabinParam stParam = new stAdjutantCabinParam();
            stParam.Deserialize(stream);
            data.Add(key, stParam);
        }
    }

    /// <summary>
    /// Reads the row count, then that many rows in sequence from the same stream. Deserialize must
    /// consume each row fully before the next one starts, and rows are keyed by id.
    /// </summary>
    public static Dictionary<int, TableBase> Parser( Stream stream )
    {
        // 获得表格长度
        int count = ReadVariant( stream );

        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>( count );

        for ( int i = 0; i < count; i++ )
        {
            AdjutantCabinTable table = new AdjutantCabinTable();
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
            // These casts sit outside the try, so a top-level key that is not a boxed int, or a
            // row that is not a dictionary, stops the whole conversion.
            int key = (int)pair.Key;
            
            Dictionary<object, object> data = (Dictionary<object, object>)pair.Value;
            try
            {
                AdjutantCabinTable table = new AdjutantCabinTable();
                table.id = key;

                if (table.data == null)
                {
                    table.data = new Dictionary<int, stAdjutantCabinParam>(data.Count);
                }
                else
                {
                    table.data.Clear();
                }

                foreach (KeyValuePair<object, object> subPair in data)
                {
                    int subKey = (int)subPair.Key;
                    Dictionary<object, object> subData = (Dictionary<object, object>)subPair.Value;
                    stAdjutantCabinParam stParam = new stAdjutantCabinParam();
                    stParam.Name = (string)subData["name"];
                    stParam.LevelName = (string)subData["level_name"];
                    stParam.FrameName = (string)subData["frame_name"];
                    stParam.OpenLevel = (int)subData["open_level"];
                    stParam.Quality = (int)subData["quality"];

                    // lv_up_cost must be a list. Each element is parsed into its own ItemData,
                    // keeping list order and length, so an empty list yields an empty array.
                    var LvUpCost_list = (List<object>)subData["lv_up_cost"];
                    stParam.LvUpCost = new ItemData[LvUpCost_list.Count];
                    for (int i = 0; i < LvUpCost_list.Count; i++)
                    {
                        var itemValue = new ItemData();
                        itemValue.Parse(LvUpCost_list[i]);
                        stParam.LvUpCost[i] = itemValue;
                    }

                    var Attr_list = (List<object>)subData["attr"];
                    if (stParam.Attr == null)
                    {
                        stParam.Attr = new List<List<int>>(Attr_list.Count);
                    }
                    else
                    {
                        stParam.Attr.Clear();
                    }

                    // Every Attr row is copied element by element with int unboxing. Any mistyped
                    // element throws, and the catch logs and skips the row.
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
                Log.e( "解析 AdjutantCabinTable 表格失败：{0}, {1}", key, e.StackTrace );
            }
        }
        return bslDict;
    }

    /// <summary>
    /// 翻译
    /// </summary>
    public override void Translate()
    {
        // Changes to value affect only a copy of the struct, and data cannot be assigned into
        // during enumeration. The translated copies are therefore collected in a new map, which
        // replaces data once the loop ends.
        var Evo = new Dictionary<int, stAdjutantCabinParam>();
        foreach (var item in data)
        {
            var value = item.Value;
            value.Name = MLManager.GetString(value.Name);
            value.LevelName = MLManager.GetString(value.LevelName);
            value.FrameName = MLManager.GetString(value.FrameName);

            Evo[item.Key] = value;
        }
        data = Evo;
    }
}
