/// <summary>
/// Reply to get_lottery_info: the drawn items, the extra item, what was consumed, the box state and the favourable exp.
/// </summary>
public class ProtoGetLotteryInfo : ProtoBase
{
	public ProtoItemInfo[] items;
	public ProtoItemInfo add;
	public ProtoItemInfo[] consumes;
	public LotteryData.LotteryBox lotteryBox;
	public int[] favourableExps;
	public int totalFavourableExps;

	public static ProtoGetLotteryInfo CreateFromJson(JSONObject json)
	{
		ProtoGetLotteryInfo self = new ProtoGetLotteryInfo();
		self.Parse(json);
		return self;
	}

	public void Parse(JSONObject json)
	{
       	// Fields sit at fixed positions in the reply array and are read in this order. Inserting
       	// or moving a field shifts every field read after it.
       	int index = 0;
        items = ProtoItemInfo.ParseArray(json[index]);
        ++index;
        
        add = ProtoItemInfo.CreateFromJson(json[index]);
        ++index;
        
        consumes = ProtoItemInfo.ParseArray(json[index]);
        ++index;
        
        // Position 3 is itself an array of four values, unpacked by ParseLotteryBox below.
        lotteryBox = ParseLotteryBox(json[index]);
        ++index;
        
        favourableExps = IntArrayFromJson(json[index]);
        ++index;
        
        // Position 5 is a plain int read separately from the box, so the total exp is held both
        // here and in lotteryBox.TotalFavourableExp.
        totalFavourableExps = json[index].i;
        ++index;
	}

	static LotteryData.LotteryBox ParseLotteryBox(JSONObject json)
	{
		// [total draws, free draws left, next free draw time, total favourable exp]
		LotteryData.LotteryBox box = new LotteryData.LotteryBox();
		box.TotalNum = json[0].i;
		box.FreeNum = json[1].i;
		// The next free draw time is read through the float n and cast to long, not through i.
		box.LotteryUpdateTime = (long)json[2].n;
		box.TotalFavourableExp = json[3].i;
		return box;
	}

    public override bool ParseFromJSON(JSONObject json)
    {
        try
        {
            // Returns true whenever nothing throws, even when result is non-zero and the fields
            // stay unparsed. False comes only from an exception.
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
            Log.E("protocol <ProtoGetLotteryInfo> parse error:{0}, {1}", ex.StackTrace, ex.Message);

            return false;
        }
    }
}
