public class EVENT_TYPE
{
    public const int CONNECTION_CLOSED = 7310174;
    public const int ON_KEYMAP_OPENED = 7310175;
    public const int ON_BACK_TO_CITY_CLICK = 7310176;
    public const int ONQUALITYUP_COMPLETE = 7310177;
    public const int ONGEMRESET_COMPLETE = 7310178;
    public const int ONBLESS_COMPLETE = 7310179;
    public const int ONSAVEBLESS_COMPLETE = 7310180;
    public const int GEM_CONSUME_LEVEL_UP_DIRTY = 7310181;
}
