/*
 * Defines a table record holding a name and a list of contained integer IDs, with a binary format
 * and a conversion from parsed JSON-like dictionaries. Serialize writes id, name, a varint count
 * and the IDs, and Deserialize reads them back in the same order. Parser reads a leading record
 * count and keys each record by its id, Converter builds records from dictionaries and logs and
 * skips records that fail, and Translate swaps the stored name for a lookup result.
 */
using System;
using System.IO;
using System.Collections.Generic;

public class EquipGroupTable : TableBase {
    public string EquipGroupName { get; private set; }
    public List<int> EquipGroupContain { get; private set; }
    public override void Dispose() {
        if(EquipGroupContain != null) {
            EquipGroupContain.Clear();
        }
        EquipGroupContain = null;
    }
    /// <summary>
    /// Layout: id, name, varint count, then each contained ID; a null list is written as count 0.
    /// </summary>
    public override void Serialize(ref Stream stream) {
        this.stream = stream;
        this.WriteInteger(this.id);
        WriteString(EquipGroupName);
        int EquipGroupContainCount = EquipGroupContain == null ? 0 : EquipGroupContain.Count;
        WriteVariant(ref this.stream, EquipGroupContainCount);
        for(int EquipGroupContainIndex = 0; EquipGroupContainIndex < EquipGroupContainCount; ++EquipGroupContainIndex) {
            WriteInteger(EquipGroupContain[EquipGroupContainIndex]);
        }
    }
    /// <summary>
    /// Reuses the existing list when there is one, clearing it before the reads are appended.
    /// </summary>
    public override void Deserialize(Stream stream) {
        id = ReadInteger(stream);
        EquipGroupName = ReadString(stream);
        int EquipGroupContainCount = ReadVariant(stream);
        if(EquipGroupContain == null) {
            EquipGroupContain = new List<int>(EquipGroupContainCount);
        } else {
            EquipGroupContain.Clear();
        }
        for(int EquipGroupContainIndex = 0; EquipGroupContainIndex < EquipGroupContainCount; ++EquipGroupContainIndex) {
            EquipGroupContain.Add(ReadInteger(stream));
        }
    }
    /// <summary>
    /// Reads a record count and then each record; a repeated id makes Add throw.
    /// </summary>
    public static Dictionary<int, TableBase> Parser(Stream stream) {
        int size = ReadVariant(stream);
        Dictionary<int, TableBase> datas = new Dictionary<int, TableBase>(size);
        for(int index = 0;index < size; ++index){
            EquipGroupTable data = new EquipGroupTable();
            data.Deserialize(stream);
            datas.Add(data.id, data);
        }
        return datas;
    }
    public static Dictionary<int, TableBase> Converter(object jsonData) {
        if(jsonData == null) {
            return null;
        }
        var rawData = (Dictionary<object, object>)jsonData;
        Dictionary<int, TableBase> datas = new Dictionary<int, TableBase>(rawData.Count);
        foreach(var pair in rawData){
            int pairKey = (int)pair.Key;
            var pairValue = (Dictionary<object, object>)pair.Value;
            // A missing key or a value of the wrong type throws inside the try, so only this
            // record is lost and the error is logged.
            try {
                EquipGroupTable data = new EquipGroupTable();
                data.id = pairKey;
                data.EquipGroupName = (string)pairValue["EquipGroupName"];
                List<object> arrEquipGroupContain = (List<object>)pairValue["EquipGroupContain"];
                if(data.EquipGroupContain == null) {
                    data.EquipGroupContain = new List<int>(arrEquipGroupContain.Count);
                } else {
                    data.EquipGroupContain.Clear();
                }
                for(int EquipGroupContainIndex = 0; EquipGroupContainIndex < arrEquipGroupContain.Count; ++EquipGroupContainIndex) {
                    data.EquipGroupContain.Add((int)arrEquipGroupContain[EquipGroupContainIndex]);
                }
                datas.Add(pairKey, data);
            } catch(Exception e) {
                Log.e("解析 EquipGroupTable 表格失败：{0}, {1}", pairKey, e.StackTrace);
            }
        }
        return datas;
    }
    /// <summary>
    /// Replaces the name with whatever MLManager.GetString returns for it, so running it a second
    /// time would look up the already-replaced value.
    /// </summary>
    public override void Translate() {
        this.EquipGroupName = MLManager.GetString(this.EquipGroupName);
    }
}
