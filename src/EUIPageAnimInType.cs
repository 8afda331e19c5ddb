/// <summary>
/// Page entry animation kinds; PopupOut, valued zero, is the only one.
/// </summary>
public enum EUIPageAnimInType
{
    PopupOut = 0
}
