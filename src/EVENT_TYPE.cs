/// <summary>
/// Event ids as integer constants: three fixed values of its own, and five gem completion ids that
/// reuse GameEventIDs values, so a listener registered under either class's name receives the same
/// event.
/// </summary>
public class EVENT_TYPE
{
    public const int CONNECTION_CLOSED = 7310139;
    public const int ON_KEYMAP_OPENED = 7310140;
    public const int ON_BACK_TO_CITY_CLICK = 7310141;
    public const int ONQUALITYUP_COMPLETE = GameEventIDs.EID_GEM_QUEALITYUP;
    public const int ONGEMRESET_COMPLETE = GameEventIDs.EID_GEM_RESET;
    public const int ONBLESS_COMPLETE = GameEventIDs.EID_GEM_BLESS;
    public const int ONSAVEBLESS_COMPLETE = GameEventIDs.EID_GEM_SAVE_BLESS;
    public const int GEM_CONSUME_LEVEL_UP_DIRTY = GameEventIDs.EID_GEM_CONSUME_CHANGE;
}
