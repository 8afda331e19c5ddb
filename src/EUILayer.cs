/// <summary>
/// Each layer owns a band of 100 starting at its value; sorting orders within a page must stay
/// inside its band.
/// </summary>
public enum EUILayer
{
    /// <summary> 300~399 /// </summary>
    UI_Top = 300,
    /// <summary> 200~299 /// </summary>
    UI_Mid = 200,
    /// <summary> 100~199 /// </summary>
    UI_Bottom = 100,
}
