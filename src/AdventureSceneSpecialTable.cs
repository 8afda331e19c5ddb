/*
 * Holds, per table id, a set of keyed entries, each with a buy list of integers, a free count, a
 * treasure drop rate, treasure items and an optional captain id. Records come in through Parser,
 * which reads a count and then calls Deserialize per record, or through Converter, which walks a
 * JSON object graph and fills each entry with Parse. Serialize and the nested Serialize write the
 * same field order that the two Deserialize methods read, so any field change must be made in all
 * four places.
 */
using LuaInterface;
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Collections.Generic;

public class AdventureSceneSpecialTable : TableBase
{
    /// <summary>
    /// Holds the data of one entry. Its properties have private setters, so only Parse and
    /// Deserialize fill them.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct stAdventureSceneSpecialItem
    {
        public List<int> BuyRandomInfo { get; private set; }
        public int FreeNum { get; private set; }
        public int TreasureDropRate { get; private set; }
        public ItemData[] TreasureRandomInfo { get; private set; }
        public int ShowCaptainID { get; private set; }

        [NoToLua]
        public void Dispose()
        {
            // Releases the buy list and each treasure item, leaving both properties null.
            if (BuyRandomInfo != null)
            {
                BuyRandomInfo.Clear();
                BuyRandomInfo = null;
            }

            if (TreasureRandomInfo != null)
            {
                for (int i = 0; i < TreasureRandomInfo.Length; ++i)
                    TreasureRandomInfo[i].Dispose();
                TreasureRandomInfo = null;
            }
        }

        [NoToLua]
        public void Serialize(ref Stream stream)
        {
            //Items序列化
            int buyCount = BuyRandomInfo == null ? 0 : BuyRandomInfo.Count;
            // A null list is written as count 0 and so reads back as an empty list, not null.
            TableBase.WriteVariant(ref stream, buyCount);
            for (int i = 0; i < buyCount; ++i)
                TableBase.WriteInteger(ref stream, BuyRandomInfo[i]);

            TableBase.WriteInteger(ref stream, FreeNum);
            TableBase.WriteInteger(ref stream, TreasureDropRate);
            // The treasure array is handed to ItemData.SerializeArray and must be read back with
            // ItemData.DeserializeArray at the same position in the record.
            ItemData.SerializeArray(ref stream, TreasureRandomInfo);
            TableBase.WriteInteger(ref stream, ShowCaptainID);
        }

        [NoToLua]
        public void Deserialize(Stream stream)
        {
            // Fields are read in exactly the order Serialize writes them: buy count and ids,
            // FreeNum, TreasureDropRate, the treasure array, then ShowCaptainID.
            int buyCount = TableBase.ReadVariant(stream);
            BuyRandomInfo = new List<int>(buyCount);
            for (int i = 0; i < buyCount; ++i)
                BuyRandomInfo.Add(TableBase.ReadInteger(stream));

            FreeNum = TableBase.ReadInteger(stream);
            TreasureDropRate = TableBase.ReadInteger(stream);
            TreasureRandomInfo = ItemData.DeserializeArray(stream);
            ShowCaptainID = TableBase.ReadInteger(stream);
        }

        [NoToLua]
        public  void Parse(Dictionary<object, object> jsonObj)
        {
            // The indexer throws if a required key is absent. An explicit null value passes the
            // cast and leaves the property at its default.
            var buyList = (List<object>)jsonObj["BuyRandomInfo"];
            if (buyList != null)
            {
                BuyRandomInfo = new List<int>(buyList.Count);
                for (int i = 0; i < buyList.Count; ++i)
                    BuyRandomInfo.Add((int)buyList[i]);
            }

            // The JSON key for FreeNum is RandomFreeNum, not FreeNum.
            FreeNum = (int)jsonObj["RandomFreeNum"];
            TreasureDropRate = (int)jsonObj["TreasureDropRate"];

            var treasureList = (List<object>)jsonObj["TreasureRandomInfo"];
            if (treasureList != null)
            {
                TreasureRandomInfo = new ItemData[treasureList.Count];
                for (int i = 0; i < treasureList.Count; ++i)
                {
                    ItemData item = new ItemData();
                    item.Parse(treasureList[i]);
                    TreasureRandomInfo[i] = item;
                }
            }

            // ShowCaptainID is the only optional key and defaults to 0 when missing.
            ShowCaptainID = !jsonObj.ContainsKey("ShowCaptainID") ? 0 : (int)jsonObj["ShowCaptainID"];
        }
    }

