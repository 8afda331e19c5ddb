/*
 * Stores, per id, an array of ItemData requirements and loads it from a binary stream or a parsed
 * JSON dictionary. Each row's binary form is the id followed by whatever ItemData.SerializeArray
 * writes, and Deserialize reads them back in that order through ItemData.DeserializeArray. Parser
 * repeats Deserialize for a variant-encoded row count, and Converter builds each ItemData with
 * Parse from the ReqData list.
 */
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// 宝物祈福信息
/// </summary>
public class TreasureBelessingTable : TableBase
{
    #region property
    /// <summary>
    /// 需求数据
    /// </summary>
    public ItemData[] ReqData
    {
        get;
        private set;
    }
    #endregion

    public override void Dispose()
    {
        // Each element is disposed before the array reference is dropped; a null array is left as
        // is.
        if(ReqData != null)
        {
            for (int i = 0; i < ReqData.Length; ++i)
            {
                ReqData[i].Dispose();
            }
            ReqData = null;
        }
    }

    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;
        this.WriteInteger(id);
        //序列化需求数据
        ItemData.SerializeArray(ref stream, ReqData);
    }
    public override void Deserialize(Stream stream)
    {
        this.id = TableBase.ReadInteger(stream);
        //反序列化需求数据
        this.ReqData = ItemData.DeserializeArray(stream);
    }
    /// <summary>
    /// parse given stream to class list
    /// </summary>
    /// <param name="stream">binary stream</param>
    /// <returns>dict</returns>
    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int count = ReadVariant(stream);
        Dictionary<int, TableBase> table = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; ++i)
        {
            TreasureBelessingTable t = new TreasureBelessingTable();
            t.Deserialize(stream);
            table.Add(t.id, t);
        }
        return table;
    }

    /// <summary>
    /// 通过Json格式转换
    /// </summary>
    /// <param name="jsonData"></param>
    /// <returns></returns>
    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (jsonData == null)
        {
            return null;
        }
        Dictionary<object, object> data = jsonData as Dictionary<object, object>;

        Dictionary<int, TableBase> table = new Dictionary<int, TableBase>(data.Count);
        foreach (KeyValuePair<object, object> kv in data)
        {
            // The key cast sits outside the try, so a key that is not a boxed int aborts the whole
            // conversion instead of being logged.
            int id = (int)kv.Key;
            Dictionary<object, object> node = kv.Value as Dictionary<object, object>;

            try
            {
                TreasureBelessingTable adv = new TreasureBelessingTable();
                adv.id = id;
                // If ReqData is missing, is not a List<object>, or any element fails Parse, the
                // exception is caught below and this id is left out of the table entirely rather
                // than kept with a partial array.
                List<object> lstNeeds = (List<object>)node["ReqData"];
                adv.ReqData = new ItemData[lstNeeds.Count];
                for (int i = 0; i < lstNeeds.Count; ++i)
                {
                    ItemData needData = new ItemData();
                    needData.Parse(lstNeeds[i]);               
                    adv.ReqData[i] = needData;
                }
                table.Add(id, adv);
            }
            catch (Exception e)
            {
                Log.e("解析 TreasureBelessingTable 表格失败：{0}, {1}", id, e.StackTrace);
            }
        }
        return table;
    }
}
