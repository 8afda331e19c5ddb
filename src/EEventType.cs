public enum EEventType
{
    ThirdWeekActivityRefresh = 7310080,
    GetRequestThirdWeekStatus = 7310081,
    GetTasks = 7310082,
    CloseThirdWeekPage = 7310083
}
