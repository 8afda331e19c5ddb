/*
 * Holds level-up consumption rows keyed by integer. Each row has a ship model string, a level cap,
 * seven lists of base attribute integers and an array of cost items. A table is built either from
 * a binary stream, where Parser reads a variant table count and calls Deserialize on each table,
 * or from already-parsed JSON-like dictionaries through Converter. Serialize and the Deserialize
 * methods must mirror each other exactly: the id, a variant row count, and then for each row its
 * integer key followed by the row's fields in a fixed order. Dispose empties the rows and drops
 * the dictionary.
 */
using System;
using System.Collections.Generic;
using System.IO;

public class ShipLevelupConsumptionTable : TableBase
{
    /// <summary>
    /// One table row. Every attribute list is stored as a variant count followed by that many
    /// integers, so a null list and an empty list produce identical bytes.
    /// </summary>
    public struct stShipLevelupConsumptionParam
    {
        public String ShipModel { get; set; }
        public Int32 ShipPartLevelMax { get; set; }
        public List<Int32> AttrBaseCarryCapacity { get; set; }
        public List<Int32> AttrBaseEndChargeAddRate { get; set; }
        public List<Int32> AttrBaseLuckyRate { get; set; }
        public List<Int32> AttrBaseMightAddRate { get; set; }
        public List<Int32> AttrBaseRobGotAddRate { get; set; }
        public List<Int32> AttrBaseRobbedLostDecreRate { get; set; }
        public List<Int32> AttrBaseSpeed { get; set; }
        public ItemData[] Cost { get; set; }

        /// <summary>
        /// Disposes each cost item and clears each attribute list, then nulls the references; every
        /// field is null-checked first, so a default-constructed row passes straight through.
        /// </summary>
        public void Dispose()
        {
            if(Cost != null)
            {
                for (Int32 i = 0; i < Cost.Length; ++i)
                {
                    Cost[i].Dispose();
                }
                Cost = null;
            }

            if (AttrBaseSpeed != null)
                AttrBaseSpeed.Clear();
            AttrBaseSpeed = null;

            if (AttrBaseRobbedLostDecreRate != null)
                AttrBaseRobbedLostDecreRate.Clear();
            AttrBaseRobbedLostDecreRate = null;

            if (AttrBaseRobGotAddRate != null)
                AttrBaseRobGotAddRate.Clear();
            AttrBaseRobGotAddRate = null;

            if (AttrBaseMightAddRate != null)
                AttrBaseMightAddRate.Clear();
            AttrBaseMightAddRate = null;

            if (AttrBaseLuckyRate != null)
                AttrBaseLuckyRate.Clear();
            AttrBaseLuckyRate = null;

            if (AttrBaseCarryCapacity != null)
                AttrBaseCarryCapacity.Clear();
            AttrBaseCarryCapacity = null;

            if (AttrBaseEndChargeAddRate != null)
                AttrBaseEndChargeAddRate.Clear();
            AttrBaseEndChargeAddRate = null;

        }

