/// <summary>
/// UI handling events; UPDATE_MENU reuses the general UI refresh id.
/// </summary>
public enum EventUIHandle
{
    UPDATE_MENU = GameEventIDs.EID_UI_REFRESH
}
