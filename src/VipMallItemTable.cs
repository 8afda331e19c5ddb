/*
 * Holds one VIP mall item: shop and sub ids, size, colour, picture and icon name lists, a count
 * and a sort index. The record is keyed by ShopSubId: Deserialize and Converter both copy it into
 * id, and Parser uses that id as the dictionary key. Serialize writes ShopId, ShopSubId, the two
 * strings, each list as a variant length followed by its strings, and OrderIndex, and Deserialize
 * reads them in that exact order. Converter wraps its whole loop in one try, so the first bad
 * entry stops the loop and the rows converted so far are returned.
 */
using System.IO;
using System.Collections.Generic;

/// <summary>
/// VIP商城物品表格
/// </summary>
public class VipMallItemTable : TableBase {

    /// <summary>
    /// 商品ID
    /// </summary>
    public int ShopId { get; private set; }

    /// <summary>
    /// 商品子ID
    /// </summary>
    public int ShopSubId { get; private set; }

    /// <summary>
    /// 商品尺寸
    /// </summary>
    public string ShopSize { get; private set; }

    /// <summary>
    /// 商品颜色
    /// </summary>
    public string ShopColor { get; private set; }

    /// <summary>
    /// 商品图片列表
    /// </summary>
    public string[] PictureList { get; private set; }

    /// <summary>
    /// 商品Icon列表
    /// </summary>
    public string[] IconList { get; private set; }

    /// <summary>
    /// 商品数量
    /// </summary>
    public int Num { get; private set; }

    /// <summary>
    /// 排序索引
    /// </summary>
    public int OrderIndex { get; private set; }

    public override void Dispose()
    {
    }

    public override void Serialize(ref Stream stream)
    {
        // The instance Write calls use this stored stream, so it is set before any field is
        // written.
        this.stream = stream;

        // 写入
        this.WriteInteger(ShopId);
        this.WriteInteger(ShopSubId);
        this.WriteString(ShopSize);
        this.WriteString(ShopColor);

        // 写入 PictureList
        this.WriteVariant(PictureList.Length);
        // Both arrays must be non-null before Serialize, since Length is read directly for the
        // length prefix.
        for (int i = 0; i < PictureList.Length; ++i)
        {
            this.WriteString(PictureList[i]);
        }

        // 写入 IconList
        this.WriteVariant(IconList.Length);
        for (int i = 0; i < IconList.Length; ++i)
        {
            this.WriteString(IconList[i]);
        }

        this.WriteInteger(OrderIndex);
    }

    public override void Deserialize(Stream stream)
    {
        // 序列化初始化
        ShopId = ReadInteger(stream);
        // ShopSubId doubles as the record id, so Parser keys rows by it rather than by ShopId, and
        // two items with the same sub id collide.
        id = ShopSubId = ReadInteger(stream);
        ShopSize = ReadString(stream);
        ShopColor = ReadString(stream);

        // 读入 PictureList
        int count = ReadVariant(stream);
        // The array is sized by the variant count just read; a count of 3 gives three ReadString
        // calls, and a count of 0 yields an empty array, not null.
        PictureList = new string[count];
        for (int i = 0; i < count; ++i)
        {
            PictureList[i] = ReadString(stream);
        }

        // 读入 IconList
        count = ReadVariant(stream);
        IconList = new string[count];
        for (int i = 0; i < count; ++i)
        {
            IconList[i] = ReadString(stream);
        }

        OrderIndex = ReadInteger(stream);
    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int count = ReadVariant(stream);
        Dictionary<int, TableBase> dictType = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; ++i)
        {
            VipMallItemTable data = new VipMallItemTable();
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
            // 遍历每条商城商品数据
            foreach (var kv in dictJson)
            {
                // The outer dictionary key becomes both ShopSubId and id.
                int ShopSubId = (int)kv.Key;
                Dictionary<System.Object, System.Object> Value = kv.Value as Dictionary<System.Object, System.Object>;
                VipMallItemTable data = new VipMallItemTable();
                data.id = data.ShopSubId = ShopSubId;
                data.ShopId = (int)Value["ShopId"];
                data.ShopSize = (string)Value["ShopSize"];
                // The data field is spelled ShopColour while the property is ShopColor.
                data.ShopColor = (string)Value["ShopColour"];

                // Both list fields must be lists; for any other type as returns null, arr.Count
                // throws, and the outer catch ends the loop.
                List<System.Object> arr = Value["PictureList"] as List<System.Object>;
                data.PictureList = new string[arr.Count];
                for (int i = 0; i < arr.Count; ++i)
                {
                    data.PictureList[i] = (string)arr[i];
                }

                arr = Value["IconList"] as List<System.Object>;
                data.IconList = new string[arr.Count];
                for (int i = 0; i < arr.Count; ++i)
                {
                    data.IconList[i] = (string)arr[i];
                }

                data.OrderIndex = (int)Value["OrderIndex"];
                dictType.Add(ShopSubId, data);
            }
        }
        catch (System.Exception e)
        {
            // Only the exception message is logged, with no row key.
            Log.e("VipMallItemTable Converter Failed. {0}", e.Message);
        }

        return dictType;
    }
}