        /// <summary>
        /// Write order is ShipModel, ShipPartLevelMax, then CarryCapacity, EndChargeAddRate,
        /// LuckyRate, MightAddRate, RobGotAddRate, RobbedLostDecreRate, Speed, and last Cost.
        /// Deserialize reads in this same order with no field tags, so moving or adding a field on
        /// one side shifts every later value on the other.
        /// </summary>
        public void Serialize(ref Stream stream)
        {
            WriteString(ref stream, ShipModel);
            WriteInteger(ref stream, ShipPartLevelMax);
            // A null list is written as count 0. After a round trip it comes back as an empty
            // list, not null; for example AttrBaseSpeed null writes 0, and Deserialize then
            // creates a new empty list.
            Int32 Count = AttrBaseCarryCapacity == null ? 0 : AttrBaseCarryCapacity.Count;
            WriteVariant(ref stream, Count);
            for (Int32 i = 0; i < Count; ++i)
            {
                WriteInteger(ref stream, AttrBaseCarryCapacity[i]);
            }
            Count = AttrBaseEndChargeAddRate == null ? 0 : AttrBaseEndChargeAddRate.Count;
            WriteVariant(ref stream, Count);
            for (Int32 i = 0; i < Count; ++i)
            {
                WriteInteger(ref stream, AttrBaseEndChargeAddRate[i]);
            }
            Count = AttrBaseLuckyRate == null ? 0 : AttrBaseLuckyRate.Count;
            WriteVariant(ref stream, Count);
            for (Int32 i = 0; i < Count; ++i)
            {
                WriteInteger(ref stream, AttrBaseLuckyRate[i]);
            }
            Count = AttrBaseMightAddRate == null ? 0 : AttrBaseMightAddRate.Count;
            WriteVariant(ref stream, Count);
            for (Int32 i = 0; i < Count; ++i)
            {
                WriteInteger(ref stream, AttrBaseMightAddRate[i]);
            }
            Count = AttrBaseRobGotAddRate == null ? 0 : AttrBaseRobGotAddRate.Count;
            WriteVariant(ref stream, Count);
            for (Int32 i = 0; i < Count; ++i)
            {
                WriteInteger(ref stream, AttrBaseRobGotAddRate[i]);
            }
            Count = AttrBaseRobbedLostDecreRate == null ? 0 : AttrBaseRobbedLostDecreRate.Count;
            WriteVariant(ref stream, Count);
            for (Int32 i = 0; i < Count; ++i)
            {
                WriteInteger(ref stream, AttrBaseRobbedLostDecreRate[i]);
            }
            Count = AttrBaseSpeed == null ? 0 : AttrBaseSpeed.Count;
            WriteVariant(ref stream, Count);
            for (Int32 i = 0; i < Count; ++i)
            {
                WriteInteger(ref stream, AttrBaseSpeed[i]);
            }
            // Cost uses ItemData's own array format, which must match ItemData.DeserializeArray
            // used when reading.
            ItemData.SerializeArray(ref stream, Cost);
        }
        /// <summary>
        /// Reads the fields back in the order Serialize wrote them. An existing list is cleared and
        /// refilled in place rather than replaced; a null list is created.
        /// </summary>
        public void Deserialize(Stream stream)
        {
            ShipModel = ReadString(stream);
            ShipPartLevelMax = ReadInteger(stream);
            // This count decides how many integers are read next; a wrong count leaves every
            // following field reading from the wrong position.
            Int32 Count = ReadVariant(stream);
            if(AttrBaseCarryCapacity == null)
                AttrBaseCarryCapacity = new List<Int32>();
            else
                AttrBaseCarryCapacity.Clear();
            for (Int32 i = 0; i < Count; ++i)
            {
                Int32 item = ReadInteger(stream);
                AttrBaseCarryCapacity.Add(item);
            }
            Count = ReadVariant(stream);
            if(AttrBaseEndChargeAddRate == null)
                AttrBaseEndChargeAddRate = new List<Int32>();
            else
                AttrBaseEndChargeAddRate.Clear();
            for (Int32 i = 0; i < Count; ++i)
            {
                Int32 item = ReadInteger(stream);
                AttrBaseEndChargeAddRate.Add(item);
            }
            Count = ReadVariant(stream);
            if(AttrBaseLuckyRate == null)
                AttrBaseLuckyRate = new List<Int32>();
            else
                AttrBaseLuckyRate.Clear();
            for (Int32 i = 0; i < Count; ++i)
            {
                Int32 item = ReadInteger(stream);
                AttrBaseLuckyRate.Add(item);
            }
            Count = ReadVariant(stream);
            if(AttrBaseMightAddRate == null)
                AttrBaseMightAddRate = new List<Int32>();
            else
                AttrBaseMightAddRate.Clear();
            for (Int32 i = 0; i < Count; ++i)
            {
                Int32 item = ReadInteger(stream);
                AttrBaseMightAddRate.Add(item);
            }
            Count = ReadVariant(stream);
            if(AttrBaseRobGotAddRate == null)
                AttrBaseRobGotAddRate = new List<Int32>();
            else
                AttrBaseRobGotAddRate.Clear();
            for (Int32 i = 0; i < Count; ++i)
            {
                Int32 item = ReadInteger(stream);
                AttrBaseRobGotAddRate.Add(item);
            }
            Count = ReadVariant(stream);
            if(AttrBaseRobbedLostDecreRate == null)
                AttrBaseRobbedLostDecreRate = new List<Int32>();
            else
                AttrBaseRobbedLostDecreRate.Clear();
            for (Int32 i = 0; i < Count; ++i)
            {
                Int32 item = ReadInteger(stream);
                AttrBaseRobbedLostDecreRate.Add(item);
            }
            Count = ReadVariant(stream);
            if(AttrBaseSpeed == null)
                AttrBaseSpeed = new List<Int32>();
            else
                AttrBaseSpeed.Clear();
            for (Int32 i = 0; i < Count; ++i)
            {
                Int32 item = ReadInteger(stream);
                AttrBaseSpeed.Add(item);
            }
            Cost = ItemData.DeserializeArray(stream);
        }
    }

