/// <summary>
/// Kinds that table rows carry and the code reads as DataTable.X: the condition types of
/// function-open conditions and the kinds of head portrait unlock rows.
/// </summary>
public static class DataTable
{
    public enum DTConditionKey
    {
        Cond_PassDungeonSceneType,
        Cond_Level,
        Cond_Vip
    }

    public enum PortraitOpenType
    {
        PortraitOpenType_Portrait = 1,
        PortraitOpenType_Frame = 2,
        PortraitOpenType_Guild = 3
    }
}
