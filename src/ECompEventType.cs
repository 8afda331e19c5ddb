/// <summary>
/// Gives ECET_Click a fixed number, so it equals that int after a cast.
/// </summary>
public enum ECompEventType
{
    ECET_Click = 7310038
}
