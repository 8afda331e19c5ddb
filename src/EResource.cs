public enum EResource
{
    EST_GOLD_MINE = 0,
    EST_SPORTS_GROUND = 1
}
