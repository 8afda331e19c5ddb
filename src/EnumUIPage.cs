public enum EnumUIPage
{
    UIADVENTURESHOPPAGE = 7320044
}
