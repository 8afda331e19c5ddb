namespace EnumInfo
{
    public enum TranscriptType
    {
        TheWorldOfAdventure = 0
    }
}
