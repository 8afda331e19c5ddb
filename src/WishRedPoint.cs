/*
 * Leaves the wish decision to Lua: it fetches the MainCity.Instance table, calls
 * MainCity.CheckWishRedPoint with it, and sets mResStateRef to 1 when the first returned value is
 * true.
 */
using LuaInterface;

public class WishRedPoint : BaseRedPoint
{
    public WishRedPoint(int id) : base(id) { }

    static public BaseRedPoint Creator()
    {
        WishRedPoint redPoint = new WishRedPoint(ERedPointIDs.ERD_WISH);
        return redPoint;
    }

    public override void Initialize()
    {
        // No mChildID is assigned here, so this red point declares no children of its own.
        base.Initialize();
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

        mResStateRef = 0;

        // Any exception, including a missing return value or one that is not a boolean, is
        // swallowed and leaves 0.
        try
        {
            LuaTable ins = LuaScriptMgr.Instance.GetLuaTable("MainCity.Instance");
            object[] args = LuaScriptMgr.Instance.CallLuaFunction("MainCity.CheckWishRedPoint", ins);
            if ((System.Boolean)args[0])
            {
                mResStateRef++;
            }
        }
        catch
        {
        }
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
