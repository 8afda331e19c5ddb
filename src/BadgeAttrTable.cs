/*
 * Holds one row of three integers, a base value and quality and star coefficients, keyed by the
 * inherited id. Serialize and Deserialize share the order id, BaseValue, QualityCoefficient,
 * StarCoefficient. Parser reads a count and that many rows from a stream. Converter builds rows
 * from nested dictionaries and skips rows it cannot read.
 */
using System.IO;
using System.Collections.Generic;

public class BadgeAttrTable : TableBase
{
    public BadgeAttrTable()
    {

    }


    public int BaseValue
    {
        get;
        private set;
    }
    public int QualityCoefficient
    {
        get;
        private set;
    }
    public int StarCoefficient
    {
        get;
        private set;
    }

    
    public override void Dispose()
    {

    }



    public override void Serialize(ref System.IO.Stream stream)
    {
        // Stored first, since the instance write helpers below take no stream argument.
        this.stream = stream;
        WriteInteger( id );
        WriteInteger( BaseValue);
        WriteInteger( QualityCoefficient );
        WriteInteger( StarCoefficient );
    }


    public override void Deserialize(System.IO.Stream stream)
    {
        id = ReadInteger( stream ); 
        BaseValue = ReadInteger( stream );
        QualityCoefficient = ReadInteger( stream );
        StarCoefficient = ReadInteger( stream );
    }


    public static Dictionary<int, TableBase> Parser( System.IO.Stream stream )
    {
        // The count sizes the dictionary and sets how many rows follow; a repeated id makes Add
        // throw and ends the parse.
        int count = TableBase.ReadVariant( stream );
        Dictionary<int, TableBase> dataCollection = new Dictionary<int, TableBase>( count );

        for( int i = 0; i < count; ++i )
        {
            BadgeAttrTable table = new BadgeAttrTable();
            table.Deserialize( stream );
            dataCollection.Add( table.id, table );
        }
        return dataCollection;
    }




    /// <summary>
    /// 原始表格类的解析回调函数（程序自动生成）
    /// </summary>
    /// <param name="jsonData"></param>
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
            // These casts are outside the try, so a non-int key or a non-dictionary row stops the
            // whole conversion.
            int id = (int)kv.Key;
            Dictionary<object, object> val = (Dictionary<object, object>)kv.Value;
            try
            {
                BadgeAttrTable tableItem = new BadgeAttrTable();
                tableItem.id = id;
                // Each column must hold a boxed int. A missing column or another type throws, and
                // the catch logs the id and drops only this row.
                tableItem.BaseValue = (int)val["BaseValue"];
                tableItem.QualityCoefficient = (int)val["QualityCoefficient"];
                tableItem.StarCoefficient = (int)val["StarCoefficient"];
                container.Add(id, tableItem);
            }
            catch (System.Exception e)
            {
                Log.e("解析 BadgeAttrTable 表格失败：{0}, {1}", id, e.StackTrace);
            }
        }
        return container;
    }
    
}
