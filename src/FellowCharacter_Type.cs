/// <summary>
/// 武将站位类型
/// </summary>
public enum FellowCharacter_Type
{
    /// <summary>
    /// Numbers here do not match Pro_Type for the same role (melee is 0 here and 1 there), so never
    /// cast between the two.
    /// </summary>
    FellowCharacter_Damage = 0,     //0 近战输出
    FellowCharacter_Defence = 1,        //1 防御
    FellowCharacter_Treatment = 2,        //2 辅助
    FellowCharacter_Assist = 3,        //3 远程输出
    FellowCharacter_Magic_Damage = 4,   //4 法术输出
}
