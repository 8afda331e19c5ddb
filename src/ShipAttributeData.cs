/// <summary>
/// Holds one ship attribute bonus as integers and turns it into display text. The constructor
/// stores its arguments and then calls ConfigShipAtt, which fills AttributeName, AttributeValue and
/// the description. The Des getter reruns that build on every read, so it always reflects the
/// current fields. GetShortDes builds the same value text without the fellow-type prefix and
/// changes no state. The two comparison operators order entries by ShipLevel alone.
/// </summary>
public class ShipAttributeData
{
	private int mID;

	private int mShipLevel;

	private int mFellowType;

	private int mAttrType;

	private int mAttrValue;

	private int mAttrValueType;

	private bool mIsUnlock;

	private string mDes;

	private string mIcon;

	private string mPackName;

	public string AttributeName;

	public string AttributeValue;

	public int ID
	{
		get
		{
			return this.mID;
		}
		set
		{
			this.mID = value;
		}
	}

	public int ShipLevel
	{
		get
		{
			return this.mShipLevel;
		}
		set
		{
			this.mShipLevel = value;
		}
	}

	public int FellowType
	{
		get
		{
			return this.mFellowType;
		}
		set
		{
			this.mFellowType = value;
		}
	}

	public int AttrType
	{
		get
		{
			return this.mAttrType;
		}
		set
		{
			this.mAttrType = value;
		}
	}

	public int AttrValue
	{
		get
		{
			return this.mAttrValue;
		}
		set
		{
			this.mAttrValue = value;
		}
	}

	public int AttrValueType
	{
		get
		{
			return this.mAttrValueType;
		}
		set
		{
			this.mAttrValueType = value;
		}
	}

	public bool IsUnLock
	{
		get
		{
			return this.mIsUnlock;
		}
		set
		{
			this.mIsUnlock = value;
		}
	}

	public string Des
	{
		get
		{
			// Reading rebuilds the text from the current fields, so a string assigned through the
			// setter is replaced on the next read.
			this.ConfigShipAtt();
			return this.mDes;
		}
		set
		{
			this.mDes = value;
		}
	}

	public string Icon
	{
		get
		{
			return this.mIcon;
		}
		set
		{
			this.mIcon = value;
		}
	}

	public string PackName
	{
		get
		{
			return this.mPackName;
		}
		set
		{
			this.mPackName = value;
		}
	}

	public ShipAttributeData(int id, int level, int fellowType, int attType, int attValueType, int attValue, string icon, string packName)
	{
		this.mID = id;
		this.mShipLevel = level;
		this.mFellowType = fellowType;
		this.mAttrType = attType;
		this.mAttrValue = attValue;
		this.mAttrValueType = attValueType;
		this.mIcon = icon;
		this.mPackName = packName;
		this.ConfigShipAtt();
	}

	/// <summary>
	/// Only ShipLevel is compared, so two entries with equal levels are neither less nor greater;
	/// equality is not overloaded.
	/// </summary>
	public static bool operator <(ShipAttributeData lhs, ShipAttributeData rhs)
	{
		return lhs.mShipLevel < rhs.mShipLevel;
	}

	public static bool operator >(ShipAttributeData lhs, ShipAttributeData rhs)
	{
		return lhs.mShipLevel > rhs.mShipLevel;
	}

	private void ConfigShipAtt()
	{
		// Starting empty keeps repeated rebuilds from stacking prefixes.
		this.mDes = string.Empty;
		// Fellow types 0 to 10 add a prefix from KeywordsMgr.T; any other type leaves no prefix.
		switch (this.mFellowType)
		{
		case 0:
			this.mDes += KeywordsMgr.T("MSG_FELLOW_ALL");
			break;
		case 1:
			this.mDes += KeywordsMgr.T("MSG_FELLOW_POWER");
			break;
		case 2:
			this.mDes += KeywordsMgr.T("MSG_PLAYERACTOR_AGILITY");
			break;
		case 3:
			this.mDes += KeywordsMgr.T("MSG_PLAYERACTOR_INTELLIGENCE");
			break;
		case 4:
			this.mDes += KeywordsMgr.T("MSG_PLAYERACTOR_FRONT");
			break;
		case 5:
			this.mDes += KeywordsMgr.T("MSG_PLAYERACTOR_MIDDLE");
			break;
		case 6:
			this.mDes += KeywordsMgr.T("MSG_PLAYERACTOR_BACK");
			break;
		case 7:
			this.mDes += KeywordsMgr.T("MSG_PLAYERACTOR_CARIBBEAN");
			break;
		case 8:
			this.mDes += KeywordsMgr.T("MSG_PLAYERACTOR_NAVY");
			break;
		case 9:
			this.mDes += KeywordsMgr.T("MSG_PLAYERACTOR_OTHER");
			break;
		case 10:
			this.mDes += KeywordsMgr.T("MSG_PLAYERACTOR_SEA_MONSTER");
			break;
		default:
			this.mDes = string.Empty;
			break;
		}
		this.mDes += EquipAttributeDate.GetAttrName(this.mAttrType);
		// AttributeName is the prefix plus the attribute name, captured before the value is
		// appended.
		this.AttributeName = this.mDes;
		if (this.mAttrValueType == 0)
		{
			// For these attribute types, value type 0 is shown as a percentage after integer
			// division by 8: 80 gives "+10%" and 7 gives "+0%". Other types show the raw value, so
			// 35 gives "+35".
			if (this.mAttrType == 10 || this.mAttrType == 11 || this.mAttrType == 12 || this.mAttrType == 13 || this.mAttrType == 14 || this.mAttrType == 16 || this.mAttrType == 17)
			{
				this.mDes = this.mDes + "+" + this.mAttrValue / 8 + "%";
				this.AttributeValue = "+" + this.mAttrValue / 8 + "%";
			}
			else
			{
				this.mDes = this.mDes + "+" + this.mAttrValue;
				this.AttributeValue = "+" + this.mAttrValue;
			}
		}
		else if (this.mAttrValueType == 1)
		{
			// Value type 1 divides by 100 as a float, so 150 gives "+1.5%". With any other value
			// type the description keeps only the name, and AttributeValue keeps its previous
			// value.
			this.mDes = this.mDes + "+" + (float)this.mAttrValue / 100f + "%";
			this.AttributeValue = "+" + (float)this.mAttrValue / 100f + "%";
		}
	}

	public string GetShortDes()
	{
		// Uses the same suffix rules as ConfigShipAtt, but starts from the attribute name alone
		// and leaves every field untouched.
		string shortDes = EquipAttributeDate.GetAttrName(this.mAttrType);
		if (this.mAttrValueType == 0)
		{
			if (this.mAttrType == 10 || this.mAttrType == 11 || this.mAttrType == 12 || this.mAttrType == 13 || this.mAttrType == 14 || this.mAttrType == 16 || this.mAttrType == 17)
			{
				shortDes = string.Concat(new object[]
				{
					shortDes,
					"+",
					this.mAttrValue / 8,
					"%"
				});
			}
			else
			{
				shortDes = shortDes + "+" + this.mAttrValue;
			}
		}
		else if (this.mAttrValueType == 1)
		{
			shortDes = string.Concat(new object[]
			{
				shortDes,
				"+",
				(float)this.mAttrValue / 100f,
				"%"
			});
		}
		return shortDes;
	}
}
