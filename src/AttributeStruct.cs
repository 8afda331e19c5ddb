/// <summary>
/// AttributeDate pairs a name with float values and a kind; AttributeStruct stores integer
/// attribute type, value and model.
/// </summary>
internal struct AttributeDate
{
    public string name;
    public float addValue;
    public string fill;

    public float hideBaseValue;
	public int attKind;	//0 武将基础属性，1 装备属性
}

public struct AttributeStruct
{
	public int			AttributeType;
	public int			AttributeValue;
	public int			AttributeModel;		//ATT_MODEL
}
