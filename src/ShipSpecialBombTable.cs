// 本文件由工具自动生成，请勿手动修改
// 生成时间：2022-07-08 19:40:22
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Holds one row per id with a name, description, icon string and an integer parameter array. Rows
/// are loaded either from a binary stream by Parser or from a parsed JSON object graph by
/// Converter. Serialize and Deserialize use the same field order, with id first and Param last.
/// </summary>
public class ShipSpecialBombTable : TableBase
{
    /// <summary>
    /// 改船技能名（不会被RENAME道具改变） 
    /// </summary>
    public string Name { get; private set; }
    /// <summary>
    /// 改船技能描述（会被RENAME道具改变） 
    /// </summary>
    public string Description { get; private set; }
    /// <summary>
    /// Name 图标
    /// </summary>
    public string Icon { get; private set; }
    /// <summary>
    /// 参数（用于UI显示，读取代码中定义好的，具体定义在逻辑中体现，现在有10%暴击导弹！ <color=#38BB87>(Lv.{0})</color> ({1}%暴击伤害 + <color=#38BB87>{2}%</color>）) 
    /// </summary>
    public int[] Param { get; private set; }
    /// <summary>
    /// Returns Param[idx] when idx is below the array length and 0 otherwise. With Param {10, 5},
    /// GetParam(1) gives 5 and GetParam(2) gives 0. A negative idx passes the check and reaches the
    /// array indexer, which throws.
    /// </summary>
    public int GetParam(int idx)
    {
        if(idx<Param.Length)
            return Param[idx];
        return 0;
    }
    /// <summary>
    /// Only the array reference is dropped; the strings stay in place.
    /// </summary>
    public override void Dispose()
    {
        Param = null;
    }
    public override void Serialize(ref Stream stream)
    {
        // Stored first because the one-argument write calls below are given no stream.
        this.stream = stream;
        WriteInteger(id);
        // 改船技能名（不会被RENAME道具改变） 
        WriteString(Name);
        // 改船技能描述（会被RENAME道具改变） 
        WriteString(Description);
        // Name 图标
        WriteString(Icon);
        // 参数（用于UI显示，读取代码中定义好的，具体定义在逻辑中体现，现在有10%暴击导弹！ <color=#38BB87>(Lv.{0})</color> ({1}%暴击伤害 + <color=#38BB87>{2}%</color>）) 
        WriteIntegerArray(Param);
    }

    public override void Deserialize(Stream stream)
    {
        id = TableBase.ReadInteger(stream);
        // 改船技能名（不会被RENAME道具改变） 
        Name = TableBase.ReadString(stream);
        // 改船技能描述（会被RENAME道具改变） 
        Description = TableBase.ReadString(stream);
        // Name 图标
        Icon = TableBase.ReadString(stream);
        // 参数（用于UI显示，读取代码中定义好的，具体定义在逻辑中体现，现在有10%暴击导弹！ <color=#38BB87>(Lv.{0})</color> ({1}%暴击伤害 + <color=#38BB87>{2}%</color>）) 
        Param = TableBase.ReadIntegerArray(stream);
    }
    /// <summary>
    /// 从二进制流中读取此表
    /// </summary>
    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        // Each row's own id becomes the result key. A repeated id throws and ends the parse.
        int count = TableBase.ReadVariant(stream);
        var dataList = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; i++)
        {
            ShipSpecialBombTable temp = new ShipSpecialBombTable();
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
            int tempID = (int)line.Key;
            Dictionary<object, object> rowData = (Dictionary<object,object>)line.Value;
            try
            {
                ShipSpecialBombTable table = new ShipSpecialBombTable();
                table.id = tempID;

                table.Name = (string)rowData["Name"];
                table.Description = (string)rowData["Description"];
                table.Icon = (string)rowData["Icon"];
                // Param goes through TableBase.ConvertIntArray in a single call, rather than an
                // element-by-element cast loop.
                table.Param = TableBase.ConvertIntArray(rowData["Param"]);

                dataList.Add(tempID, table);
            }
            catch (System.Exception ex)
            {
                // A failing row, for example one missing the Name, Description, Icon or Param key,
                // is logged with its id and stack trace and left out of the result.
                Log.e("解析 ShipSpecialBombTable 表格失败：{0}, {1}", tempID, ex.StackTrace);
            }
        }
        return dataList;
    }
}
