namespace EnumInfo
{
    public class EquipmentInfo
    {
        public const int MaxFellowsEquipmentNumber = 0;
    }
}
