/*
 * Random box states in EnumInfo: Opened is zero, GetReward is one.
 */
namespace EnumInfo
{
    public enum RandomBoxStatus
    {
        Opened = 0,
        GetReward = 1
    }
}
