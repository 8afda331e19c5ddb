/// <summary>
/// Sources that add rage, valued 0 to 2: a kill award, a skill, or hurt.
/// </summary>
public enum AddRageType
{
    Kill_Award = 0,
    Skill = 1,
    Hurt = 2,
}