    /// <summary>
    /// Entries keyed by an integer from the source data. The dictionary stays null until
    /// Deserialize or Converter fills it, and becomes null again after Dispose.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, stAdventureSceneSpecialItem> Items { get; private set; }

    public AdventureSceneSpecialTable() { }

    [NoToLua]
    public override void Dispose()
    {
        if (Items != null)
        {
            foreach (var data in Items)
                data.Value.Dispose();
            Items.Clear();
            Items = null;
        }
    }

    [NoToLua]
    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;
        this.WriteInteger(id);

        //Items序列化
        int itemCount = Items == null ? 0 : Items.Count;
        TableBase.WriteVariant(ref stream, itemCount);
        if (Items != null)
        {
            // Each entry is written as its key followed by the entry's own fields. This works
            // because this.stream was set to the same stream the static writers receive.
            foreach (var item in Items)
            {
                this.WriteInteger(item.Key);
                item.Value.Serialize(ref stream);
            }
        }
    }

    [NoToLua]
    public override void Deserialize(Stream stream)
    {
        id = TableBase.ReadInteger(stream);

        //Items读取
        int itemCount = TableBase.ReadVariant(stream);
        // An existing dictionary is cleared and reused, so a second Deserialize replaces entries
        // rather than merging them.
        if (Items == null) Items = new Dictionary<int, stAdventureSceneSpecialItem>(itemCount);
        else Items.Clear();

        for (int i = 0; i < itemCount; ++i)
        {
            int key = TableBase.ReadInteger(stream);
            stAdventureSceneSpecialItem item = new stAdventureSceneSpecialItem();
            item.Deserialize(stream);
            // Add throws if the stream holds the same key twice within one record.
            Items.Add(key, item);
        }
    }

    [NoToLua]
    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int count = TableBase.ReadVariant(stream);
        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; i++)
        {
            AdventureSceneSpecialTable info = new AdventureSceneSpecialTable();
            info.Deserialize(stream);
            result.Add(info.id, info as TableBase);
        }

        return result;
    }

    [NoToLua]
    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (jsonData == null) return null;

        Dictionary<object, object> jsonObj = (Dictionary<object, object>)jsonData;
        Dictionary<int, TableBase> retObj = new Dictionary<int, TableBase>(jsonObj.Count);
        foreach (KeyValuePair<object, object> pair in jsonObj)
        {
            // These casts run before the try, so a non-int key or a non-dictionary value
            // propagates out of Converter instead of being logged.
            int key = (int)pair.Key;
            var desc = (Dictionary<object, object>)pair.Value;

            try
            {
                AdventureSceneSpecialTable info = new AdventureSceneSpecialTable();
                info.id = key;
                info.Items = new Dictionary<int,stAdventureSceneSpecialItem>(desc.Count);

                foreach (KeyValuePair<object, object> itemPair in desc)
                {
                    int itemKey = (int)itemPair.Key;
                    var itemDesc = (Dictionary<object, object>)itemPair.Value;
                    stAdventureSceneSpecialItem item = new stAdventureSceneSpecialItem();
                    item.Parse(itemDesc);
                    info.Items.Add(itemKey, item);
                }

                retObj.Add(key, info);
            }
            catch (Exception e)
            {
                // A failing table id is logged and left out of the result, and the other ids still
                // convert.
                Log.e("解析 AdventureSceneSpecialTable 表格失败：{0}, {1}", key, e.StackTrace);
            }
        }

        return retObj;
    }
}
