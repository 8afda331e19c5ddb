/// <summary>
/// Holds, under one id, a dictionary from an integer key to a struct made of a return percentage
/// and an ItemData array, moved between a binary stream and a parsed dictionary. The nested struct
/// serializes itself as the percent, then the item array through ItemData. The table's Serialize
/// writes the id, a variant count, then each key followed by its struct. Deserialize reads each key
/// back explicitly, so the order in which the dictionary enumerates during writing does not matter.
/// Parser repeats Deserialize per record, and Converter builds the same nested layout, logging and
/// skipping records that fail.
/// </summary>
public class TreasureRebornConsumeTable : TableBase
{
    #region Nested structures
    #region Properties
    /// <summary>
    /// A value type, copied on assignment and when read from the dictionary; all copies share one
    /// ConsumeItem array reference.
    /// </summary>
    public struct stTreasureRebornConsumeParam
    {
        public int ReturnPercent { get; set; }
        public ItemData[] ConsumeItem { get; set; }

        public void Dispose()
        {
            if (null != ConsumeItem)
            {
                for (int i = 0; i < ConsumeItem.Length; i++)
                {
                    ConsumeItem[i].Dispose();
                }

                ConsumeItem = null;
            }
        }

        public void Serialize(ref System.IO.Stream stream)
        {
            // Uses the overloads that take the stream directly, since the struct holds no stream
            // of its own; the order of percent then items must match Deserialize.
            WriteInteger(ref stream, ReturnPercent);
            ItemData.SerializeArray(ref stream, ConsumeItem);
        }

        public void Deserialize(System.IO.Stream stream)
        {
            ReturnPercent = ReadInteger(stream);
            ConsumeItem = ItemData.DeserializeArray(stream);
        }
    }
    #endregion
    #endregion

    public System.Collections.Generic.Dictionary<int, stTreasureRebornConsumeParam> data { get; private set; }

    public TreasureRebornConsumeTable() { }

    public override void Dispose()
    {
        if (null != data)
        {
            foreach (System.Collections.Generic.KeyValuePair<int, stTreasureRebornConsumeParam> pair in data)
            {
                pair.Value.Dispose();
            }
            data.Clear();
            data = null;
        }
    }

    public override void Serialize(ref System.IO.Stream stream)
    {
        this.stream = stream;
        this.WriteInteger(id);
        int count = null == data ? 0 : data.Count;
        WriteVariant(ref this.stream, count);
        foreach(System.Collections.Generic.KeyValuePair<int, stTreasureRebornConsumeParam> item in data)
        {
            // Each entry is its key followed by the struct's own encoding. For example, entries
            // for keys 1 and 3 write count 2, then key 1 and its struct, then key 3 and its
            // struct.
            this.WriteInteger(item.Key);
            item.Value.Serialize(ref stream);
        }
    }

    public override void Deserialize(System.IO.Stream stream)
    {
        id = ReadInteger(stream);
        int count = ReadVariant(stream);
        // An existing dictionary is cleared and reused, so repeated Deserialize replaces its
        // entries; a duplicate key within one record makes Add throw.
        if (null == data)
        {
            data = new System.Collections.Generic.Dictionary<int, stTreasureRebornConsumeParam>(count);
        }
        else
        {
            data.Clear();
        }
        for (int i = 0; i < count; i++)
        {
            int key = ReadInteger(stream);
            stTreasureRebornConsumeParam param = new stTreasureRebornConsumeParam();
            param.Deserialize(stream);
            data.Add(key, param);
        }
    }

    public static System.Collections.Generic.Dictionary<int, TableBase> Parser(System.IO.Stream stream)
    {
        int count = ReadVariant(stream);
        System.Collections.Generic.Dictionary<int, TableBase> result = new System.Collections.Generic.Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; i++)
        {
            TreasureRebornConsumeTable table = new TreasureRebornConsumeTable();
            table.Deserialize(stream);
            result.Add(table.id, table);
        }
        return result;
    }

    public static System.Collections.Generic.Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (jsonData == null)
        {
            return null;
        }

        System.Collections.Generic.Dictionary<object, object> DataDictionary = jsonData as System.Collections.Generic.Dictionary<object, object>;
        System.Collections.Generic.Dictionary<int, TableBase> result = new System.Collections.Generic.Dictionary<int, TableBase>(DataDictionary.Count);
        foreach (System.Collections.Generic.KeyValuePair<object, object> pair in DataDictionary)
        {
            int key = (int)pair.Key;
            // Each record's value is a dictionary from inner int keys to dictionaries that hold
            // ReturnPercent and a ConsumeItem list.
            System.Collections.Generic.Dictionary<object, object> objects = pair.Value as System.Collections.Generic.Dictionary<object, object>;
            try
            {
                TreasureRebornConsumeTable t = new TreasureRebornConsumeTable();
                t.id = key;
                if (null == t.data)
                {
                    t.data = new System.Collections.Generic.Dictionary<int, stTreasureRebornConsumeParam>(objects.Count); ;
                }
                else
                {
                    t.data.Clear();
                }
                foreach (System.Collections.Generic.KeyValuePair<object, object> obj in objects)
                {
                    // The inner key is unboxed inside the try, so a bad inner key drops only this
                    // record, not the whole conversion.
                    int _key = (int)obj.Key;
                    System.Collections.Generic.Dictionary<object, object> data = obj.Value as System.Collections.Generic.Dictionary<object, object>;
                    stTreasureRebornConsumeParam param = new stTreasureRebornConsumeParam();
                    param.ReturnPercent = (int)data["ReturnPercent"];
                    System.Collections.Generic.List<object> items = data["ConsumeItem"] as System.Collections.Generic.List<object>;
                    param.ConsumeItem = new ItemData[items.Count];
                    for (int i = 0; i < items.Count; i++)
                    {
                        ItemData st = new ItemData();
                        // ItemData.Parse receives each list element unchanged, and the array order
                        // follows the list.
                        st.Parse(items[i]);
                        param.ConsumeItem[i] = st;
                    }
                    t.data.Add(_key, param);
                }
                result.Add(key, t);
            }
            catch (System.Exception e)
            {
                Log.e("解析 TreasureRebornConsumeTable 表格失败：{0}, {1}", key, e.StackTrace);
            }
        }

        return result;
    }
}
