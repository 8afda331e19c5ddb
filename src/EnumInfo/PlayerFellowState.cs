namespace EnumInfo
{
    public enum PlayerFellowState
    {
        FellowInCabin = 0,
        FellowInHall = 1,
        FellowInTeam = 2
    }
}
