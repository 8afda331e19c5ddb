/*
 * Holds one row of two integer level requirements keyed by the inherited id, and moves rows
 * between a binary stream and a keyed dictionary. Serialize and Deserialize handle one row in a
 * fixed field order. Parser reads a count followed by that many rows. Converter builds the same
 * kind of dictionary from already parsed nested dictionaries keyed by row id.
 */
using System.IO;
using System.Collections.Generic;

public class AllianceShopItemConditionTable : TableBase
{
    public AllianceShopItemConditionTable()
    {

    }


    public int ShopBuildLevel
    {
        get;
        private set;
    }
    public int AchievementLevel
    {
        get;
        private set;
    }
    

    public override void Dispose()
    {

    }



    public override void Serialize(ref System.IO.Stream stream)
    {
        // The instance write helpers below get no stream argument, so the stream is stored on the
        // base before any field is written.
        this.stream = stream;
        WriteInteger( id );
        WriteInteger( ShopBuildLevel);
        WriteInteger( AchievementLevel);
    }

    public override void Deserialize(System.IO.Stream stream)
    {
        // Reads id, ShopBuildLevel and AchievementLevel in the same order Serialize writes them;
        // reordering either side shifts every later value.
        id = ReadInteger( stream ); 
        ShopBuildLevel = ReadInteger( stream );
        AchievementLevel = ReadInteger( stream );
    }


    public static Dictionary<int, TableBase> Parser( System.IO.Stream stream )
    {
        int count = TableBase.ReadVariant( stream );
        Dictionary<int, TableBase> dataCollection = new Dictionary<int, TableBase>( count );

        for( int i = 0; i < count; ++i )
        {
            AllianceShopItemConditionTable table = new AllianceShopItemConditionTable();
            table.Deserialize( stream );
            // Dictionary.Add throws on a repeated id, which ends the whole parse.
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
            int id = (int)kv.Key;
            Dictionary<object, object> val = (Dictionary<object, object>)kv.Value;
            try
            {
                AllianceShopItemConditionTable tableItem = new AllianceShopItemConditionTable();
                tableItem.id = id;
                // The unboxing cast needs a boxed int. A missing key or any other boxed type
                // throws, and the catch below logs the id and skips only this row.
                tableItem.ShopBuildLevel = (int)val["shop_build_level"];
                tableItem.AchievementLevel = (int)val["achievement_level"];
                container.Add(id, tableItem);
            }
            catch (System.Exception e)
            {
                Log.e("解析 AllianceShopItemConditionTable 表格失败：{0}, {1}", id, e.StackTrace);
            }
        }
        return container;
    }
    
}
