/// <summary>
/// Values read under this name (UIFellowAttrPage.cs), numbered in declaration order.
/// </summary>
public enum PlayerActorQuality
{
    Blue = 0,
    Purple = 1,
}
