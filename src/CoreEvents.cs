/// <summary>
/// Four event ids: two numbers of its own, 7310019 and 7310020, and two GameEventIDs book ids.
/// </summary>
public class CoreEvents
{
    public const int HeroIllustration = GameEventIDs.EID_GET_UNLOCK_BOOK_BUFF;
    public const int OnRequestExpeditionInfo = 7310019;
    public const int MoneyCountChanged = 7310020;
    public const int CloseToMaincity = GameEventIDs.EID_BOOK_INFO_BACKTO_MAINCITY;
}
