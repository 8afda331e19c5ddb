/*
 * Stores badge data as one BadgeTable per ID. Each table holds an array of BadgeTableItem
 * value-type rows that carry stats, text, images and two jagged consume arrays.
 * BadgeTable.Serialize writes the ID and row count and then hands the stream to each row, and
 * Deserialize rebuilds the rows in place in the same order. Converter builds rows from nested
 * dictionaries whose rows are keyed by position. Translate and Dispose walk the rows, replacing
 * the description text and dropping the consume arrays.
 */
using System.IO;
using System.Collections.Generic;

/// <summary>
/// Because this is a struct, Deserialize, Translate and Dispose change an Items element only when
/// called on the array element itself, not on a copy.
/// </summary>
public struct BadgeTableItem
{

    public int ID;

    public int Star;

    public int Level;

    public int BuffID;

    public int TimeAdd;

    public int ValueAdd;

    public int[][] ConsumeItem;

    /// <summary>
    /// 重生消耗
    /// </summary>
    public int[][] RebornConsumeItem;

    public string Describe;

    public string BigImage;

    public string BadgeGameImage;

    /// <summary>
    /// 等级:1初级2中级3高级
    /// </summary>
    public int BadgeType;

    public void Translate()
    {
        // Overwrites the key with the looked-up text, so a second call looks up the already
        // translated text instead of the key.
        Describe = MLManager.GetString(Describe);
    }
    

    /// <summary>
    /// Clears each inner array before dropping the outer one. Serialize afterwards would throw,
    /// because it reads the Length of both arrays.
    /// </summary>
    public void Dispose()
    {
        
        if(ConsumeItem != null)
        {
            for (int j = 0; j < ConsumeItem.Length; j++)
            {
                ConsumeItem[j] = null;
            }
            ConsumeItem = null;
        }
        
        if(RebornConsumeItem != null)
        {
            for (int j = 0; j < RebornConsumeItem.Length; j++)
            {
                RebornConsumeItem[j] = null;
            }
            RebornConsumeItem = null;
        }
        
    }

    public void Serialize(ref System.IO.Stream stream)
    {
        TableBase.WriteInteger( ref stream,ID );
        TableBase.WriteInteger( ref stream,Star );
        TableBase.WriteInteger( ref stream,Level );
        TableBase.WriteInteger( ref stream,BuffID );
        TableBase.WriteInteger( ref stream,TimeAdd );
        TableBase.WriteInteger( ref stream,ValueAdd );
        // Writes the outer length, then each row's length and its integers, with lengths as
        // variants and values as integers: [[1,2],[3]] becomes 2, 2, 1, 2, 1, 3.
        TableBase.WriteVariant(ref stream, ConsumeItem.Length);
        for (int j = 0; j < ConsumeItem.Length; j++)
        {
            TableBase.WriteVariant(ref stream, ConsumeItem[j].Length);
            for (int j1 = 0; j1 < ConsumeItem[j].Length; j1++)
            {
                TableBase.WriteInteger(ref stream, ConsumeItem[j][j1]);
            }
        }
        TableBase.WriteString( ref stream,Describe );
        TableBase.WriteString( ref stream,BigImage );
        TableBase.WriteString( ref stream,BadgeGameImage );
        TableBase.WriteInteger( ref stream,BadgeType );
        // RebornConsumeItem comes last, after BadgeType, so Deserialize must also read it last.
        TableBase.WriteVariant(ref stream, RebornConsumeItem.Length);
        for (int j = 0; j < RebornConsumeItem.Length; j++)
        {
            TableBase.WriteVariant(ref stream, RebornConsumeItem[j].Length);
            for (int j1 = 0; j1 < RebornConsumeItem[j].Length; j1++)
            {
                TableBase.WriteInteger(ref stream, RebornConsumeItem[j][j1]);
            }
        }
    }

    public void Deserialize(System.IO.Stream stream)
    {
        this.ID = TableBase.ReadInteger( stream );
        this.Star = TableBase.ReadInteger( stream );
        this.Level = TableBase.ReadInteger( stream );
        this.BuffID = TableBase.ReadInteger( stream );
        this.TimeAdd = TableBase.ReadInteger( stream );
        this.ValueAdd = TableBase.ReadInteger( stream );
        // Counts come from the stream before allocation, so each array is sized exactly as
        // written; a count of zero gives an empty array rather than null.
        int ConsumeItemLens7 = TableBase.ReadVariant( stream );
        ConsumeItem= new int[ConsumeItemLens7][];
        for (int j = 0; j < ConsumeItemLens7; j++)
        {
            int ConsumeItemLens7_1 = TableBase.ReadVariant( stream ); 
            ConsumeItem[j] = new int[ConsumeItemLens7_1];
            for( int j1 = 0; j1 < ConsumeItemLens7_1; ++j1 )
            {
                ConsumeItem[j][j1] = TableBase.ReadInteger( stream );
            }
        }
        this.Describe = TableBase.ReadString( stream );
        this.BigImage = TableBase.ReadString( stream );
        this.BadgeGameImage = TableBase.ReadString( stream );
        this.BadgeType = TableBase.ReadInteger( stream );
        int RebornConsumeItemLens13 = TableBase.ReadVariant( stream );
        RebornConsumeItem= new int[RebornConsumeItemLens13][];
        for (int j = 0; j < RebornConsumeItemLens13; j++)
        {
            int RebornConsumeItemLens13_1 = TableBase.ReadVariant( stream ); 
            RebornConsumeItem[j] = new int[RebornConsumeItemLens13_1];
            for( int j1 = 0; j1 < RebornConsumeItemLens13_1; ++j1 )
            {
                RebornConsumeItem[j][j1] = TableBase.ReadInteger( stream );
            }
        }
    }
}
public class BadgeTable : TableBase
{
    public BadgeTable()
    {

    }

