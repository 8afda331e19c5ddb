/// <summary>
/// The nested ERROR_CODE has only SUCCESS, with the value 0.
/// </summary>
public class CrossDefine
{
    public enum ERROR_CODE
    {
        SUCCESS = 0
    }
}
