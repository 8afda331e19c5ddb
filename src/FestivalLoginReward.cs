public class FestivalLoginReward : TableBase
{
}
