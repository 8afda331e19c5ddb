public enum EventTypeEnum
{
    OnRefreshGuildTrainingAcceleration = GameEventIDs.EID_GET_TRAIN_ACCELERATE_INFO,
    ResetSuccess = GameEventIDs.EID_EQUIP_RESET
}

public static class EventTypeEnumExtensions
{
    // The event id an EventTypeEnum member stands for, as EventMgr takes it.
    public static int ToInt(this EventTypeEnum e)
    {
        return (int)e;
    }
}
