/// <summary>
/// Four page animation kinds numbered 0 to 3 in declaration order.
/// </summary>
public enum EPageAnimType
{
    ePageAnimType_Custom = 0,
    ePageAnimType_Left = 1,
    PageAnimType_OpenWindow = 2,
    PageAnimType_CloseWindow = 3
}
