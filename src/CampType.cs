/// <summary>
/// Its only constant is Player, with the value 0.
/// </summary>
public class CampType
{
    public const int Player = 0;
}
