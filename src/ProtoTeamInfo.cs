/// <summary>
/// Builds team data by passing the JSON to BattleShareData.ParseTeamData, which returns the actors
/// and fills captain, force and relic buffs.
/// </summary>
public class ProtoTeamInfo
{
    public PlayerActor[] actors;
    public int captainId;
    public int fightForce;
    public int[][] relicBuff;

    public static ProtoTeamInfo CreateFromJson(JSONObject json)
    {
        ProtoTeamInfo obj = new ProtoTeamInfo();
        obj.Parse(json);
        return obj;
    }

    public void Parse(JSONObject json)
    {
        actors = BattleShareData.ParseTeamData(json, out captainId, out fightForce, out relicBuff);
    }
}
