/*
 * Holds one star-up attribute row per id, whose data maps an inner int key to a struct of ten
 * attribute integers, a ConsumeList of ItemData, a Buff id array, a BuffDescription string and a
 * nested HeroicAttr list of int lists. Rows come either from a binary stream, where Parser reads a
 * row count and calls Deserialize for each row, or from parsed JSON objects through Converter.
 * Serialize writes the exact field order that Deserialize reads back. Translate replaces each
 * BuffDescription through MLManager, and Dispose releases the nested item and list data before
 * dropping the dictionary.
 */
using System.IO;
using System;
using System.Collections.Generic;

public class RoleStarUpAttrTable : TableBase
{
    /// <summary>
    /// Null until Deserialize or Converter fills it, and set back to null by Dispose; the values
    /// are structs, so reading one yields a copy.
    /// </summary>
    public Dictionary<int, stRoleStarUpAttrParam> data { get; private set; }

    public override void Dispose()
    {
        if(data != null)
        {
            // Each de.Value is a copy, so the fields the struct's Dispose nulls change only that
            // copy, while the ItemData items it disposes and the HeroicAttr lists it clears are
            // shared objects and are affected.
            foreach (var de in data)
            {
                de.Value.Dispose();
            }

            data.Clear();
            data = null;
        }
    }

