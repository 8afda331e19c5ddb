namespace EnumInfo
{
    public class EquipmentInfo
    {
        /// <summary>The equipment slots of a fellow (EquipSeq 1..6, as EquipDataNew and FellowEquipNew hold EQUIPMENT_MAX);
        /// FightTeamPrefab sizes its array with it and indexes it at EquipSeq - 1.</summary>
        public const int MaxFellowsEquipmentNumber = 6;
    }
}
