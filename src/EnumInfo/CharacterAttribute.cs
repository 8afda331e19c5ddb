/*
 * Gives EnumInfo code PlayerActor's attribute ids under the same names, so an attribute can be
 * named without reaching into PlayerActor. Every member is defined as PlayerActor's own constant,
 * so the two sets cannot disagree. The numbering here is whatever PlayerActor assigns, not the
 * order of these lines, so reordering them changes no value. Being constants, each one can also
 * serve as a switch case label.
 */
namespace EnumInfo
{
    // The attribute ids RoleAttributeData.GetAttr reads (attrs[id - 1]): PlayerActor's, under the same names.
    public class CharacterAttribute
    {
        public const int Power = PlayerActor.Attr_Power;
        public const int Agility = PlayerActor.Attr_Agility;
        public const int Intelligence = PlayerActor.Attr_Intelligence;
        public const int Physique = PlayerActor.Attr_Physique;
        public const int Perception = PlayerActor.Attr_Perception;
        public const int Life = PlayerActor.Attr_Life;
        public const int Attack = PlayerActor.Attr_Attack;
        public const int Defense = PlayerActor.Attr_Defense;
        public const int MagicAttack = PlayerActor.Attr_MagicAttack;
        public const int MagicDefense = PlayerActor.Attr_MagicDefense;
        public const int Crit = PlayerActor.Attr_Crit;
        public const int CritResistance = PlayerActor.Attr_CritResistance;
        public const int ArmorPenetration = PlayerActor.Attr_ArmorPenetration;
        public const int MagicCrit = PlayerActor.Attr_MagicCrit;
        public const int Lifesteal = PlayerActor.Attr_Lifesteal;
        public const int Accuracy = PlayerActor.Attr_Accuracy;
        public const int Dodge = PlayerActor.Attr_Dodge;
        public const int Counter = PlayerActor.Attr_Counter;
        public const int Heal = PlayerActor.Attr_Heal;
        public const int ManaRegeneration = PlayerActor.Attr_ManaRegeneration;
        public const int RageRegeneration = PlayerActor.Attr_RageRegeneration;
        public const int MagicPenetration = PlayerActor.Attr_MagicPenetration;
        public const int SkillLvUp = PlayerActor.Attr_SkillLvUp;
    }
}
