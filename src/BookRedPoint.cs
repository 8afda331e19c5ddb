/*
 * Sets the book red-point state from the local player's fellows: it counts whether any living
 * fellow has its own book-fellow red point set. Initialize records that child ID, and
 * CheckRedPointStatus rebuilds the count from zero on each call.
 */
using UnityEngine;

public class BookRedPoint : BaseRedPoint
{
    public BookRedPoint(int id)
        : base(id)
    {
    }
    public static BaseRedPoint Creator()
    {
        BookRedPoint redPoint = new BookRedPoint(ERedPointIDs.ERD_BOOK);
        return redPoint;
    }
    public override void Initialize()
    {
        base.Initialize();
        mChildID =
            new int[] { 
            ERedPointIDs.ERD_BOOK_FELLOW};
    }
    protected override void RegisterEventListner()
    {
        base.RegisterEventListner();
    }
    public override void InitRedPointStatus()
    {
        base.InitRedPointStatus();
    }
    public override void CheckRedPointStatus()
    {
        base.CheckRedPointStatus();
        // Reset before the function check, so a locked book function leaves the state at zero.
        mResStateRef = 0;
        if (!UIManager.Instance.CheckFunction(FunctionID.Book))
        {
            return;
        }
        FellowData temFellowData = GameMgr.Instance.LocalPlayerInfo.FellowInventory;
        foreach(PlayerActor fellow in temFellowData.GetAllFellow())
        {
            // Fellows whose role-table Life is below Alive in enum order are skipped.
            if(DataTableMgr.Instance.GetRoleTable(fellow.ID).Life <ProtoTable.RoleTable.eLife.Alive)
            {
                continue;
            }
            if (RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_BOOK_FELLOW, fellow.ID))
            {   
                mResStateRef++;
                // Stops at the first match, so the state is only ever 0 or 1.
                break;
            }
        }
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
