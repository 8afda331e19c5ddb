/// <summary>
/// Values read under this name (ProtoRobEndDungeon.cs), numbered in declaration order.
/// </summary>
public class U3D
{
    public enum DropType
    {
        Rob_Score = 0,
    }
    public enum DropSubType
    {
        Rob_Score = 0,
    }
}
