/// <summary>
/// A plain value struct of one player's display and status fields, which is copied whenever it is
/// assigned.
/// </summary>
public struct PlayerParam
{
    public int Cid;
    public int IconId;
    public string Name;
    public int Level;
    public int Fighting;
    public string GuildName;
    public bool IsHelper;
    public string Type;
    public int RestTimes;
}
