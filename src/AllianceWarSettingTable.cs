/*
 * Holds one row with a single WeekDay integer keyed by the inherited id, readable from a binary
 * stream through Parser or from nested dictionaries through Converter. Serialize and Deserialize
 * agree on the order id, then WeekDay.
 */
using System.IO;
using System.Collections.Generic;

public class AllianceWarSettingTable : TableBase
{
    public AllianceWarSettingTable()
    {

    }

    public int WeekDay
    {
        get;
        private set;
    }

    [NoToLua]
    public override void Dispose()
    {

    }
    
    [NoToLua]
    public override void Serialize(ref System.IO.Stream stream)
    {
        // Stored first because the instance WriteInteger calls below pass no stream.
        this.stream = stream;
        WriteInteger( id );
        WriteInteger(WeekDay);
    }

    [NoToLua]
    public override void Deserialize(System.IO.Stream stream)
    {
        id = ReadInteger( stream );
        WeekDay = ReadInteger(stream);
    }

    [NoToLua]
    public static Dictionary<int, TableBase> Parser( System.IO.Stream stream )
    {
        // The leading count sizes the dictionary and fixes how many rows are read; a repeated id
        // makes Add throw.
        int count = TableBase.ReadVariant( stream );
        Dictionary<int, TableBase> dataCollection = new Dictionary<int, TableBase>( count );

        for( int i = 0; i < count; ++i )
        {
            AllianceWarSettingTable table = new AllianceWarSettingTable();
            table.Deserialize( stream );
            dataCollection.Add( table.id, table );
        }
        return dataCollection;
    }

    /// <summary>
    /// 原始表格类的解析回调函数（程序自动生成）
    /// </summary>
    /// <param name="jsonData"></param>
    [NoToLua]
    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (jsonData == null)
        {
            return null;
        }
        Dictionary<object, object> table = (Dictionary<object, object>)jsonData;
        Dictionary<int, TableBase> container = new Dictionary<int, TableBase>(table.Count);
        foreach (KeyValuePair<object, object> kv in table)
        {
            // The key and row casts sit outside the try, so a non-int key or a non-dictionary row
            // ends the whole conversion with an exception.
            int id = (int)kv.Key;
            Dictionary<object, object> val = (Dictionary<object, object>)kv.Value;
            try
            {
                AllianceWarSettingTable tableItem = new AllianceWarSettingTable();
                tableItem.id = id;
                // The source column is named Day; a missing column or a non-int value is caught,
                // and the row is left out of the result.
                tableItem.WeekDay = (int)val["Day"];
                container.Add(id, tableItem);
            }
            catch (System.Exception e)
            {
                Log.e("解析 RoleTable 表格失败：{0}, {1}", id, e.StackTrace);
            }
        }
        return container;
    }
}
