/// <summary>
/// Holds the LEFT constant, 0, for fighter team sides.
/// </summary>
public class FighterTeamSideState
{
    public const int LEFT = 0;
}
