public partial class ChapterUnlockData
{
    /// <summary>
    /// The function ids of the chapter ways of the material path page (UIItemPathFindPage: type 1 and 2), as
    /// PathInfo pairs them: the common dungeon's function 121 and the elite dungeon's 114.
    /// </summary>
    public enum UnLockTypeEnum
    {
        Koroko = FunctionID.CommonDungeon,
        DungeonChoose = FunctionID.EliteDungeon
    }
}
