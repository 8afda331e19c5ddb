/*
 * Decides whether a fellow's potential can be raised. Once the function-unlock, fellow and
 * max-attribute checks pass, it counts how many of three stimulate options the player can afford,
 * so mResStateRef ends between 0 and 3. Every option needs enough of the SEA_HEART item; the
 * second option also weighs gold, and the third weighs credit.
 */
using System.Collections.Generic;

public class FellowPotentialUpRedPoint : BaseRedPoint
{
    public FellowPotentialUpRedPoint(int id)
        : base(id)
    { }

    public static BaseRedPoint Creator()
    {
        FellowPotentialUpRedPoint redpoint = new FellowPotentialUpRedPoint(ERedPointIDs.ERD_FELLOW_POTENTIAL_UP);

        return redpoint;
    }

    public override void Initialize()
    {
        base.Initialize();
        mChildID = new int[]
        {
        };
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
        // Reset first so that any early return leaves the count at zero.
        mResStateRef = 0;
        if (!UIManager.Instance.CheckFunction(FunctionID.FellowPotential))
        {
            return;
        }
        LocalPlayerInfoData dataInfo = GameMgr.Instance.LocalPlayerInfo;

        // mRedHostID is used as the fellow ID to look up.
        PlayerActor roleData = dataInfo.FellowInventory.GetFellow(mRedHostID);
        if (roleData == null)
        {
            return;
        }
        if (roleData.PotentialData.IsAllAttrMax())
        {
            return;
        }

        VirtualItem ownStimulate = dataInfo.Inventory.GetItem((int)EItemID.SEA_HEART);
        List<ItemData> stimulateNeed = RolePotentialData.GetStamulateNeed(roleData.RoleMark, 1);

        // Option 1 needs only the item, so owning 5 against a need of 5 counts.
        if (ownStimulate != null && ownStimulate.Count >= stimulateNeed[0].Count)
        {
            mResStateRef++;
        }
        stimulateNeed = RolePotentialData.GetStamulateNeed(roleData.RoleMark, 2);
        // Option 2 also needs gold strictly above the second cost entry; gold equal to it does not
        // count.
        if (ownStimulate != null && ownStimulate.Count >= stimulateNeed[0].Count
            && dataInfo.Gold > stimulateNeed[1].Count)
        {
            mResStateRef++;
        }

        stimulateNeed = RolePotentialData.GetStamulateNeed(roleData.RoleMark, 3);
        // Option 3 repeats the item check but compares credit with the second cost entry, again
        // requiring it to be strictly greater.
        if (ownStimulate != null && ownStimulate.Count >= stimulateNeed[0].Count
            && dataInfo.Credit > stimulateNeed[1].Count)
        {
            mResStateRef++;
        }
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
