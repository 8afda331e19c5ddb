/// <summary>
/// Text keys looked up through KeywordsMgr.T; each key is its own name.
/// </summary>
public class KeyWords
{
    public const string MSG_GEM_HIGH_RATE = "MSG_GEM_HIGH_RATE";
    public const string MSG_GEM_LOW_RATE = "MSG_GEM_LOW_RATE";
    public const string MSG_GEM_SNATCH_NO_HERO_INFO = "MSG_GEM_SNATCH_NO_HERO_INFO";
}
