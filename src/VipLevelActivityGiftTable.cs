/*
 * Holds one VIP activity gift group: an id plus a map from gift key to stVLAGiftData, filled
 * either from a binary stream or from parsed nested dictionaries. Parser reads a variant record
 * count, then calls Deserialize once per record and keys the result by id. Serialize writes the
 * same layout in the same order, so the two methods must change together. Converter builds records
 * from dictionaries and logs, then leaves out, any record whose gifts fail to parse.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// VIP活动-礼品组
/// </summary>
public class VipLevelActivityGiftTable : TableBase
{
    /// <summary>
    /// 礼品列表
    /// </summary>
    public Dictionary<int, stVLAGiftData> Gifts { get; private set; }

	/// <summary>
	/// Disposes every gift value before clearing, then drops the map, so a later Deserialize or
	/// Converter allocates a fresh one.
	/// </summary>
	public override void Dispose ()
    {
        if (Gifts != null)
        {
            foreach (var v in Gifts)
            {
                v.Value.Dispose();
            }
            Gifts.Clear();
            Gifts = null;
        }
	}
	
    public override void Serialize(ref Stream stream)
    {
        // The instance WriteInteger calls below write to this stored stream, so it must be
        // assigned before the first write.
        this.stream = stream;
        // 写入Key
        this.WriteInteger(id);

        // 写入Gifts
        int count = Gifts == null ? 0 : Gifts.Count;
        // A null map is written as count 0; Deserialize reads that back as no entries and leaves
        // Gifts null on a fresh instance.
        WriteVariant(ref stream, count);
        if (count > 0)
        {
            foreach (var v in Gifts)
            {
                // 写入key
                this.WriteInteger(v.Key);
                // 写入val
                stVLAGiftData g = v.Value;
                g.Serialize(ref stream);
            }
        }
    }

    public override void Deserialize(Stream stream)
    {
        // 序列化初始化
        id = ReadInteger(stream);

        // 读入Gifts
        int count = ReadVariant(stream);
        // Reuses an existing map by clearing it, or allocates one sized to count; with count 0 a
        // fresh instance keeps Gifts null, so readers must check for null.
        if (count > 0)
        {
            if (Gifts == null)
            {
                Gifts = new Dictionary<int, stVLAGiftData>(count);
            }
            else
            {
                Gifts.Clear();
            }
        }
        else
        {
            if (Gifts != null)
            {
                Gifts.Clear();
            }
        }
        // Each entry is a key integer followed by the gift's own serialized body, mirroring the
        // loop in Serialize; a repeated key makes Add throw.
        for (int i = 0; i < count; ++i)
        {
            // 读入key
            int key = ReadInteger(stream);

            // 读入val
            stVLAGiftData val = new stVLAGiftData();
            val.Deserialize(stream);

            // 设置
            Gifts.Add(key, val);
        }
    }

    /// <summary>
    /// Records lie back to back after the count, and each record's id comes from its own data; a
    /// duplicate id makes Add throw and abandons the whole parse.
    /// </summary>
    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int count = ReadVariant(stream);
        Dictionary<int, TableBase> dictType = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; ++i)
        {
            VipLevelActivityGiftTable data = new VipLevelActivityGiftTable();
            data.Deserialize(stream);
            dictType.Add(data.id, data);
        }

        return dictType;
    }

    public static Dictionary<int, TableBase> Converter(System.Object jsonData)
    {
        if (jsonData == null)
        {
            return null;
        }

        // If jsonData is not a Dictionary<object, object>, as yields null and the Count read on
        // the next line throws.
        Dictionary<System.Object, System.Object> dictJson = jsonData as Dictionary<System.Object, System.Object>;

        Dictionary<int, TableBase> dictType = new Dictionary<int, TableBase>(dictJson.Count);
        foreach (var kv in dictJson)
        {
            // The key cast sits outside the try, so a key that is not a boxed int throws out of
            // Converter instead of being logged.
            int Key = (int)kv.Key;
            Dictionary<System.Object, System.Object> Value = kv.Value as Dictionary<System.Object, System.Object>;
            try
            {
                VipLevelActivityGiftTable data = new VipLevelActivityGiftTable();
                data.id = Key;

                // 解析 Gifts
                if (data.Gifts == null)
                {
                    data.Gifts = new Dictionary<int, stVLAGiftData>(Value.Count);
                }
                else
                {
                    data.Gifts.Clear();
                }
                // Each inner entry maps a gift key to a dictionary handed to stVLAGiftData.Parse;
                // an exception here is caught below, and the whole record is left out of dictType.
                foreach (var tv in Value)
                {
                    int tkey = (int)tv.Key;
                    Dictionary<System.Object, System.Object> giftJson = tv.Value as Dictionary<System.Object, System.Object>;
                    stVLAGiftData val = new stVLAGiftData();
                    val.Parse(giftJson);
                    data.Gifts.Add(tkey, val);
                }

                dictType.Add(Key, data);
            }
            catch (System.Exception e)
            {
                Log.e("解析 VipLevelActivityGift 表格失败：{0}, {1}", Key, e.StackTrace);
            }
        }

        return dictType;
    }
}
