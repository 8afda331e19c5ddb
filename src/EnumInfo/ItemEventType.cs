/*
 * Item event type constants in EnumInfo; FELLOW, zero, is the only one.
 */
namespace EnumInfo
{
    public class ItemEventType
    {
        public const int FELLOW = 0;
    }
}
