/*
 * Holds one role row of integer, SInt and string fields plus a HeroicIdList of ints, keyed by id.
 * Parser reads a row count from a binary stream and calls Deserialize for each row, which reads
 * the fields in the same fixed order Serialize writes them. Converter builds rows from parsed JSON
 * objects instead. Translate replaces only Name through MLManager, and Dispose releases only
 * HeroicIdList.
 */
using System;
using System.Collections.Generic;
using System.IO;

public class RoleTable : TableBase
{
    public int ActorType { get; private set; }
    public SInt Agility { get; private set; }
    public SInt Attack { get; private set; }
    public int AutoSkill01 { get; private set; }
    public int AutoSkill02 { get; private set; }
    public int AutoSkill03 { get; private set; }
    public int AutoSkill04 { get; private set; }
    public int AvatarID { get; private set; }
    public int CaptainSkillID { get; private set; }
    public int CharacterType { get; private set; }
    public SInt Crit { get; private set; }
    public string Description { get; private set; }
    public int FellowABS { get; private set; }
    public string FellowCampDesc { get; private set; }
    public int FellowCampID { get; private set; }
    public int FragmentNum { get; private set; }
    public int HeadID { get; private set; }
    public SInt Life { get; private set; }
    public SInt Magic { get; private set; }
    public SInt MagicAttack { get; private set; }
    public SInt MagicDefense { get; private set; }
    public SInt MainAttr { get; private set; }
    public string Name { get; private set; }
    public SInt PhysicsDefense { get; private set; }
    public int Position { get; private set; }
    public SInt Power { get; private set; }
    public int Sex { get; private set; }
    public int SkillID { get; private set; }
    public string SpecialDesc { get; private set; }
    public int SskillID { get; private set; }
    public int Star { get; private set; }
    public int StarLimit { get; private set; }
    public string PowerLevel { get; private set; }
    public string ViabilityLevel { get; private set; }
    public string ControlLevel { get; private set; }
    public string AssistLevel { get; private set; }
    public SInt Physique { get; private set; }
    public SInt Perception { get; private set; }
    public string ShowEnemyBossResource { get; private set; }
    /// <summary>
    /// Deserialize and Converter always assign a new list; Serialize writes a null list as an empty
    /// one.
    /// </summary>
    public List<int> HeroicIdList { get; private set; }

    /// <summary>
    /// Only empties and drops HeroicIdList; every other property is left as it is.
    /// </summary>
    [NoToLua]
    public override void Dispose()
    {
        if(HeroicIdList != null)
        {
            HeroicIdList.Clear();
            HeroicIdList = null;
        }
    }

    /// <summary>
    /// Writes id and then every property in a fixed order with no field tags, ending with the
    /// HeroicIdList count and items; Deserialize must read the identical sequence, so adding,
    /// removing or reordering a field here needs the same change there.
    /// </summary>
    [NoToLua]
    public override void Serialize(ref Stream stream)
    {
        // The stream is stored on the instance before the no-argument Write helpers run; the list
        // count and items use the overloads that take the stream explicitly.
        this.stream = stream;

        this.WriteInteger(id);
        this.WriteInteger(ActorType);
        this.WriteInteger(Agility);
        this.WriteInteger(Attack);
        this.WriteInteger(AutoSkill01);
        this.WriteInteger(AutoSkill02);
        this.WriteInteger(AutoSkill03);
        this.WriteInteger(AutoSkill04);
        this.WriteInteger(AvatarID);
        this.WriteInteger(CaptainSkillID);
        this.WriteInteger(CharacterType);
        this.WriteInteger(Crit);
        this.WriteString(Description);
        this.WriteInteger(FellowABS);
        this.WriteString(FellowCampDesc);
        this.WriteInteger(FellowCampID);
        this.WriteInteger(FragmentNum);
        this.WriteInteger(HeadID);
        this.WriteInteger(Life);
        this.WriteInteger(Magic);
        this.WriteInteger(MagicAttack);
        this.WriteInteger(MagicDefense);
        this.WriteInteger(MainAttr);
        this.WriteString(Name);
        this.WriteInteger(PhysicsDefense);
        this.WriteInteger(Position);
        this.WriteInteger(Power);
        this.WriteInteger(Sex);
        this.WriteInteger(SkillID);
        this.WriteString(SpecialDesc);
        this.WriteInteger(SskillID);
        this.WriteInteger(Star);
        this.WriteInteger(StarLimit);
        this.WriteString(PowerLevel);
        this.WriteString(ViabilityLevel);
        this.WriteString(ControlLevel);
        this.WriteString(AssistLevel);
        this.WriteInteger(Physique);
        this.WriteInteger(Perception);
        this.WriteString(ShowEnemyBossResource);
        // Example: HeroicIdList [7,9] is written as 2,7,9, and a null list as a lone 0.
        int HeroicIdList_Length = HeroicIdList == null ? 0 : HeroicIdList.Count;
        WriteVariant(ref stream, HeroicIdList_Length);
        for(int i = 0; i < HeroicIdList_Length; ++i)
        WriteInteger(ref stream, HeroicIdList[i]);
    }

