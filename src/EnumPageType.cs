public enum EnumPageType
{
    FULL_SCREEN = 0
}
