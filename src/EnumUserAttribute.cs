public enum EnumUserAttribute
{
    WAKE_DUST = 0
}
