/// <summary>
/// Integer constants rather than an enum; Operate is zero.
/// </summary>
public class ActorShowFunType
{
    public const int Operate = 0;
}
