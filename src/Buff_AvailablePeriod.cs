/// <summary>
/// Names the availablePeriod value 0 AVAILABLE_ONLY_ALIVE_CASTER; it holds no other value.
/// </summary>
public class Buff_AvailablePeriod
{
    public const int AVAILABLE_ONLY_ALIVE_CASTER = 0;
}
