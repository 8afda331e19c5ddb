/// <summary>
/// Values read under this name (UIExpeditionChooseBattlefieldPage.cs), numbered in declaration order.
/// </summary>
public enum GameMapType
{
    EXPEDITION_TO_MAINCITY = 0,
    EXPEDITION_TO_PLAY = 1,
}
