public class FestivalLimitedBox : TableBase
{
}
