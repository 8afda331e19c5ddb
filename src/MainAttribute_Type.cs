/// <summary>
/// 主属性参数
/// </summary>
public enum MainAttribute_Type
{
    /// <summary>
    /// Numbering starts at 1, so a default value of zero matches no member.
    /// </summary>
    MainAttribute_Pow = 1,
    MainAttribute_Agility = 2,
    MainAttribute_Intelligence = 3,
}
