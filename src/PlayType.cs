/// <summary>
/// Values read under this name (UIAdventurePopGetPage.cs), numbered in declaration order.
/// </summary>
public enum PlayType
{
    Adventure = 0,
}
