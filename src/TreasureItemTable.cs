/// <summary>
/// Holds a list of item entries under one id, each entry being four integers, read from a binary
/// stream or a parsed dictionary. Serialize writes the id, a variant count, then four integers per
/// entry; Deserialize reads the same layout back into a fresh list. Parser repeats Deserialize for
/// a variant-encoded number of records keyed by id. Converter expects each id to map to a list of
/// entry dictionaries, and it logs and skips any record that holds a bad entry.
/// </summary>
public class TreasureItemTable : TableBase
{
    #region Nested structures
    /// <summary>
    /// A value type: reading data[i] gives a copy, so changing an entry in the list means writing
    /// the changed struct back to data[i].
    /// </summary>
    public struct stLItemParam
    {
        public int ItemID { get; set; }
        public int ItemNum { get; set; }
        public int ItemType { get; set; }
        public int Rate { get; set; }
    }
    #endregion

    #region Properties
    public System.Collections.Generic.List<stLItemParam> data { get; private set; }
    #endregion

    public TreasureItemTable() { }

    public override void Dispose()
    {
        if (null != data)
        {
            data.Clear();
        }

        data = null;
    }

    public override void Serialize(ref System.IO.Stream stream)
    {
        this.stream = stream;
        this.WriteInteger(id);
        // A null list is written as count 0 and reads back as an empty list.
        int count = null == data ? 0 : data.Count;
        // Written through this.stream, which is the same stream object stored just above.
        WriteVariant(ref this.stream, count);
        for (int i = 0; i < count; i++)
        {
            stLItemParam param = data[i];
            this.WriteInteger(param.ItemID);
            this.WriteInteger(param.ItemNum);
            this.WriteInteger(param.ItemType);
            this.WriteInteger(param.Rate);
        }
    }

    public override void Deserialize(System.IO.Stream stream)
    {
        id = ReadInteger(stream);
        int count = ReadVariant(stream);
        // Always a new list, so a second Deserialize on one instance replaces the earlier entries
        // rather than adding to them.
        data = new System.Collections.Generic.List<stLItemParam>(count);
        for (int i = 0; i < count; i++)
        {
            stLItemParam param = new stLItemParam();
            param.ItemID = ReadInteger(stream);
            param.ItemNum = ReadInteger(stream);
            param.ItemType = ReadInteger(stream);
            param.Rate = ReadInteger(stream);
            data.Add(param);
        }
    }

    public static System.Collections.Generic.Dictionary<int, TableBase> Parser(System.IO.Stream stream)
    {
        int count = ReadVariant(stream);
        System.Collections.Generic.Dictionary<int, TableBase> result = new System.Collections.Generic.Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; i++)
        {
            TreasureItemTable table = new TreasureItemTable();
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
            // Here each record's value is a List<object> of entry dictionaries, not a single field
            // dictionary; any other value type leaves objects null, and the record is skipped.
            System.Collections.Generic.List<object> objects = pair.Value as System.Collections.Generic.List<object>;
            try
            {
                TreasureItemTable t = new TreasureItemTable();
                t.id = key;
                if (null == t.data)
                {
                    t.data = new System.Collections.Generic.List<stLItemParam>(objects.Count);
                }
                else
                {
                    t.data.Clear();
                }
                for (int i = 0; i < objects.Count; i++)
                {
                    System.Collections.Generic.Dictionary<object, object> data = objects[i] as System.Collections.Generic.Dictionary<object, object>;
                    stLItemParam param = new stLItemParam();
                    // One bad entry throws before result.Add, so the whole record is dropped, not
                    // only that entry. For example, three entries where the second lacks Rate give
                    // no record for this key.
                    param.ItemID =  (int)data["ItemID"];
                    param.ItemNum = (int)data["ItemNum"];
                    param.ItemType = (int)data["ItemType"];
                    param.Rate = (int)data["Rate"];
                    t.data.Add(param);
                }
                result.Add(key, t);
            }
            catch (System.Exception e)
            {
                Log.e("解析 TreasureItemTable 表格失败：{0}, {1}", key, e.StackTrace);
            }
        }

        return result;
    }
}
