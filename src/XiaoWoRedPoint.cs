/*
 * Lights when any LianTongPackage package is not yet bought and the local player's level is at
 * least its OpenLevel. mResStateRef then becomes 1 and the scan stops at the first such package.
 * Bought packages and packages above the player's level are skipped, so an empty dictionary gives
 * 0.
 */
using System.Collections.Generic;

public class XiaoWoRedPoint : BaseRedPoint
{
    public XiaoWoRedPoint(int id) : base(id) { }

    static public BaseRedPoint Creator()
    {
        XiaoWoRedPoint redPoint = new XiaoWoRedPoint(ERedPointIDs.ERD_XIAO_WO_TOP);
        return redPoint;
    }

    public override void Initialize()
    {
        base.Initialize();
        mChildID = new int[0];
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

        LocalPlayerInfoData localPlayerInfoData = GameMgr.Instance.LocalPlayerInfo;


        Dictionary<int, LianTongPackageItem> lianTongPackages = GameMgr.Instance.LocalPlayerInfo.LianTongPackage.Packages;
        foreach (LianTongPackageItem item in lianTongPackages.Values)
        {
            if (item.PackageState != (int)EPackageStates.BOUGHT)
            {
                if (localPlayerInfoData.Level >= item.OpenLevel)
                {
                    // The early return keeps the count at 1 however many packages qualify.
                    mResStateRef++;
                    return;
                }
            }
        }
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
