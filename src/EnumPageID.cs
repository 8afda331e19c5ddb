public enum EnumPageID
{
    ChapterGoldResultPage = 7320020
}
