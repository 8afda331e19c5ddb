/*
 * Holds one item entry (ID, type and count) and moves it to and from a stream or a parsed object
 * list. The array helpers pass per-element delegates to TableBase. The item table from
 * DataTableMgr supplies the type on construction and the name on demand.
 */
using System.IO;
using System.Collections.Generic;

public class ItemData
{
    public int ID;
    public int Type;
    public int Count;

    public ItemData()
    {
    }

    /// <summary>
    /// Type comes from the item table row for the id and stays 0 if there is no row; Count starts
    /// at 1.
    /// </summary>
    public ItemData(int id)
    {
        ID = id;
        ItemTable table = DataTableMgr.Instance.GetItemTable(id);
        if (null != table)
        {
            Type = (int)table.ItemType;
        }
        Count = 1;
    }

    public ItemData(int id, int type, int count)
    {
        ID = id;
        Type = type;
        Count = count;
    }

    public ItemData Copy()
    {
        return new ItemData(ID, Type, Count);
    }

    public static ItemData Creator(int id, int type, int count)
    {
        ItemData data = new ItemData();
        data.ID = id;
        data.Type = type;
        data.Count = count;
        return data;
    }

    /// <summary>
    /// Writes ID, Type, Count in this order; Deserialize reads that same order, so the two must
    /// change together.
    /// </summary>
    public void Serialize(ref Stream stream)
    {
        TableBase.WriteInteger(ref stream, ID);
        TableBase.WriteInteger(ref stream, Type);
        TableBase.WriteInteger(ref stream, Count);
    }

    public void Deserialize(Stream stream)
    {
        ID = TableBase.ReadInteger(stream);
        Type = TableBase.ReadInteger(stream);
        Count = TableBase.ReadInteger(stream);
    }

    public void Parse(object param)
    {
        List<object> paramList = (List<object>)param;
        // Reads by position: index 0 is Type, 1 is ID, 2 is Count, so [3, 1001, 5] gives ID 1001,
        // Type 3, Count 5. A shorter list leaves the fields unchanged, and each entry must be a
        // boxed int or the cast throws.
        if (paramList.Count > 2)
        {
            ID = (int)paramList[1];
            Type = (int)paramList[0];
            Count = (int)paramList[2];
        }
    }

    public void Dispose()
    {
    }

    /// <summary>
    /// Built on the first call and reused after, as are the deserializer and parser delegates
    /// below.
    /// </summary>
    private static TableBase.ObjectSerializer<ItemData> serializer_element;
    public static void SerializeArray(ref Stream stream, ItemData[] array)
    {
        TableBase.WriteArray<ItemData>(ref stream, array, serializer_element != null ? serializer_element : serializer_element = delegate(ref Stream input, ItemData data)
        {
            data.Serialize(ref input);
        });
    }

    private static TableBase.ObjectDeserializer<ItemData> deserializer_element;
    public static ItemData[] DeserializeArray(Stream stream)
    {
        return TableBase.ReadArray<ItemData>(stream, deserializer_element != null ? deserializer_element : deserializer_element = delegate(Stream input)
        {
            ItemData data = new ItemData();
            data.Deserialize(input);
            return data;
        });
    }

    private static TableBase.ObjectParser<ItemData> parser_element;
    public static ItemData[] ParseArray(object param)
    {
        return TableBase.ParseArray<ItemData>(param, parser_element != null ? parser_element : parser_element = delegate(object input)
        {
            ItemData data = new ItemData();
            data.Parse(input);
            return data;
        });
    }

    public string Name
    {
        get
        {
            // Looked up on each read; an ID with no table row gives an empty string.
            ItemTable table = DataTableMgr.Instance.GetItemTable(ID);
            if (null != table)
            {
                return table.Name;
            }
            return string.Empty;
        }
    }
}
