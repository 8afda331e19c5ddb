/*
 * Fellow quality break constants: FellowQualityBreak1 is zero, FellowQualityBreak2 is one.
 */
namespace EnumInfo
{
    public class PlayerActorAttr
    {
        public const int FellowQualityBreak1 = 0;
        public const int FellowQualityBreak2 = 1;
    }
}
