/// <summary>
/// Bundles an item type, id and number into one value, all three set together by the constructor.
/// </summary>
public struct ConditionItemParam{
    public int itemType;
    public int itemId;
    public int itemNum;
    public ConditionItemParam(int type, int id,int num)
    {
        itemType = type;
        itemId = id;
        itemNum = num;
    }
}
