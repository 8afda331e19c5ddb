/// <summary>
/// UI sorting constants: UI_WINDOW is zero, UI_WINDOW_HIGH_OFFSET is one.
/// </summary>
public class EnumSortingOrder
{
    public const int UI_WINDOW = 0;
    public const int UI_WINDOW_HIGH_OFFSET = 1;
}
