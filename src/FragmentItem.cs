
/// <summary>
/// Represents a treasure-fragment item. The constructor sets its class to fragment and its count to
/// one, then Config copies the gem item ID and position from the table row for its ID. Pos clamps
/// that position into 1–6.
/// </summary>
public class FragmentItem : VirtualItem
{
    private int mGemID;
    private int mPos;

    public FragmentItem(int id)
        : base(id)
    {
        Type = (int)ITEM_CLASS.ITEM_CLASS_FRAGMENT;
        Count = 1;

        Config();
    }

    public int Pos
    {
        get
        {
            if (mPos < 1)
            {
                mPos = 1;
            }
            if (mPos > 6)
            {
                mPos = 6;
            }
            return mPos;
        }
    }

    private void Config()
    {
        TreasureFragmentTable table = DataTableMgr.Instance.GetTreasureFragmentTable(ID);
        if (table != null)
        {
            mGemID = table.ItemID;
            mPos = table.Position;
        }
    }
}
