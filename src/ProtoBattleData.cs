/// <summary>
/// Reads one fighter's summary from a positional JSON array of six entries, from server ID through
/// won, through CreateFromJson. Reordering the entries on either side shifts every later value into
/// the wrong field.
/// </summary>
public class ProtoBattleData
{
	public int serverid;
	public int cid;
	public string nick_name = string.Empty;
	public int head_id;
	public int might;
	public int won;

	public static ProtoBattleData CreateFromJson(JSONObject json)
	{
		ProtoBattleData self = new ProtoBattleData();
		self.Parse(json);
		return self;
	}

	public void Parse(JSONObject json)
	{
       	int index = 0;
        serverid = json[index].i;
        ++index;

        cid = json[index].i;
        ++index;

        nick_name = json[index].str;
        ++index;

        head_id = json[index].i;
        ++index;

        might = json[index].i;
        ++index;

        won = json[index].i;
        ++index;
	}
}
