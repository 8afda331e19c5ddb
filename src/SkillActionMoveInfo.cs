/// <summary>
/// A skill's move frame event: where the caster goes (behind the target it follows, beside the
/// target, or relative to itself; x back along its facing, y up), in how long and how fast.
/// </summary>
public class SkillActionMoveInfo
{
    public float followOffsetX;
    public float followOffsetY;
    public float targetOffsetX;
    public float targetOffsetY;
    public float selfOffsetX;
    public float selfOffsetY;
    public float time;
    public float speed;
}
