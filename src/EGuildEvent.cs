/// <summary>
/// DataInfo is an int constant equal to GameEventIDs.EID_Get_Building_Info.
/// </summary>
public class EGuildEvent
{
    public const int DataInfo = GameEventIDs.EID_Get_Building_Info;
}
