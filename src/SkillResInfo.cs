/// <summary>
/// Groups small enums and plain data structs: form types, fellow summary records for base stats,
/// treasure, equipment, potential and skill levels, a face mapping, and camp, mark and flying-word
/// kinds.
/// </summary>
public enum FormType
{
    Form1 = 1, //普通攻击
    Form2 = 2, //缓解攻击
    Form3 = 3 //施放技能
}
public struct FellowSummaryBaseInfo
{
    public int fellow_id;
    public int exp;
    public int level;
    public int star;
    public int star_angle;
    public int quality;
}
public struct FellowSummaryTreasureItem
{
    public int treasure_id;
    public int treasure_instance_id;
    public int star;
    public int main_attr;
    public int fight_attr;
    public int quality;
}
public struct FellowSummaryEquipItem
{
    public int equip_id;
    public int equip_instance_id;
    public int equip_level;
    public int enchant_level;
}
public struct FellowSummaryPotentialItem
{
    public int potential_attr;
    public int potential_value;
}
/// <summary>
/// levels is a reference array, so a copy of this struct shares the same array.
/// </summary>
public struct FellowSummarySkillInfo
{
    public int[] levels;
}
/// <summary>
/// Both arrays are references, so copies of this struct share them.
/// </summary>
public struct FaceType
{
    public int type;
    public int[] actorIds;
    public UnityEngine.Vector2[] texOffsets;
}
/// <summary>
/// Camp IDs start at 1, so zero matches no camp.
/// </summary>
public enum FellowCampID_Type
{
    FellowCampID_Caribbean = 1,
    FellowCampID_Navy = 2,
    FellowCampID_SeaMonster = 3,
    FellowCampID_Other = 4,
}
/// <summary>
/// Mark values rise from A at 1 to SSS at 5 in declaration order, so comparing values follows that
/// order.
/// </summary>
public enum FellowMark_Type
{
    FellowMark_A = 1,
    FellowMark_S = 2,
    FellowMark_S_High = 3,
    FellowMark_SS = 4,
    FellowMark_SSS = 5,
}
public enum FlywordType
{
    SkillCrit = 0,
    SkillHurt = 1,
    AttackCrit = 2,
    AttackHurt = 3,
    Broken = 4,
    Block = 5,
    Dodge = 6,
    Treatment = 7,
    Dot = 8,
    SkillWord = 9,
}
