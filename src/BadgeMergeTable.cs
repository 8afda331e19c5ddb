/*
 * Holds one merge row per ID: TargetStar and ConsumeSelfNum integers plus two jagged integer
 * tables, MergeRate and ConsumeItem. Serialize writes the scalars, then each table as an outer
 * count followed by one integer array per row, and Deserialize reads them back in the same order.
 * Parser keys rows by ID from a counted stream. Converter builds rows from nested dictionaries
 * with no per-row error handling.
 */
using System.IO;
using System.Collections.Generic;

public class BadgeMergeTable : TableBase
{
    public BadgeMergeTable()
    {

    }

    /// <summary>
    /// Used as the dictionary key in Parser and Converter.
    /// </summary>
    public int ID
    {
        get;
        private set;
    }

    public int TargetStar
    {
        get;
        private set;
    }

    public int ConsumeSelfNum
    {
        get;
        private set;
    }

    public int[][] MergeRate
    {
        get;
        private set;
    }

    public int[][] ConsumeItem
    {
        get;
        private set;
    }


    /// <summary>
    /// Clears rows before dropping each outer array. Serialize afterwards would throw, because it
    /// reads both Length values.
    /// </summary>
    public override void Dispose()
    {
        
        if(MergeRate != null)
        {
            for (int j = 0; j < MergeRate.Length; j++)
            {
                MergeRate[j] = null;
            }
            MergeRate = null;
        }
        
        if(ConsumeItem != null)
        {
            for (int j = 0; j < ConsumeItem.Length; j++)
            {
                ConsumeItem[j] = null;
            }
            ConsumeItem = null;
        }
        
    }

    public override void Serialize(ref System.IO.Stream stream)
    {
        this.stream = stream;
        WriteInteger( ID);
        WriteInteger( TargetStar );
        WriteInteger( ConsumeSelfNum);
        // The outer count is written here while each row goes through WriteIntegerArray, so
        // Deserialize must pair ReadVariant with ReadIntegerArray the same way.
        TableBase.WriteVariant(ref stream, MergeRate.Length);
        for (int j = 0; j < MergeRate.Length; j++)
        {
           WriteIntegerArray( MergeRate[j] );
        }
        
        TableBase.WriteVariant(ref stream, ConsumeItem.Length);
        for (int j = 0; j < ConsumeItem.Length; j++)
        {
           WriteIntegerArray( ConsumeItem[j] );
        }
        
    }

    public override void Deserialize(System.IO.Stream stream)
    {
        ID = ReadInteger( stream ); 
        TargetStar = ReadInteger( stream );
        ConsumeSelfNum = ReadInteger( stream );
        // A zero count yields an empty outer array, not null, so Serialize can write the row back.
        int MergeRateLens3 = ReadVariant( stream );
        MergeRate= new int[MergeRateLens3][];
        for (int j = 0; j < MergeRateLens3; j++)
        {
             MergeRate[j] = ReadIntegerArray( stream );
        }
        int ConsumeItemLens8 = ReadVariant( stream );
        ConsumeItem= new int[ConsumeItemLens8][];
        for (int j = 0; j < ConsumeItemLens8; j++)
        {
             ConsumeItem[j] = ReadIntegerArray( stream );
        }
    }


    public static Dictionary<int, TableBase> Parser( System.IO.Stream stream )
    {
        int count = TableBase.ReadVariant( stream );
        Dictionary<int, TableBase> dataCollection = new Dictionary<int, TableBase>( count );

        for( int i = 0; i < count; ++i )
        {
            BadgeMergeTable table = new BadgeMergeTable();
            table.Deserialize( stream );
            // A repeated ID makes Add throw and ends the parse.
            dataCollection.Add( table.ID, table );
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
            BadgeMergeTable tableItem = new BadgeMergeTable();
            // No try surrounds this row, so a missing column or failed cast ends the whole
            // conversion instead of skipping the row.
            Dictionary<object, object> fields = (Dictionary<object, object>)kv.Value;
            tableItem.ID = id; 
            {
                tableItem.TargetStar = (int)fields["TargetStar"];
            }
            {
                tableItem.ConsumeSelfNum = (int)fields["ConsumeSelfNum"];
            }
            {
                // Both tables go through ConvertTwoDemensionIntArray, the same conversion
                // BadgeTable uses for its consume arrays.
                tableItem.MergeRate = TableBase.ConvertTwoDemensionIntArray(fields["MergeRate"]);
            }
            {
                tableItem.ConsumeItem = TableBase.ConvertTwoDemensionIntArray(fields["ConsumeItem"]);
            }
            container.Add(id, tableItem);
        }
        return container;
    }
}
