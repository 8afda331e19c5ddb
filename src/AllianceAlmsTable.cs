/*
 * Holds one table row, keyed by integer id, with three integer amounts and an array of ItemData
 * costs, and moves rows between a binary stream and parsed JSON-style dictionaries. Serialize and
 * Deserialize must mirror each other exactly: id, Construction, Honor, AlliCoin, then the Cost
 * array. Parser reads a row count followed by that many rows. Converter builds rows from a
 * dictionary that maps each id to a dictionary of fields.
 */
using System.Collections.Generic;
using System.IO;

public class AllianceAlmsTable : TableBase
{
    public AllianceAlmsTable(){}
    
    public int Construction { get; private set; }
    public int Honor { get; private set; }
    public int AlliCoin { get; private set; }
    public ItemData[] Cost { get; private set; }

    /// <summary>
    /// Disposes each cost item before dropping the array, so a second call finds Cost null and does
    /// nothing.
    /// </summary>
    public override void Dispose()
    {
        if (null != Cost)
        {
            for (int i = 0, max = Cost.Length; i < max; ++i)
            {
                Cost[i].Dispose();
            }
            Cost = null;
        }
    }

    public override void Serialize(ref Stream stream)
    {
        this.stream  = stream;
        this.WriteInteger(id);
        this.WriteInteger(Construction);
        this.WriteInteger(Honor);
        this.WriteInteger(AlliCoin);
        ItemData.SerializeArray(ref stream, Cost);
    }

    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        Construction = ReadInteger(stream);
        Honor = ReadInteger(stream);
        AlliCoin = ReadInteger(stream);
        Cost = ItemData.DeserializeArray(stream);
    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        // A duplicate id in the stream makes Dictionary.Add throw, which stops the whole parse.
        int length = ReadVariant(stream);
        var dictionary = new Dictionary<int, TableBase>(length);
        for (int i = 0; i < length; ++i)
        {
            AllianceAlmsTable item = new AllianceAlmsTable();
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
            // The key and row casts sit outside the try, so a non-int key or a non-dictionary row
            // throws out of Converter instead of being logged.
            int id = (int)pair.Key;
            var item = (Dictionary<object, object>)pair.Value;
            // A missing field or a bad cast logs this row and skips it. The returned dictionary
            // then has fewer entries than the source.
            try
            {
                AllianceAlmsTable table = new AllianceAlmsTable();
                table.id = id;
                table.Construction = (int) item["Construction"];
                table.Honor = (int) item["Honor"];
                table.AlliCoin = (int) item["AlliCoin"];
                var    key_9 = (List<object>)item["Cost"];
                table.Cost = new ItemData[key_9.Count];
                for (int i = 0, max = key_9.Count; i < max; ++i)
                {
                    ItemData itemData = new ItemData();
                    itemData.Parse(key_9[i]);
                    table.Cost[i] = itemData;
                }
                dataDictionary.Add(id, table);
            }
            catch (System.Exception exception)
            {
                Log.e("解析 AllianceAlmsTable 表格失败：{0}, {1}", id, exception.StackTrace);
            }
        }
        return dataDictionary;
    }
}
