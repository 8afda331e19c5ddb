/// <summary>
/// Animation kinds as int constants 0 and 1, not an enum, so they need no casts.
/// </summary>
public class EGUIPageAnimType
{
    public const int AnchoredPosition = 0;
    public const int Disappear = 1;
}
