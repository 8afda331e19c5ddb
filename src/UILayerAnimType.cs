/// <summary>
/// Values read under this name (UIUnionDungeonPage.cs), numbered in declaration order; page animation kinds that UIBasePage has no ANIM_* value for start at 100, where UIBasePage plays none.
/// </summary>
public class UILayerAnimType
{
    public const int LAYER_ANIM_FADEIN = 100;
}
