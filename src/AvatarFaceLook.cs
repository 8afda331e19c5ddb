/// <summary>
/// Avatar face looks numbered 1 to 4; zero, the enum default, matches no member.
/// </summary>
public enum AvatarFaceLook{
	FaceLook_FightIdle 	= 1,
	FaceLook_Rage		= 2,
	FaceLook_Hurt		= 3,	
	FaceLook_Victory	= 4,
};
