/*
 * Loads and saves an upgrade table in which each row id maps to groups. Each group maps a level
 * key to a record holding a FellowLevel and an array of consumed items. Parser reads a row count
 * from a binary stream and calls Deserialize per row. Converter builds rows from parsed JSON-like
 * dictionaries, reading each group's levels by consecutive keys starting at 1. Serialize writes
 * one row as integer id, variant group count, then per group an integer key, a variant level
 * count, and per level an integer key followed by the record. ItemData handles the item arrays in
 * both directions.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Collections.Generic;

public class SkillUpTable : TableBase
{
    public SkillUpTable()
    {
    }
    /// <summary>
    /// Row data as group id to (level key to record). It is null before loading and after Dispose.
    /// </summary>
    public Dictionary<int, Dictionary<int, SkillUpTable.stSkillUpTableItem>> data
    {
        get;
        private set;
    }
    /// <summary>
    /// Disposes every record in every group, clears the inner and outer dictionaries, then drops
    /// the reference. The null check makes a second call do nothing.
    /// </summary>
    public override void Dispose()
    {
        if (this.data != null)
        {
            foreach (var pair in this.data)
            {
                var table = pair.Value;
                foreach (var dataPair in table)
                {
                    dataPair.Value.Dispose();
                }
                table.Clear();
            }
            this.data.Clear();

            this.data = null;
        }
    }
    public override void Serialize(ref Stream stream)
    {
        // The instance WriteInteger used for the row id, group keys and level keys writes to this
        // field, so it must be set first.
        this.stream = stream;
        this.WriteInteger(this.id);
        // Example: data {7: {1: r1, 2: r2}} writes id, 1, 7, 2, 1, r1, 2, r2, where each r is
        // FellowLevel followed by its ItemData array.
        int count = (this.data != null) ? this.data.Count : 0;
        TableBase.WriteVariant(ref this.stream, count);
        if (this.data != null)
        {
            foreach (var pair in this.data)
            {
                WriteInteger(pair.Key);
                var table = pair.Value;
                int levelCount = (table != null) ? table.Count : 0;
                TableBase.WriteVariant(ref this.stream, levelCount);
                foreach (var dataPair in table)
                {
                    WriteInteger(dataPair.Key);
                    dataPair.Value.Serialize(ref stream);
                }
            }
        }
    }
    public override void Deserialize(Stream stream)
    {
        this.id = TableBase.ReadInteger(stream);
        // Reads back exactly what Serialize wrote. The outer dictionary is reused and cleared if
        // present, while each group dictionary is new and sized to its level count.
        int count = TableBase.ReadVariant(stream);
        if (this.data == null)
        {
            this.data = new Dictionary<int, Dictionary<int, SkillUpTable.stSkillUpTableItem>>(count);
        }
        else
        {
            this.data.Clear();
        }
        for (int i = 0; i < count; i++)
        {
            int key = TableBase.ReadInteger(stream);
            int levelCount = TableBase.ReadVariant(stream);
            Dictionary<int, SkillUpTable.stSkillUpTableItem> skillupDatas = new Dictionary<int, SkillUpTable.stSkillUpTableItem>(levelCount);
            for (int j = 0; j < levelCount; j++)
            {
                int dataKey = TableBase.ReadInteger(stream);
                SkillUpTable.stSkillUpTableItem skillUpData = default(SkillUpTable.stSkillUpTableItem);
                skillUpData.Deserialize(stream);
                // Level keys come from the stream, so they need not be consecutive here. A
                // repeated key within a group makes Add throw.
                skillupDatas.Add(dataKey, skillUpData);
            }
            this.data.Add(key, skillupDatas);
        }
    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        // The leading count gives the number of rows. A duplicate row id makes Add throw, and this
        // method does not catch it.
        int count = ReadVariant(stream);
        Dictionary<int, TableBase> rows = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; i++)
        {
            SkillUpTable skillUpTable = new SkillUpTable();
            skillUpTable.Deserialize(stream);
            rows.Add(skillUpTable.id, skillUpTable);
        }
        return rows;
    }

    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (jsonData == null)
        {
            return null;
        }
        Dictionary<object, object> source = (Dictionary<object, object>)jsonData;
        Dictionary<int, TableBase> rows = new Dictionary<int, TableBase>(source.Count);
        foreach (KeyValuePair<object, object> entry in source)
        {
            // The casts of the row key and value happen outside the try, so a malformed entry at
            // this level propagates instead of being logged.
            int rowId = (int)entry.Key;
            Dictionary<object, object> seqRows = (Dictionary<object, object>)entry.Value;
            try
            {
                SkillUpTable skillUpTable = new SkillUpTable();
                skillUpTable.id = rowId;
                // A freshly constructed table has null data, so the first branch is the one taken
                // here.
                if (skillUpTable.data == null)
                {
                    skillUpTable.data = new Dictionary<int, Dictionary<int, SkillUpTable.stSkillUpTableItem>>(seqRows.Count);
                }
                else
                {
                    skillUpTable.data.Clear();
                }
                foreach (KeyValuePair<object, object> dictionaryData in seqRows)
                {
                    int groupID = (int)dictionaryData.Key;
                    Dictionary<object, object> skillUpDict = (Dictionary<object, object>)dictionaryData.Value;
                    Dictionary<int, stSkillUpTableItem> skillUpData = new Dictionary<int, stSkillUpTableItem>(skillUpDict.Count);
                    // Levels are read by key i from 1 to the group's Count, so the keys must be
                    // exactly 1..N. For keys {1, 2, 4}, Count is 3 and looking up 3 throws, which
                    // sends the whole row to the log and skips it.
                    for (int i = 1; i <= skillUpDict.Count; i++)
                    {
                        // The lookup boxes i as an int, so level keys stored as another numeric
                        // type do not match.
                        Dictionary<object, object> ItemDict = (Dictionary<object, object>)skillUpDict[i];
                        stSkillUpTableItem skillupItem = default(stSkillUpTableItem);
                        skillupItem.FellowLevel = (int)ItemDict["FellowLevel"];

                        // ConsumeItem is required and must be a List<object>. The array gets one
                        // ItemData per list entry, each built by ItemData.Parse, so an empty list
                        // gives an empty array.
                        List<object> itemList = (List<object>)ItemDict["ConsumeItem"];
                        skillupItem.ConsumeItem = new ItemData[itemList.Count];

                        for (int j = 0; j < itemList.Count; j++)
                        {
                            ItemData data = new ItemData();
                            data.Parse(itemList[j]);

                            skillupItem.ConsumeItem[j] = data;
                        }

                        // Records are stored under the same 1-based key used for the lookup, and
                        // those are the level keys Serialize later writes.
                        skillUpData.Add(i, skillupItem);
                    }
                    skillUpTable.data.Add(groupID, skillUpData);
                }
                rows.Add(rowId, skillUpTable);
            }
            catch (Exception ex)
            {
                Log.e("解析 SkillUpTable 表格失败：{0}, {1}", new object[]
                {
                    rowId,
                    ex.StackTrace
                });
            }
        }
        return rows;
    }

    /// <summary>
    /// One upgrade record. Its setters are public, which Converter relies on to assign the fields
    /// directly.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    public struct stSkillUpTableItem
    {
        public int FellowLevel
        {
            get;
            set;
        }
        public ItemData[] ConsumeItem
        {
            get;
            set;
        }

        /// <summary>
        /// Disposes each ItemData in ConsumeItem; a null array is skipped.
        /// </summary>
        public void Dispose()
        {
            if (this.ConsumeItem != null)
            {
                for (int i = 0; i < this.ConsumeItem.Length; i++)
                {
                    this.ConsumeItem[i].Dispose();
                }
                this.ConsumeItem = null;
            }
        }
        /// <summary>
        /// The wire layout is FellowLevel followed by the ItemData array, mirrored by Deserialize.
        /// </summary>
        public void Serialize(ref Stream stream)
        {
            WriteInteger(ref stream, this.FellowLevel);
            ItemData.SerializeArray(ref stream, this.ConsumeItem);
        }

        public void Deserialize(Stream stream)
        {
            this.FellowLevel = ReadInteger(stream);
            this.ConsumeItem = ItemData.DeserializeArray(stream);
        }
    }
}
