/// <summary>
/// Values read under this name (UIPublicFellowInfoPage.cs), numbered in declaration order.
/// </summary>
public class Relation
{
    public enum FellowClass
    {
        Class2 = 0,
    }
}
