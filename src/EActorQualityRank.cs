/// <summary>
/// Six ranks numbered 0 to 5, so EAQR_n has the value n minus one.
/// </summary>
public enum EActorQualityRank
{
    EAQR_1 = 0,
    EAQR_2 = 1,
    EAQR_3 = 2,
    EAQR_4 = 3,
    EAQR_5 = 4,
    EAQR_6 = 5
}
