/// <summary>
/// Reply to get_adventure_danmu: the position to ask from next and one page of comments.
/// </summary>
public class ProtoGetDanmu : ProtoBase
{
	/// <summary>
	/// One comment: who wrote it (name, vip level, head) and the text.
	/// </summary>
	public class ProtoDanmuInfo
	{
		public string nickName = string.Empty;
		public int vipLevel;
		public int headId;
		public string message = string.Empty;

		public static ProtoDanmuInfo CreateFromJson(JSONObject json)
		{
			ProtoDanmuInfo self = new ProtoDanmuInfo();
			self.Parse(json);
			return self;
		}

		public void Parse(JSONObject json)
		{
			// Uses post-increment inside each read, so the four reads take slots 0, 1, 2 and 3 in
			// turn.
			int index = 0;
			nickName = json[index++].str;
			vipLevel = json[index++].i;
			headId = json[index++].i;
			message = json[index++].str;
		}
	}

	public int next_start_pos;
	public ProtoDanmuInfo[] danmus;

	/// <summary>
	/// Unlike the other replies, this class has no static CreateFromJson; it is filled through
	/// ParseFromJSON or a direct Parse call.
	/// </summary>
	public void Parse(JSONObject json)
	{
		int index = 0;
		next_start_pos = json[index].i;
		++index;

		// Comments come from slot 1; a non-array there yields an empty danmus array.
		int LenDanmus = (json[index].type == JSONObject.Type.ARRAY) ? json[index].Count : 0;
		danmus = new ProtoDanmuInfo[LenDanmus];
		for (int i = 0; i < LenDanmus; ++i)
		{
			// Each comment is a four-slot array parsed by the nested ProtoDanmuInfo.
			danmus[i] = ProtoDanmuInfo.CreateFromJson(json[index][i]);
		}
		++index;
	}

    public override bool ParseFromJSON(JSONObject json)
    {
        try
        {
            // On a nonzero code next_start_pos stays 0 and danmus null.
            result = (int)json [0].n;
            if (result == 0) 
            {
                Parse(json [1]);
            }
            else
            {
                Log.E("response error: result id {0}", result);
            }

            return true;
        }
        catch (System.Exception ex)
        {
            Log.E("protocol <ProtoGetDanmu> parse error:{0}, {1}", ex.StackTrace, ex.Message);

            return false;
        }
    }
}
