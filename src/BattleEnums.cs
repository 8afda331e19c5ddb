/// <summary>
/// Holds FighterSide, whose only member, RIGHT, has the value 1.
/// </summary>
public class BattleEnums
{
    public enum FighterSide
    {
        RIGHT = 1
    }
}
