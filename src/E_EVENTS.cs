public class E_EVENTS
{
    public const int E_EVENTS_BADGE_COMBINE = 7310064;
    public const int E_EVENTS_MONEY_CHANGE = 7310065;
}
