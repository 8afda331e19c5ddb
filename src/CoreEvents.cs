public class CoreEvents
{
    public const int HeroIllustration = 7310041;
    public const int OnRequestExpeditionInfo = 7310042;
    public const int BookFellowGetScrollClose = 7310043;
    public const int MoneyCountChanged = 7310044;
    public const int CloseToMaincity = 7310045;
}
