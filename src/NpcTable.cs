/*
 * Holds one row of NPC stats and moves it between a binary stream and a parsed JSON-like object
 * graph. Serialize and Deserialize write and read the id and then every property in one fixed
 * order, and that order is the only thing that tells the fields apart, so the two lists must stay
 * in step. Parser reads a row count and then that many records, keying each by the id it has just
 * read. Converter instead builds rows from nested dictionaries, taking the id from each outer key
 * and the values by column name, and logs and skips any row whose conversion throws.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;

//========================================================
/*参数定义
int Accuracy					命中
int Attack					物攻
int AvatarScale					缩放比
int Enchant					附魔
int Equip					装备
int InitialBuff01				全体buffer
int InitialBuff02				技能buff
int InitialSkill				普通技
int InitialSskil				绝技
bool IsHero					是否是小鱼仙倌
int Level					默认等级
int LifeValue					生命
int MagicAttack					法术物攻
int MagicDefense				物法防御
int NpcId					怪物ID
string NpcName					名称
int NpcType					类型
int PhysicsDefense				物理防御
int Quality					品质
int[] SkillLevels				技能等级
int Star					星级
string Description				描述
*/
//========================================================
public class NpcTable : TableBase
{
    public NpcTable()
: base()
{
    }

    //========================================================
    // Public Property
    //========================================================
    #region Public Property
    public int Accuracy { get; private set; }
    public int Attack { get; private set; }
    public int AvatarScale { get; private set; }
    public int Enchant { get; private set; }
    public int Equip { get; private set; }
    public int InitialBuff01 { get; private set; }
    public int InitialBuff02 { get; private set; }
    public int InitialSkill { get; private set; }
    public int InitialSskil { get; private set; }
    public bool IsHero { get; private set; }
    public int Level { get; private set; }
    public int LifeValue { get; private set; }
    public int MagicAttack { get; private set; }
    public int MagicDefense { get; private set; }
    public int NpcId { get; private set; }
    public string NpcName { get; private set; }
    public int NpcType { get; private set; }
    public int PhysicsDefense { get; private set; }
    public int Quality { get; private set; }
    public int[] SkillLevels { get; private set; }
    public int Star { get; private set; }
    public string Description { get; private set; }
    #endregion // Public Property
    
    //========================================================
    // TableBase虚函数
    //========================================================
    #region TableBase
    public override void Dispose()
    {
        // Only the array reference is released; the other properties are value types or strings
        // and keep their values.
        SkillLevels = default(int[]);
    }

    public override void Serialize(ref Stream stream)
    {
        // Stored before the writes below, because these instance writers are given no stream of
        // their own.
        this.stream = stream;
        // The id leads each record because Parser keys its dictionary by the id that Deserialize
        // reads first.
        WriteInteger(id);
        WriteInteger(Accuracy);
        WriteInteger(Attack);
        WriteInteger(AvatarScale);
        WriteInteger(Enchant);
        WriteInteger(Equip);
        WriteInteger(InitialBuff01);
        WriteInteger(InitialBuff02);
        WriteInteger(InitialSkill);
        WriteInteger(InitialSskil);
        // The one boolean in the record. Its place between InitialSskil and Level must be the same
        // in Deserialize, or every later field is read out of step.
        WriteBoolean(IsHero);
        WriteInteger(Level);
        WriteInteger(LifeValue);
        WriteInteger(MagicAttack);
        WriteInteger(MagicDefense);
        WriteInteger(NpcId);
        WriteString(NpcName);
        WriteInteger(NpcType);
        WriteInteger(PhysicsDefense);
        WriteInteger(Quality);
        WriteIntegerArray(SkillLevels);
        WriteInteger(Star);
        WriteString(Description);
    }

