/// <summary>
/// Two ways to describe an actor, explicitly numbered zero and one.
/// </summary>
public enum ActorDescribe
{
    BY_QUALITY = 0,
    BY_SOUL = 1
}
