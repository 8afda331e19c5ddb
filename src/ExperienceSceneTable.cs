/*
 * Holds one scene row with its text, drop group, experience cap, fight scene id, required might,
 * items and two lists of unlock conditions. Parser builds the rows of a binary table by calling
 * Deserialize on each, and Converter builds them from key-to-column dictionaries. Serialize writes
 * the fields in the same order Deserialize reads them, so a change to one must be made in the
 * other. Translate swaps Description for its localized text, and Dispose releases the items and
 * conditions.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.IO;

/// <summary>
/// 经验副本表格
/// </summary>
public class ExperienceSceneTable : TableBase {

    #region 公共屬性

    /// <summary>
    /// 副本描述
    /// </summary>
    public string Description { get; private set; }
    /// <summary>
    /// 掉落组ID
    /// </summary>
    public int DropGroupId { get; private set; }
    /// <summary>
    /// 可获得的最大经验
    /// </summary>
    public int MaxExperience { get; private set; }
    /// <summary>
    /// 该副本特有掉落物品
    /// </summary>
    public ItemData[] Items { get; private set; }

    /// <summary>
    /// 副本上限
    /// </summary>
    public int FightSceneID { get; private set; }

    /// <summary>
    /// 战力需求
    /// </summary>
    public int Might { get; private set; }

    /// <summary>
    /// 副本快速扫荡开放条件
    /// </summary>
    public List<FunctionOpenTable.stUnlockCondition> SceneQuicklyFightUnlockConditions { get; private set; }

    /// <summary>
    /// 副本开放条件
    /// </summary>
    public List<FunctionOpenTable.stUnlockCondition> SceneUnlockConditions { get; private set; }

    #endregion
    
    #region 函数
    
    /// <summary>
    /// Disposes each item and condition, then sets the fields to null, so a second call finds
    /// nothing left to release.
    /// </summary>
    public override void Dispose()
    {
        if (Items != null)
        {
            for (int i = 0; i < Items.Length; i++)
            {
                Items[i].Dispose();
            }
            Items = null;
        }

        if (SceneQuicklyFightUnlockConditions != null)
        {
            for (int i = 0; i < SceneQuicklyFightUnlockConditions.Count; i++)
            {
                var data = SceneQuicklyFightUnlockConditions[i];
                data.Dispose();
            }
            SceneQuicklyFightUnlockConditions.Clear();
            SceneQuicklyFightUnlockConditions = null;
        }

        if (SceneUnlockConditions != null)
        {
            for (int i = 0; i < SceneUnlockConditions.Count; i++)
            {
                SceneUnlockConditions[i].Dispose();
            }
            SceneUnlockConditions.Clear();
            SceneUnlockConditions = null;
        }
    }

    /// <summary>
    /// Field order is id, Description, DropGroupId, MaxExperience, FightSceneID, Might, Items, then
    /// each condition list as a count followed by its entries.
    /// </summary>
    public override void Serialize(ref Stream stream)
    {
        // The instance writers below take no stream argument, so this.stream must be set before
        // them.
        this.stream = stream;

        this.WriteInteger(id);
        this.WriteString(Description);
        this.WriteInteger(DropGroupId);
        this.WriteInteger(MaxExperience);
        this.WriteInteger(FightSceneID);
        this.WriteInteger(Might);
        ItemData.SerializeArray(ref stream, Items);

        // A null list is written with a count of 0, and Deserialize reads it back as an empty list
        // rather than null.
        int lenSceneQuicklyFightUnlockConditions = SceneQuicklyFightUnlockConditions == null ? 0 : SceneQuicklyFightUnlockConditions.Count;
        TableBase.WriteVariant(ref stream, lenSceneQuicklyFightUnlockConditions);
        for (int i = 0; i < lenSceneQuicklyFightUnlockConditions; i++)
        {
            var data = SceneQuicklyFightUnlockConditions[i];
            data.Serialize(ref stream);
        }

        int lenSceneUnlockConditions = SceneUnlockConditions == null ? 0 : SceneUnlockConditions.Count;
        TableBase.WriteVariant(ref this.stream, lenSceneUnlockConditions);
        for (int i = 0; i < lenSceneUnlockConditions; i++)
        {
            SceneUnlockConditions[i].Serialize(ref stream);
        }
    }

    /// <summary>
    /// Reads in exactly the order Serialize writes; reading one field out of order shifts every
    /// later field.
    /// </summary>
    public override void Deserialize(Stream stream)
    {
        id = TableBase.ReadInteger(stream);
        Description = TableBase.ReadString(stream);
        DropGroupId = TableBase.ReadInteger(stream);
        MaxExperience = TableBase.ReadInteger(stream);
        FightSceneID = TableBase.ReadInteger(stream);
        Might = TableBase.ReadInteger(stream);
        Items = ItemData.DeserializeArray(stream);

        // The condition list is reused if present and cleared, so reading a row a second time
        // replaces its conditions instead of adding to them.
        int lenSceneQuicklyFightUnlockConditions = TableBase.ReadVariant(stream);
        if (SceneQuicklyFightUnlockConditions == null)
        {
            SceneQuicklyFightUnlockConditions = new List<FunctionOpenTable.stUnlockCondition>(lenSceneQuicklyFightUnlockConditions);
        }
        else
        {
            SceneQuicklyFightUnlockConditions.Clear();
        }
        for (int i = 0; i < lenSceneQuicklyFightUnlockConditions; i++)
        {
            var data = new FunctionOpenTable.stUnlockCondition();
            data.Deserialize(stream);
            SceneQuicklyFightUnlockConditions.Add(data);
        }

        int lenSceneUnlockConditions = TableBase.ReadVariant(stream);
        if (SceneUnlockConditions == null)
        {
            SceneUnlockConditions = new List<FunctionOpenTable.stUnlockCondition>(lenSceneUnlockConditions);
        }
        else
        {
            SceneUnlockConditions.Clear();
        }
        for (int i = 0; i < lenSceneUnlockConditions; i++)
        {
            var data = new FunctionOpenTable.stUnlockCondition();
            data.Deserialize(stream);
            SceneUnlockConditions.Add(data);
        }
    }
    
    /// <summary>
    /// Reads the row count, then that many rows back to back. Two rows with the same id make
    /// Dictionary.Add throw, and that exception is not caught here.
    /// </summary>
    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int count = TableBase.ReadVariant(stream);
        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; i++)
        {
            ExperienceSceneTable cell = new ExperienceSceneTable();
            cell.Deserialize(stream);
            result.Add(cell.id, cell);
        }
        return result;
    }

    /// <summary>
    /// Returns null for null input. A row whose column is missing or has the wrong type throws
    /// inside the try, so it is logged with its key and left out of the result while the other rows
    /// still load.
    /// </summary>
    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (jsonData == null)
        {
            return null;
        }
        
        var list = (Dictionary<object, object>)jsonData;
        var result = new Dictionary<int, TableBase>(list.Count);
        foreach (var pair in list)
        {
            int key = (int)pair.Key;
            var value = (Dictionary<object, object>)pair.Value;
            
            try
            {
                ExperienceSceneTable data = new ExperienceSceneTable();
                data.id = key;

                // The JSON column names are snake_case and differ from the property names;
                // Serialize and Deserialize do not use them.
                data.Description = (string)value["description"];
                data.DropGroupId = (int)value["drop_group_id"];
                data.MaxExperience = (int)value["max_experience"];

                data.FightSceneID = (int)value["fight_scene_id"];
                data.Might = (int)value["might"];

                // The items column must be a list, and each element is parsed by ItemData.Parse
                // into the slot at the same index.
                var jsonItems = (List<object>)value["items"];
                data.Items = new ItemData[jsonItems.Count];
                for (int i = 0; i < jsonItems.Count; i++)
                {
                    var item = new ItemData();
                    item.Parse(jsonItems[i]);
                    data.Items[i] = item;
                }

                // A null column makes GetType throw, and the row is then skipped by the catch. A
                // non-generic value, such as a scalar, leaves SceneQuicklyFightUnlockConditions
                // null.
                object objSceneQuicklyFightUnlockConditions = value["scene_quickly_fight_unlock_conditions"];
                if (objSceneQuicklyFightUnlockConditions.GetType().IsGenericType)
                {
                    List<object> jsonSceneQuicklyFightUnlockConditions = (List<object>)objSceneQuicklyFightUnlockConditions;
                    if (data.SceneQuicklyFightUnlockConditions == null)
                    {
                        data.SceneQuicklyFightUnlockConditions = new List<FunctionOpenTable.stUnlockCondition>(jsonSceneQuicklyFightUnlockConditions.Count);
                    }
                    else
                    {
                        data.SceneQuicklyFightUnlockConditions.Clear();
                    }
                    for (int i = 0; i < jsonSceneQuicklyFightUnlockConditions.Count; ++i)
                    {
                        List<object> jsonArray = (List<object>)jsonSceneQuicklyFightUnlockConditions[i];
                        // Entries with fewer than two elements are dropped. For example,
                        // [[1,10],[2]] yields one condition, parsed from [1,10].
                        if (jsonArray.Count < 2)
                        {
                            continue;
                        }
                        FunctionOpenTable.stUnlockCondition arg = new FunctionOpenTable.stUnlockCondition();
                        arg.Parse(jsonArray);
                        data.SceneQuicklyFightUnlockConditions.Add(arg);
                    }
                }

                // Follows the same rules as the quick-fight conditions: the value is read only
                // when it is a generic list, and short entries are skipped.
                object objUnlockConditions = value["scene_unlock_conditions"];
                if (objUnlockConditions.GetType().IsGenericType)
                {
                    List<object> jsonUnlockConditions = (List<object>)objUnlockConditions;
                    if (data.SceneUnlockConditions == null)
                    {
                        data.SceneUnlockConditions = new List<FunctionOpenTable.stUnlockCondition>(jsonUnlockConditions.Count);
                    }
                    else
                    {
                        data.SceneUnlockConditions.Clear();
                    }
                    for (int i = 0; i < jsonUnlockConditions.Count; ++i)
                    {
                        List<object> jsonArray = (List<object>)jsonUnlockConditions[i];
                        if (jsonArray.Count < 2)
                        {
                            continue;
                        }
                        FunctionOpenTable.stUnlockCondition arg = new FunctionOpenTable.stUnlockCondition();
                        arg.Parse(jsonArray);
                        data.SceneUnlockConditions.Add(arg);
                    }
                }

                // The row is added only after every column has parsed, so a failure part way
                // through adds nothing for this key.
                result.Add(key, data);
            }
            catch (Exception e)
            {
                Log.e("解析 ExperienceSceneTable 表格失败：{0}, {1}", key, e.StackTrace);
            }
        }

        return result;
    }

    public override void Translate()
    {
        // Uses the current Description as the lookup key and stores the result over it, so calling
        // this again looks up the already localized text.
        Description = MLManager.GetString(Description);
    }

    #endregion
}
