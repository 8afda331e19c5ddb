/// <summary>
/// The side a fighter stands on, as Fighter.TeamSide holds it: 0 is the left (player) side and 1
/// the right, as LogicSpawnPoint counts its side 0 against LeftGroup and side 1 against RightGroup.
/// </summary>
public class TeamSide
{
    public const int LEFT = 0;
    public const int Left = 0;
    public const int LeftSide = 0;
    public const int Left_Player = 0;
    public const int Right = 1;
    public const int RightSide = 1;
}
