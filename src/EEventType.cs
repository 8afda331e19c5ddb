public enum EEventType
{
    ThirdWeekActivityRefresh = 7310048,
    GetRequestThirdWeekStatus = 7310049,
    GetTasks = 7310050,
    CloseThirdWeekPage = 7310051
}