    public ShipLevelupConsumptionTable()
    {
    }

    /// <summary>
    /// Rows keyed by their integer key; null until Deserialize or Converter fills it, and set back
    /// to null by Dispose.
    /// </summary>
    public Dictionary<Int32, stShipLevelupConsumptionParam> data { get; private set; }

    /// <summary>
    /// Calls Dispose on each row before clearing, so each row's lists are emptied; a table that was
    /// never filled is left untouched.
    /// </summary>
    public override void Dispose()
    {
        if (data != null)
        {
            foreach (var item in data)
            {
                item.Value.Dispose();
            }
            data.Clear();
            data = null;
        }
    }

    /// <summary>
    /// The one-argument WriteInteger calls take no stream, so the stream is stored on the instance
    /// first. The rows then write through the passed stream directly.
    /// </summary>
    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;
        WriteInteger(id);
        // The row count written here must equal the number of key/row pairs that follow, since
        // Deserialize loops exactly that many times.
        Int32 dataCount = data == null ? 0 : data.Count;
        WriteVariant(ref this.stream, dataCount);
        foreach (var kvpData in data)
        {
            this.WriteInteger(kvpData.Key);
            kvpData.Value.Serialize(ref stream);
        }
    }

    /// <summary>
    /// Reads the id, a variant row count, then that many key/row pairs. A key repeated in the
    /// stream makes Dictionary.Add throw ArgumentException.
    /// </summary>
    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        Int32 dataCount = ReadVariant(stream);
        if (data == null)
            data = new Dictionary<Int32, stShipLevelupConsumptionParam>(dataCount);
        else
            data.Clear();
        for (Int32 i = 0; i < dataCount; ++i)
        {
            Int32 tempKey = ReadInteger(stream);
            // Each row starts as a new struct with null lists, so its Deserialize always allocates
            // fresh lists here.
            stShipLevelupConsumptionParam tempValue = new stShipLevelupConsumptionParam();
            tempValue.Deserialize(stream);
            data.Add(tempKey, tempValue);
        }
    }

    /// <summary>
    /// Reads the number of tables, deserializes each in turn from the same stream, and indexes it
    /// by the id it read. There is no catch here, so any read error or duplicate id propagates out
    /// of the whole parse.
    /// </summary>
    public static Dictionary<Int32, TableBase> Parser(Stream stream)
    {
        Int32 Count = TableBase.ReadVariant(stream);
        Dictionary<Int32, TableBase> dic = new Dictionary<int, TableBase>(Count);
        for (Int32 i = 0; i < Count; ++i)
        {
            ShipLevelupConsumptionTable table = new ShipLevelupConsumptionTable();
            table.Deserialize(stream);
            dic.Add(table.id, table);
        }
        return dic;
    }

    /// <summary>
    /// Expects a dictionary of table id to a dictionary of row key to a field dictionary, and
    /// returns null for null input. All casts are direct unboxing, so ids, keys and numbers must
    /// already be boxed Int32; a boxed Int64 or Double throws InvalidCastException.
    /// </summary>
    public static Dictionary<Int32, TableBase> Converter(object jsonData)
    {
        if (jsonData == null)
            return null;
        Dictionary<object, object> source = (Dictionary<object, object>)jsonData;
        Dictionary<Int32, TableBase> dic = new Dictionary<int, TableBase>(source.Count);
        foreach (KeyValuePair<object, object> kvp in source)
        {
            // The id and table casts sit outside the try, so a failure on them leaves the method
            // instead of being logged.
            Int32 id = (Int32)kvp.Key;
            Dictionary<object, object> jsonTable = (Dictionary<object, object>)kvp.Value;
            // Any exception while building one table is logged and that table is left out. Tables
            // converted earlier stay in the result, and the loop moves on to the next id.
            try
            {
                ShipLevelupConsumptionTable table = new ShipLevelupConsumptionTable();
                table.id = id;
                // The table was just created, so data is always null here, and the new dictionary
                // is sized to the JSON row count.
                if (table.data == null)
                    table.data = new Dictionary<Int32, stShipLevelupConsumptionParam>(jsonTable.Count);
                else
                    table.data.Clear();
                foreach (KeyValuePair<object, object> kvpData in jsonTable)
                {
                    Int32 key = (Int32)kvpData.Key;
                    Dictionary<object, object> fields = (Dictionary<object, object>)kvpData.Value;
                    stShipLevelupConsumptionParam data = new stShipLevelupConsumptionParam();
                    // A missing field name throws KeyNotFoundException, which the catch below
                    // turns into skipping the whole table.
                    data.ShipModel = (String)fields["ShipModel"];
                    data.ShipPartLevelMax = (Int32)fields["ShipPartLevelMax"];
                    // The lists are converted in a different order than Serialize writes them.
                    // This is fine because each one is looked up by name here.
                    List<object> ListAttrBaseEndChargeAddRate = (List<object>)fields["AttrBaseEndChargeAddRate"];
                    data.AttrBaseEndChargeAddRate = new List<Int32>(ListAttrBaseEndChargeAddRate.Count);
                    for (Int32 i = 0; i < ListAttrBaseEndChargeAddRate.Count; ++i)
                    {
                        data.AttrBaseEndChargeAddRate.Add((Int32)ListAttrBaseEndChargeAddRate[i]);
                    }
                    List<object> ListAttrBaseCarryCapacity = (List<object>)fields["AttrBaseCarryCapacity"];
                    data.AttrBaseCarryCapacity = new List<Int32>(ListAttrBaseCarryCapacity.Count);
                    for (Int32 i = 0; i < ListAttrBaseCarryCapacity.Count; ++i)
                    {
                        data.AttrBaseCarryCapacity.Add((Int32)ListAttrBaseCarryCapacity[i]);
                    }
                    List<object> ListAttrBaseLuckyRate = (List<object>)fields["AttrBaseLuckyRate"];
                    data.AttrBaseLuckyRate = new List<Int32>(ListAttrBaseLuckyRate.Count);
                    for (Int32 i = 0; i < ListAttrBaseLuckyRate.Count; ++i)
                    {
                        data.AttrBaseLuckyRate.Add((Int32)ListAttrBaseLuckyRate[i]);
                    }
                    List<object> ListAttrBaseMightAddRate = (List<object>)fields["AttrBaseMightAddRate"];
                    data.AttrBaseMightAddRate = new List<Int32>(ListAttrBaseMightAddRate.Count);
                    for (Int32 i = 0; i < ListAttrBaseMightAddRate.Count; ++i)
                    {
                        data.AttrBaseMightAddRate.Add((Int32)ListAttrBaseMightAddRate[i]);
                    }
                    List<object> ListAttrBaseRobGotAddRate = (List<object>)fields["AttrBaseRobGotAddRate"];
                    data.AttrBaseRobGotAddRate = new List<Int32>(ListAttrBaseRobGotAddRate.Count);
                    for (Int32 i = 0; i < ListAttrBaseRobGotAddRate.Count; ++i)
                    {
                        data.AttrBaseRobGotAddRate.Add((Int32)ListAttrBaseRobGotAddRate[i]);
                    }
                    List<object> ListAttrBaseRobbedLostDecreRate = (List<object>)fields["AttrBaseRobbedLostDecreRate"];
                    data.AttrBaseRobbedLostDecreRate = new List<Int32>(ListAttrBaseRobbedLostDecreRate.Count);
                    for (Int32 i = 0; i < ListAttrBaseRobbedLostDecreRate.Count; ++i)
                    {
                        data.AttrBaseRobbedLostDecreRate.Add((Int32)ListAttrBaseRobbedLostDecreRate[i]);
                    }
                    List<object> ListAttrBaseSpeed = (List<object>)fields["AttrBaseSpeed"];
                    data.AttrBaseSpeed = new List<Int32>(ListAttrBaseSpeed.Count);
                    for (Int32 i = 0; i < ListAttrBaseSpeed.Count; ++i)
                    {
                        data.AttrBaseSpeed.Add((Int32)ListAttrBaseSpeed[i]);
                    }
                    // Allocates one ItemData slot per JSON entry and lets ItemData.Parse read each
                    // entry.
                    List<object> ListCost = (List<object>)fields["Cost"];
                    data.Cost = new ItemData[ListCost.Count];
                    for (Int32 i = 0; i < ListCost.Count; ++i)
                    {
                        var item = new ItemData();
                        item.Parse(ListCost[i]);
                        data.Cost[i] = item;
                    }
                    table.data.Add(key, data);
                }
                // A table is added only after all of its rows converted without an exception.
                dic.Add(id, table);
            }
            catch (Exception e)
            {
                // Logs the failing table id with the exception's stack trace.
                Log.e("解析 ShipLevelupConsumptionTable 表格失败：{0}, {1}", id, e.StackTrace);
            }
        }
        return dic;
    }
}
