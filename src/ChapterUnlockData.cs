public partial class ChapterUnlockData
{
    public enum UnLockTypeEnum
    {
        Koroko,
        DungeonChoose
    }
}
