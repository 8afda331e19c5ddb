/// <summary>
/// Values read under this name (UIFellowRelationPage.cs, UIFellowRelationStarUpActivePage.cs) as page
/// animation kinds; like UIAnimInType, kinds that UIBasePage has no ANIM_* value for start at 100,
/// where UIBasePage plays none.
/// </summary>
public enum TweenPositionGroup
{
    ANIM_IN_PLAT_SPOT = 100,
    ANIM_OUT_PLAT_BACK = 101,
}
