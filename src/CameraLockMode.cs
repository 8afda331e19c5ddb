/// <summary>
/// Description   :镜头锁定模式，Y锁定Camera的Y值、Position是用Y锁定，并且使用Position
/// </summary>
public enum CameraLockMode
{
    /// <summary>
    /// All = 3 is Y | Position, so the values can be treated as bits.
    /// </summary>
    None = 0,
    Y = 1,
    Position = 2,
    All = 3
}
