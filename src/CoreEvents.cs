public class CoreEvents
{
    public const int HeroIllustration = 7310018;
    public const int OnRequestExpeditionInfo = 7310019;
    public const int MoneyCountChanged = 7310020;
    public const int CloseToMaincity = 7310021;
}
