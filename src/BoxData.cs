/// <summary>
/// Builds a box item from its row in the item table: each ChangeList entry, laid out as [type, id,
/// count], becomes one VirtualItem in the box content, and State is a settable int whose named
/// values are the three box constants. Dispose releases the contained items before the base item.
/// </summary>
public class BoxData : VirtualItem
{
    public const int BoxOpening = 2;
    public const int BoxCanOpen = 1;
    public const int BoxNotHave = 0;

    private int mState;

    private VirtualItem[] mContent;


    public BoxData(int id)
        : base(id)
    {
        //宝箱是从物品表里面解析而来，不是宝箱表
        ItemTable aTable = DataTableMgr.Instance.GetItemTable(id);
        // With no item row the constructor returns here, so mContent stays null and BoxContent
        // returns null.
        if (aTable == null)
            return;
        mId = id;
        mContent = new VirtualItem[aTable.ChangeList.Length];
        //道具为物品表形式，需同时增加数量
        for (int i = 0; i < aTable.ChangeList.Length; i++)
        {
            int[] tem = aTable.ChangeList[i];
            mContent[i] = VirtualItem.Creator(tem[1], tem[0], tem[2]);
        }
    }

    public override void Dispose()
    {
        // A repeat call returns at once once IsDisposed is true, so contained items are disposed
        // only once.
        if (IsDisposed)
            return;
        if (mContent != null)
        {
            for (int i = 0; i < mContent.Length; i++)
            {
                if (mContent[i] != null)
                {
                    mContent[i].Dispose();
                    mContent[i] = null;
                }
            }
            mContent = null;
        }
        base.Dispose ();
    }


    public string Des
    {
        get { return mDescription; }
    }
    public string Name
    {
        get { return mName; }
    }
    public int ID
    {
        get { return mId; }
    }

    public int Quality
    {
        get { return mQuality; }
    }

    public int State
    {
        get { return mState; }
        set { mState = value; }
    }

    public VirtualItem[] BoxContent
    {
        get { return mContent; }
    }

}
