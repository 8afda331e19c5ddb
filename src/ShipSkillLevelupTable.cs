// 本文件由工具自动生成，请勿手动修改
// 生成时间：2022-08-25 17:07:12
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.IO;

/// <summary>
/// Holds, for each row id, a dictionary from an int key to a stShipSkillLevelupParam entry that
/// carries a ship level requirement, a list of ints and an array of ItemData costs. Rows are built
/// either from a binary stream by Parser or from a parsed JSON object graph by Converter. Parser
/// reads a row count and then calls Deserialize on one new instance per row. Serialize writes the
/// row id, the entry count, and then each key followed by that entry's fields, in exactly the order
/// Deserialize reads them back, so the two methods must change together.
/// </summary>
public class ShipSkillLevelupTable : TableBase
{
    /// <summary>
    /// Value type stored in the row dictionary. Reading it out of the dictionary yields a copy, but
    /// every copy shares the same AttrAdd list and Cost array references.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct stShipSkillLevelupParam
    {
        /// <summary>
        /// 改船技能升级，默认会做为技能解锁等级要求
        /// </summary>
        public int ShipLevelNeed { get; set; }
        /// <summary>
        /// 属性加成
        /// </summary>
        public List<int> AttrAdd { get; set; }
        /// <summary>
        /// 升级消耗道具
        /// </summary>
        public ItemData[]        Cost { get; set; }
        /// <summary>
        /// Empties AttrAdd and calls Dispose on each Cost element before dropping both references.
        /// A null field simply has its step skipped.
        /// </summary>
        public void Dispose()
        {
            if(AttrAdd!=null)
            {
                AttrAdd.Clear();
            }
            AttrAdd = null;
            if(Cost!=null){
                for(int i=0; i<Cost.Length; i++){
                    Cost[i].Dispose();
                }
                Cost = null;
            }
        }
        /// <summary>
        /// Writes ShipLevelNeed, then the AttrAdd count followed by that many integers, then Cost
        /// through ItemData.SerializeArray. A null AttrAdd is written as a count of zero, so it
        /// reads back as an empty list rather than null.
        /// </summary>
        public void Serialize(ref Stream stream)
        {
            // 改船技能升级，默认会做为技能解锁等级要求
            WriteInteger(ref stream,ShipLevelNeed);
            int AttrAddCount = (AttrAdd == null ? 0 : AttrAdd.Count);
            TableBase.WriteVariant(ref stream,AttrAddCount);
            for(int elementIndex = 0; elementIndex < AttrAddCount; elementIndex++)
            {
                WriteInteger(ref stream,AttrAdd[elementIndex]);
            }
            // 升级消耗道具
            ItemData.SerializeArray(ref stream,Cost);
        }

        /// <summary>
        /// Reads the fields in the order Serialize writes them. An existing AttrAdd list is cleared
        /// and refilled rather than replaced, so other holders of that list see the new values. For
        /// example, a stored count of 3 followed by 5, 10, 15 leaves AttrAdd as [5, 10, 15].
        /// </summary>
        public void Deserialize(Stream stream)
        {
            // 改船技能升级，默认会做为技能解锁等级要求
            ShipLevelNeed = TableBase.ReadInteger(stream);
            int AttrAddCount = TableBase.ReadVariant(stream);
            if(AttrAdd == null)
            {
                AttrAdd = new List<int>();
            }
            else
            {
                AttrAdd.Clear();
            }
            for (int elementIndex = 0; elementIndex < AttrAddCount; elementIndex++)
            {
                // 属性加成
                int elementValue_AttrAdd;
                elementValue_AttrAdd = TableBase.ReadInteger(stream);
                AttrAdd.Add(elementValue_AttrAdd);
            }
            // 升级消耗道具
            Cost = ItemData.DeserializeArray(stream);
        }
    }
    public ShipSkillLevelupTable() { }
    /// <summary>
    /// Null until Deserialize or Converter fills it, and set back to null by Dispose.
    /// </summary>
    public Dictionary<int, stShipSkillLevelupParam> data { get; private set; }
    /// <summary>
    /// Disposes every entry so that its list is emptied and its cost items disposed, then empties
    /// and drops the dictionary. A null dictionary leaves nothing to do.
    /// </summary>
    public override void Dispose()
    {
        if( data != null){
            foreach(KeyValuePair<int, stShipSkillLevelupParam> item in data)
            {
                item.Value.Dispose();
            }
            data.Clear();
            data = null;
        }
    }
    /// <summary>
    /// Each entry is preceded by its int key because Deserialize reads the key first to know where
    /// to store the entry that follows.
    /// </summary>
    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;
        WriteInteger(id);
        int dataCount = (data == null ? 0 : data.Count);
        TableBase.WriteVariant(ref this.stream, dataCount);
        foreach(KeyValuePair<int, stShipSkillLevelupParam> kvp in data)
        {
            this.WriteInteger(kvp.Key);
            kvp.Value.Serialize(ref stream);
        }
    }

    /// <summary>
    /// Reuses and clears an existing dictionary, or allocates one sized to the stored count.
    /// Dictionary.Add throws on a repeated key, so a row that holds the same key twice fails here.
    /// </summary>
    public override void Deserialize(Stream stream)
    {
        id = TableBase.ReadInteger(stream);
        int dataCount = TableBase.ReadVariant(stream);
        if(data == null)
        {
            data = new Dictionary<int, stShipSkillLevelupParam>(dataCount);
        }
        else
        {
            data.Clear();
        }
        for (int i = 0; i < dataCount; i++)
        {
            int key;
            stShipSkillLevelupParam value;
            key = TableBase.ReadInteger(stream);
            value = new stShipSkillLevelupParam();
            value.Deserialize(stream);
            data.Add(key, value);
        }
    }
    /// <summary>
    /// 从二进制流中读取此表
    /// </summary>
    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        // Each row reads its own id, which becomes the result key. A repeated id makes
        // Dictionary.Add throw and ends the parse.
        int count = TableBase.ReadVariant(stream);
        var dataList = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; i++)
        {
            ShipSkillLevelupTable row = new ShipSkillLevelupTable();
            row.Deserialize(stream);
            dataList.Add(row.id, row);
        }
        return dataList;
    }

    /// <summary>
    /// 从JSON中转换出此表
    /// </summary>
    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if(jsonData == null) return null;
        Dictionary<object,object> allData = (Dictionary<object,object>) jsonData;
        Dictionary<int, TableBase> dataList = new Dictionary<int, TableBase>(allData.Count);
        foreach(KeyValuePair<object, object> line in allData)
        {
            // These casts sit before the try, so a key that is not a boxed int ends the whole
            // conversion instead of skipping one row.
            int tempID = (int)line.Key;
            Dictionary<object, object> rowData = (Dictionary<object,object>)line.Value;
            try
            {
                ShipSkillLevelupTable table = new ShipSkillLevelupTable();
                table.id = tempID;

                if (table.data == null)
                {
                    table.data = new Dictionary<int, stShipSkillLevelupParam>(rowData.Count);
                }
                else
                {
                    table.data.Clear();
                }
                foreach (var rowElement in rowData)
                {
                    stShipSkillLevelupParam data_param;
                    data_param = new stShipSkillLevelupParam();
                    // Each entry must be a dictionary with the keys ShipLevelNeed, AttrAdd and
                    // Cost. A missing key, or a value boxed as something other than int (for
                    // example a long), throws and lands in the catch below.
                    Dictionary<object, object> rowElementValue = (Dictionary<object,object>)rowElement.Value;
                    data_param.ShipLevelNeed = (int)rowElementValue["ShipLevelNeed"];
                    List<object> AttrAdd_list = (List<object>)rowElementValue["AttrAdd"];
                    data_param.AttrAdd = new List<int>(AttrAdd_list.Count);
                    for(int i_AttrAdd = 0; i_AttrAdd < AttrAdd_list.Count; i_AttrAdd++)
                    {
                        data_param.AttrAdd.Add((int)AttrAdd_list[i_AttrAdd]);
                    }
                    List<object> Cost_list = (List<object>)rowElementValue["Cost"];
                    data_param.Cost = new ItemData[Cost_list.Count];
                    for (int j = 0; j < Cost_list.Count; j++)
                    {
                        ItemData temp_Cost = new ItemData();
                        temp_Cost.Parse(Cost_list[j]);
                        data_param.Cost[j] = temp_Cost;
                    }
                    int key = (int)rowElement.Key;
                    table.data.Add(key, data_param);
                }

                dataList.Add(tempID, table);
            }
            catch (System.Exception ex)
            {
                // A failed row is logged with its id and stack trace and left out, so the result
                // may hold fewer rows than the input.
                Log.e("解析 ShipSkillLevelupTable 表格失败：{0}, {1}", tempID, ex.StackTrace);
            }
        }
        return dataList;
    }
}
