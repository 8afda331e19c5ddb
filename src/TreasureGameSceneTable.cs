/*
 * Describes one treasure-hunt scene per id: duration and entry costs, fight and mystery-event
 * settings, a drop value, a name, a team leader, two percentage lists, an array of opponent
 * treasure items and two nested integer lists for opponent teams and treasure levels. Serialize
 * and Deserialize share one fixed field order, with every list written as a variant count followed
 * by its elements and every nested list as an outer count followed by each inner list in the same
 * form. Parser reads rows from binary, Converter builds them from JSON keys named in snake_case,
 * and Translate localizes only SceneName.
 */
using System;
using System.Collections.Generic;
using System.IO;


/// <summary>
/// 寻宝探寻信息
/// </summary>
public class TreasureGameSceneTable : TableBase
{
    public TreasureGameSceneTable()
    {
    }

    #region property

    /// <summary>
    /// 结束时间
    /// </summary>
    public int Duration
    {
        get;
        private set;
    }
    /// <summary>
    /// 进入所需金币花费
    /// </summary>
    public int EnterCost
    {
        get;
        private set;
    }
    /// <summary>
    /// 进入能量
    /// </summary>
    public int EnterEnergy
    {
        get;
        private set;
    }
    /// <summary>
    /// 战斗场景
    /// </summary>
    public int FightScene
    {
        get;
        private set;
    }
    /// <summary>
    /// 出现神秘事件的概率
    /// </summary>
    public int MysterySceneAppearProb
    {
        get;
        private set;
    }
    /// <summary>
    /// 神秘事件ID
    /// </summary>
    public int MysterySceneId
    {
        get;
        private set;
    }
    /// <summary>
    /// 探寻掉落
    /// </summary>
    public int SceneDrop
    {
        get;
        private set;
    }
    /// <summary>
    /// 场景名称
    /// </summary>
    public string SceneName
    {
        get;
        private set;
    }
    /// <summary>
    /// 挖掘者的队长
    /// </summary>
    public int TeamLeaderId
    {
        get;
        private set;
    }
    /// <summary>
    /// npc的百分比栏位
    /// </summary>
    public List<int> OpponentEffectRate
    {
        get;
        private set;
    }
    /// <summary>
    /// 挖掘着的百分比栏位
    /// </summary>
    public List<int> OurEffectRate
    {
        get;
        private set;
    }
    /// <summary>
    /// 遗物宝物的投放
    /// </summary>
    public ItemData[] OpponentTreasure
    {
        get;
        private set;
    }
    /// <summary>
    /// 根据宝物个数及最大时间算出的团队配置
    /// 场景应该都是一一用完，不够补充，补充的规则为：补奇数，自由X偶数；自由X奇数补自由X偶数，补偶数，自由X奇数，自由X偶数；补自由X奇数，自由X偶数，自由X奇数，自由X偶数；
    /// </summary>
    public List<List<int>> Opponent
    {
        get;
        private set;
    }
    /// <summary>
    /// 需要填充一些遗物宝物的等级情况
    /// </summary>
    public List<List<int>> OpponentTreasureLevel
    {
        get;
        private set;
    }
    #endregion

    #region function

    public override void Dispose()
    {
        // Lists are cleared before being dropped and each ItemData is disposed; Opponent and
        // OpponentTreasureLevel also clear every inner list first.
        if (OpponentEffectRate != null)
        {
            OpponentEffectRate.Clear();
        }
        OpponentEffectRate = null;
        if (OurEffectRate != null)
        {
            OurEffectRate.Clear();
        }
        OurEffectRate = null;
        if (OpponentTreasure != null)
        {
            for (int i = 0; i < OpponentTreasure.Length; ++i)
            {
                OpponentTreasure[i].Dispose();
            }
            OpponentTreasure = null;
        }
        if (Opponent != null)
        {
            for (int i = 0; i < Opponent.Count; ++i)
            {
                Opponent[i].Clear();
            }
            Opponent.Clear();
            Opponent = null;
        }
        if (OpponentTreasureLevel != null)
        {
            for (int i = 0; i < OpponentTreasureLevel.Count; ++i)
            {
                OpponentTreasureLevel[i].Clear();
            }
            OpponentTreasureLevel.Clear();
            OpponentTreasureLevel = null;
        }
    }

