/// <summary>
/// A skill's attack frame event: the range it hits (type, size and offset), the bullet, effect,
/// sound and buff of the hit, its damage share and hit rate, how often it repeats and how the
/// target reacts. skill is the skill that uses it at the moment.
/// </summary>
public class SkillActionAttackInfo
{
    public BaseSkill skill;

    public SkillRangeType rangeType;
    public float rangeX;
    public float rangeY;
    public float rangeZ;
    public float rangeOffsetX;
    public float rangeOffsetY;
    public bool normalizeRangeDir;
    public bool focusTargetOnly;
    public bool reselectTarget;

    public int bulletID;
    public int hitEffect;
    public string hitSound;
    public int buffID;

    public float damagePercent = 1f;
    public float hitrate;
    public int multiHitCount = 1;
    public float multiHitIntervalTime;
    public int repeatCount = 1;
    public int repeatIntervalFrame;
    public int targetInterval;
    public bool hasCombo;

    public int HitLevel;
    public float stiffTime;
    public float hoverTime;
    public float targetMoveBack;
    public float targetMoveUp;
}
