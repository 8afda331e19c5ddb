/// <summary>
/// Its only member is Box, with the value 0.
/// </summary>
public enum ClientSourceType
{
    Box = 0
}
