/*
 * Maps each lottery-activity id to a dictionary of entries, each keyed by an int and holding an
 * array of ItemData. Converter builds it from nested JSON dictionaries. Serialize and Deserialize
 * move it through a binary stream as the id, an entry count, and then for each entry its key
 * followed by an ItemData array encoded by ItemData's array helpers. Parser loads a counted run of
 * tables keyed by id, and Dispose disposes every item before clearing the dictionary.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.IO;

public class ActivityLotteryItemTable : TableBase
{
    #region field
    public Dictionary<int, stActivityLotteryItemParam> data { get; private set; }
    #endregion

    public ActivityLotteryItemTable() { }

    /// <summary>
    /// Each entry's items are disposed through the struct's Dispose, and then the dictionary is
    /// cleared and set to null, so the table holds no data afterward.
    /// </summary>
    public override void Dispose()
    {
        if (null != data)
        {
            foreach (var query in data)
                query.Value.Dispose();
            data.Clear();
            data = null;
        }
    }

    /// <summary>
    /// Entries are written in dictionary enumeration order, each key ahead of its item array, which
    /// is the order Deserialize reads them.
    /// </summary>
    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;
        this.WriteInteger(id);
        int dataLen = null == data ? 0 : data.Count;
        TableBase.WriteVariant(ref base.stream, dataLen);
        foreach (var query in data)
        {
            this.WriteInteger(query.Key);
            query.Value.Serialize(ref stream);
        }
    }

    /// <summary>
    /// Clears and reuses an existing dictionary. A repeated key in the stream makes Add throw.
    /// </summary>
    public override void Deserialize(Stream stream)
    {
        this.id = ReadInteger(stream);
        int len = ReadVariant(stream);
        if (null == data)
        {
            data = new Dictionary<int, stActivityLotteryItemParam>(len);
        }
        else
        {
            data.Clear();
        }
        for (int i = 0; i < len; ++i)
        {
            int key = ReadInteger(stream);
            stActivityLotteryItemParam value = new stActivityLotteryItemParam();
            value.Deserialize(stream);
            data.Add(key, value);
        }
    }

    /// <summary>
    /// Expects a leading table count; a duplicate table id makes Add throw, and nothing here
    /// catches it.
    /// </summary>
    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int len = ReadVariant(stream);
        var rtn = new Dictionary<int, TableBase>(len);
        for (var i = 0; i < len; ++i)
        {
            var param = new ActivityLotteryItemTable();
            param.Deserialize(stream);
            rtn.Add(param.id, param);
        }
        return rtn;
    }

    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (null == jsonData) return null;
        Dictionary<object, object> raws = (Dictionary<object, object>)jsonData;
        Dictionary<int, TableBase> rtn = new Dictionary<int, TableBase>(raws.Count);
        foreach (var raw in raws)
        {
            int id = (int)raw.Key;
            // Outside the try, so a value that is not a dictionary stops the whole conversion.
            Dictionary<object, object> data = (Dictionary<object, object>)raw.Value;
            try
            {
                ActivityLotteryItemTable param = new ActivityLotteryItemTable();
                param.id = id;
                if (null == param.data)
                {
                    param.data = new Dictionary<int, stActivityLotteryItemParam>(data.Count);
                }
                else
                {
                    param.data.Clear();
                }
                foreach (var single in data)
                {
                    int t_nid = (int)single.Key;
                    Dictionary<object, object> t_data = (Dictionary<object, object>)single.Value;
                    stActivityLotteryItemParam value = new stActivityLotteryItemParam();
                    // Each inner row contributes one ItemData taken from its Item field. Inner
                    // keys are ignored and positions follow enumeration order, so an entry with
                    // two inner rows yields an Item array of length 2.
                    value.Item = new ItemData[t_data.Count];
                    int i = 0;
                    foreach (var Itemsingle in t_data)
                    {
                        Dictionary<object, object> Itemdata = (Dictionary<object, object>)Itemsingle.Value;
                        object ItemList = Itemdata["Item"];
                        ItemData item = new ItemData();
                        item.Parse(ItemList);
                        value.Item[i] = item;
                        i++;
                    }

                    param.data.Add(t_nid, value);
                }
                rtn.Add(id, param);
            }
            catch (Exception ex)
            {
                // A failing entry drops the whole activity row, which is logged with its id.
                Log.e("解析 ActivityLotteryItemTable 表格失败：{0}, {1}", id, ex.StackTrace);
            }
        }
        return rtn;
    }

    /// <summary>
    /// Wraps one entry's item array. Encoding is delegated entirely to ItemData.SerializeArray and
    /// DeserializeArray, so the byte layout is whatever those helpers define.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    public struct stActivityLotteryItemParam
    {
        #region field
        public ItemData[] Item { get; set; }
        #endregion

        /// <summary>
        /// Disposes each ItemData and then drops the array; a null Item array is left alone.
        /// </summary>
        public void Dispose()
        {
            if (null != Item)
            {
                for (int i = 0; i < Item.Length; ++i)
                {
                    Item[i].Dispose();
                }
                Item = null;
            }
        }

        public void Serialize(ref Stream stream)
        {
            ItemData.SerializeArray(ref stream, this.Item);
        }

        public void Deserialize(Stream stream)
        {
            this.Item = ItemData.DeserializeArray(stream);
        }
    }
}
