// 本文件由工具自动生成，请勿手动修改
// 生成时间：2022-06-09 14:14:09
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Holds one row per id describing a ship: display and image strings, a level, a skill id, several
/// lists of integer attribute values, a nested list of unlock requirement ids, an ItemData array of
/// unlock costs, and an optional special bomb id. Parser reads a row count from a binary stream and
/// deserializes one instance per row into a dictionary keyed by each row's id. Converter builds the
/// same dictionary from a parsed JSON object graph and skips rows that fail. Serialize and
/// Deserialize must agree on one field order, which differs from the order in which the properties
/// are declared. Translate swaps InitialName for localized text after loading.
/// </summary>
public class ShipTable : TableBase
{
    /// <summary>
    /// 机甲背景故事
    /// </summary>
    public string BackgroundStory { get; private set; }
    /// <summary>
    /// 机甲昵称
    /// </summary>
    public string InitialName { get; private set; }
    /// <summary>
    /// 机甲形象资源
    /// </summary>
    public string LeftImageName { get; private set; }
    /// <summary>
    /// 级别名，由各种级别名组合而成，具体见客户端代码
    /// </summary>
    public string Grade { get; private set; }
    /// <summary>
    /// 机甲等级，和级别名一起构成机甲属性（等级差会导致伤害衰减）
    /// </summary>
    public int Level { get; private set; }
    /// <summary>
    /// 机甲喷漆资源
    /// </summary>
    public string RightImageName { get; private set; }
    /// <summary>
    /// 改船技能 ID
    /// </summary>
    public int ShipSkillFirst { get; private set; }
    /// <summary>
    /// 解锁机甲消耗文字描述
    /// </summary>
    public string UnlockRequirementsDesc { get; private set; }
    /// <summary>
    /// 基础仓位数
    /// </summary>
    public List<int> AttrBaseCarryCapacity { get; private set; }
    /// <summary>
    /// 基础吉运率
    /// </summary>
    public List<int> AttrBaseLuckyRate { get; private set; }
    /// <summary>
    /// 基础偷/被坑 道具追加增加/减少比例（百分数）
    /// </summary>
    public List<int> AttrBaseRobGotAddRate { get; private set; }
    /// <summary>
    /// 被抓(被偷)减损
    /// </summary>
    public List<int> AttrBaseRobbedLostDecreRate { get; private set; }
    /// <summary>
    /// 基础航速
    /// </summary>
    public List<int> AttrBaseSpeed { get; private set; }
    /// <summary>
    /// 部件外观，装备升级会修改这些外观
    /// </summary>
    public List<int> ShipParts { get; private set; }
    /// <summary>
    /// 解锁technology id
    /// </summary>
    public List<List<int>> UnlockRequirements { get; private set; }
    /// <summary>
    /// 解锁机甲消耗道具
    /// </summary>
    public ItemData[] UnlockRequiredItems { get; private set; }
    /// <summary>
    /// 解锁机甲消耗文字描述
    /// </summary>
    public string UnlockRequiredItemsDesc { get; private set; }
    /// <summary>
    /// 专属机甲导弹
    /// </summary>
    public int SpecialBomb { get; private set; }
    /// <summary>
    /// Disposes each unlock cost item, empties the nested requirement lists and every attribute
    /// list, and sets each of those references to null. A field that is already null has its clear
    /// step skipped. The string and int fields are not touched.
    /// </summary>
    public override void Dispose()
    {
        if(UnlockRequiredItems!=null)
        {
            for(int i=0; i<UnlockRequiredItems.Length; i++){UnlockRequiredItems[i].Dispose();}
            UnlockRequiredItems = null;
        }
        if(UnlockRequirements!=null)
        {
            for(int i=0; i<UnlockRequirements.Count; i++){UnlockRequirements[i].Clear();}
            UnlockRequirements.Clear();
        }
        UnlockRequirements = null;
        if(ShipParts!=null)
        {
            ShipParts.Clear();
        }
        ShipParts = null;
        if(AttrBaseSpeed!=null)
        {
            AttrBaseSpeed.Clear();
        }
        AttrBaseSpeed = null;
        if(AttrBaseRobbedLostDecreRate!=null)
        {
            AttrBaseRobbedLostDecreRate.Clear();
        }
        AttrBaseRobbedLostDecreRate = null;
        if(AttrBaseCarryCapacity!=null)
        {
            AttrBaseCarryCapacity.Clear();
        }
        AttrBaseCarryCapacity = null;
        if(AttrBaseLuckyRate!=null)
        {
            AttrBaseLuckyRate.Clear();
        }
        AttrBaseLuckyRate = null;
        if(AttrBaseRobGotAddRate!=null)
        {
            AttrBaseRobGotAddRate.Clear();
        }
        AttrBaseRobGotAddRate = null;
    }
    public override void Serialize(ref Stream stream)
    {
        // The one-argument WriteInteger and WriteString calls below are given no stream, so the
        // target is stored in the inherited stream field before the first write.
        this.stream = stream;
        // Scalar fields come first: id, BackgroundStory, InitialName, LeftImageName, Grade, Level,
        // RightImageName, ShipSkillFirst, and then both description strings.
        // UnlockRequiredItemsDesc is written here, before every list, even though it is declared
        // after UnlockRequiredItems; Deserialize reads it at the same point.
        WriteInteger(id);
        // 机甲背景故事
        WriteString(BackgroundStory);
        // 机甲昵称
        WriteString(InitialName);
        // 机甲形象资源
        WriteString(LeftImageName);
        // 级别名，由各种级别名组合而成，具体见客户端代码
        WriteString(Grade);
        // 机甲等级，和级别名一起构成机甲属性（等级差会导致伤害衰减）
        WriteInteger(Level);
        // 机甲喷漆资源
        WriteString(RightImageName);
        // 改船技能 ID
        WriteInteger(ShipSkillFirst);
        // 解锁机甲消耗文字描述
        WriteString(UnlockRequirementsDesc);
        // 解锁机甲消耗文字描述
        WriteString(UnlockRequiredItemsDesc);
        // Each attribute list is written as a count followed by that many integers, in the order
        // AttrBaseCarryCapacity, AttrBaseLuckyRate, AttrBaseRobGotAddRate,
        // AttrBaseRobbedLostDecreRate, AttrBaseSpeed, ShipParts. A null list is written as a count
        // of zero and reads back as an empty list. For example, a speed list [100, 120] becomes 2,
        // 100, 120.
        int AttrBaseCarryCapacityCount = (AttrBaseCarryCapacity == null ? 0 : AttrBaseCarryCapacity.Count);
        TableBase.WriteVariant(ref stream,AttrBaseCarryCapacityCount);
        for(int elementIndex = 0; elementIndex < AttrBaseCarryCapacityCount; elementIndex++)
        {
            // 基础仓位数
            WriteInteger(AttrBaseCarryCapacity[elementIndex]);
        }
        int AttrBaseLuckyRateCount = (AttrBaseLuckyRate == null ? 0 : AttrBaseLuckyRate.Count);
        TableBase.WriteVariant(ref stream,AttrBaseLuckyRateCount);
        for(int elementIndex = 0; elementIndex < AttrBaseLuckyRateCount; elementIndex++)
        {
            // 基础吉运率
            WriteInteger(AttrBaseLuckyRate[elementIndex]);
        }
        int AttrBaseRobGotAddRateCount = (AttrBaseRobGotAddRate == null ? 0 : AttrBaseRobGotAddRate.Count);
        TableBase.WriteVariant(ref stream,AttrBaseRobGotAddRateCount);
        for(int elementIndex = 0; elementIndex < AttrBaseRobGotAddRateCount; elementIndex++)
        {
            // 基础偷/被坑 道具追加增加/减少比例（百分数）
            WriteInteger(AttrBaseRobGotAddRate[elementIndex]);
        }
        int AttrBaseRobbedLostDecreRateCount = (AttrBaseRobbedLostDecreRate == null ? 0 : AttrBaseRobbedLostDecreRate.Count);
        TableBase.WriteVariant(ref stream,AttrBaseRobbedLostDecreRateCount);
        for(int elementIndex = 0; elementIndex < AttrBaseRobbedLostDecreRateCount; elementIndex++)
        {
            // 被抓(被偷)减损
            WriteInteger(AttrBaseRobbedLostDecreRate[elementIndex]);
        }
        int AttrBaseSpeedCount = (AttrBaseSpeed == null ? 0 : AttrBaseSpeed.Count);
        TableBase.WriteVariant(ref stream,AttrBaseSpeedCount);
        for(int elementIndex = 0; elementIndex < AttrBaseSpeedCount; elementIndex++)
        {
            // 基础航速
            WriteInteger(AttrBaseSpeed[elementIndex]);
        }
        int ShipPartsCount = (ShipParts == null ? 0 : ShipParts.Count);
        TableBase.WriteVariant(ref stream,ShipPartsCount);
        for(int elementIndex = 0; elementIndex < ShipPartsCount; elementIndex++)
        {
            // 部件外观，装备升级会修改这些外观
            WriteInteger(ShipParts[elementIndex]);
        }
        // The nested requirement lists are written as an outer count, then each inner list's count
        // and integers. For example, [[7], [8, 9]] becomes 2, then 1, 7, then 2, 8, 9. The cost
        // array and SpecialBomb follow last.
        int UnlockRequirementsCount = (UnlockRequirements == null ? 0 : UnlockRequirements.Count);
        TableBase.WriteVariant(ref this.stream, UnlockRequirementsCount);
        for(int elementIndex = 0; elementIndex < UnlockRequirementsCount; elementIndex++)
        {
            List<int> element = UnlockRequirements[elementIndex];
            int elementCount = element.Count;
            TableBase.WriteVariant(ref this.stream, elementCount);
            for(int elementElementIndex = 0; elementElementIndex < elementCount; elementElementIndex++)
            {
                WriteInteger(element[elementElementIndex]);
            }
        }
        // 解锁机甲消耗道具
        ItemData.SerializeArray(ref stream,UnlockRequiredItems);
        // 专属机甲导弹
        WriteInteger(SpecialBomb);
    }

