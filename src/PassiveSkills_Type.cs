/// <summary>
/// 武将职业类型
/// </summary>
public enum Pro_Type
{
    /// <summary>
    /// The digit suffix is the stored value, and the comments give the role of each.
    /// </summary>
    Pro_Type_0 = 0,         // 法术输出 
    Pro_Type_1 = 1,         // 近战输出
    Pro_Type_2 = 2,         // 远程输出
    Pro_Type_3 = 3,         // 防御
    Pro_Type_4 = 4,         // 辅助
}

/// <summary>
/// 武将站位类型
/// </summary>
public enum Position_Type
{
    /// <summary>
    /// 0 means no position; real rows are 1 to 3, front to back.
    /// </summary>
    Position_None = 0,
    Position_Front = 1,
    Position_Middle = 2,
    Position_Back = 3,
}
