public class CrossCityEvent
{
    public const int CROSSCITY_CHAT = 7310034;
}
