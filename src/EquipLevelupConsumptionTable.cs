/*
 * Defines a table record that maps an integer key to a cost entry made of a material-cost list and
 * a money-cost list. The entry writes and reads its two lists with the static stream helpers, and
 * the record adds an id and a key count around them. Serialize and Deserialize must keep the same
 * order: material costs first, then money costs. Parser reads a leading record count and keys
 * records by id, while Converter builds records from nested dictionaries and logs and skips any
 * that fail.
 */
using System;
using System.IO;
using System.Collections.Generic;

public class EquipLevelupConsumptionTable : TableBase {
    /// <summary>
    /// Cost entry for one key; as a struct it is copied whenever it is read out of the dictionary.
    /// </summary>
    public struct stEquipECParam {
        public List<int> MaterialCost { get; set; }
        public List<int> MoneyCost { get; set; }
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
        /// Layout: varint material count, material values, varint money count, money values;
        /// material [101, 2] and money [500] become 2, 101, 2, 1, 500.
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
        }
        /// <summary>
        /// Reads the two lists in the order Serialize wrote them, reusing and clearing any list
        /// already present.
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
        }
    }
    /// <summary>
    /// Maps each key to its cost entry.
    /// </summary>
    public Dictionary<int,stEquipECParam> data { get; private set; }
    /// <summary>
    /// Disposes each entry, then empties the dictionary and sets it to null.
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
        // Layout: id, varint key count, then each key followed by its cost entry.
        this.WriteInteger(this.id);
        int dataCount = data == null ? 0 : data.Count;
        WriteVariant(ref this.stream, dataCount);
        foreach(var pair in data) {
            WriteInteger(pair.Key);
            stEquipECParam item = pair.Value;
            item.Serialize(ref stream);
        }
    }
    /// <summary>
    /// Refills data from the stream, reusing the dictionary when one exists; a repeated key throws.
    /// </summary>
    public override void Deserialize(Stream stream) {
        id = ReadInteger(stream);
        int dataCount = ReadVariant(stream);
        if(data == null) {
            data = new Dictionary<int,stEquipECParam>(dataCount);
        } else {
            data.Clear();
        }
        for(int dataIndex = 0; dataIndex < dataCount; ++dataIndex) {
            int key = ReadInteger(stream);
            stEquipECParam item = new stEquipECParam();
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
            EquipLevelupConsumptionTable data = new EquipLevelupConsumptionTable();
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
                EquipLevelupConsumptionTable data = new EquipLevelupConsumptionTable();
                data.id = pairKey;
                if(data.data == null) {
                    data.data = new Dictionary<int,stEquipECParam>(pairValue.Count);
                } else {
                    data.data.Clear();
                }
                foreach(var childPair in pairValue) {
                    int childPairKey = (int)childPair.Key;
                    var childPairValue = (Dictionary<object, object>)childPair.Value;
                    stEquipECParam childData = new stEquipECParam();
                    // Money costs are converted before material costs here; the order does not
                    // matter because both are looked up by name.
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
                    data.data.Add(childPairKey, childData);
                }
                datas.Add(pairKey, data);
            } catch(Exception e) {
                Log.e("解析 EquipLevelupConsumptionTable 表格失败：{0}, {1}", pairKey, e.StackTrace);
            }
        }
        return datas;
    }
}
