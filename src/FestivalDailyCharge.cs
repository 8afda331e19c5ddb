public class FestivalDailyCharge : TableBase
{
}
