/// <summary>
/// Avatar versions: body with head (0) or body with face (1).
/// </summary>
public enum AvatarVersion
{
	AvatarVersion_Body_Head = 0,
	AvatarVersion_Body_Face = 1,
};
