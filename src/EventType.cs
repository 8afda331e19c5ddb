/// <summary>
/// Login server-list events; three members take their values from EGameEvent and the rest are fixed
/// numbers.
/// </summary>
public enum EventType
{
    REQUEST_GUEST_SERVER = 7310304,
    GTE_COSE_ME = 7310305,
    GUEST_SERVER = EGameEvent.GameEvent_GetServerList,
    PLAYER_SERVER_OK = EGameEvent.GameEvent_GetUserServer,
    REFRESH_USER_LIST = 7310308,
    RECOMMENDED_SERVER = EGameEvent.GameEvent_Recommend_Server
}
