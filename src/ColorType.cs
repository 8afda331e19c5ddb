/// <summary>
/// Description   :对战用色彩类型
/// </summary>
public enum ColorType
{
    /// <summary>
    /// Starts at 1, so 0 is not a valid colour.
    /// </summary>
    red = 1,
    blue = 2,
    green = 3,
}
