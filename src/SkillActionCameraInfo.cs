/// <summary>
/// A skill's camera frame event: whom the camera follows (looktype 0 the caster, else the
/// target), where it looks and sits, its fov, how fast it follows, how it moves and for how long.
/// </summary>
public class SkillActionCameraInfo
{
    public int looktype;
    public float lookoffsetx;
    public float lookoffsety;
    public float distance;
    public float offsetx;
    public float offsety;
    public float fov;
    public float followSpeedRate = 1f;
    public int moveMode;
    public float time;
}
