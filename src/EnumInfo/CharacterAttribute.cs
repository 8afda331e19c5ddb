namespace EnumInfo
{
    public class CharacterAttribute
    {
        public const int Power = 0;
        public const int Agility = 1;
        public const int Intelligence = 2;
        public const int Physique = 3;
        public const int Perception = 4;
        public const int Life = 5;
        public const int Attack = 6;
        public const int Defense = 7;
        public const int MagicAttack = 8;
        public const int MagicDefense = 9;
        public const int Crit = 10;
        public const int CritResistance = 11;
        public const int ArmorPenetration = 12;
        public const int MagicCrit = 13;
        public const int Lifesteal = 14;
        public const int Accuracy = 15;
        public const int Dodge = 16;
        public const int Counter = 17;
        public const int Heal = 18;
        public const int ManaRegeneration = 19;
        public const int RageRegeneration = 20;
        public const int MagicPenetration = 21;
        public const int SkillLvUp = 22;
    }
}
