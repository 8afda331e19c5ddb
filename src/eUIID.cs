public enum eUIID
{
    UIScreenMainPage = 0,
    UIPageSeaBattleActivityDetail = 7320055
}
