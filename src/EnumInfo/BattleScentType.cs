/*
 * BattleScentType constants in EnumInfo, with Adventure, zero, as the only one.
 */
namespace EnumInfo
{
    public class BattleScentType
    {
        public const int Adventure = 0;
    }
}
