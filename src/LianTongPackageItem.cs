/*
 * Holds one package offer. The constructor takes the price from the local player's
 * VipChargeInfo.LianTongPackageData and the open level, name and rewards from the
 * VipXiaowoRewardTable row. RestDays, PackageState and KeyID are filled in later by
 * LianTongPackageData. RequestPackageReceive claims the package from the server, one request at a
 * time.
 */
using UnityEngine;

public class LianTongPackageItem
{
    private int mProductID;

    private int mOpenLevel;

    private string mName;

    private int mPrice;

    private ItemData[] mPackageRewards;

    private int mRestDays;

    private int mPackageState;

    private int mKeyID;

    private bool mbRequesting;

    public int ProductID
    {
        get
        {
            return this.mProductID;
        }
    }

    public int OpenLevel
    {
        get
        {
            return this.mOpenLevel;
        }
    }

    public int Price
    {
        get
        {
            return this.mPrice;
        }
    }

    public string Name
    {
        get
        {
            return this.mName;
        }
    }

    public int RestDays
    {
        get
        {
            return this.mRestDays;
        }
        set
        {
            this.mRestDays = value;
        }
    }

    public int PackageState
    {
        get
        {
            return this.mPackageState;
        }
        set
        {
            this.mPackageState = value;
        }
    }

    public int KeyID
    {
        get
        {
            return this.mKeyID;
        }
        set
        {
            this.mKeyID = value;
        }
    }

    public ItemData[] PackageRewards
    {
        get
        {
            return this.mPackageRewards;
        }
    }

    public LianTongPackageItem(int id)
    {
        this.mProductID = id;
        // Default until a status response supplies the real number of remaining days.
        this.mRestDays = 30;
        VipChargeTable vipChargeTable = null;
        GameMgr.Instance.LocalPlayerInfo.VipChargeInfo.LianTongPackageData.TryGetValue(this.mProductID, out vipChargeTable);
        // A missing row leaves price 0; likewise a missing reward row leaves open level 0 and a
        // null name and rewards. Building an item reads GameMgr's local player info, so that must
        // exist first.
        if (vipChargeTable != null)
        {
            this.mPrice = vipChargeTable.Price;
        }
        VipXiaowoRewardTable vipXiaowoRewardTable = DataTableMgr.Instance.GetVipXiaowoRewardTable(this.mProductID);
        if (vipXiaowoRewardTable != null)
        {
            this.mOpenLevel = vipXiaowoRewardTable.OpenLevel;
            this.mName = vipXiaowoRewardTable.RewardName;
            this.mPackageRewards = vipXiaowoRewardTable.Reward;
        }
    }

    /// <summary>
    /// Returns 1 without sending while a claim is pending; otherwise sends the product id and
    /// returns 0.
    /// </summary>
    public int RequestPackageReceive()
    {
        if (this.mbRequesting)
        {
            return 1;
        }
        this.mbRequesting = true;
        ProtocolProxy.Request<ProtoSimpleGetItem>("month_card_gift_xiaowo", new object[]
        {
            this.mProductID
        }, new ResponseCallBack<ProtoSimpleGetItem>(this.OnRequestPackageReceive), false);
        return 0;
    }

    private void OnRequestPackageReceive(ProtoSimpleGetItem response)
    {
        this.mbRequesting = false;
        int result = response.Result;
        if (result == 0)
        {
            RewardProcess.ProcessReward(RewardFrom.Unknown, response.items);
            // State 2 equals LianTongPackageData.HaveGet, so the package reads as claimed without
            // another status request.
            this.mPackageState = 2;
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_UI_REFRESH, 0));
        }
        // Sent for every result, after the refresh event on success, so listeners also see failure
        // codes.
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_XIAO_WO_INFO, result));
    }
}
