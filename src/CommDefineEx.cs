/// <summary>
/// Holds two nested enums: FunctionOpenType with BookEx as 0, and eFellowCamp numbering four camps
/// from 0 to 3.
/// </summary>
public class CommDefineEx
{
    public enum FunctionOpenType
    {
        BookEx = 0
    }
    public enum eFellowCamp
    {
        Pirate = 0,
        Marines = 1,
        Curse = 2,
        Legend = 3
    }
}
