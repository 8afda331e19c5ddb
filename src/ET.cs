/// <summary>
/// ON_GEM_CHANGE is an int constant that copies CoreEvent.EventEnum.EET_OnSwitchActorGem.
/// </summary>
public class ET
{
    public const int ON_GEM_CHANGE = CoreEvent.EventEnum.EET_OnSwitchActorGem;
}
