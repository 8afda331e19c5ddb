using UnityEngine;

/// <summary>
/// Colour strings are Unity rich-text values; entries with six hex digits have no alpha part.
/// </summary>
public static class ColorInfo
{
    // 通用颜色值
    // RGBA 透明
    public static string transparent = "#ffffff00";
    // RGBA 黑色
    public static string black = "#000000ff";
    // RGBA 白色
    public static string white = "#fffad0";
    // RGBA 棕色
    public static string brown = "#614323FF";
    // RGBA 绿色
    public static string green = "#a8ee39";
    // RGBA 蓝色
    public static string blue = "#39caee";
    // RGBA 紫色
    public static string purple = "#a863c8";
    // RGBA 橙色
    public static string orange = "#e4ab3e";
    // RGBA 红色
    public static string red = "#f43e35";
    // RGBA 灰黄
    public static string grayYellow = "#CC9433FF";


    // 额外颜色值
    // RGBA 黄色
    public static string yellow = "#fbdb54";

    // 各色等级对应颜色组
    public static string[] rank = { white, green, blue, purple, orange, red };

    // 根据色阶获取对应品级的
    public static string QualityString(string s, int quality)
    {
        // quality is 1-based: 1 picks white and 6 picks red; any other value throws
        // IndexOutOfRangeException.
        return string.Format("<color={0}>{1}</color>", rank[quality - 1], s);
    }

    /// <summary>
    /// Two consecutive grades share each colour, so a zero-based grade index of 0 to 11 maps to
    /// white through red.
    /// </summary>
    public static string[] shipRank = { white, white, green, green, blue, blue, purple, purple, orange, orange, red, red };

    // 船商颜色定义:
    public static string shipTradeOtherPeople = "#dac7aaff";    // 船商交易的对象是其他玩家的颜色值
    public static string shipTradeRobMePeople = "#e12a0cff";    // 抢我物品的玩家的颜色值

    // 各个海域的名字颜色
    // 海根：海贼
    public static string trainingPirate = "#e85344ff";

    // 兀思里克:海兽
    public static string trainingSeaMonster = "#28cb7dff";
    
    // 契至族海域:野蛮人
    public static string trainingSavage = "#e8ae4eff";
    
    // 王都海域:海军
    public static string trainingNavy = "#55a4e8ff";

    // 各种颜色等级对应的装备名字描边颜色
    // 白色：
    public static Color whiteOutLine = new Color(0.18039216f, 0.18039216f, 0.18039216f, 1f);    // color="#2e2e2eff"
    // 绿色：
    public static Color greenOutLine = new Color(0.10980392f, 0.16862746f, 0.101960786f, 1f);      // "#1c2b1aff"
    // 蓝色：
    public static Color blueOutLine = new Color(0.101960786f, 0.11764706f, 0.16862746f, 1f);     // "#1a1e2bff"
    // 紫色：
    public static Color purpleOutLine = new Color(0.14509805f, 0.10980392f, 0.16470589f, 1f);     // "#251c2aff"
    // 橙色：
    public static Color orangeOutLine = new Color(0.16862746f, 0.11764706f, 0.101960786f, 1f);    // "#2b1e1aff"
    
    // 炼金界面，未激活的属性颜色值
    public static Color DisActiveGemAttrOutline = new Color(0.21568628f, 0.09803922f, 0.05490196f, 1f);     // #37190eff
    // 已激活的属性颜色值
    public static Color ActiveGemAttr = new Color(1f, 0.9882353f, 0.87058824f, 1f);         //   #fffcde
    // 未激活的属性颜色值
    public static Color DisActiveGemAttr = new Color(0.6745098f, 0.6627451f, 0.5176471f, 1f); // #aca984ff

    /// <summary>
    /// Only five outline colours exist, indexed from white to orange; there is no red entry, unlike
    /// rank.
    /// </summary>
    public static Color[] outLineColor = { whiteOutLine, greenOutLine, blueOutLine, purpleOutLine, orangeOutLine, };
}
