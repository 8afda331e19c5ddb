/*
 * Defines a table record that maps an integer key to an info entry holding an array of equip IDs
 * and a list of three-integer attribute rows. The entry writes and reads its own fields with the
 * static stream helpers, and the record wraps those entries with an id and a key count. Parser
 * reads a leading record count, and Converter builds records from nested dictionaries with no
 * per-record error handling.
 */
using System;
using System.IO;
using System.Collections.Generic;

public class EquipIllustrationsTable : TableBase
{
    /// <summary>
    /// Each attrs element is read and written as exactly three integers.
    /// </summary>
    public struct EquipIllustrationsInfo
    {
        public int[] equips;
        public List<int[]> attrs;

        /// <summary>
        /// Layout: varint equip count, the equip IDs, varint attr count, then three integers per
        /// row; equips [5, 6] with one row [1, 2, 3] become 2, 5, 6, 1, 1, 2, 3.
        /// </summary>
        public void Serialize(ref Stream stream)
        {
            if (equips != null)
            {
                WriteVariant(ref stream, equips.Length);

                for (int i = 0;i < equips.Length;++i)
                {
                    WriteInteger(ref stream, equips[i]);
                }
            }
            else
            {
                WriteVariant(ref stream, 0);
            }
            
            if(attrs != null)
            {
                WriteVariant(ref stream, attrs.Count);

                for(int i = 0;i < attrs.Count;++i)
                {
                    // Only indices 0 to 2 of each row are written, so any extra values are lost,
                    // and a row with fewer than three values throws here.
                    WriteInteger(ref stream, attrs[i][0]);
                    WriteInteger(ref stream, attrs[i][1]);
                    WriteInteger(ref stream, attrs[i][2]);
                }
            }
            else
            {
                WriteVariant(ref stream, 0);
            }
        }

        /// <summary>
        /// Always allocates new arrays and a new list, sized by the counts read, instead of reusing
        /// earlier ones.
        /// </summary>
        public void Deserialize(Stream stream)
        {
            int size = ReadVariant(stream);
            equips = new int[size];

            for (int i = 0;i < size;++i)
            {
                equips[i] = ReadInteger(stream);
            }

            size = ReadVariant(stream);
            attrs = new List<int[]>();

            for (int i = 0; i < size; ++i)
            {
                int[] attr = new int[3];
                attr[0] = ReadInteger(stream);
                attr[1] = ReadInteger(stream);
                attr[2] = ReadInteger(stream);

                attrs.Add(attr);
            }
        }
    }
    /// <summary>
    /// Maps each key to its info entry; stored entries are struct copies, so a value changed after
    /// it is read out does not change the dictionary.
    /// </summary>
    public Dictionary<int, EquipIllustrationsInfo> data;
    /// <summary>
    /// Layout: id, varint key count, then each key followed by its entry.
    /// </summary>
    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;
        WriteInteger(id);
        WriteVariant(data.Count);
        foreach (var pair in data)
        {
            WriteInteger(pair.Key);
            pair.Value.Serialize(ref stream);
        }
    }
    /// <summary>
    /// Replaces data with a new dictionary; a duplicate key in the stream makes Add throw.
    /// </summary>
    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        data = new Dictionary<int, EquipIllustrationsInfo>();
        int size = ReadVariant(stream);
        
        for (int i = 0;i < size;++i)
        {
            int pairKey = ReadInteger(stream);
            EquipIllustrationsInfo pairValue = new EquipIllustrationsInfo();
            pairValue.Deserialize(stream);

            data.Add(pairKey, pairValue);
        }
    }
    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int size = ReadVariant(stream);
        Dictionary<int, TableBase> datas = new Dictionary<int, TableBase>(size);

        for (int index = 0; index < size; ++index)
        {
            EquipIllustrationsTable data = new EquipIllustrationsTable();
            data.Deserialize(stream);
            datas.Add(data.id, data);
        }

        return datas;
    }
    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (jsonData == null)
        {
            return null;
        }
        var rawData = (Dictionary<object, object>)jsonData;
        // No try surrounds the conversion, so one bad record throws out of Converter and no table
        // is returned.
        Dictionary<int, TableBase> datas = new Dictionary<int, TableBase>();
        foreach (var pair in rawData)
        {
            int pairKey = (int)pair.Key;

            EquipIllustrationsTable data = new EquipIllustrationsTable();
            data.id = pairKey;
            data.data = new Dictionary<int, EquipIllustrationsInfo>();

            var pairValue = pair.Value as Dictionary<object, object>;
            foreach(var childPair in pairValue)
            {
                int childKey = (int)childPair.Key;

                EquipIllustrationsInfo info = new EquipIllustrationsInfo();

                var childValue = childPair.Value as Dictionary<object, object>;
                // Equip IDs come from the "EquipGroupContain" array of each child entry.
                var arrEuqips = childValue["EquipGroupContain"] as List<object>;

                info.equips = new int[arrEuqips.Count];

                for (int i = 0; i < arrEuqips.Count; ++i)
                {
                    info.equips[i] = (int)arrEuqips[i];
                }

                info.attrs = new List<int[]>();
                // Attribute rows come from the "attr" array; each row must be a list with at least
                // three integers.
                arrEuqips = childValue["attr"] as List<object>;

                for(int i = 0;i < arrEuqips.Count;++i)
                {
                    var equipAttr = arrEuqips[i] as List<object>;
                    int[] attr = new int[3] { (int)equipAttr[0], (int)equipAttr[1], (int)equipAttr[2] } ;
                    info.attrs.Add(attr);
                }

                data.data.Add(childKey, info);
            }
            
            datas.Add(pairKey, data);
        }

        return datas;
    }
}
