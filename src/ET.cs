public class ET
{
    public const int ON_GEM_CHANGE = 7310125;
}
