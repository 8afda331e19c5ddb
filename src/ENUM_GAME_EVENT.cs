/// <summary>
/// One event name equal to the number of GameEventIDs.EID_Data_AllConfigLoaded.
/// </summary>
public enum ENUM_GAME_EVENT
{
    Event_System_Data_Load_Complete = GameEventIDs.EID_Data_AllConfigLoaded
}