    public override void Deserialize(Stream stream)
    {
        // The stream carries no field names, so swapping two reads here would quietly put one
        // column's value into another property.
        id = ReadInteger(stream);
        Accuracy = ReadInteger(stream);
        Attack = ReadInteger(stream);
        AvatarScale = ReadInteger(stream);
        Enchant = ReadInteger(stream);
        Equip = ReadInteger(stream);
        InitialBuff01 = ReadInteger(stream);
        InitialBuff02 = ReadInteger(stream);
        InitialSkill = ReadInteger(stream);
        InitialSskil = ReadInteger(stream);
        IsHero = ReadBoolean(stream);
        Level = ReadInteger(stream);
        LifeValue = ReadInteger(stream);
        MagicAttack = ReadInteger(stream);
        MagicDefense = ReadInteger(stream);
        NpcId = ReadInteger(stream);
        NpcName = ReadString(stream);
        NpcType = ReadInteger(stream);
        PhysicsDefense = ReadInteger(stream);
        Quality = ReadInteger(stream);
        SkillLevels = ReadIntegerArray(stream);
        Star = ReadInteger(stream);
        Description = ReadString(stream);
    }
    
    // 解析表格
    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        // The record count that was written ahead of the rows; the dictionary is sized to it. A
        // repeated id makes Add throw, and with no try block here that ends the whole parse.
        int rows = ReadVariant(stream);
        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>(rows);
        for (int i = 0; i < rows; i++)
        {
            NpcTable data = new NpcTable();
            data.Deserialize(stream);
            result.Add(data.id, data);
        }
        return result;
    }

    // 转换表格
    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (null == jsonData)
            return null;
        // This cast and the key cast in the loop sit outside the try, so input that is not a
        // dictionary of int keys to dictionaries throws out of Converter instead of being logged.
        Dictionary<object, object> response = (Dictionary<object, object>)jsonData;
        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>(response.Count);
        foreach (var map in response)
        {
            int key = (int)map.Key;
            Dictionary<object, object> rowData = (Dictionary<object, object>)map.Value;
            try
            {
                NpcTable data = new NpcTable();
                data.id = key;
                data.Accuracy = (int)rowData["Accuracy"];
                data.Attack = (int)rowData["Attack"];
                data.AvatarScale = (int)rowData["AvatarScale"];
                data.Description = (string)rowData["Description"];
                data.Enchant = (int)rowData["Enchant"];
                data.Equip = (int)rowData["Equip"];
                data.InitialBuff01 = (int)rowData["InitialBuff01"];
                data.InitialBuff02 = (int)rowData["InitialBuff02"];
                data.InitialSkill = (int)rowData["InitialSkill"];
                data.InitialSskil = (int)rowData["InitialSskil"];
                // The source stores the flag as an int: 0 becomes false, and any other value, such
                // as 1 or 2, becomes true.
                data.IsHero = 0 != (int)rowData["IsHero"];
                data.Level = (int)rowData["Level"];
                data.LifeValue = (int)rowData["LifeValue"];
                data.MagicAttack = (int)rowData["MagicAttack"];
                data.MagicDefense = (int)rowData["MagicDefense"];
                // Some source column names differ from the property names. NpcId comes from
                // "NPCID" and NpcName from "NPCName".
                data.NpcId = (int)rowData["NPCID"];
                data.NpcName = (string)rowData["NPCName"];
                data.NpcType = (int)rowData["NpcType"];
                data.PhysicsDefense = (int)rowData["PhysicsDefense"];
                data.Quality = (int)rowData["Quality"];
                // SkillLevels is filled from the "Skill" column through ConvertIntArray.
                data.SkillLevels = ConvertIntArray(rowData["Skill"]);
                data.Star = (int)rowData["Star"];
                result.Add(key, data);
            }
            catch (Exception e)
            {
                // A missing column or a value boxed as the wrong type ends up here. The row is
                // logged with its key and stack trace and left out, so the result can hold fewer
                // rows than the input.
                Log.e("解析 NpcTable 表格失败：{0}, {1}", key, e.StackTrace);
            }
        }
        return result;
    }
    #endregion // TableBase
}
