public class EVENT_TYPE
{
    public const int CONNECTION_CLOSED = 7310139;
    public const int ON_KEYMAP_OPENED = 7310140;
    public const int ON_BACK_TO_CITY_CLICK = 7310141;
    public const int ONQUALITYUP_COMPLETE = 7310142;
    public const int ONGEMRESET_COMPLETE = 7310143;
    public const int ONBLESS_COMPLETE = 7310144;
    public const int ONSAVEBLESS_COMPLETE = 7310145;
    public const int GEM_CONSUME_LEVEL_UP_DIRTY = 7310146;
}
