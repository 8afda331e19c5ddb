/*
 * Holds, per activity id, an array of black-market entries, each carrying an item id, a change
 * count, a show type, and consume, exchange and week-loop lists. Converter builds it from JSON in
 * which each activity maps to a dictionary keyed by item id. Serialize and Deserialize carry the
 * same data through a binary stream, with ItemData handling each item's own encoding. Parser reads
 * an activity count and then each activity into a dictionary keyed by activity id. ActivityId is
 * not written to the stream; Deserialize restores it from the table id.
 */
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// One exchange entry. HasChangeNum is neither serialized nor set by Converter, so after loading it
/// stays 0 unless other code assigns it.
/// </summary>
public struct BlackMartetItem
{
    public int ActivityId;
    public int ItemId;
    public int ChangeNum;
    public ItemData[] ConsumeItemList;
    public ItemData[] ExchangeItemList;
    public int ShowType;
    public int[] WeekLoopList;
    public int HasChangeNum;

    /// <summary>
    /// Only drops the three array references on this copy of the struct; the ItemData objects
    /// themselves are not disposed.
    /// </summary>
    public void Dispose()
    {
        ConsumeItemList = null;
        ExchangeItemList = null;
        WeekLoopList = null;
    }
}
public class ActivityBlackMarketTable : TableBase
{
    public BlackMartetItem[] BlackMarketData;
    public ActivityBlackMarketTable() { }

    /// <summary>
    /// Releases the entry array without disposing the individual entries.
    /// </summary>
    public override void Dispose()
    {
        if (BlackMarketData != null )
        {
            BlackMarketData = null;
        }
    }


