/// <summary>
/// Its only constant is ITEM, equal to 0.
/// </summary>
public class CurrenceType
{
    public const int ITEM = 0;
}