    /// <summary>
    /// Reads the sequence Serialize writes, field for field.
    /// </summary>
    [NoToLua]
    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        ActorType = ReadInteger(stream);
        Agility = ReadInteger(stream);
        Attack = ReadInteger(stream);
        AutoSkill01 = ReadInteger(stream);
        AutoSkill02 = ReadInteger(stream);
        AutoSkill03 = ReadInteger(stream);
        AutoSkill04 = ReadInteger(stream);
        AvatarID = ReadInteger(stream);
        CaptainSkillID = ReadInteger(stream);
        CharacterType = ReadInteger(stream);
        Crit = ReadInteger(stream);
        Description = ReadString(stream);
        FellowABS = ReadInteger(stream);
        FellowCampDesc = ReadString(stream);
        FellowCampID = ReadInteger(stream);
        FragmentNum = ReadInteger(stream);
        HeadID = ReadInteger(stream);
        Life = ReadInteger(stream);
        Magic = ReadInteger(stream);
        MagicAttack = ReadInteger(stream);
        MagicDefense = ReadInteger(stream);
        MainAttr = ReadInteger(stream);
        Name = ReadString(stream);
        PhysicsDefense = ReadInteger(stream);
        Position = ReadInteger(stream);
        Power = ReadInteger(stream);
        Sex = ReadInteger(stream);
        SkillID = ReadInteger(stream);
        SpecialDesc = ReadString(stream);
        SskillID = ReadInteger(stream);
        Star = ReadInteger(stream);
        StarLimit = ReadInteger(stream);
        PowerLevel = ReadString(stream);
        ViabilityLevel = ReadString(stream);
        ControlLevel = ReadString(stream);
        AssistLevel = ReadString(stream);
        Physique = ReadInteger(stream);
        Perception = ReadInteger(stream);
        ShowEnemyBossResource = ReadString(stream);
        int HeroicIdList_Length = ReadVariant(stream);
        // Unlike the star-up and treasure tables, the list is replaced on every call rather than
        // cleared and reused.
        HeroicIdList = new List<int>(HeroicIdList_Length);
        for(int i = 0; i < HeroicIdList_Length; ++i)
        {
            int temp_HeroicIdList = 0;
            temp_HeroicIdList = ReadInteger(stream);
            HeroicIdList.Add(temp_HeroicIdList);
        }
    }

    /// <summary>
    /// Rows sit back to back with no separators or lengths, so any mismatch with Serialize misreads
    /// every following row; a repeated id makes Add throw and ends the parse.
    /// </summary>
    [NoToLua]
    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int Length = ReadVariant(stream);
        Dictionary<int, TableBase> dict = new Dictionary<int, TableBase>(Length);
        for (int i = 0; i < Length; ++i)
        {
            RoleTable row = new RoleTable();
            row.Deserialize(stream);
            dict.Add(row.id, row);
        }
        return dict;
    }

    /// <summary>
    /// Maps each JSON row dictionary to a RoleTable keyed by its id; null input returns null rather
    /// than an empty dictionary.
    /// </summary>
    [NoToLua]
    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if(jsonData == null)
            return null;
        Dictionary<object, object> jsonObject = (Dictionary<object, object>)jsonData;
        Dictionary<int, TableBase> dict = new Dictionary<int, TableBase>(jsonObject.Count);
        foreach(KeyValuePair<object, object> kp in jsonObject)
        {
            // These casts sit outside the try, so a bad key or a non-dictionary row value throws
            // out of Converter rather than being logged.
            int Key = (int)kp.Key;
            Dictionary<object, object> Value = (Dictionary<object, object>)kp.Value;
            try
            {
                RoleTable row = new RoleTable();
                row.id = Key;
                // Every field except ShowEnemyBossResource is required: the indexer throws
                // KeyNotFoundException for a missing name, and each (int) unboxing throws
                // InvalidCastException unless the value is a boxed int; either failure drops the
                // row through the catch.
                row.ActorType = (int)Value["ActorType"];
                row.Agility = (int)Value["Agility"];
                row.Attack = (int)Value["Attack"];
                row.AutoSkill01 = (int)Value["AutoSkill01"];
                row.AutoSkill02 = (int)Value["AutoSkill02"];
                row.AutoSkill03 = (int)Value["AutoSkill03"];
                row.AutoSkill04 = (int)Value["AutoSkill04"];
                row.AvatarID = (int)Value["AvatarID"];
                row.CaptainSkillID = (int)Value["CaptainSkillID"];
                row.CharacterType = (int)Value["CharacterType"];
                row.Crit = (int)Value["Crit"];
                row.Description = (string)Value["Description"];
                row.FellowABS = (int)Value["FellowABS"];
                row.FellowCampDesc = (string)Value["FellowCampDesc"];
                row.FellowCampID = (int)Value["FellowCampID"];
                row.FragmentNum = (int)Value["FragmentNum"];
                row.HeadID = (int)Value["HeadID"];
                row.Life = (int)Value["Life"];
                row.Magic = (int)Value["Magic"];
                row.MagicAttack = (int)Value["MagicAttack"];
                row.MagicDefense = (int)Value["MagicDefense"];
                row.MainAttr = (int)Value["MainAttr"];
                row.Name = (string)Value["Name"];
                row.PhysicsDefense = (int)Value["PhysicsDefense"];
                row.Position = (int)Value["Position"];
                row.Power = (int)Value["Power"];
                row.Sex = (int)Value["Sex"];
                row.SkillID = (int)Value["SkillID"];
                row.SpecialDesc = (string)Value["SpecialDesc"];
                row.SskillID = (int)Value["SskillID"];
                row.Star = (int)Value["Star"];
                row.StarLimit = (int)Value["StarLimit"];
                row.PowerLevel = (string)Value["PowerLevel"];
                row.ViabilityLevel = (string)Value["ViabilityLevel"];
                row.ControlLevel = (string)Value["ControlLevel"];
                row.AssistLevel = (string)Value["AssistLevel"];
                row.Physique = (int)Value["Physique"];
                row.Perception = (int)Value["Perception"];
                // ShowEnemyBossResource may be absent and then becomes an empty string; a present
                // value must be a string or null.
                row.ShowEnemyBossResource = !Value.ContainsKey("ShowEnemyBossResource") ? string.Empty : (string)Value["ShowEnemyBossResource"];
                // heroic_id_list itself is required, but null entries inside it are skipped, so
                // [3,null,5] yields [3,5].
                List<object> _HeroicIdListList = (List<object>)Value["heroic_id_list"];
                row.HeroicIdList = new List<int>(_HeroicIdListList.Count);
                for (int HeroicIdList_Index = 0; HeroicIdList_Index < _HeroicIdListList.Count; ++HeroicIdList_Index)
                {
                    if(_HeroicIdListList[HeroicIdList_Index] == null) continue;
                    int HeroicIdListVal = (int)_HeroicIdListList[HeroicIdList_Index]
                    ;
                    row.HeroicIdList.Add(HeroicIdListVal);
                }
                dict.Add(Key, row);
            }
            catch(Exception e)
            {
                // The failed row's id and stack trace are logged, the row is left out of the
                // result, and the loop moves on to the next row.
                Log.e("解析 RoleTable 表格失败：{0}, {1}", Key, e.StackTrace);
            }
        }
        return dict;
    }

    /// <summary>
    /// Only Name is looked up through MLManager; Description, SpecialDesc, FellowCampDesc and the
    /// level strings keep their loaded text.
    /// </summary>
    public override void Translate()
    {
        Name = MLManager.GetString(Name);
    }
}