    /// <summary>
    /// Writes the id and entry count, then for each entry ItemId, ChangeNum, ShowType and the three
    /// length-prefixed lists; ActivityId and HasChangeNum are left out. A null BlackMarketData
    /// writes a count of 0, but each entry's three lists must be non-null.
    /// </summary>
    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;
        this.WriteInteger(id);
        int cnt = BlackMarketData == null ? 0 : BlackMarketData.Length;
        // base.stream was just set to stream, so this count lands in the same stream as everything
        // else.
        TableBase.WriteVariant(ref base.stream, cnt);
        if (BlackMarketData != null)
        {
            for(int i = 0; i < BlackMarketData.Length; i++)
            {
                BlackMartetItem cur = BlackMarketData[i];
                this.WriteInteger(cur.ItemId);
                this.WriteInteger(cur.ChangeNum);
                this.WriteInteger(cur.ShowType);
                TableBase.WriteVariant(ref stream, cur.ConsumeItemList.Length);
                for(int j = 0; j < cur.ConsumeItemList.Length;j ++)
                {
                    cur.ConsumeItemList[j].Serialize(ref stream);
                }
                TableBase.WriteVariant(ref stream, cur.ExchangeItemList.Length);
                for (int j = 0; j < cur.ExchangeItemList.Length; j++)
                {
                    cur.ExchangeItemList[j].Serialize(ref stream);
                }

                TableBase.WriteVariant(ref stream, cur.WeekLoopList.Length);
                for (int j = 0; j < cur.WeekLoopList.Length; j++)
                {
                    this.WriteInteger(cur.WeekLoopList[j]);
                }
            }
        }
    }

    /// <summary>
    /// Mirrors Serialize field for field. Each entry's ActivityId is copied from the table id read
    /// first, which is why that field never needs storing.
    /// </summary>
    public override void Deserialize(Stream stream)
    {
        this.id = ReadInteger(stream);
        int len = ReadVariant(stream);
        // Always allocates a fresh array, so a count of 0 gives an empty array rather than null.
        BlackMarketData = new BlackMartetItem[len];
        for(int i = 0; i < len ; i ++)
        {
            BlackMartetItem cur;
            cur = new BlackMartetItem();
            cur.ActivityId = id;
            cur.ItemId = ReadInteger(stream);
            cur.ChangeNum = ReadInteger(stream);
            cur.ShowType = ReadInteger(stream);
            int ConsumeItemLen = ReadVariant(stream);
            cur.ConsumeItemList = new ItemData[ConsumeItemLen];
            for (int j = 0; j < ConsumeItemLen; j++)
            {
                ItemData item = new ItemData();
                item.Deserialize(stream);
                cur.ConsumeItemList[j] = item;
            }

            int ExchangeItemLen = ReadVariant(stream);
            cur.ExchangeItemList = new ItemData[ExchangeItemLen];
            for (int j = 0; j < ExchangeItemLen; j++)
            {
                ItemData item = new ItemData();
                item.Deserialize(stream);
                cur.ExchangeItemList[j] = item;
            }
            int WeekLoopLen = ReadVariant(stream); ;
            cur.WeekLoopList = new int[WeekLoopLen];
            for (int j = 0; j < WeekLoopLen; j++)
            {
                cur.WeekLoopList[j] = ReadInteger(stream);
            }
            BlackMarketData[i] = cur;
        }
   
    }

    /// <summary>
    /// A duplicate activity id in the stream makes Add throw out of this method.
    /// </summary>
    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int len = ReadVariant(stream);
        var rtn = new Dictionary<int, TableBase>(len);
        for (var i = 0; i < len; ++i)
        {
            var param = new ActivityBlackMarketTable();
            param.Deserialize(stream);
            rtn.Add(param.id, param);
        }
        return rtn;
    }

    /// <summary>
    /// Each entry's array position follows the enumeration order of the activity's item dictionary,
    /// not the item id.
    /// </summary>
    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (null == jsonData) return null;
        Dictionary<object, object> raws = (Dictionary<object, object>)jsonData;
        Dictionary<int, TableBase> rtn = new Dictionary<int, TableBase>(raws.Count);
        foreach (var raw in raws)
        {
            // These casts are outside the try, so a non-int key or non-dictionary value aborts the
            // whole conversion instead of one activity.
            int id = (int)raw.Key;
            Dictionary<object, object> data = (Dictionary<object, object>)raw.Value;
            try
            {
                ActivityBlackMarketTable param = new ActivityBlackMarketTable();
                param.id = id;
                // Sized to the number of items, so j ends equal to data.Count once every item is
                // stored.
                param.BlackMarketData = new BlackMartetItem[data.Count];
                int j = 0;
                foreach (var singledata in data)
                {
                    int ItemId = (int)singledata.Key;
                    Dictionary<object, object> itemData = (Dictionary<object, object>)singledata.Value;
                    BlackMartetItem newItem = new BlackMartetItem();
                    newItem.ActivityId = id;
                    newItem.ItemId = ItemId;
                    newItem.ChangeNum = (int)itemData["ChangeNum"];
                    // A ShowType key that is present with a null value becomes 0; the indexer
                    // still requires the key to exist.
                    newItem.ShowType = itemData["ShowType"] == null ? 0 :(int) itemData["ShowType"];
                    List<object> ConsumeItemList = (List<object>)itemData["ConsumeItemList"];
                    newItem.ConsumeItemList = new ItemData[ConsumeItemList.Count];
                    for (int i = 0; i < ConsumeItemList.Count; i++)
                    {
                        ItemData item = new ItemData();
                        item.Parse(ConsumeItemList[i]);
                        newItem.ConsumeItemList[i] = item;
                    }

                    List<object> ExchangeItemList = (List<object>)itemData["ExchangeItemList"];
                    newItem.ExchangeItemList = new ItemData[ExchangeItemList.Count];
                    for (int i = 0; i < ExchangeItemList.Count; i++)
                    {
                        ItemData item = new ItemData();
                        item.Parse(ExchangeItemList[i]);
                        newItem.ExchangeItemList[i] = item;
                    }

                    List<object> WeekLoopList = (List<object>)itemData["WeekLoopList"];
                    newItem.WeekLoopList = new int[WeekLoopList.Count];
                    for (int i = 0; i < WeekLoopList.Count; i++)
                    {
                        // Week entries must be boxed ints: for example, [1, 3, 5] becomes an int
                        // array of 1, 3, 5.
                        newItem.WeekLoopList[i] = (int)WeekLoopList[i];
                    }
                    param.BlackMarketData[j] = newItem;
                    j++;
                }
                rtn.Add(id, param);

            }
            catch (Exception ex)
            {
                // One failing item drops its whole activity, which is logged with the activity id
                // and stack trace.
                Log.e("解析 ActivityBlackMarketTable 表格失败：{0}, {1}", id, ex.StackTrace);
            }
        }
        return rtn;
    }
}
