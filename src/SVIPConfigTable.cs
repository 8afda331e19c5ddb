/*
 * Holds SVIP recommendation rows: three text strings, a VIP level, an enable flag and an array of
 * reward items for each id. Rows load from a binary stream through Parser and Deserialize, or from
 * parsed JSON through Converter, which builds each reward with ItemData.Parse. GetReward gives
 * bounds-checked access to the rewards.
 */
using System.Collections.Generic;
using System.IO;

/// <summary>
/// SVIP推荐表
/// </summary>
public class SVIPConfigTable : TableBase
{
    public SVIPConfigTable() { }

    public string text1 { get; set; }
    public string text2 { get; set; }
    public string text3 { get; set; }
    public int vipLevel { get; set; }
    public int enable { get; set; }
    public ItemData[] Items { get; set; }

    public ItemData GetReward(int idx)
    {
        // Returns null instead of throwing for a negative index, a null array or an index past the
        // end. Example: with three items, indices 0 to 2 return items and 3 returns null.
        if (idx < 0 || null == Items || idx >= Items.Length)
        {
            return null;
        }
        return Items[idx];
    }


    [NoToLua]
    public override void Dispose()
    {
        // Each item is disposed before the array is dropped; a second Dispose finds Items null and
        // does nothing.
        if (null != Items)
        {
            for (int i = 0; i < Items.Length; i++)
            {
                Items[i].Dispose();
            }

            Items = null;
        }
    }

    [NoToLua]
    public override void Serialize(ref System.IO.Stream stream)
    {
        this.stream = stream;
        this.WriteInteger(id);
        this.WriteString(text1);
        this.WriteString(text2);
        this.WriteString(text3);
        this.WriteInteger(vipLevel);
        this.WriteInteger(enable);
        // The reward array goes last: ItemData.SerializeArray writes it and
        // ItemData.DeserializeArray reads it back in Deserialize. The scalar fields above must
        // keep the same order in both methods.
        ItemData.SerializeArray(ref stream, Items);
    }

    [NoToLua]
    public override void Deserialize(System.IO.Stream stream)
    {
        id = TableBase.ReadInteger(stream);
        text1 = TableBase.ReadString(stream);
        text2 = TableBase.ReadString(stream);
        text3 = TableBase.ReadString(stream);
        vipLevel = TableBase.ReadInteger(stream);
        enable = TableBase.ReadInteger(stream);
        Items = ItemData.DeserializeArray(stream);
    }

    [NoToLua]
    public static Dictionary<int, TableBase> Parser(System.IO.Stream stream)
    {
        int jsonCount = TableBase.ReadVariant(stream);
        Dictionary<int, TableBase> dic = new Dictionary<int, TableBase>(jsonCount);
        for (int i = 0; i < jsonCount; i++)
        {
            SVIPConfigTable instance = new SVIPConfigTable();
            instance.Deserialize(stream);
            dic.Add(instance.id, instance);
        }

        return dic;
    }

    [NoToLua]
    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (null == jsonData)
            return null;

        Dictionary<object, object> tmpdic = (Dictionary<object, object>)jsonData;
        Dictionary<int, TableBase> dic = new Dictionary<int, TableBase>(tmpdic.Count);
        foreach (var item in tmpdic)
        {
            int key = (int)item.Key;
            Dictionary<object, object> value = (Dictionary<object, object>)item.Value;
            try
            {
                SVIPConfigTable instance = new SVIPConfigTable();
                instance.id = key;
                instance.text1 = (string)value["text1"];
                instance.text2 = (string)value["text2"];
                instance.text3 = (string)value["text3"];
                // The JSON key is "vip_level", which differs from the property name.
                instance.vipLevel = (int)value["vip_level"];
                instance.enable = (int)value["enable"];

                // "reward" is required and must be a List<object>. A missing key or any other type
                // throws, the catch logs it, and this row is left out.
                List<object> rew = (List<object>)value["reward"];
                instance.Items = new ItemData[rew.Count];
                for (int i = 0; i < rew.Count; i++)
                {
                    ItemData data = new ItemData();
                    data.Parse(rew[i]);
                    instance.Items[i] = data;
                    Log.d(" Items[" + i + "] " + data.ID + " " + data.Type + " " + data.Count);
                }

                Log.d("text1 " + instance.text1
                + " text2 " + instance.text2
                + " text3 " + instance.text3
                + " vipLevel " + instance.vipLevel);

                // The row is added only after every reward parses, so a failing row is dropped
                // whole while later rows still load.
                dic.Add(key, instance);
            }
            catch (System.Exception e)
            {
                Log.e("解析 SVIPConfigTable 表格失败：{0}, {1}", key, e.StackTrace);
            }

        }

        return dic;
    }

}
