/*
 * Builds a chest's contents when it is constructed. It looks up the item table for the same id and
 * turns each ChangeList row into a VirtualItem. A missing table leaves the list empty.
 */
using System.Collections.Generic;

public class ChestData : VirtualItem
{
    #region Members

    List<VirtualItem> mBoxContent = new List<VirtualItem>();

    #endregion

    #region Constructor

    public ChestData(int ChestId)
        : base(ChestId)
    {
        this.InitBoxContent(ChestId);
    }
    #endregion

    public List<VirtualItem> ChestContent
    {
        get
        {
            return mBoxContent;
        }
    }

    #region Methods

    public void InitBoxContent(int boxID)
    {
        ItemTable item = DataTableMgr.Instance.GetItemTable(boxID);
        if (item == null)
            return;

        for (int i = 0; i < item.ChangeList.Length; i++)
        {
            int[] changeItem = item.ChangeList[i];
            // Each row needs at least three ints, and its first two are passed in swapped order.
            // Rows are appended, so calling InitBoxContent again duplicates the contents.
            VirtualItem vi = VirtualItem.Creator(changeItem[1], changeItem[0], changeItem[2]);
            mBoxContent.Add(vi);
        }
    }

    #endregion
}
