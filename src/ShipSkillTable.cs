// 本文件由工具自动生成，请勿手动修改
// 生成时间：2022-08-09 19:29:59
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Holds one row per id describing a ship skill: a base level, icon and name strings, a list of
/// integer lists, and a description string. Parser reads a row count from a binary stream and
/// deserializes one instance per row into a dictionary keyed by each row's id. Converter builds the
/// same dictionary from a parsed JSON object graph and skips rows that fail. Serialize and
/// Deserialize share one field order, with id first and Description last, so a change to one must
/// be mirrored in the other.
/// </summary>
public class ShipSkillTable : TableBase
{
    /// <summary>
    /// 改船技能初始等级
    /// </summary>
    public int ShipSkillBaseLevel { get; private set; }
    /// <summary>
    /// 改船技能图标
    /// </summary>
    public string ShipSkillIcon { get; private set; }
    /// <summary>
    /// 改船技能名（不会被RENAME道具改变） 
    /// </summary>
    public string ShipSkillName { get; private set; }
    /// <summary>
    /// 解锁technology id
    /// </summary>
    public List<List<int>> UnlockRequirements { get; private set; }
    /// <summary>
    /// 备注
    /// </summary>
    public string Description { get; private set; }
    /// <summary>
    /// Empties each inner requirement list and then the outer list before dropping it. The string
    /// and int fields are left as they are.
    /// </summary>
    public override void Dispose()
    {
        if(UnlockRequirements!=null)
        {
            for(int i=0; i<UnlockRequirements.Count; i++){UnlockRequirements[i].Clear();}
            UnlockRequirements.Clear();
            UnlockRequirements = null;
        }
    }
    public override void Serialize(ref Stream stream)
    {
        // The one-argument WriteInteger and WriteString calls below are given no stream, so the
        // target is stored in the inherited stream field before the first write.
        this.stream = stream;
        WriteInteger(id);
        // 改船技能初始等级
        WriteInteger(ShipSkillBaseLevel);
        // 改船技能图标
        WriteString(ShipSkillIcon);
        // 改船技能名（不会被RENAME道具改变） 
        WriteString(ShipSkillName);
        // Nested lists go out as an outer count, then for each inner list its own count followed
        // by its integers. For example, [[1, 2], [3]] is written as 2, then 2, 1, 2, then 1, 3. A
        // null outer list is written as a count of zero.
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
        // 备注
        WriteString(Description);
    }

    public override void Deserialize(Stream stream)
    {
        id = TableBase.ReadInteger(stream);
        // 改船技能初始等级
        ShipSkillBaseLevel = TableBase.ReadInteger(stream);
        // 改船技能图标
        ShipSkillIcon = TableBase.ReadString(stream);
        // 改船技能名（不会被RENAME道具改变） 
        ShipSkillName = TableBase.ReadString(stream);
        // Rebuilds the nested list in the shape Serialize wrote it. An existing outer list is
        // cleared and refilled, while every inner list is newly allocated with its stored count as
        // capacity, so no inner list from an earlier read survives.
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
        // 备注
        Description = TableBase.ReadString(stream);
    }
    /// <summary>
    /// 从二进制流中读取此表
    /// </summary>
    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        // Each row deserializes its own id, which becomes the result key. A repeated id makes
        // Dictionary.Add throw and ends the parse.
        int count = TableBase.ReadVariant(stream);
        var dataList = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; i++)
        {
            ShipSkillTable temp = new ShipSkillTable();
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
        Dictionary<object,object> allData = (Dictionary<object,object>) jsonData;
        Dictionary<int, TableBase> dataList = new Dictionary<int, TableBase>(allData.Count);
        foreach(KeyValuePair<object, object> line in allData)
        {
            // These casts run before the try, so a non-int key or a row that is not a dictionary
            // stops the whole conversion rather than skipping one row.
            int tempID = (int)line.Key;
            Dictionary<object, object> rowData = (Dictionary<object,object>)line.Value;
            try
            {
                ShipSkillTable table = new ShipSkillTable();
                table.id = tempID;

                // Every key read here is required. A missing key throws KeyNotFoundException, and
                // a value boxed as another numeric type fails the int unboxing; both cases end in
                // the catch below.
                table.ShipSkillBaseLevel = (int)(rowData["ShipSkillBaseLevel"]);
                table.ShipSkillIcon = (string)rowData["ShipSkillIcon"];
                table.ShipSkillName = (string)rowData["ShipSkillName"];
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
                    // Each outer JSON element must itself be a list whose items are boxed ints.
                    // The result keeps the same nesting and order.
                    List<object> temp = (List<object>)item_UnlockRequirements[i_item_UnlockRequirements];
                    List<int> pItem_UnlockRequirements = new List<int>(temp.Count);
                    for(int i = 0; i < temp.Count; i++)
                    {
                        pItem_UnlockRequirements.Add((int)temp[i]);
                    }
                    table.UnlockRequirements.Add(pItem_UnlockRequirements);
                }
                table.Description = (string)rowData["Description"];

                dataList.Add(tempID, table);
            }
            catch (System.Exception ex)
            {
                // The failing row is logged with its id and stack trace and omitted, so the result
                // may be smaller than the input.
                Log.e("解析 ShipSkillTable 表格失败：{0}, {1}", tempID, ex.StackTrace);
            }
        }
        return dataList;
    }
}
