/// <summary>
/// String keys, each of whose values is exactly its own constant name.
/// </summary>
public class errorCode
{
    public const string ADVENTURE_SHOW_SELF_NOT_RANK = "ADVENTURE_SHOW_SELF_NOT_RANK";
    public const string EXPEDITION_HIGHEST_SCORE = "EXPEDITION_HIGHEST_SCORE";
    public const string EXPEDITION_DAILY_SCORE = "EXPEDITION_DAILY_SCORE";
}
