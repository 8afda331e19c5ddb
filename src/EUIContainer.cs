/// <summary>
/// Layer base values; UI_Front at 1000 places front UI above every EUILayer band (100 to 399).
/// </summary>
public enum EUIContainer
{
    /// <summary> Layer 0 </summary>
    UI_Root = 0,
    /// <summary> Layer 1000 </summary>
    UI_Front = 1000,
}
