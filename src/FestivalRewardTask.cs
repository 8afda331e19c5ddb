public class FestivalRewardTask : TableBase
{
}
