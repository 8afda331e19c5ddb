/*
 * Sweep kinds in EnumInfo; Free, zero, is the only member.
 */
namespace EnumInfo
{
    public enum SweepType
    {
        Free = 0
    }
}
