/*
 * Holds one VIP mall category item: shop and store ids, VIP level and player level ranges, current
 * and original price, a title and a description. ShopId is the record key, because Deserialize and
 * Converter both copy it into id and Parser keys rows by that id. Serialize and Deserialize share
 * one field order of eight integers followed by two strings. Converter flattens two-element range
 * lists and renamed price fields into properties, and stops at the first malformed entry.
 */
using System.IO;
using System.Collections.Generic;

/// <summary>
/// VIP商城分类表格类
/// </summary>
public class VipMallTypeItemTable : TableBase
{
    /// <summary>
    /// 商品ID
    /// </summary>
    public int ShopId { get; private set; }

    /// <summary>
    /// 商店ID
    /// </summary>
    public int StoreId { get; private set; }

    /// <summary>
    /// VIP等级区间最小值
    /// </summary>
    public int VipLevelMin { get; private set; }

    /// <summary>
    /// VIP等级区间最大值
    /// </summary>
    public int VipLevelMax { get; private set; }

    /// <summary>
    /// 等级区间最小值
    /// </summary>
    public int LevelMin { get; private set; }

    /// <summary>
    /// 等级区间最大值
    /// </summary>
    public int LevelMax { get; private set; }

    /// <summary>
    /// 当前价格
    /// </summary>
    public int Price { get; private set; }

    /// <summary>
    /// 原价格
    /// </summary>
    public int OrigPrice { get; private set; }

    /// <summary>
    /// 标题
    /// </summary>
    public string Title { get; private set; }

    /// <summary>
    /// 描述
    /// </summary>
    public string Desc { get; private set; }

    public override void Dispose()
    {
    }

    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;

        // 写入
        this.WriteInteger(ShopId);
        // No separate id is written; Deserialize restores id from the leading ShopId, so the first
        // integer must stay ShopId.
        this.WriteInteger(StoreId);
        this.WriteInteger(VipLevelMin);
        this.WriteInteger(VipLevelMax);
        this.WriteInteger(LevelMin);
        this.WriteInteger(LevelMax);
        this.WriteInteger(Price);
        this.WriteInteger(OrigPrice);
        this.WriteString(Title);
        this.WriteString(Desc);
    }

    public override void Deserialize(Stream stream)
    {
        // 序列化初始化
        id = ShopId = ReadInteger(stream);
        StoreId = ReadInteger(stream);
        VipLevelMin = ReadInteger(stream);
        VipLevelMax = ReadInteger(stream);
        LevelMin = ReadInteger(stream);
        LevelMax = ReadInteger(stream);
        Price = ReadInteger(stream);
        OrigPrice = ReadInteger(stream);
        Title = ReadString(stream);
        Desc = ReadString(stream);
    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        // Reads the record count, then that many rows in sequence keyed by id; a repeated ShopId
        // makes Add throw.
        int count = ReadVariant(stream);
        Dictionary<int, TableBase> dictType = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; ++i)
        {
            VipMallTypeItemTable data = new VipMallTypeItemTable();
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

        Dictionary<System.Object, System.Object> dictJson = jsonData as Dictionary<System.Object, System.Object>;

        Dictionary<int, TableBase> dictType = new Dictionary<int, TableBase>(dictJson.Count);
        try
        {
            // 遍历每条数据
            foreach (var kv in dictJson)
            {
                int ShopId = (int)kv.Key;
                Dictionary<System.Object, System.Object> Value = kv.Value as Dictionary<System.Object, System.Object>;
                VipMallTypeItemTable data = new VipMallTypeItemTable();
                // The outer key fills both id and ShopId.
                data.id = data.ShopId = ShopId;
                data.StoreId = (int)Value["StoreId"];
                // VipLevelRange is a list whose first element is the minimum and second the
                // maximum; [3, 8] gives VipLevelMin 3 and VipLevelMax 8, and fewer than two
                // elements throws.
                List<System.Object> arr = Value["VipLevelRange"] as List<System.Object>;
                data.VipLevelMin = (int)arr[0];
                data.VipLevelMax = (int)arr[1];
                // LevelRange uses the same two-element layout for the player level bounds.
                arr = Value["LevelRange"] as List<System.Object>;
                data.LevelMin = (int)arr[0];
                data.LevelMax = (int)arr[1];
                // Price comes from the DiscountPrice key and OrigPrice from CostPrice.
                data.Price = (int)Value["DiscountPrice"];
                data.OrigPrice = (int)Value["CostPrice"];
                data.Title = (string)Value["Title"];
                data.Desc = (string)Value["Description"];

                dictType.Add(ShopId, data);
            }
        }
        catch
        {
            // Any exception ends the loop; rows already added are still returned.
            Log.e("VipMallTypeItemTable Converter Failed.");
        }

        return dictType;
    }
}
