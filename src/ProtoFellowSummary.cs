/// <summary>
/// Reply to fellow_digest: one fellow of a rank with its skills, equipment, potential and treasure.
/// </summary>
public class ProtoFellowSummary : ProtoBase
{
	/// <summary>
	/// Parse fills these from five payload slots in declared order: base_info and skill_info from
	/// nested arrays, then three lists whose entries are each nested arrays.
	/// </summary>
	public ProtoFellowSummary_base_info base_info;
	public ProtoFellowSummary_skill_info skill_info;
	public ProtoFellowSummary_equip_li[] equip_li;
	public ProtoFellowSummary_potential_li[] potential_li;
	public ProtoFellowSummary_treasure_li[] treasure_li;

	public static ProtoFellowSummary CreateFromJson(JSONObject json)
	{
		ProtoFellowSummary self = new ProtoFellowSummary();
		self.Parse(json);
		return self;
	}

	public void Parse(JSONObject json)
	{
       	int index = 0;
        // Slot 0 is a four-value array; for [1203, 45, 5, 4] the fellow id is 1203, level 45, star
        // 5 and quality 4.
        base_info = ProtoFellowSummary_base_info.CreateFromJson(json[index]);
        ++index;
        
        // Slot 1 is an array whose first element is itself the array of skill levels.
        skill_info = ProtoFellowSummary_skill_info.CreateFromJson(json[index]);
        ++index;
        
       	// A slot that is not a JSON array gives length 0, so equip_li becomes an empty array
       	// instead of null and the loop does not run.
       	int LenEquipLi = (json[index].type == JSONObject.Type.ARRAY) ? json[index].Count : 0;
        equip_li = new ProtoFellowSummary_equip_li[LenEquipLi];
        for (int i = 0; i < LenEquipLi; ++i)
        {
            // Each entry is a two-value array read by its own Parse.
            equip_li[i] = ProtoFellowSummary_equip_li.CreateFromJson(json[index][i]);
        }
        ++index;
        
       	// Same guard as the equipment list: a non-array slot 3 yields an empty potential_li.
       	int LenPotentialLi = (json[index].type == JSONObject.Type.ARRAY) ? json[index].Count : 0;
        potential_li = new ProtoFellowSummary_potential_li[LenPotentialLi];
        for (int i = 0; i < LenPotentialLi; ++i)
        {
            potential_li[i] = ProtoFellowSummary_potential_li.CreateFromJson(json[index][i]);
        }
        ++index;
        
       	// Treasures in slot 4 follow the same pattern; entries hold three values each.
       	int LenTreasureLi = (json[index].type == JSONObject.Type.ARRAY) ? json[index].Count : 0;
        treasure_li = new ProtoFellowSummary_treasure_li[LenTreasureLi];
        for (int i = 0; i < LenTreasureLi; ++i)
        {
            treasure_li[i] = ProtoFellowSummary_treasure_li.CreateFromJson(json[index][i]);
        }
        ++index;
	}

    public override bool ParseFromJSON(JSONObject json)
    {
        try
        {
            // A nonzero result leaves all five fields null, because the empty-array guards only
            // run inside Parse.
            result = (int)json [0].n;
            if (result == 0) 
            {
                Parse(json [1]);
            }
            else
            {
                Log.E("response error: result id {0}", result);
            }

            // Returns true whenever no exception is thrown.
            return true;
        }
        catch (System.Exception ex)
        {
            Log.E("protocol <ProtoFellowSummary> parse error:{0}, {1}", ex.StackTrace, ex.Message);

            return false;
        }
    }
}

/// <summary>
/// The fellow itself.
/// </summary>
public class ProtoFellowSummary_base_info
{
	/// <summary>
	/// Filled by position: fellow_id from 0, then level, star and quality from 1 to 3.
	/// </summary>
	public int fellow_id;
	public int level;
	public int star;
	public int quality;

	public static ProtoFellowSummary_base_info CreateFromJson(JSONObject json)
	{
		ProtoFellowSummary_base_info self = new ProtoFellowSummary_base_info();
		self.Parse(json);
		return self;
	}

	public void Parse(JSONObject json)
	{
       	int index = 0;
        fellow_id = json[index].i;
        ++index;
        
        level = json[index].i;
        ++index;
        
        star = json[index].i;
        ++index;
        
        quality = json[index].i;
        ++index;
	}
}

/// <summary>
/// The fellow's skill levels.
/// </summary>
public class ProtoFellowSummary_skill_info
{
	/// <summary>
	/// The skill levels stay in reply order; this class does not map them to skills.
	/// </summary>
	public int[] levels;

	public static ProtoFellowSummary_skill_info CreateFromJson(JSONObject json)
	{
		ProtoFellowSummary_skill_info self = new ProtoFellowSummary_skill_info();
		self.Parse(json);
		return self;
	}

	public void Parse(JSONObject json)
	{
       	int index = 0;
        // Called through ProtoBase by name because this class does not derive from ProtoBase,
        // unlike the reply classes that call it bare.
        levels = ProtoBase.IntArrayFromJson(json[index]);
        ++index;
	}
}

/// <summary>
/// One worn equipment.
/// </summary>
public class ProtoFellowSummary_equip_li
{
	public int equip_id;
	public int equip_level;

	public static ProtoFellowSummary_equip_li CreateFromJson(JSONObject json)
	{
		ProtoFellowSummary_equip_li self = new ProtoFellowSummary_equip_li();
		self.Parse(json);
		return self;
	}

	public void Parse(JSONObject json)
	{
       	int index = 0;
        // Slot 0 is the equipment id and slot 1 its level; for [5021, 30] equip_level is 30.
        equip_id = json[index].i;
        ++index;
        
        equip_level = json[index].i;
        ++index;
	}
}

/// <summary>
/// One potential attribute.
/// </summary>
public class ProtoFellowSummary_potential_li
{
	public int potential_attr;
	public int potential_value;

	public static ProtoFellowSummary_potential_li CreateFromJson(JSONObject json)
	{
		ProtoFellowSummary_potential_li self = new ProtoFellowSummary_potential_li();
		self.Parse(json);
		return self;
	}

	public void Parse(JSONObject json)
	{
       	int index = 0;
        // Attribute id from slot 0, its value from slot 1.
        potential_attr = json[index].i;
        ++index;
        
        potential_value = json[index].i;
        ++index;
	}
}

/// <summary>
/// One worn treasure.
/// </summary>
public class ProtoFellowSummary_treasure_li
{
	public int treasure_id;
	public int star;
	public int quality;

	public static ProtoFellowSummary_treasure_li CreateFromJson(JSONObject json)
	{
		ProtoFellowSummary_treasure_li self = new ProtoFellowSummary_treasure_li();
		self.Parse(json);
		return self;
	}

	public void Parse(JSONObject json)
	{
       	int index = 0;
        // The order is id, star, quality, the same star-then-quality order as base_info.
        treasure_id = json[index].i;
        ++index;
        
        star = json[index].i;
        ++index;
        
        quality = json[index].i;
        ++index;
	}
}