    /// <summary>
    /// Used as the dictionary key in Parser and Converter instead of the inherited id, and
    /// Converter copies it into every item's ID.
    /// </summary>
    public int ID
    {
        get;
        private set;
    }

    public BadgeTableItem[] Items
    {
        get;
        private set;
    }


    public override void Dispose()
    {
        
        // Each element's Dispose runs on the array slot itself, so the struct's consume arrays are
        // actually cleared before Items is dropped.
        if(Items != null)
        {
            for (int j = 0; j < Items.Length; j++)
            {
                Items[j].Dispose();
            }
            Items = null;
        }
    }

    public override void Serialize(ref System.IO.Stream stream)
    {
        this.stream = stream;
        WriteInteger( ID);
        // The row count goes out as a variant so Deserialize knows how many BadgeTableItem records
        // follow.
        TableBase.WriteVariant(ref stream, Items.Length);
        for (int j = 0; j < Items.Length; j++)
        {
           Items[j].Serialize( ref stream);
        }
    }

    public override void Deserialize(System.IO.Stream stream)
    {
        ID = ReadInteger( stream ); 
        int Itemslens3 = ReadVariant( stream );
        Items= new BadgeTableItem[Itemslens3];
        for (int j = 0; j < Itemslens3; j++)
        {
             // Calls Deserialize on the array element, not a copy, so the struct in the slot is
             // filled; new slots start zeroed.
             Items[j].Deserialize(stream);
        }
    }


    public static Dictionary<int, TableBase> Parser( System.IO.Stream stream )
    {
        int count = TableBase.ReadVariant( stream );
        Dictionary<int, TableBase> dataCollection = new Dictionary<int, TableBase>( count );

        for( int i = 0; i < count; ++i )
        {
            BadgeTable table = new BadgeTable();
            table.Deserialize( stream );
            // Keyed by ID; a repeated ID makes Add throw.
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
            // Nothing in this loop is inside a try, so any missing column or failed cast ends the
            // whole conversion with an exception.
            int id = (int)kv.Key;
            BadgeTable tableItem = new BadgeTable();
            // Rows are looked up by the boxed int index j, so the source dictionary must key its
            // rows 0 to Count-1; a gap throws KeyNotFoundException.
            Dictionary<object, object> itemRows = (Dictionary<object, object>)kv.Value;
            tableItem.ID = id; 
            {
                tableItem.Items = new BadgeTableItem[itemRows.Count];
                for (int j = 0; j < tableItem.Items.Length; j++)
                {
                     tableItem.Items[j].ID = tableItem.ID;
                     tableItem.Items[j].Star = (int)((Dictionary<object, object>)itemRows[j])["Star"];
                     tableItem.Items[j].Level = (int)((Dictionary<object, object>)itemRows[j])["Level"];
                     tableItem.Items[j].TimeAdd = (int)((Dictionary<object, object>)itemRows[j])["TimeAdd"];
                     tableItem.Items[j].ValueAdd = (int)((Dictionary<object, object>)itemRows[j])["ValueAdd"];
                     // The source column BufferId feeds BuffID, and BadgeDescribe feeds Describe
                     // below.
                     tableItem.Items[j].BuffID = (int)((Dictionary<object, object>)itemRows[j])["BufferId"];
                     tableItem.Items[j].ConsumeItem = TableBase.ConvertTwoDemensionIntArray(((Dictionary<object, object>)itemRows[j])["ConsumeItem"]);
                     // The string cast turns a null cell into null instead of throwing, unlike the
                     // int casts.
                     tableItem.Items[j].Describe = (string)((Dictionary<object, object>)itemRows[j])["BadgeDescribe"];
                     tableItem.Items[j].BigImage = (string)((Dictionary<object, object>)itemRows[j])["BigImage"];
                     tableItem.Items[j].BadgeGameImage = (string)((Dictionary<object, object>)itemRows[j])["BadgeGameImage"];
                     tableItem.Items[j].BadgeType = (int)((Dictionary<object, object>)itemRows[j])["BadgeType"];
                     tableItem.Items[j].RebornConsumeItem = TableBase.ConvertTwoDemensionIntArray(((Dictionary<object, object>)itemRows[j])["RebornConsumeItem"]);
                }
            }
            container.Add(id, tableItem);
        }
        return container;
    }

    public override void Translate()
    {
        if (Items != null)
        {
            for (int j = 0; j < Items.Length; j++)
            {
                Items[j].Translate();
            }
        }
    }
}
