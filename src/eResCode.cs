public enum eResCode
{
    RE_FAIL = 0,
    RE_SUCCESS = 1
}
