/*
 * Base of the red-point nodes. A subclass's static Creator builds a node with a fixed ID,
 * Initialize registers listeners and then loads its position, and InitRedPointStatus runs
 * CheckRedPointStatus. Subclasses store a count of reasons in mResStateRef, and IsShowRedPoint is
 * true while that count is above 0.
 */
using UnityEngine;

public class BaseRedPoint
{
    protected int mID;
    protected Vector3 mPosition;

    protected int[] mChildID;

    /// <summary>
    /// Host ids select which instance a node checks, such as a scene id, an arena mode or a packed
    /// activity tab; each subclass sets their meaning.
    /// </summary>
    protected int mRedHostID2;
    protected int mRedHostID;
    protected long mLongRedHostID;

    protected int mResStateRef;

    public BaseRedPoint(int id)
    {
        mID = id;
    }

    public int ID
    {
        get { return mID; }
    }

    public Vector3 Position
    {
        get { return mPosition; }
    }

    public int[] ChildIDs
    {
        get { return mChildID; }
    }

    public long LongRedHostID
    {
        get { return mLongRedHostID; }
        set { mLongRedHostID = value; }
    }

    public int RedHostID
    {
        get { return mRedHostID; }
        set { mRedHostID = value; }
    }

    public int RedHostID2
    {
        get { return mRedHostID2; }
        set { mRedHostID2 = value; }
    }

    public bool IsShowRedPoint
    {
        get
        {
            return mResStateRef > 0;
        }
    }

    public int ResStateRef
    {
        get { return mResStateRef; }
        set { mResStateRef = value; }
    }

    private void ConfigPosition()
    {
        RedPointTable redPointTable = DataTableMgr.Instance.GetRedPointTable(mID);

        if (redPointTable == null)
            return;

        // The first two Pos entries become x and y, with z at 0. With fewer entries the position
        // falls back to 0.13, 0.06, and with no table row it stays Vector3.zero.
        if (redPointTable.Pos.Count >= 2)
        {
            mPosition = new Vector3(redPointTable.Pos[0], redPointTable.Pos[1]);
        }
        else
        {
            mPosition = new Vector3(0.13f, 0.06f);
        }
    }

    public virtual void Initialize()
    {
        RegisterEventListner();

        ConfigPosition();
    }

    protected virtual void RegisterEventListner()
    {

    }

    public virtual void InitRedPointStatus()
    {
        CheckRedPointStatus();
    }

    public virtual void CheckRedPointStatus()
    {
        
    }

    public virtual void Dispose()
    {

    }
}
