/*
 * Describes treasure-hunt islands: each row has a name, an array of main-output items and a
 * per-level dictionary of stTreasureGameIslandParam values holding level name, unlock level,
 * might, preceding island id, scene ids and drop items. The struct serializes and deserializes its
 * own fields through the static TableBase helpers, and the table writes each level key before
 * handing the stream to the struct. Parser reads rows from binary, and Converter builds them from
 * JSON where levels are integer keys beside the name and output keys. Translate localizes the
 * island name and every level name after loading.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;

/// <summary>
/// Value type: a copy taken out of a dictionary or a foreach variable is independent, so
/// assignments made on the copy are not seen by the stored entry unless it is written back.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct stTreasureGameIslandParam
{
    public string LevelName { get; set; }
    public int UnlockLevel { get; set; }
    public int Might { get; set; }
    public int PreIslandId { get; set; }
    public List<int> SceneId { get; set; }
    public ItemData[] DropItemList { get; set; }
    /// <summary>
    /// Replaces LevelName with the result MLManager.GetString returns for its current value.
    /// </summary>
    public void Translate()
    {
        LevelName = MLManager.GetString(LevelName);
    }
    public void Dispose()
    {
        if (SceneId != null)
        {
            SceneId.Clear();
        }
        SceneId = null;
        if (DropItemList != null)
        {
            for (int i = 0; i < DropItemList.Length; ++i)
            {
                DropItemList[i].Dispose();
            }
        }
        DropItemList = null;
    }
    /// <summary>
    /// Field order here must stay identical to Deserialize: name, unlock level, might, previous
    /// island, scene id count and ids, then the drop items array.
    /// </summary>
    public void Serialize(ref Stream stream)
    {
        TableBase.WriteString(ref stream, LevelName);
        TableBase.WriteInteger(ref stream, UnlockLevel);
        TableBase.WriteInteger(ref stream, Might);
        TableBase.WriteInteger(ref stream, PreIslandId);
        int count = (SceneId == null ? 0 : SceneId.Count);
        TableBase.WriteVariant(ref stream, count);
        for (int i = 0; i < count; ++i)
        {
            TableBase.WriteInteger(ref stream, SceneId[i]);
        }
        ItemData.SerializeArray(ref stream, DropItemList);
    }
    public void Deserialize(Stream stream)
    {
        LevelName = TableBase.ReadString(stream);
        UnlockLevel = TableBase.ReadInteger(stream);
        Might = TableBase.ReadInteger(stream);
        PreIslandId = TableBase.ReadInteger(stream);
        int count = TableBase.ReadVariant(stream);
        // An existing SceneId list is cleared and reused, otherwise a new one is made, so SceneId
        // is never null after this call.
        if (SceneId == null)
        {
            SceneId = new List<int>();
        }
        else
        {
            SceneId.Clear();
        }
        for (int i = 0; i < count; ++i)
        {
            int t = TableBase.ReadInteger(stream);
            SceneId.Add(t);
        }

        DropItemList = ItemData.DeserializeArray(stream);
    }
}

/// <summary>
/// 寻宝关卡信息
/// </summary>
public class TreasureGameIslandTable : TableBase
{
    #region property

    /// <summary>
    /// 关卡名称
    /// </summary>
    public string IslandName
    {
        get;
        private set;
    }
    /// <summary>
    /// 岛屿产出
    /// </summary>
    public ItemData[] MainOutput
    {
        get;
        private set;
    }
    public Dictionary<int, stTreasureGameIslandParam> data
    {
        get;
        private set;
    }

    #endregion

    #region function

    public override void Dispose()
    {
        if (MainOutput != null)
        {
            for (int j = 0; j < MainOutput.Length; ++j)
            {
                MainOutput[j].Dispose();
            }
            MainOutput = null;
        }

        if (data != null)
        {
            foreach (KeyValuePair<int, stTreasureGameIslandParam> kv in data)
            {
                // kv.Value is a copy, so its Dispose clears the shared SceneId list and disposes
                // the shared drop items, but its null assignments do not touch the stored struct;
                // clearing data afterwards removes those stored values.
                kv.Value.Dispose();
            }
            data.Clear();
            data = null;
        }
    }

    /// <summary>
    /// 序列化成二进制(注意导出表时是手动局部实现方法)
    /// </summary>
    /// <param name="stream">输出的流</param>
    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;
        this.WriteInteger(id);
        WriteString(IslandName);
        ItemData.SerializeArray(ref stream, MainOutput);
        // Layout after MainOutput: the entry count, then for each entry the level key followed by
        // the struct's own fields.
        int count = (data == null ? 0 : data.Count);
        TableBase.WriteVariant(ref this.stream, count);
        foreach (KeyValuePair<int, stTreasureGameIslandParam> kv in data)
        {
            WriteInteger(kv.Key);
            kv.Value.Serialize(ref stream);
        }
    }

    public override void Deserialize(Stream stream)
    {
        this.id = ReadInteger(stream);
        IslandName = ReadString(stream);
        MainOutput = ItemData.DeserializeArray(stream);
        int count = ReadVariant(stream); ;
        if (data == null)
        {
            data = new Dictionary<int, stTreasureGameIslandParam>(count);
        }
        else
        {
            data.Clear();
        }
        for (int i = 0; i < count; ++i)
        {
            int level = ReadInteger(stream);
            stTreasureGameIslandParam param = new stTreasureGameIslandParam();
            param.Deserialize(stream);
            data.Add(level, param);
        }
    }

    /// <summary>
    /// parse given stream to class list
    /// </summary>
    /// <param name="stream">binary stream</param>
    /// <returns>dict</returns>
    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int count = ReadVariant(stream); ;
        Dictionary<int, TableBase> table = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; ++i)
        {
            TreasureGameIslandTable t = new TreasureGameIslandTable();
            t.Deserialize(stream);
            table.Add(t.id, t);
        }
        return table;
    }

    /// <summary>
    /// Json 转化
    /// </summary>
    /// <param name="jsonData"></param>
    /// <returns></returns>
    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (jsonData == null)
        {
            return null;
        }
        Dictionary<object, object> data = jsonData as Dictionary<object, object>;

        Dictionary<int, TableBase> table = new Dictionary<int, TableBase>(data.Count);
        foreach (KeyValuePair<object, object> kv in data)
        {
            int id = (int)kv.Key;
            Dictionary<object, object> node = kv.Value as Dictionary<object, object>;

            try
            {
                TreasureGameIslandTable adv = new TreasureGameIslandTable();
                adv.id = id;
                // Each JSON node holds island_name, main_output and one entry per level keyed by
                // that level number as a boxed int.
                adv.IslandName = node["island_name"].ToString();
                List<object> needItems = (List<object>)node["main_output"];
                adv.MainOutput = new ItemData[needItems.Count];
                for (int i = 0; i < needItems.Count; ++i)
                {
                    ItemData needItem = new ItemData();
                    needItem.Parse(needItems[i]);
                    adv.MainOutput[i] = needItem;
                }

                if (adv.data == null)
                {
                    // Capacity excludes the two non-level keys; adv is new, so this branch always
                    // runs.
                    adv.data = new Dictionary<int, stTreasureGameIslandParam>(node.Count - 2);
                }
                else
                {
                    adv.data.Clear();
                }

                //每个岛屿按照关卡等级索引属性值
                for (int levelIndex = 1; levelIndex < node.Count - 1; ++levelIndex)
                {
                    // Levels are expected at keys 1 through node.Count - 2 with no gaps. Example:
                    // a node with island_name, main_output and levels 1, 2, 3 has Count 5, so
                    // levelIndex runs 1 to 3; with only levels 1 and 3, Count is 4, node[2] throws
                    // and the whole island is skipped.
                    int level = levelIndex;
                    // The key is boxed as an int for the lookup, so level keys stored as strings
                    // are not found.
                    Dictionary<object, object> levelNode = (Dictionary<object, object>)node[level];
                    stTreasureGameIslandParam param = new stTreasureGameIslandParam();
                    param.UnlockLevel = (int)levelNode["unlock_level"];
                    param.Might = (int)levelNode["might"];
                    param.PreIslandId = (int)levelNode["pre_island_id"];
                    param.LevelName = (string)levelNode["level_name"];
                    List<object> scenes = (List<object>)levelNode["scene_id"];
                    param.SceneId = new List<int>(scenes.Count);
                    for(int j = 0; j < scenes.Count; ++j)
                    {
                        param.SceneId.Add((int)scenes[j]);
                    }
                    List<object> dropitems = (List<object>)levelNode["drop_item_list"];
                    param.DropItemList = new ItemData[dropitems.Count];
                    for(int j = 0; j < dropitems.Count; ++j)
                    {
                        ItemData item = new ItemData();
                        item.Parse(dropitems[j]);
                        param.DropItemList[j] = item;
                    }
                    adv.data.Add(level, param);
                }
                table.Add(id, adv);
            }
            catch (Exception e)
            {
                Log.e("解析 TreasureGameIslandTable 表格失败：{0}, {1}", id, e.StackTrace);
            }
        }
        return table;
    }

    public override void Translate()
    {
        IslandName = MLManager.GetString(IslandName);

        // Each struct is copied out, translated and stored into a new dictionary, because calling
        // Translate on kv.Value would only change a temporary copy and the dictionary cannot be
        // written while it is being enumerated.
        Dictionary<int, stTreasureGameIslandParam> dataTemp = new Dictionary<int, stTreasureGameIslandParam>();
        foreach (KeyValuePair<int, stTreasureGameIslandParam> kv in data)
        {
            stTreasureGameIslandParam param = kv.Value;
            param.Translate();
            dataTemp[kv.Key] = param;
        }
        data = dataTemp;
    }
    #endregion
}
