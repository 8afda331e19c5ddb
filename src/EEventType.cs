public enum EEventType
{
    ThirdWeekActivityRefresh = 7310047,
    GetRequestThirdWeekStatus = 7310048,
    GetTasks = 7310049,
    CloseThirdWeekPage = 7310050
}
