public enum eUIID
{
    UIPageShipWarMain = 7320083,
    UIScreenMainPage = 0,
    UIPageSeaBattleActivityDetail = 7320084,
    UIScreenSeaBattleFight = 7320085,
    UISeaBattleFailPage = 7320086
}
