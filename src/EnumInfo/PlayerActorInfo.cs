namespace EnumInfo
{
    public enum PlayerActorInfo
    {
        MaxTeamMemberCount = 0
    }
}