    public override void Serialize(ref Stream stream)
    {
        // this.stream must be set before the instance WriteInteger and WriteString calls and
        // before WriteVariant(ref this.stream), which all target it.
        this.stream = stream;
        this.WriteInteger(id);
        // Scalar order is Duration, EnterCost, EnterEnergy, FightScene, MysterySceneAppearProb,
        // MysterySceneId, SceneDrop, SceneName, TeamLeaderId; Deserialize reads the same order, so
        // a field added on one side only shifts every later read.
        this.WriteInteger(Duration);
        this.WriteInteger(EnterCost);
        this.WriteInteger(EnterEnergy);
        this.WriteInteger(FightScene);
        this.WriteInteger(MysterySceneAppearProb);
        this.WriteInteger(MysterySceneId);
        this.WriteInteger(SceneDrop);
        this.WriteString(SceneName);
        this.WriteInteger(TeamLeaderId);
        // A null list is written as count 0 and therefore reads back as an empty list, not null.
        int count = (OpponentEffectRate == null ? 0 : OpponentEffectRate.Count);
        TableBase.WriteVariant(ref this.stream, count);
        for (int i = 0; i < count; ++i)
        {
            WriteInteger(OpponentEffectRate[i]);
        }
        count = (OurEffectRate == null ? 0 : OurEffectRate.Count);
        TableBase.WriteVariant(ref this.stream, count);
        for (int i = 0; i < count; ++i)
        {
            WriteInteger(OurEffectRate[i]);
        }
        ItemData.SerializeArray(ref stream, OpponentTreasure);
        // Nested layout example: Opponent [[1, 2], [3]] is written as outer count 2, then count 2
        // with 1 and 2, then count 1 with 3.
        count = (Opponent == null ? 0 : Opponent.Count);
        TableBase.WriteVariant(ref this.stream, count);
        for (int i = 0; i < count; ++i)
        {
            List<int> list = Opponent[i];
            int listCount = list.Count;
            TableBase.WriteVariant(ref this.stream, listCount);
            for (int j = 0; j < listCount; ++j)
            {
                WriteInteger(list[j]);
            }
        }
        count = (OpponentTreasureLevel == null ? 0 : OpponentTreasureLevel.Count);
        TableBase.WriteVariant(ref this.stream, count);
        for (int i = 0; i < count; ++i)
        {
            List<int> list = OpponentTreasureLevel[i];
            int listCount = list.Count;
            TableBase.WriteVariant(ref this.stream, listCount);
            for (int j = 0; j < listCount; ++j)
            {
                WriteInteger(list[j]);
            }
        }
    }
    public override void Deserialize(Stream stream)
    {
        this.id = ReadInteger(stream);
        this.Duration = ReadInteger(stream);
        this.EnterCost = ReadInteger(stream);
        this.EnterEnergy = ReadInteger(stream);
        this.FightScene = ReadInteger(stream);
        this.MysterySceneAppearProb = ReadInteger(stream);
        this.MysterySceneId = ReadInteger(stream);
        this.SceneDrop = ReadInteger(stream);
        this.SceneName = ReadString(stream);
        this.TeamLeaderId = ReadInteger(stream);
        int count = TableBase.ReadVariant(stream);
        // Each of the four lists is reused and cleared if present, otherwise created with the read
        // count as capacity, so after Deserialize none of them is null.
        if (OpponentEffectRate == null)
        {
            OpponentEffectRate = new List<int>(count);
        }
        else
        {
            OpponentEffectRate.Clear();
        }
        for (int i = 0; i < count; ++i)
        {
            OpponentEffectRate.Add(TableBase.ReadInteger(stream));
        }
        count = TableBase.ReadVariant(stream);
        if (OurEffectRate == null)
        {
            OurEffectRate = new List<int>(count);
        }
        else
        {
            OurEffectRate.Clear();
        }
        for (int i = 0; i < count; ++i)
        {
            OurEffectRate.Add(TableBase.ReadInteger(stream));
        }
        // OpponentTreasure sits between the two flat lists and the two nested lists, matching
        // Serialize.
        OpponentTreasure = ItemData.DeserializeArray(stream);
        count = TableBase.ReadVariant(stream);
        if (Opponent == null)
        {
            Opponent = new List<List<int>>(count);
        }
        else
        {
            Opponent.Clear();
        }
        for (int i = 0; i < count; ++i)
        {
            // Inner lists are always new objects, so inner lists from an earlier fill are dropped
            // rather than reused.
            int listCount = TableBase.ReadVariant(stream);
            List<int> list = new List<int>(listCount);
            for (int j = 0; j < listCount; ++j)
            {
                int t = TableBase.ReadInteger(stream);
                list.Add(t);
            }
            Opponent.Add(list);
        }
        // OpponentTreasureLevel is read last, with the same outer-count and inner-count layout as
        // Opponent, and any data after it belongs to the next row.
        count = TableBase.ReadVariant(stream);
        if (OpponentTreasureLevel == null)
        {
            OpponentTreasureLevel = new List<List<int>>(count);
        }
        else
        {
            OpponentTreasureLevel.Clear();
        }
        for (int i = 0; i < count; ++i)
        {
            int listCount = TableBase.ReadVariant(stream);
            List<int> list = new List<int>(listCount);
            for (int j = 0; j < listCount; ++j)
            {
                int t = TableBase.ReadInteger(stream);
                list.Add(t);
            }
            OpponentTreasureLevel.Add(list);
        }
    }
    /// <summary>
    /// parse given stream to class list
    /// </summary>
    /// <param name="stream">binary stream</param>
    /// <returns>Dictionary</returns>
    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        // Rows are stored back to back after one variant-encoded count; Add throws if two rows
        // share an id, which stops parsing.
        int count = ReadVariant(stream);
        Dictionary<int, TableBase> table = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; ++i)
        {
            TreasureGameSceneTable t = new TreasureGameSceneTable();
            // Each Deserialize leaves the stream just past its row, which is where the next row
            // starts.
            t.Deserialize(stream);
            table.Add(t.id, t);
        }
        return table;
    }

    /// <summary>
    /// 利用Json格式进行转化
    /// </summary>
    /// <param name="jsonData"></param>
    /// <returns></returns>
    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (jsonData == null)
        {
            return null;
        }
        // jsonData must be a Dictionary<object, object>; for any other type the as-cast yields
        // null and data.Count throws NullReferenceException before any row is read.
        Dictionary<object, object> data = jsonData as Dictionary<object, object>;

        // The table is pre-sized to the JSON row count, but failed rows are left out, so it can
        // end up with fewer entries.
        Dictionary<int, TableBase> table = new Dictionary<int, TableBase>(data.Count);
        foreach (KeyValuePair<object, object> kv in data)
        {
            // The key cast is outside the try, so a non-int key ends the whole conversion, while
            // errors inside the try only drop the current row.
            int id = (int)kv.Key;
            Dictionary<object, object> node = kv.Value as Dictionary<object, object>;

            try
            {
                TreasureGameSceneTable adv = new TreasureGameSceneTable();
                adv.id = id;
                // Every scalar is unboxed with an int cast, so a missing key or a value boxed as
                // another type throws, is logged below and leaves the row out.
                adv.Duration = (int)node["duration"];
                adv.EnterCost = (int)node["enter_cost"];
                adv.EnterEnergy = (int)node["enter_energy"];
                adv.FightScene = (int)node["fight_scene"];
                adv.SceneDrop = (int)node["scene_drop"];
                adv.TeamLeaderId = (int)node["teamleader_id"];
                adv.MysterySceneAppearProb = (int)node["mystery_scene_appear_prob"];
                adv.MysterySceneId = (int)node["mystery_scene_id"];
                // A plain cast lets a null scene_name through as null, while a non-string value
                // throws.
                adv.SceneName = (string)node["scene_name"];
                List<object> opp = (List<object>)node["opponent_effect_rate"];
                if (adv.OpponentEffectRate == null)
                {
                    adv.OpponentEffectRate = new List<int>(opp.Count);
                }
                else
                {
                    adv.OpponentEffectRate.Clear();
                }
                // Element order is kept, so index i of the JSON list becomes index i of
                // OpponentEffectRate.
                for (int i = 0; i < opp.Count; ++i)
                {
                    adv.OpponentEffectRate.Add((int)opp[i]);
                }
                List<object> our = (List<object>)node["our_effect_rate"];
                if (adv.OurEffectRate == null)
                {
                    adv.OurEffectRate = new List<int>(our.Count);
                }
                else
                {
                    adv.OurEffectRate.Clear();
                }
                for (int i = 0; i < our.Count; ++i)
                {
                    adv.OurEffectRate.Add((int)our[i]);
                }
                // The JSON key opponent_badge fills OpponentTreasure, and opponent_badge_level
                // below fills OpponentTreasureLevel.
                List<object> items = (List<object>)node["opponent_badge"];
                // Each ItemData is created empty and filled by Parse; an exception from Parse
                // drops the row.
                adv.OpponentTreasure = new ItemData[items.Count];
                for (int i = 0; i < items.Count; ++i)
                {
                    ItemData item = new ItemData();
                    item.Parse(items[i]);
                    adv.OpponentTreasure[i] = item;
                }
                List<object> npc = (List<object>)node["opponent"];
                // adv is freshly created, so each of these null checks takes the creating branch.
                if (adv.Opponent == null)
                {
                    adv.Opponent = new List<List<int>>(npc.Count);
                }
                else
                {
                    adv.Opponent.Clear();
                }
                for (int i = 0; i < npc.Count; ++i)
                {
                    // Each element of opponent must itself be a list of ints; a scalar here throws
                    // InvalidCastException and drops the row.
                    List<object> combine = (List<object>)npc[i];
                    List<int> combineNpc = new List<int>(combine.Count);
                    for (int j = 0; j < combine.Count; ++j)
                    {
                        combineNpc.Add((int)combine[j]);
                    }
                    adv.Opponent.Add(combineNpc);
                }
                // opponent_badge_level is a list of lists like opponent; for example [[3, 4], [5]]
                // gives two inner lists of lengths 2 and 1.
                List<object> levels = (List<object>)node["opponent_badge_level"];
                if (adv.OpponentTreasureLevel == null)
                {
                    adv.OpponentTreasureLevel = new List<List<int>>(levels.Count);
                }
                else
                {
                    adv.OpponentTreasureLevel.Clear();
                }
                for (int i = 0; i < levels.Count; ++i)
                {
                    List<object> opponentLevels = (List<object>)levels[i];
                    List<int> badgeLevel = new List<int>(opponentLevels.Count);
                    for (int j = 0; j < opponentLevels.Count; ++j)
                    {
                        badgeLevel.Add((int)opponentLevels[j]);
                    }
                    adv.OpponentTreasureLevel.Add(badgeLevel);
                }
                // The row is added only after every field has converted, so a failed row leaves no
                // partial entry.
                table.Add(id, adv);
            }
            catch (Exception e)
            {
                Log.e("解析 TreasureGameSceneTable 表格失败：{0}, {1}", id, e.StackTrace);
            }
        }
        return table;
    }

    /// <summary>
    /// Only SceneName is localized; the numeric fields and lists are left unchanged.
    /// </summary>
    public override void Translate()
    {
        SceneName = MLManager.GetString(SceneName);
    }
    #endregion
}
