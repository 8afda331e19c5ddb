/// <summary>
/// Icon id offset for a companion shown in the reward pop-ups: the icon id is the item id itself.
/// </summary>
public class UIConst
{
    public const int ICON_HEROPEACE = 0;
}
