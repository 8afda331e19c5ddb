/*
 * Defines a table whose records map an integer key to a list of equip-group result entries, and
 * moves those records between a binary stream and parsed JSON-like dictionaries. Each entry holds
 * a camp ID, a fellow ID and a list of integers, and it serializes itself through the static
 * stream helpers it inherits via the enclosing TableBase subclass. Serialize and Deserialize must
 * stay in the same field order, because the format carries no field names, only values and counts.
 * Parser reads a count followed by that many whole records, while Converter builds records from
 * nested dictionaries and skips any record whose body fails to convert.
 */
using System;
using System.IO;
using System.Collections.Generic;

public class EquipGroupResultTable : TableBase {
    /// <summary>
    /// One entry in a key's result list; being a struct, a copy taken out of a list is independent
    /// of the element stored there.
    /// </summary>
    public struct stEquipGroupResultParam {
        public int FellowCampID { get; set; }
        public int FellowID { get; set; }
        public List<int> EquipGroupOnResult { get; set; }
        public void Dispose() {
            if(EquipGroupOnResult != null) {
                EquipGroupOnResult.Clear();
            }
            EquipGroupOnResult = null;
        }
        /// <summary>
        /// Writes FellowCampID, FellowID, a varint count, then each list value; for example camp 3,
        /// fellow 7 and list [10, 11] become 3, 7, count 2, 10, 11.
        /// </summary>
        public void Serialize(ref Stream stream) {
            WriteInteger(ref stream, FellowCampID);
            WriteInteger(ref stream, FellowID);
            // A null list is written as count 0, so it reads back as an empty list rather than
            // null.
            int EquipGroupOnResultCount = EquipGroupOnResult == null ? 0 : EquipGroupOnResult.Count;
            WriteVariant(ref stream, EquipGroupOnResultCount);
            for(int EquipGroupOnResultIndex = 0; EquipGroupOnResultIndex < EquipGroupOnResultCount; ++EquipGroupOnResultIndex) {
                WriteInteger(ref stream, EquipGroupOnResult[EquipGroupOnResultIndex]);
            }
        }
        /// <summary>
        /// Reads fields in exactly the order Serialize wrote them; any change to one method must be
        /// matched in the other or every later value in the stream shifts.
        /// </summary>
        public void Deserialize(Stream stream) {
            FellowCampID = ReadInteger(stream);
            FellowID = ReadInteger(stream);
            int EquipGroupOnResultCount = ReadVariant(stream);
            // An existing list is cleared and refilled rather than replaced, so references already
            // handed out see the new contents.
            if(EquipGroupOnResult == null) {
                EquipGroupOnResult = new List<int>(EquipGroupOnResultCount);
            } else {
                EquipGroupOnResult.Clear();
            }
            for(int EquipGroupOnResultIndex = 0; EquipGroupOnResultIndex < EquipGroupOnResultCount; ++EquipGroupOnResultIndex) {
                int value;
                value = ReadInteger(stream);
                EquipGroupOnResult.Add(value);
            }
        }
    }
    /// <summary>
    /// Maps each key to the list of result entries stored for it; a key may map to an empty list.
    /// </summary>
    public Dictionary<int,List<stEquipGroupResultParam>> data { get; private set; }
    /// <summary>
    /// Clears every per-key list, then empties the dictionary and drops it, leaving data null until
    /// the next Deserialize or Converter call.
    /// </summary>
    public override void Dispose() {
        if(data != null) {
            foreach(var pair in data) {
                List<stEquipGroupResultParam> item = pair.Value;
                if(item != null) {
                    for(int index = 0; index < item.Count; ++index) {
                        item[index].Dispose();
                    }
                    item.Clear();
                }
            }
            data.Clear();
            data = null;
        }
    }
    public override void Serialize(ref Stream stream) {
        // Stores the stream in the inherited field first, because the writes that take no stream
        // argument use that field.
        this.stream = stream;
        // Record layout: id, key count, then for each key its integer key, an entry count and the
        // entries themselves.
        this.WriteInteger(this.id);
        int dataCount = data == null ? 0 : data.Count;
        WriteVariant(ref this.stream, dataCount);
        foreach(var pair in data) {
            WriteInteger(pair.Key);
            List<stEquipGroupResultParam> item = pair.Value;
            int itemCount = item == null ? 0 : item.Count;
            WriteVariant(ref this.stream, itemCount);
            for(int itemIndex = 0; itemIndex < itemCount; ++itemIndex) {
                item[itemIndex].Serialize(ref stream);
            }
        }
    }
    /// <summary>
    /// Rebuilds data from the stream; a key that appears twice in the stream makes Dictionary.Add
    /// throw.
    /// </summary>
    public override void Deserialize(Stream stream) {
        id = ReadInteger(stream);
        int dataCount = ReadVariant(stream);
        if(data == null) {
            data = new Dictionary<int,List<stEquipGroupResultParam>>(dataCount);
        } else {
            data.Clear();
        }
        for(int dataIndex = 0; dataIndex < dataCount; ++dataIndex) {
            int key = ReadInteger(stream);
            int itemCount = ReadVariant(stream);
            List<stEquipGroupResultParam> item = new List<stEquipGroupResultParam>(itemCount);
            for(int itemIndex = 0; itemIndex < itemCount; ++itemIndex) {
                stEquipGroupResultParam itemValue;
                itemValue = new stEquipGroupResultParam();
                itemValue.Deserialize(stream);
                item.Add(itemValue);
            }
            data.Add(key, item);
        }
    }
    /// <summary>
    /// The stream begins with a record count; each record's own id becomes its key, so two records
    /// with one id make Add throw.
    /// </summary>
    public static Dictionary<int, TableBase> Parser(Stream stream) {
        int size = ReadVariant(stream);
        Dictionary<int, TableBase> datas = new Dictionary<int, TableBase>(size);
        for(int index = 0;index < size; ++index){
            EquipGroupResultTable data = new EquipGroupResultTable();
            data.Deserialize(stream);
            datas.Add(data.id, data);
        }
        return datas;
    }
    public static Dictionary<int, TableBase> Converter(object jsonData) {
        if(jsonData == null) {
            return null;
        }
        // These casts and the key cast below run outside the try, so a malformed top-level key or
        // value throws out of Converter instead of being logged.
        var rawData = (Dictionary<object, object>)jsonData;
        Dictionary<int, TableBase> datas = new Dictionary<int, TableBase>(rawData.Count);
        foreach(var pair in rawData){
            int pairKey = (int)pair.Key;
            var pairValue = (Dictionary<object, object>)pair.Value;
            // Any failure while building this one record is caught and logged with its key, and
            // the record is left out of the result.
            try {
                EquipGroupResultTable data = new EquipGroupResultTable();
                data.id = pairKey;
                if(data.data == null) {
                    data.data = new Dictionary<int,List<stEquipGroupResultParam>>(pairValue.Count);
                } else {
                    data.data.Clear();
                }
                foreach(var childPair in pairValue) {
                    int childPairKey = (int)childPair.Key;
                    var childPairValue = (Dictionary<object, object>)childPair.Value;
                    List<stEquipGroupResultParam> childData = new List<stEquipGroupResultParam>(childPairValue.Count);
                    // The inner dictionary is read as an array with integer keys starting at 1;
                    // three entries are looked up as keys 1, 2 and 3, and a missing key throws and
                    // drops the whole record.
                    for(int index = 1; index <= childPairValue.Count; ++index) {
                        var child = (Dictionary<object, object>)childPairValue[index];
                        stEquipGroupResultParam param;
                        param = new stEquipGroupResultParam();
                        param.FellowCampID = (int)child["FellowCampID"];
                        param.FellowID = (int)child["FellowID"];
                        // Each entry must carry all three fields; a missing name throws
                        // KeyNotFoundException, which the catch below handles.
                        List<object> arrEquipGroupOnResult = (List<object>)child["EquipGroupOnResult"];
                        param.EquipGroupOnResult = new List<int>(arrEquipGroupOnResult.Count);
                        for(int EquipGroupOnResultIndex = 0; EquipGroupOnResultIndex < arrEquipGroupOnResult.Count; ++EquipGroupOnResultIndex) {
                            param.EquipGroupOnResult.Add((int)arrEquipGroupOnResult[EquipGroupOnResultIndex]);
                        }
                        childData.Add(param);
                    }
                    data.data.Add(childPairKey, childData);
                }
                datas.Add(pairKey, data);
            } catch(Exception e) {
                // Logs the failing key and the stack trace, then continues with the next record.
                Log.e("解析 EquipGroupResultTable 表格失败：{0}, {1}", pairKey, e.StackTrace);
            }
        }
        return datas;
    }
}
