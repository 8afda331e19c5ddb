/// <summary>
/// Event names that copy GameEventIDs constants, plus one literal number for CloseThirdWeekPage.
/// </summary>
public enum EEventType
{
    ThirdWeekActivityRefresh = GameEventIDs.EID_GET_SEVEN_DAYS_REFRESH,
    GetRequestThirdWeekStatus = GameEventIDs.EID_WEEK_ACTIVITY_STATE_GET,
    GetTasks = GameEventIDs.EID_TASK_LIST_INFO,
    CloseThirdWeekPage = 7310051
}
