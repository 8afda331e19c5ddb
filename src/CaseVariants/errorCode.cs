public class errorCode
{
    public const int ADVENTURE_SHOW_SELF_NOT_RANK = 0;
    public const int EXPEDITION_HIGHEST_SCORE = 1;
    public const int EXPEDITION_DAILY_SCORE = 2;
}
