public enum EventUIHandle
{
    UPDATE_MENU = 7310313
}
