/// <summary>
/// Attribute index constants 0 to 6, MAX_PHY_ATT through SPEED, HP_RE and MP_RE.
/// </summary>
public class EnumAttribute
{
    public const int MAX_PHY_ATT = 0;
    public const int MAX_MAGIC_ATT = 1;
    public const int MAX_MAGIC_DEF = 2;
    public const int MAX_PHY_DEF = 3;
    public const int SPEED = 4;
    public const int HP_RE = 5;
    public const int MP_RE = 6;
}