    /// <summary>
    /// Writes id, the entry count, then each entry's key and fields in a fixed order with no tags
    /// or per-entry lengths, so any reordering must be mirrored in Deserialize or every later read
    /// shifts. A null data is written as count 0 and reads back as an empty dictionary.
    /// </summary>
    public override void Serialize(ref Stream stream)
    {
        // The stream is stored on the instance before the no-argument Write helpers run;
        // WriteVariant and ItemData.SerializeArray take it explicitly.
        this.stream = stream;

        this.WriteInteger(id);
        int data_Length = data == null ? 0 : data.Count;
        WriteVariant(ref this.stream, data_Length);
        if(data != null)
        {
            foreach (KeyValuePair<int, stRoleStarUpAttrParam> _kp in data)
            {
                this.WriteInteger(_kp.Key);
                stRoleStarUpAttrParam _value = _kp.Value;
                this.WriteInteger(_value.Agility);
                this.WriteInteger(_value.AgilityExtra);
                this.WriteInteger(_value.Magic);
                this.WriteInteger(_value.MagicExtra);
                this.WriteInteger(_value.Perception);
                this.WriteInteger(_value.PerceptionExtra);
                this.WriteInteger(_value.Physique);
                this.WriteInteger(_value.PhysiqueExtra);
                this.WriteInteger(_value.Power);
                this.WriteInteger(_value.PowerExtra);
                ItemData.SerializeArray(ref stream, _value.ConsumeList);
                this.WriteIntegerArray(_value.Buff);
                this.WriteString(_value.BuffDescription);
                // Example: HeroicAttr [[1,2],[3]] is written as 2, then 2,1,2, then 1,3, and a
                // null HeroicAttr as a lone 0. Each inner list must be non-null, since its Count
                // is read unguarded.
                int Value_HeroicAttr_Length = _value.HeroicAttr == null ? 0 : _value.HeroicAttr.Count;
                WriteVariant(ref stream, Value_HeroicAttr_Length);
                if(_value.HeroicAttr != null)
                {
                    for(int i = 0; i < Value_HeroicAttr_Length; ++i)
                    {
                        List<int> HeroicAttr_i = _value.HeroicAttr[i];
                        int HeroicAttr_i_Length = HeroicAttr_i.Count;
                        WriteVariant(ref stream, HeroicAttr_i_Length);
                        for(int j = 0; j < HeroicAttr_i_Length; ++j)
                        WriteInteger(ref stream, HeroicAttr_i[j]);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Reads in Serialize's order; an existing dictionary is cleared and reused, and a repeated
    /// inner key makes Add throw ArgumentException.
    /// </summary>
    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        int data_Length = ReadVariant(stream);
        if(data == null)
            data = new Dictionary<int, stRoleStarUpAttrParam>(data_Length);
        else
            data.Clear();
        for (int data_Index = 0; data_Index < data_Length; ++data_Index)
        {
            int data_Key;
            data_Key = ReadInteger(stream);
            stRoleStarUpAttrParam data_Value;
            data_Value = new stRoleStarUpAttrParam();
            data_Value.Agility = ReadInteger(stream);
            data_Value.AgilityExtra = ReadInteger(stream);
            data_Value.Magic = ReadInteger(stream);
            data_Value.MagicExtra = ReadInteger(stream);
            data_Value.Perception = ReadInteger(stream);
            data_Value.PerceptionExtra = ReadInteger(stream);
            data_Value.Physique = ReadInteger(stream);
            data_Value.PhysiqueExtra = ReadInteger(stream);
            data_Value.Power = ReadInteger(stream);
            data_Value.PowerExtra = ReadInteger(stream);
            data_Value.ConsumeList = ItemData.DeserializeArray(stream);
            data_Value.Buff = ReadIntegerArray(stream);
            data_Value.BuffDescription = ReadString(stream);
            int data_Value_HeroicAttr_Length = ReadVariant(stream);
            // data_Value is a fresh struct, so HeroicAttr is always null here and a list sized to
            // the read count is created.
            if(data_Value.HeroicAttr == null)
                data_Value.HeroicAttr = new List<List<int>>(data_Value_HeroicAttr_Length);
            else
                data_Value.HeroicAttr.Clear();
            for (int data_Value_HeroicAttr_Index = 0; data_Value_HeroicAttr_Index < data_Value_HeroicAttr_Length; ++data_Value_HeroicAttr_Index)
            {
                int data_Value_HeroicAttr_Index_A_0_Length = ReadVariant(stream);
                List<int> data_Value_HeroicAttr_Index_A = new List<int>(data_Value_HeroicAttr_Index_A_0_Length);
                for (int data_Value_HeroicAttr_Index_A_0_Index = 0; data_Value_HeroicAttr_Index_A_0_Index < data_Value_HeroicAttr_Index_A_0_Length; ++data_Value_HeroicAttr_Index_A_0_Index)
                {
                    int HeroicAttr_Index_A_0 = ReadInteger(stream);
                    data_Value_HeroicAttr_Index_A.Add(HeroicAttr_Index_A_0);
                }
                data_Value.HeroicAttr.Add(data_Value_HeroicAttr_Index_A);
            }
            data.Add(data_Key, data_Value);
        }
    }

    /// <summary>
    /// Rows are read back to back with no length prefix, so one malformed row misaligns every row
    /// after it; a repeated id makes Add throw and abandons the whole parse.
    /// </summary>
    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int Length = ReadVariant(stream);
        Dictionary<int, TableBase> dict = new Dictionary<int, TableBase>(Length);
        for (int i = 0; i < Length; ++i)
        {
            RoleStarUpAttrTable obj = new RoleStarUpAttrTable();
            obj.Deserialize(stream);
            dict.Add(obj.id, obj);
        }
        return dict;
    }

    /// <summary>
    /// The top-level JSON dictionary maps row id to a dictionary of inner key to field dictionary;
    /// null input returns null, not an empty dictionary.
    /// </summary>
    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if(jsonData == null)
            return null;
        Dictionary<object, object> jsonObject = (Dictionary<object, object>)jsonData;
        Dictionary<int, TableBase> dict = new Dictionary<int, TableBase>(jsonObject.Count);
        foreach(KeyValuePair<object, object> kp in jsonObject)
        {
            // These casts run before the try, so a non-int key or non-dictionary value throws out
            // of Converter instead of being logged.
            int Key = (int)kp.Key;
            Dictionary<object, object> Value = (Dictionary<object, object>)kp.Value;
            try
            {
                RoleStarUpAttrTable obj = new RoleStarUpAttrTable();
                obj.id = Key;
                if(obj.data == null)
                    obj.data = new Dictionary<int, stRoleStarUpAttrParam>(Value.Count);
                else
                    obj.data.Clear();
                foreach(KeyValuePair<object, object> temp_kp in Value)
                {
                    int data_Key = (int)temp_kp.Key;
                    Dictionary<object, object> data_Value = (Dictionary<object, object>)temp_kp.Value;
                    stRoleStarUpAttrParam _temp = new stRoleStarUpAttrParam();
                    // Each (int) cast unboxes, so the value must already be a boxed int; a boxed
                    // long or double, or a missing field name, throws and drops this whole row
                    // through the catch.
                    _temp.Agility = (int)data_Value["Agility"];
                    _temp.AgilityExtra = (int)data_Value["AgilityExtra"];
                    _temp.Magic = (int)data_Value["Magic"];
                    _temp.MagicExtra = (int)data_Value["MagicExtra"];
                    _temp.Perception = (int)data_Value["Perception"];
                    _temp.PerceptionExtra = (int)data_Value["PerceptionExtra"];
                    _temp.Physique = (int)data_Value["Physique"];
                    _temp.PhysiqueExtra = (int)data_Value["PhysiqueExtra"];
                    _temp.Power = (int)data_Value["Power"];
                    _temp.PowerExtra = (int)data_Value["PowerExtra"];
                    List<object> _stConsumeListList = (List<object>)data_Value["ConsumeList"];
                    _temp.ConsumeList = new ItemData[_stConsumeListList.Count];
                    for(int ConsumeList_Index = 0; ConsumeList_Index < _stConsumeListList.Count; ++ConsumeList_Index)
                    {
                        ItemData stConsumeListVal = new ItemData();
                        stConsumeListVal.Parse(_stConsumeListList[ConsumeList_Index]);
                        _temp.ConsumeList[ConsumeList_Index] = stConsumeListVal;
                    }
                    List<object> _stBuffList = (List<object>)data_Value["Buff"];
                    _temp.Buff = new int[_stBuffList.Count];
                    for(int Buff_Index = 0; Buff_Index < _stBuffList.Count; ++Buff_Index)
                    {
                        _temp.Buff[Buff_Index] = (int)_stBuffList[Buff_Index]
                        ;
                    }
                    _temp.BuffDescription = (string)data_Value["BuffDescription"];
                    // The nested list is read from heroic_attr, unlike the PascalCase names of the
                    // other fields; each element must itself be a list.
                    List<object> _stHeroicAttrList = (List<object>)data_Value["heroic_attr"];
                    if(_temp.HeroicAttr == null)
                        _temp.HeroicAttr = new List<List<int>>(_stHeroicAttrList.Count);
                    else
                        _temp.HeroicAttr.Clear();
                    for (int HeroicAttr_Index = 0; HeroicAttr_Index < _stHeroicAttrList.Count; ++HeroicAttr_Index)
                    {
                        List<object> stHeroicAttrListVal = (List<object>)_stHeroicAttrList[HeroicAttr_Index];
                        List<int> tempstHeroicAttrListVal = new List<int>(stHeroicAttrListVal.Count);
                        for (int HeroicAttrListVal_Index = 0; HeroicAttrListVal_Index < stHeroicAttrListVal.Count; ++HeroicAttrListVal_Index)
                        {
                            int stHeroicAttrListVal_1 = (int)stHeroicAttrListVal[HeroicAttrListVal_Index];
                            tempstHeroicAttrListVal.Add(stHeroicAttrListVal_1);
                        }
                        _temp.HeroicAttr.Add(tempstHeroicAttrListVal);
                    }
                    obj.data.Add(data_Key, _temp);
                }
                dict.Add(Key, obj);
            }
            catch(Exception e)
            {
                // The failed row is logged with its id and stack trace and left out, so the result
                // can hold fewer rows than the input with no error reaching the caller.
                Log.e("解析 RoleStarUpAttrTable 表格失败：{0}, {1}", Key, e.StackTrace);
            }
        }
        return dict;
    }

    /// <summary>
    /// Requires data to be non-null. Each struct value is copied, translated on the copy and stored
    /// in a new dictionary that replaces data, because calling Translate on _kp.Value directly
    /// would change only a temporary.
    /// </summary>
    public override void Translate()
    {
        Dictionary<int, stRoleStarUpAttrParam> temp_data = new Dictionary<int, stRoleStarUpAttrParam>();
        foreach(KeyValuePair<int, stRoleStarUpAttrParam> _kp in data)
        {
            stRoleStarUpAttrParam _value = _kp.Value;
            _value.Translate();
            temp_data[_kp.Key] = _value;
        }
        data = temp_data;
    }

    public struct stRoleStarUpAttrParam
    {
        public int Agility { get; set; }
        public int AgilityExtra { get; set; }
        public int Magic { get; set; }
        public int MagicExtra { get; set; }
        public int Perception { get; set; }
        public int PerceptionExtra { get; set; }
        public int Physique { get; set; }
        public int PhysiqueExtra { get; set; }
        public int Power { get; set; }
        public int PowerExtra { get; set; }
        public ItemData[] ConsumeList { get; set; }
        public int[] Buff { get; set; }
        public string BuffDescription { get; set; }
        public List<List<int>> HeroicAttr { get; set; }
        /// <summary>
        /// Mutates this instance only, so the caller must store the instance back for the new text
        /// to be seen.
        /// </summary>
        public void Translate()
        {
            BuffDescription = MLManager.GetString(BuffDescription);
        }

        /// <summary>
        /// Disposes every ConsumeList item and empties each HeroicAttr list, which affects all
        /// copies sharing them, then nulls the references on this copy alone.
        /// </summary>
        public void Dispose()
        {
            if(ConsumeList != null)
            {
                for(int ConsumeList_Index = 0; ConsumeList_Index < ConsumeList.Length; ConsumeList_Index++)
                {
                    ConsumeList[ConsumeList_Index].Dispose();
                }
                ConsumeList = null;
            }
            Buff = null;
            if(HeroicAttr != null)
            {
                for(int i = 0; i < HeroicAttr.Count; ++i)
                {
                    HeroicAttr[i].Clear();
                }
                HeroicAttr.Clear();
                HeroicAttr = null;
            }
        }
    }
}