    public override void Deserialize(Stream stream)
    {
        // Reads every field back in exactly the order Serialize writes it. Reading any field out
        // of place would shift every later value and misread the rest of the stream, including the
        // rows that follow this one in Parser.
        id = TableBase.ReadInteger(stream);
        // 机甲背景故事
        BackgroundStory = TableBase.ReadString(stream);
        // 机甲昵称
        InitialName = TableBase.ReadString(stream);
        // 机甲形象资源
        LeftImageName = TableBase.ReadString(stream);
        // 级别名，由各种级别名组合而成，具体见客户端代码
        Grade = TableBase.ReadString(stream);
        // 机甲等级，和级别名一起构成机甲属性（等级差会导致伤害衰减）
        Level = TableBase.ReadInteger(stream);
        // 机甲喷漆资源
        RightImageName = TableBase.ReadString(stream);
        // 改船技能 ID
        ShipSkillFirst = TableBase.ReadInteger(stream);
        // 解锁机甲消耗文字描述
        UnlockRequirementsDesc = TableBase.ReadString(stream);
        // 解锁机甲消耗文字描述
        UnlockRequiredItemsDesc = TableBase.ReadString(stream);
        // Each attribute list is reused and cleared when it already exists, or allocated with the
        // stored count as capacity, and then filled with exactly that many integers. A stored
        // count of zero leaves an empty, non-null list.
        int AttrBaseCarryCapacityCount = TableBase.ReadVariant(stream);
        if(AttrBaseCarryCapacity == null)
        {
            AttrBaseCarryCapacity = new List<int>(AttrBaseCarryCapacityCount);
        }
        else
        {
            AttrBaseCarryCapacity.Clear();
        }
        for (int elementIndex = 0; elementIndex < AttrBaseCarryCapacityCount; elementIndex++)
        {
            // 基础仓位数
            int elementValue_AttrBaseCarryCapacity;
            elementValue_AttrBaseCarryCapacity = TableBase.ReadInteger(stream);
            AttrBaseCarryCapacity.Add(elementValue_AttrBaseCarryCapacity);
        }
        int AttrBaseLuckyRateCount = TableBase.ReadVariant(stream);
        if(AttrBaseLuckyRate == null)
        {
            AttrBaseLuckyRate = new List<int>(AttrBaseLuckyRateCount);
        }
        else
        {
            AttrBaseLuckyRate.Clear();
        }
        for (int elementIndex = 0; elementIndex < AttrBaseLuckyRateCount; elementIndex++)
        {
            // 基础吉运率
            int elementValue_AttrBaseLuckyRate;
            elementValue_AttrBaseLuckyRate = TableBase.ReadInteger(stream);
            AttrBaseLuckyRate.Add(elementValue_AttrBaseLuckyRate);
        }
        int AttrBaseRobGotAddRateCount = TableBase.ReadVariant(stream);
        if(AttrBaseRobGotAddRate == null)
        {
            AttrBaseRobGotAddRate = new List<int>(AttrBaseRobGotAddRateCount);
        }
        else
        {
            AttrBaseRobGotAddRate.Clear();
        }
        for (int elementIndex = 0; elementIndex < AttrBaseRobGotAddRateCount; elementIndex++)
        {
            // 基础偷/被坑 道具追加增加/减少比例（百分数）
            int elementValue_AttrBaseRobGotAddRate;
            elementValue_AttrBaseRobGotAddRate = TableBase.ReadInteger(stream);
            AttrBaseRobGotAddRate.Add(elementValue_AttrBaseRobGotAddRate);
        }
        int AttrBaseRobbedLostDecreRateCount = TableBase.ReadVariant(stream);
        if(AttrBaseRobbedLostDecreRate == null)
        {
            AttrBaseRobbedLostDecreRate = new List<int>(AttrBaseRobbedLostDecreRateCount);
        }
        else
        {
            AttrBaseRobbedLostDecreRate.Clear();
        }
        for (int elementIndex = 0; elementIndex < AttrBaseRobbedLostDecreRateCount; elementIndex++)
        {
            // 被抓(被偷)减损
            int elementValue_AttrBaseRobbedLostDecreRate;
            elementValue_AttrBaseRobbedLostDecreRate = TableBase.ReadInteger(stream);
            AttrBaseRobbedLostDecreRate.Add(elementValue_AttrBaseRobbedLostDecreRate);
        }
        int AttrBaseSpeedCount = TableBase.ReadVariant(stream);
        if(AttrBaseSpeed == null)
        {
            AttrBaseSpeed = new List<int>(AttrBaseSpeedCount);
        }
        else
        {
            AttrBaseSpeed.Clear();
        }
        for (int elementIndex = 0; elementIndex < AttrBaseSpeedCount; elementIndex++)
        {
            // 基础航速
            int elementValue_AttrBaseSpeed;
            elementValue_AttrBaseSpeed = TableBase.ReadInteger(stream);
            AttrBaseSpeed.Add(elementValue_AttrBaseSpeed);
        }
        int ShipPartsCount = TableBase.ReadVariant(stream);
        if(ShipParts == null)
        {
            ShipParts = new List<int>(ShipPartsCount);
        }
        else
        {
            ShipParts.Clear();
        }
        for (int elementIndex = 0; elementIndex < ShipPartsCount; elementIndex++)
        {
            // 部件外观，装备升级会修改这些外观
            int elementValue_ShipParts;
            elementValue_ShipParts = TableBase.ReadInteger(stream);
            ShipParts.Add(elementValue_ShipParts);
        }
        // The outer requirement list is reused or allocated the same way, but every inner list is
        // newly created with its own stored count, so no inner list from an earlier read survives.
        int UnlockRequirementsCount = TableBase.ReadVariant(stream);
        if(UnlockRequirements == null)
        {
            UnlockRequirements = new List<List<int>>(UnlockRequirementsCount);
        }
        else
        {
            UnlockRequirements.Clear();
        }
        for (int elementIndex = 0; elementIndex < UnlockRequirementsCount; elementIndex++)
        {
            // 解锁technology id
            List<int> elementValue_UnlockRequirements;
            int elementValue_UnlockRequirements_Count = TableBase.ReadVariant(stream);
            elementValue_UnlockRequirements = new List<int>(elementValue_UnlockRequirements_Count);
            for (int elementValue_UnlockRequirements_Index = 0; elementValue_UnlockRequirements_Index < elementValue_UnlockRequirements_Count; elementValue_UnlockRequirements_Index++)
            {
                int elementValue_UnlockRequirements_element;
                elementValue_UnlockRequirements_element = TableBase.ReadInteger(stream);
                elementValue_UnlockRequirements.Add(elementValue_UnlockRequirements_element);
            }
            UnlockRequirements.Add(elementValue_UnlockRequirements);
        }
        // 解锁机甲消耗道具
        UnlockRequiredItems = ItemData.DeserializeArray(stream);
        // 专属机甲导弹
        SpecialBomb = TableBase.ReadInteger(stream);
    }
    /// <summary>
    /// 从二进制流中读取此表
    /// </summary>
    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        // Each row reads its own id, which becomes the result key. A repeated id makes
        // Dictionary.Add throw and ends the whole parse.
        int count = TableBase.ReadVariant(stream);
        var dataList = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; i++)
        {
            ShipTable temp = new ShipTable();
            temp.Deserialize(stream);
            dataList.Add(temp.id, temp);
        }
        return dataList;
    }

    /// <summary>
    /// 从JSON中转换出此表
    /// </summary>
    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if(jsonData == null) return null;
        // The JSON root must be a Dictionary<object,object> that maps row ids to row dictionaries;
        // otherwise the cast throws InvalidCastException.
        Dictionary<object,object> allData = (Dictionary<object,object>) jsonData;
        Dictionary<int, TableBase> dataList = new Dictionary<int, TableBase>(allData.Count);
        foreach(KeyValuePair<object, object> line in allData)
        {
            // These casts run outside the try, so a key that is not a boxed int, or a row that is
            // not a dictionary, ends the whole conversion instead of skipping one row.
            int tempID = (int)line.Key;
            Dictionary<object, object> rowData = (Dictionary<object,object>)line.Value;
            try
            {
                ShipTable table = new ShipTable();
                // The row id comes from the root key, not from any field inside the row.
                table.id = tempID;

                // Every key read below except SpecialBomb is required, and a missing one throws
                // KeyNotFoundException, which the catch turns into a dropped row. The int casts
                // are unboxing casts, so a value stored as a long or double also throws.
                table.BackgroundStory = (string)rowData["BackgroundStory"];
                table.InitialName = (string)rowData["InitialName"];
                table.LeftImageName = (string)rowData["LeftImageName"];
                table.Grade = (string)rowData["Grade"];
                table.Level = (int)rowData["Level"];
                table.RightImageName = (string)rowData["RightImageName"];
                table.ShipSkillFirst = (int)rowData["ShipSkillFirst"];
                table.UnlockRequirementsDesc = (string)rowData["UnlockRequirementsDesc"];
                table.UnlockRequiredItemsDesc = (string)rowData["UnlockRequiredItemsDesc"];
                // Every attribute list follows the same pattern: the JSON value must be a
                // List<object>, and each element is unboxed to int in order, so [3, 4] yields a
                // list holding 3 and 4. The target list is created with capacity equal to the
                // element count.
                List<object> item_AttrBaseCarryCapacity = (List<object>)rowData["AttrBaseCarryCapacity"];
                if (table.AttrBaseCarryCapacity == null)
                {
                    table.AttrBaseCarryCapacity = new List<int>(item_AttrBaseCarryCapacity.Count);
                }
                else
                {
                    table.AttrBaseCarryCapacity.Clear();
                }
                for(int i_item_AttrBaseCarryCapacity = 0; i_item_AttrBaseCarryCapacity < item_AttrBaseCarryCapacity.Count; i_item_AttrBaseCarryCapacity++)
                {
                    int pItem_AttrBaseCarryCapacity = (int)item_AttrBaseCarryCapacity[i_item_AttrBaseCarryCapacity];
                    table.AttrBaseCarryCapacity.Add(pItem_AttrBaseCarryCapacity);
                }
                List<object> item_AttrBaseLuckyRate = (List<object>)rowData["AttrBaseLuckyRate"];
                if (table.AttrBaseLuckyRate == null)
                {
                    table.AttrBaseLuckyRate = new List<int>(item_AttrBaseLuckyRate.Count);
                }
                else
                {
                    table.AttrBaseLuckyRate.Clear();
                }
                for(int i_item_AttrBaseLuckyRate = 0; i_item_AttrBaseLuckyRate < item_AttrBaseLuckyRate.Count; i_item_AttrBaseLuckyRate++)
                {
                    int pItem_AttrBaseLuckyRate = (int)item_AttrBaseLuckyRate[i_item_AttrBaseLuckyRate];
                    table.AttrBaseLuckyRate.Add(pItem_AttrBaseLuckyRate);
                }
                List<object> item_AttrBaseRobGotAddRate = (List<object>)rowData["AttrBaseRobGotAddRate"];
                if (table.AttrBaseRobGotAddRate == null)
                {
                    table.AttrBaseRobGotAddRate = new List<int>(item_AttrBaseRobGotAddRate.Count);
                }
                else
                {
                    table.AttrBaseRobGotAddRate.Clear();
                }
                for(int i_item_AttrBaseRobGotAddRate = 0; i_item_AttrBaseRobGotAddRate < item_AttrBaseRobGotAddRate.Count; i_item_AttrBaseRobGotAddRate++)
                {
                    int pItem_AttrBaseRobGotAddRate = (int)item_AttrBaseRobGotAddRate[i_item_AttrBaseRobGotAddRate];
                    table.AttrBaseRobGotAddRate.Add(pItem_AttrBaseRobGotAddRate);
                }
                List<object> item_AttrBaseRobbedLostDecreRate = (List<object>)rowData["AttrBaseRobbedLostDecreRate"];
                if (table.AttrBaseRobbedLostDecreRate == null)
                {
                    table.AttrBaseRobbedLostDecreRate = new List<int>(item_AttrBaseRobbedLostDecreRate.Count);
                }
                else
                {
                    table.AttrBaseRobbedLostDecreRate.Clear();
                }
                for(int i_item_AttrBaseRobbedLostDecreRate = 0; i_item_AttrBaseRobbedLostDecreRate < item_AttrBaseRobbedLostDecreRate.Count; i_item_AttrBaseRobbedLostDecreRate++)
                {
                    int pItem_AttrBaseRobbedLostDecreRate = (int)item_AttrBaseRobbedLostDecreRate[i_item_AttrBaseRobbedLostDecreRate];
                    table.AttrBaseRobbedLostDecreRate.Add(pItem_AttrBaseRobbedLostDecreRate);
                }
                List<object> item_AttrBaseSpeed = (List<object>)rowData["AttrBaseSpeed"];
                if (table.AttrBaseSpeed == null)
                {
                    table.AttrBaseSpeed = new List<int>(item_AttrBaseSpeed.Count);
                }
                else
                {
                    table.AttrBaseSpeed.Clear();
                }
                for(int i_item_AttrBaseSpeed = 0; i_item_AttrBaseSpeed < item_AttrBaseSpeed.Count; i_item_AttrBaseSpeed++)
                {
                    int pItem_AttrBaseSpeed = (int)item_AttrBaseSpeed[i_item_AttrBaseSpeed];
                    table.AttrBaseSpeed.Add(pItem_AttrBaseSpeed);
                }
                List<object> item_ShipParts = (List<object>)rowData["ShipParts"];
                if (table.ShipParts == null)
                {
                    table.ShipParts = new List<int>(item_ShipParts.Count);
                }
                else
                {
                    table.ShipParts.Clear();
                }
                for(int i_item_ShipParts = 0; i_item_ShipParts < item_ShipParts.Count; i_item_ShipParts++)
                {
                    int pItem_ShipParts = (int)item_ShipParts[i_item_ShipParts];
                    table.ShipParts.Add(pItem_ShipParts);
                }
                // Each outer element must itself be a list of boxed ints, and each becomes a new
                // inner List<int> in the same order.
                List<object> item_UnlockRequirements = (List<object>)rowData["UnlockRequirements"];
                if (table.UnlockRequirements == null)
                {
                    table.UnlockRequirements = new List<List<int>>(item_UnlockRequirements.Count);
                }
                else
                {
                    table.UnlockRequirements.Clear();
                }
                for(int i_item_UnlockRequirements = 0; i_item_UnlockRequirements < item_UnlockRequirements.Count; i_item_UnlockRequirements++)
                {
                    List<object> temp = (List<object>)item_UnlockRequirements[i_item_UnlockRequirements];
                    List<int> pItem_UnlockRequirements = new List<int>(temp.Count);
                    for(int i = 0; i < temp.Count; i++)
                    {
                        pItem_UnlockRequirements.Add((int)temp[i]);
                    }
                    table.UnlockRequirements.Add(pItem_UnlockRequirements);
                }
                // Each cost entry is handed, in order, to a new ItemData's Parse. The array length
                // matches the JSON list, so an empty list gives an empty array rather than null.
                List<object> item_UnlockRequiredItems = (List<object>)rowData["UnlockRequiredItems"];
                table.UnlockRequiredItems = new ItemData[item_UnlockRequiredItems.Count];
                for (int i = 0; i < item_UnlockRequiredItems.Count; i++)
                {
                    ItemData temp_UnlockRequiredItems = new ItemData();
                    temp_UnlockRequiredItems.Parse(item_UnlockRequiredItems[i]);
                    table.UnlockRequiredItems[i] = temp_UnlockRequiredItems;
                }
                // SpecialBomb is the only optional field: a row without the key gets 0 instead of
                // failing.
                if (rowData.ContainsKey("SpecialBomb")) { table.SpecialBomb = (int)rowData["SpecialBomb"]; } else { table.SpecialBomb = 0;}

                dataList.Add(tempID, table);
            }
            catch (System.Exception ex)
            {
                // The failing row is logged with its id and stack trace and left out, so callers
                // can receive fewer rows than the input holds.
                Log.e("解析 ShipTable 表格失败：{0}, {1}", tempID, ex.StackTrace);
            }
        }
        return dataList;
    }
    /// <summary>
    /// Replaces InitialName with whatever MLManager.GetString returns, using the current name as
    /// the lookup key. No other text field is translated, and a second call would look up the
    /// already replaced text.
    /// </summary>
    public override void Translate()
    {
        InitialName = MLManager.GetString(InitialName);
    }
}
