/// <summary>
/// Graphics quality levels: LOW is zero and HIGH is one.
/// </summary>
public class EnumDefine
{
    public enum GameGraphicLevel
    {
        LOW = 0,
        HIGH = 1
    }
}
