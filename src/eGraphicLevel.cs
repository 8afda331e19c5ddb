/// <summary>
/// HIGH is a plain int constant of 0, not an enum member.
/// </summary>
public class eGraphicLevel
{
    public const int HIGH = 0;
}
