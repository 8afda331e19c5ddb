/*
 * Error code enum in EnumInfo; ErrorOK is zero, its only member.
 */
namespace EnumInfo
{
    public enum ErrorCode
    {
        ErrorOK = 0
    }
}
