/*
 * Defines a table record that maps an integer key to an upgrade entry holding a material-cost
 * list, a money-cost list and a fellow ID. The entry writes and reads those fields in a fixed
 * order with the static stream helpers, and the record adds an id and a key count around them.
 * Parser reads a leading record count and keys records by id. Converter builds records from nested
 * dictionaries, takes each entry's fellow ID from its key, and logs and skips records that fail.
 */
using System;
using System.IO;
using System.Collections.Generic;

public class EquipUpgradeTable : TableBase {
    /// <summary>
    /// A class, so the dictionary holds references and changes made through pair.Value act on the
    /// stored entry.
    /// </summary>
    public class EquipUpgradeParam {
        public List<int> MaterialCost { get; set; }
        public List<int> MoneyCost { get; set; }
        public int FellowID;
        public void Dispose() {
            if(MaterialCost != null) {
                MaterialCost.Clear();
            }
            MaterialCost = null;
            if(MoneyCost != null) {
                MoneyCost.Clear();
            }
            MoneyCost = null;
        }
        /// <summary>
        /// Layout: material count and values, money count and values, then FellowID; material [7],
        /// money [100, 50] and fellow 12 become 1, 7, 2, 100, 50, 12.
        /// </summary>
        public void Serialize(ref Stream stream) {
            // Null lists are written as count 0 and come back as empty lists.
            int MaterialCostCount = MaterialCost == null ? 0 : MaterialCost.Count;
            WriteVariant(ref stream, MaterialCostCount);
            for(int MaterialCostIndex = 0; MaterialCostIndex < MaterialCostCount; ++MaterialCostIndex) {
                WriteInteger(ref stream, MaterialCost[MaterialCostIndex]);
            }
            int MoneyCostCount = MoneyCost == null ? 0 : MoneyCost.Count;
            WriteVariant(ref stream, MoneyCostCount);
            for(int MoneyCostIndex = 0; MoneyCostIndex < MoneyCostCount; ++MoneyCostIndex) {
                WriteInteger(ref stream, MoneyCost[MoneyCostIndex]);
            }
            WriteInteger(ref stream, FellowID);
        }
        /// <summary>
        /// Reads in the same order Serialize wrote; FellowID comes last, after both lists.
        /// </summary>
        public void Deserialize(Stream stream) {
            int MaterialCostCount = ReadVariant(stream);
            if(MaterialCost == null) {
                MaterialCost = new List<int>();
            } else {
                MaterialCost.Clear();
            }
            for(int MaterialCostIndex = 0; MaterialCostIndex < MaterialCostCount; ++MaterialCostIndex) {
                int valueMaterialCost;
                valueMaterialCost = ReadInteger(stream);
                MaterialCost.Add(valueMaterialCost);
            }
            int MoneyCostCount = ReadVariant(stream);
            if(MoneyCost == null) {
                MoneyCost = new List<int>();
            } else {
                MoneyCost.Clear();
            }
            for(int MoneyCostIndex = 0; MoneyCostIndex < MoneyCostCount; ++MoneyCostIndex) {
                int value;
                value = ReadInteger(stream);
                MoneyCost.Add(value);
            }
            FellowID = ReadInteger(stream);
        }
    }
    /// <summary>
    /// Maps each key to its upgrade entry.
    /// </summary>
    public Dictionary<int,EquipUpgradeParam> data { get; private set; }
    /// <summary>
    /// Disposes each entry's lists, then empties the dictionary and sets it to null.
    /// </summary>
    public override void Dispose() {
        if(data != null) {
            foreach(var pair in data) {
                pair.Value.Dispose();
            }
            data.Clear();
            data = null;
        }
    }
    /// <summary>
    /// Stores the stream first, because the writes without a stream argument use the inherited
    /// field.
    /// </summary>
    public override void Serialize(ref Stream stream) {
        this.stream = stream;
        // Layout: id, varint key count, then each key followed by its upgrade entry.
        this.WriteInteger(this.id);
        int dataCount = data == null ? 0 : data.Count;
        WriteVariant(ref this.stream, dataCount);
        foreach(var pair in data) {
            WriteInteger(pair.Key);
            EquipUpgradeParam item = pair.Value;
            item.Serialize(ref stream);
        }
    }
    /// <summary>
    /// Each key gets a new entry; the dictionary itself is reused and cleared when it exists, and a
    /// repeated key throws.
    /// </summary>
    public override void Deserialize(Stream stream) {
        id = ReadInteger(stream);
        int dataCount = ReadVariant(stream);
        if(data == null) {
            data = new Dictionary<int,EquipUpgradeParam>(dataCount);
        } else {
            data.Clear();
        }
        for(int dataIndex = 0; dataIndex < dataCount; ++dataIndex) {
            int key = ReadInteger(stream);
            EquipUpgradeParam item = new EquipUpgradeParam();
            item.Deserialize(stream);
            data.Add(key, item);
        }
    }
    /// <summary>
    /// Reads a record count and then each record; two records with one id make Add throw.
    /// </summary>
    public static Dictionary<int, TableBase> Parser(Stream stream) {
        int size = ReadVariant(stream);
        Dictionary<int, TableBase> datas = new Dictionary<int, TableBase>(size);
        for(int index = 0;index < size; ++index){
            EquipUpgradeTable data = new EquipUpgradeTable();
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
            // A failure while building this record is caught, logged with its key, and the record
            // is skipped.
            try {
                EquipUpgradeTable data = new EquipUpgradeTable();
                data.id = pairKey;
                if(data.data == null) {
                    data.data = new Dictionary<int,EquipUpgradeParam>(pairValue.Count);
                } else {
                    data.data.Clear();
                }
                foreach(var childPair in pairValue) {
                    int childPairKey = (int)childPair.Key;
                    var childPairValue = (Dictionary<object, object>)childPair.Value;
                    EquipUpgradeParam childData = new EquipUpgradeParam();
                    List<object> arrMoneyCost = (List<object>)childPairValue["MoneyCost"];
                    childData.MoneyCost = new List<int>(arrMoneyCost.Count);
                    for(int MoneyCostIndex = 0; MoneyCostIndex < arrMoneyCost.Count; ++MoneyCostIndex) {
                        childData.MoneyCost.Add((int)arrMoneyCost[MoneyCostIndex]);
                    }
                    List<object> arrMaterialCost = (List<object>)childPairValue["MaterialCost"];
                    childData.MaterialCost = new List<int>(arrMaterialCost.Count);
                    for(int MaterialCostIndex = 0; MaterialCostIndex < arrMaterialCost.Count; ++MaterialCostIndex) {
                        childData.MaterialCost.Add((int)arrMaterialCost[MaterialCostIndex]);
                    }
                    // FellowID is copied from the entry's key, so after conversion an entry stored
                    // under key 12 also has FellowID 12.
                    childData.FellowID = childPairKey;
                    data.data.Add(childPairKey, childData);
                }
                datas.Add(pairKey, data);
            } catch(Exception e) {
                Log.e("解析 EquipUpgradeTable 表格失败：{0}, {1}", pairKey, e.StackTrace);
            }
        }
        return datas;
    }
}
