/// <summary>
/// Its only member, ScaleOut, is 0, so it is also the default value.
/// </summary>
public enum eUIAnimationType
{
    ScaleOut = 0
}
