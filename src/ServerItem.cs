/// <summary>
/// Values read under this name (HeroPlayerActor.cs), numbered in declaration order.
/// </summary>
public class ServerItem
{
    public const int TypeBase = 0;
}
