/*
 * Holds one fight team as a fixed-length array of TeamMember slots. Each slot stores a fellow ID
 * and looks up its PlayerActor lazily from the local player's fellow inventory. FightTeamPrefab
 * sums the members' combat power, tracks the captain and the members' relation items, and sends
 * equipment, gem and lineup changes to the matching slot. TeamMember moves equipment, the gem and
 * adjutant cabins between the actor and itself when a fellow joins or leaves the team. For another
 * player's team, RequestTeamInfo or RequestGlobalTeamInfo makes an RPC whose callback overwrites
 * the actors in occupied slots from the JSON reply, then dispatches a RequestEnemyActor event
 * carrying the result code.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// A team whose slot array has MaxTeamMemberCount entries. An empty slot is either null or has an
/// Actor that resolves to null, and nearly every reader skips both kinds.
/// </summary>
public class FightTeamPrefab
{
    public FightTeamPrefab()
    {

    }

    public string Name
    {
        get
        {
            return mTeamName;
        }
    }

    public int TeamIndex
    {
        get
        {
            return mTeamIndex;
        }
    }

    public int TeamState
    {
        get
        {
            return mTeamState;
        }
    }

    /// <summary>
    /// mTeamState is written only by SetActive, so before that call it holds the int default of 0.
    /// </summary>
    public bool IsActive
    {
        get
        {
            return mTeamState == (int)EnumInfo.FellowshipTeamState.Active;
        }
    }

    public TeamMember[] TeamActors
    {
        get
        {
            return mTeamActors;
        }
    }

    /// <summary>
    /// Returns the live list. SetRelation replaces it with a new list, so a reference held across a
    /// member switch no longer reflects the team.
    /// </summary>
    public List<int> RelationItemID
    {
        get
        {
            return mRelationItemID;
        }
    }

    #region Actors and Actor
    /// <summary>
    /// Builds a new array on each call and drops empty slots, so indexes in the result need not
    /// match slot indexes: slots [A, null, B] give [A, B].
    /// </summary>
    public PlayerActor[] Actors
    {
        get
        {
            List<PlayerActor> actors = new List<PlayerActor>();

            for (int i = 0; i < mTeamActors.Length; ++i)
            {
                if (mTeamActors[i] != null && mTeamActors[i].Actor != null)
                {
                    actors.Add(mTeamActors[i].Actor);
                }
            }

            return actors.ToArray();
        }
    }

    /// <summary>
    /// True as soon as any occupied slot's actor carries NpcData.
    /// </summary>
    public bool IsNpc
    {
        get
        {
            for (int i = 0; i < mTeamActors.Length; ++i)
            {
                if (mTeamActors[i] != null && mTeamActors[i].Actor != null && mTeamActors[i].Actor.NpcData != null)
                {
                    return true;
                }
            }

            return false;
        }
    }

    /// <summary>
    /// Counts only slots whose actor resolves. A slot with a non-zero ActorId that the fellow
    /// inventory cannot find is not counted.
    /// </summary>
    public int ActorNumInTeam
    {
        get
        {
            int count = 0;
            for (int i = 0; i < mTeamActors.Length; ++i)
            {
                if (mTeamActors[i] != null && mTeamActors[i].Actor != null)
                {
                    count++;
                }
            }

            return count;
        }
    }

    /// <summary>
    /// Returns the ID of the first captain in slot order, or 0 if there is none. It reads the
    /// actor's IsCaptain flag, not the TeamMember flag.
    /// </summary>
    public int CaptainID
    {
        get
        {
            for (int i = 0; i < mTeamActors.Length; i++)
            {
                if (mTeamActors[i] != null && mTeamActors[i].Actor != null && mTeamActors[i].Actor.IsCaptain)
                {
                    return mTeamActors[i].Actor.ID;
                }
            }

            return 0;
        }
    }
    public PlayerActor Captain
    {
        get
        {
            for (int i = 0; i < mTeamActors.Length; i++)
            {
                if (mTeamActors[i] != null && mTeamActors[i].Actor != null && mTeamActors[i].Actor.IsCaptain)
                {
                    return mTeamActors[i].Actor;
                }
            }

            return null;
        }
    }
#endregion

    public bool IsOtherPlayer
    {
        get
        {
            return mIsOther;
        }

        set
        {
            mIsOther = value;
        }
    }

    /// <summary>
    /// For another player's team this returns the stored total. For the player's own team it sums
    /// each occupied actor's CombatPower: powers 1000 and 2500 give 3500.
    /// </summary>
    public SInt CombatPower
    {
        get
        {
            if (mIsOther)
            {
                return mOtherPlayerCombat;
            }
            else
            {
                SInt power = 0;

                for (int i = 0; i < TeamActors.Length; i++)
                {
                    if (TeamActors[i] != null && TeamActors[i].Actor != null)
                    {
                        power += TeamActors[i].Actor.CombatPower;
                    }
                }

                return power;
            }
        }

        // Assignments are ignored unless IsOtherPlayer is already true, so set that flag before
        // setting the power.
        set
        {
            if (mIsOther)
            {
                mOtherPlayerCombat = value;
            }
        }
    }

    /// <summary>
    /// Unlike CombatPower, this always sums the actors' CompareCombatPower, even for another
    /// player's team.
    /// </summary>
    public int CompareCombatPower
    {
        get
        {
            int power = 0;

            for (int i = 0; i < TeamActors.Length; i++)
            {
                if (TeamActors[i] != null && TeamActors[i].Actor != null)
                {
                    power += TeamActors[i].Actor.CompareCombatPower;
                }
            }

            return power;
        }
    }

    /// <summary>
    /// Returns one {actor ID, combat power} pair for each occupied slot, in slot order.
    /// </summary>
    public List<int[]> FetchFellowFightPowers()
    {
        List<int[]> fellowPowers = new List<int[]>();

        for (int i = 0; i < TeamActors.Length; i++)
        {
            if (TeamActors[i] != null && TeamActors[i].Actor != null)
            {
                fellowPowers.Add(new int[]{ TeamActors[i].Actor.ID,  TeamActors[i].Actor.CombatPower });
            }
        }

        return fellowPowers;
    }

    /// <summary>
    /// The mbDisposed guard makes a second call do nothing. After this the slot array is null, so
    /// no member that walks the slots may be called.
    /// </summary>
    public void Dispose()
    {
        if (mbDisposed)
        {
            return;
        }

        for (int i = 0; i < mTeamActors.Length; ++i)
        {
            if (mTeamActors[i] != null)
            {
                mTeamActors[i].Dispose();
                mTeamActors[i] = null;
            }
        }

        mTeamActors = null;

        mbDisposed = true;
    }

    public void SetIndex(int index)
    {
        mTeamIndex = index;
    }

    public void SetName(string name)
    {
        mTeamName = name;
    }

    /// <summary>
    /// Linear search over the list built by SetRelation. It is false for every ID until SetRelation
    /// has run.
    /// </summary>
    public bool IsContainsRelationID(int id)
    {
        for (int i = 0; i < mRelationItemID.Count; ++i)
        {
            if (mRelationItemID[i] == id)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Stores the state first, then has each non-null slot dress its actor (SwitchMemberOn) or
    /// strip its equipment, gem and cabins (SwitchMemberDown).
    /// </summary>
    public void SetActive(bool bActive)
    {
        if (bActive)
        {
            mTeamState = (int)EnumInfo.FellowshipTeamState.Active;
        }
        else
        {
            mTeamState = (int)EnumInfo.FellowshipTeamState.UnActive;
        }

        if (!bActive)
        {
            for (int i = 0; i < mTeamActors.Length; ++i)
            {
                if (mTeamActors[i] != null)
                {
                    mTeamActors[i].SwitchMemberDown();
                }
            }
        }
        else
        {
            for (int i = 0; i < mTeamActors.Length; ++i)
            {
                if (mTeamActors[i] != null)
                {
                    mTeamActors[i].SwitchMemberOn();
                }
            }
        }
    }

    /// <summary>
    /// Forwards to every slot whose ActorId matches.
    /// </summary>
    public void OnEquipUpgrade(int actorId, long oldEquipId, long newEquipId)
    {
        for (int i = 0; i < mTeamActors.Length; ++i)
        {
            if (mTeamActors[i] != null && mTeamActors[i].ActorId == actorId)
            {
                mTeamActors[i].OnEquipUpgrade(oldEquipId, newEquipId);
            }
        }
    }

    /// <summary>
    /// The zero IDs choose the case: (0, prev) removes, (id, 0) adds, (id, prev) replaces. If both
    /// are 0, nothing changes, but fight power is still marked dirty and relations are rebuilt.
    /// </summary>
    public void SwitchMember(int actorId, int prevActorId)
    {
        GameMgr.Instance.LocalPlayerInfo.FightPowerDirty = true;
        if (actorId == 0 && prevActorId != 0)
        {
            // Removal disposes the slot, shifts the later slots left by one and nulls the last, so
            // occupied slots stay packed at the front: [A,B,C,null] minus B gives [A,C,null,null].
            for (int i = 0; i < mTeamActors.Length; ++i)
            {
                if (mTeamActors[i] != null && mTeamActors[i].ActorId == prevActorId)
                {
                    mTeamActors[i].SwitchMemberDown();
                    mTeamActors[i].Dispose();

                    mTeamActors[i] = null;

                    for (int j = i; j < mTeamActors.Length - 1; ++j)
                    {
                        mTeamActors[j] = mTeamActors[j + 1];
                    }
                    mTeamActors[mTeamActors.Length - 1] = null;
                }
            }
        }
        else if (actorId != 0 && prevActorId == 0)
        {
            // Adding fills the first slot that is null or whose actor does not resolve. If every
            // slot is taken, nothing is added.
            for (int i = 0; i < mTeamActors.Length; ++i)
            {
                if (mTeamActors[i] == null || mTeamActors[i].Actor == null)
                {
                    mTeamActors[i] = new TeamMember(actorId);
                    mTeamActors[i].SwitchMemberOn();
                    break;
                }
            }
        }
        else if (actorId != 0 && prevActorId != 0)
        {
            // Replacement swaps the fellow in place, so the slot keeps its position and
            // TeamMember.SwitchMember carries the captain flag over.
            for (int i = 0; i < mTeamActors.Length; ++i)
            {
                if (mTeamActors[i] != null && mTeamActors[i].ActorId == prevActorId)
                {
                    mTeamActors[i].SwitchMember(actorId);
                }
            }
        }

        // Rebuilds the relation list from the new lineup after any of the three cases.
        SetRelation();
    }

    /// <summary>
    /// Simulates putting newActor in preActor's slot and returns how far newActor's
    /// CompareCombatPower inside the team exceeds preActor's current value: 5000 before and 5600
    /// for newActor gives 600. preActor must be a team member, or the replace branch of
    /// SwitchMember finds no slot.
    /// </summary>
    public int GetAnalogCalculation(PlayerActor newActor, PlayerActor preActor)
    {
        int power = 0;
        int curPower = preActor.CompareCombatPower;
        // Snapshot of the adjutant fellow ID in each [slot, cabin] pair, with 0 for empty slots
        // and empty cabins. It is needed because the trial swap strips and reinstalls cabins.
        int[,] cabins = new int[(int)EnumInfo.PlayerActorInfo.MaxTeamMemberCount, (int)EnumInfo.PlayerActorAdjutantInfo.MaxCabinItemCount];
        for (int i = 0; i < (int)EnumInfo.PlayerActorInfo.MaxTeamMemberCount; i++)
        {
            for (int j = 0; j < EnumInfo.PlayerActorAdjutantInfo.MaxCabinItemCount; j++)
            {
                int id = 0;
                // Indexes the slot array up to MaxTeamMemberCount, which is the length it is
                // created with.
                TeamMember mem = mTeamActors[i];
                if (mem != null && mem.Actor != null)
                {
                    AdjutantCabinItem item = mem.Actor.AdjutantData.CurAdjutantCabinItems[j];
                    if (item != null)
                    {
                        id = item.AdjutantFellowID;
                    }
                }

                cabins[i, j] = id;
            }
        }
       
        // The flag is raised only for the duration of the trial swap and is cleared right after
        // the swap back.
        newActor.IsTempAddToTeam = true;
        SwitchMember(newActor.ID, preActor.ID);
        // curPower was read before the swap and newActor's value is read while it sits in the
        // team; only then is the swap undone.
        power = newActor.CompareCombatPower - curPower;
        SwitchMember(preActor.ID, newActor.ID);
        newActor.IsTempAddToTeam = false;

        // Relinks each cabin to the fellow recorded in the snapshot and marks that fellow as in a
        // cabin. If the ID is 0 or not found, the cabin's AdjutantFellow becomes null.
        for (int i = 0; i < (int)EnumInfo.PlayerActorInfo.MaxTeamMemberCount; i++)
        {
            for (int j = 0; j < EnumInfo.PlayerActorAdjutantInfo.MaxCabinItemCount; j++)
            {
                TeamMember mem = mTeamActors[i];
                if (mem != null && mem.Actor != null)
                {
                    AdjutantCabinItem item = mem.Actor.AdjutantData.CurAdjutantCabinItems[j];
                    if (item != null)
                    {
                        PlayerActor fellow = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFellow(cabins[i, j]);
                        if (fellow != null)
                        {
                            fellow.FellowState = (int)EnumInfo.PlayerFellowState.FellowInCabin;
                        }

                        item.AdjutantFellow = fellow;
                    }
                }
            }
        }

        return power;
    }

    /// <summary>
    /// First clears the captain flag, on both member and actor, for every current captain, then
    /// sets isCaptain on each slot matching actorId. SetCaptain(id, false) therefore leaves the
    /// team without a captain.
    /// </summary>
    public void SetCaptain(int actorId, bool isCaptain)
    {
        for (int i = 0; i < mTeamActors.Length; ++i)
        {
            if (mTeamActors[i] != null && mTeamActors[i].IsCaptain == true)
            {
                mTeamActors[i].IsCaptain = false;

                if (mTeamActors[i].Actor != null)
                {
                    mTeamActors[i].Actor.IsCaptain = false;
                }
            }
        }

        for (int i = 0; i < mTeamActors.Length; ++i)
        {
            if (mTeamActors[i] != null && mTeamActors[i].ActorId == actorId)
            {
                mTeamActors[i].IsCaptain = isCaptain;

                if (mTeamActors[i].Actor != null)
                {
                    mTeamActors[i].Actor.IsCaptain = isCaptain;
                }
            }
        }
    }

    /// <summary>
    /// Forwards to every slot whose ActorId matches.
    /// </summary>
    public void EquipGem(int actorId, long gemId)
    {
        for (int i = 0; i < mTeamActors.Length; ++i)
        {
            if (mTeamActors[i] != null && mTeamActors[i].ActorId == actorId)
            {
                mTeamActors[i].EquipGem(gemId);
            }
        }
    }

    /// <summary>
    /// Forwards to every slot whose ActorId matches.
    /// </summary>
    public void SwitchActorEquipment(int actorId, long equipId, long prevEquipId)
    {
        for (int i = 0; i < mTeamActors.Length; ++i)
        {
            if (mTeamActors[i] != null && mTeamActors[i].ActorId == actorId)
            {
                mTeamActors[i].SwitchEquipment(equipId, prevEquipId);
            }
        }
    }

    /// <summary>
    /// Exchange sort by PositionValue, highest first: values 1,3,2 become 3,1,2 and then 3,2,1.
    /// Pairs involving an empty slot are never compared, so empty slots stay where they are.
    /// </summary>
    public void Sort()
    {
        for (int i = 0; i < mTeamActors.Length; ++i)
        {
            for (int j = i + 1; j < mTeamActors.Length; ++j)
            {
                if (mTeamActors[i] != null && mTeamActors[j] != null && mTeamActors[i].Actor != null && mTeamActors[j].Actor != null)
                {
                    if (mTeamActors[i].Actor.PositionValue < mTeamActors[j].Actor.PositionValue)
                    {
                        TeamMember temp = mTeamActors[i];
                        mTeamActors[i] = mTeamActors[j];
                        mTeamActors[j] = temp;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Starts a new list and adds each member's relation item IDs once, in first-seen order across
    /// the slots.
    /// </summary>
    public void SetRelation()
    {
        mRelationItemID = new List<int>();
        for (int i = 0; i < mTeamActors.Length; ++i)
        {
            if (mTeamActors[i] != null && mTeamActors[i].Actor != null)
            {
                List<RelationItem> relationItems = mTeamActors[i].Actor.FellowRelation.CurRelationItems;
                for (int j = 0; j < relationItems.Count; j++)
                {
                    if (!mRelationItemID.Contains(relationItems[j].RelationItemID))
                    {
                        mRelationItemID.Add(relationItems[j].RelationItemID);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Compares the stored ActorId, so it is true even when the actor itself does not resolve.
    /// </summary>
    public bool IsMember(int actorId)
    {
        for (int i = 0; i < mTeamActors.Length; ++i)
        {
            TeamMember member = mTeamActors[i];
            if (member != null && member.ActorId == actorId)
            {
                return true;
            }
        }

        return false;
    }

    #region Request
    /*-----------------------------------------------------------
     * Request
     -----------------------------------------------------------*/
    private bool mbRequesting = false;

    /// <summary>
    /// Returns 1 without sending if a request from this team is still waiting, and 0 once sent. The
    /// shared mbRequesting flag is cleared only in the reply callbacks.
    /// </summary>
    public int RequestGlobalTeamInfo(int serverID, long cid)
    {
        if (mbRequesting)
        {
            return 1;
        }

        mbRequesting = true;

        GameMgr.Instance.rpc.Call("global_ranksvc_get_oppo_info", new object[] { serverID, cid }, OnRequestGlobalTeamInfo);
        return 0;
    }

    /// <summary>
    /// response[0] is the result code and response[1] the data. The flag is cleared before parsing,
    /// and the event is dispatched with the code on both success and failure.
    /// </summary>
    private void OnRequestGlobalTeamInfo(JSONObject response)
    {
        Log.d("OnRequestTeamInfo:{0}", response.Print(false));

        mbRequesting = false;
        int code = (int)response[0].n;
        if (code == 0)
        {
            JSONObject data = response[1];

            for (int i = 0; i < mTeamActors.Length; ++i)
            {
                if (mTeamActors[i] != null && mTeamActors[i].ActorId != 0 && mTeamActors[i].Actor != null)
                {
                    // data[0] is indexed by slot position, so the reply order must match the slot
                    // order. Only slots that are already occupied get overwritten.
                    mTeamActors[i].Actor.ID = data[0][i][0].i;
                    mTeamActors[i].Actor.Initialize(data[0][i]);

                    if (data.Count > 1)
                    {
                        // actionID and both leading ShipItem constructor arguments come from
                        // data[1][0], a single ship record.
                        int actionID = (int)data[1][0].n;
                        List<ShipItem> itemList = new List<ShipItem>();
                        ShipItem item = new ShipItem((int)data[1][0].n, (int)data[1][0].n, (int)data[1][1].n);
                        if (item.ID == actionID)
                        {
                            item.IsAction = true;
                        }

                        // Each part entry has the form [partId, [x, y]], read as parts[j][0],
                        // parts[j][1][0] and parts[j][1][1].
                        JSONObject parts = data[1][2];
                        List<ShipPartItem> partList = new List<ShipPartItem>();
                        for (int j = 0; j < parts.Count; j++)
                        {
                            ShipPartItem part = new ShipPartItem((int)parts[j][0].n, (int)parts[j][1][0].n, (int)parts[j][1][1].n);
                            partList.Add(part);
                        }
                        item.ShipParts = partList;

                        // The record length picks the layout. With 5 fields the ultra fellow ID is
                        // at 3 and the level at 4; with 6 fields they are at 4 and 5. Any other
                        // length leaves both unset.
                        if (data[1].Count == 5)
                        {
                            item.ActiveUltraFellowID = data[1][3].i;
                            if (item.IsAction)
                            {
                                mTeamActors[i].Actor._remoteActiveUltraLevel = data[1][4].i;
                            }
                        }
                        else if (data[1].Count == 6)
                        {
                            item.ActiveUltraFellowID = data[1][4].i;
                            if (item.IsAction)
                            {
                                mTeamActors[i].Actor._remoteActiveUltraLevel = data[1][5].i;
                            }
                        }

                        itemList.Add(item);
                        // Every occupied slot's actor receives its own one-ship list built from
                        // the same data[1].
                        mTeamActors[i].Actor.ShipAdd.SetAtt(itemList);
                        // Copies the actor's ID, just set from the reply, back into the slot's
                        // ActorId.
                        mTeamActors[i].RefreshActor();
                    }

                    // data[3] holds book attributes and is present only in longer replies.
                    if (data.Count > 3)
                    {
                        mTeamActors[i].Actor.ParseBookAttr(data[3]);
                    }

                }
            }
        }


        EventMgr.Instance.DispatchEvent(new CoreEvent((int)GameConstants.EventType.RequestEnemyActor, code));
    }

    /// <summary>
    /// Same guard and return codes as RequestGlobalTeamInfo, but sends only the character ID.
    /// </summary>
    public int RequestTeamInfo(long cid)
    {
        if (mbRequesting)
        {
            return 1;
        }

        mbRequesting = true;

        GameMgr.Instance.rpc.Call("get_target_team_info", cid, OnRequestTeamInfo);
        return 0;
    }

    /// <summary>
    /// Same overall flow as the global reply, except that data[1] here is a list of ship records
    /// rather than one record.
    /// </summary>
    private void OnRequestTeamInfo(JSONObject response)
    {
        Log.d("OnRequestTeamInfo:{0}", response.Print(false));

        mbRequesting = false;
        int code = (int)response[0].n;
        if (code == 0)
        {
            JSONObject data = response[1];

            for(int i = 0; i < mTeamActors.Length; ++i)
            {
                if(mTeamActors[i] != null && mTeamActors[i].ActorId != 0 && mTeamActors[i].Actor != null)
                {
                    mTeamActors[i].Actor.ID = data[0][i][0].i;
					mTeamActors[i].Actor.Initialize(data[0][i]);

                    if (data.Count > 1)
                    {
                        JSONObject items = data[1];
                        List<ShipItem> itemList = new List<ShipItem>();
                        if (items.Count != 0)
                        {
                            // The first record's ID marks the flagship. Every record is checked
                            // against it, and records with two fields or fewer are skipped.
                            int actionID = (int)items[0][0].n;
                            for (int j = 0; j < items.Count; j++)
                            {
                                if (items[j].Count > 2)
                                {
                                    ShipItem item = new ShipItem((int)items[j][0].n, (int)items[j][0].n, (int)items[j][1].n);
                                    JSONObject parts = items[j][2];
                                    List<ShipPartItem> partList = new List<ShipPartItem>();
                                    for (int k = 0; k < parts.Count; k++)
                                    {
                                        ShipPartItem part = new ShipPartItem((int)parts[k][0].n, (int)parts[k][1][0].n, (int)parts[k][1][1].n);
                                        partList.Add(part);
                                    }
                                    item.ShipParts = partList;
                                    if (item.ID == actionID)
                                    {
                                        item.IsAction = true;
                                        Log.d("该船的ID为{0}，为旗舰", item.ID);
                                    }

                                    // Same 5- or 6-field layout rule as in the global reply.
                                    if (items[j].Count == 5)
                                    {
                                        item.ActiveUltraFellowID = items[j][3].i;
                                        if (item.IsAction)
                                        {
                                            mTeamActors[i].Actor._remoteActiveUltraLevel = items[j][4].i;
                                        }
                                    }
                                    else if (items[j].Count == 6)
                                    {
                                        item.ActiveUltraFellowID = items[j][4].i;
                                        if (item.IsAction)
                                        {
                                            mTeamActors[i].Actor._remoteActiveUltraLevel = items[j][5].i;
                                        }
                                    }

                                    itemList.Add(item);
                                }
                            }
                        }

                        Log.d("船的总数为" + itemList.Count);
                        // An empty ship list still reaches SetAtt, so the actor ends up with no
                        // ships rather than stale ones.
                        mTeamActors[i].Actor.ShipAdd.SetAtt(itemList);
                        mTeamActors[i].RefreshActor();
                    }

                    if (data.Count > 3)
                    {
                        mTeamActors[i].Actor.ParseBookAttr(data[3]);
                    }

                }
            }
        }


        EventMgr.Instance.DispatchEvent(new CoreEvent((int)GameConstants.EventType.RequestEnemyActor, code));
    }
#endregion

    private int mTeamIndex;
    private string mTeamName = string.Empty;
    /// <summary>
    /// Created once with MaxTeamMemberCount entries and never resized. Members are added, shifted
    /// and nulled within it.
    /// </summary>
    private TeamMember[] mTeamActors = new TeamMember[(int)EnumInfo.PlayerActorInfo.MaxTeamMemberCount];
    private int mTeamState;
    private bool mbDisposed = false;

    private List<int> mRelationItemID = new List<int>();
    private bool mIsOther = false;
    /// <summary>
    /// Read and written only while mIsOther is true.
    /// </summary>
    private SInt mOtherPlayerCombat;
}

/// <summary>
/// One team slot. It holds the fellow ID, the lazily resolved actor, the equipment array indexed by
/// EquipSeq - 1, one gem, and the cabins kept while the fellow is off the team.
/// </summary>
public class TeamMember
{
    public TeamMember(int actorId)
    {
        mActorId = actorId;
        mActor = null;
    }

    public int ActorId
    {
        get
        {
            return mActorId;
        }
    }

    public bool IsCaptain
    {
        get
        {
            return mIsCaptain;
        }

        set
        {
            mIsCaptain = value;
        }
    }

    /// <summary>
    /// Copies the actor's ID into the slot after the actor's ID has been reassigned, as the reply
    /// handlers do.
    /// </summary>
    public void RefreshActor()
    {
        if (mActor != null)
        {
            mActorId = mActor.ID;
        }
    }

    #region Actor && Equipments
    /// <summary>
    /// While the cache is null and the ID is non-zero, each read retries the inventory lookup, so a
    /// fellow added later is picked up. The setter stores whatever it is given.
    /// </summary>
    public PlayerActor Actor
    {
        get
        {
            if (mActor == null && mActorId != 0)
            {
                mActor = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFellow(mActorId);
            }

            return mActor;
        }

        set
        {
            mActor = value;
        }
    }

    public EquipItemNew[] Equipments
    {
        get
        {
            return mEquip;
        }
    }

    /// <summary>
    /// Looks the actor up afresh, then copies the slot's captain flag and dresses it with the
    /// slot's stored equipment and gem.
    /// </summary>
    public void SetActorPrePare()
    {
        mActor = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFellow(mActorId);

        if (mActor != null)
        {
            mActor.IsCaptain = IsCaptain;
            mActor.PrepareFight = true;
            mActor.WearEquip(mEquip);
            mActor.EquipGem(mGem);
        }
    }

    /// <summary>
    /// Reverses SetActorPrePare but leaves the slot's own equipment and gem fields untouched.
    /// </summary>
    public void SetActorUnPrePare()
    {
        mActor = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFellow(mActorId);

        if (mActor != null)
        {
            mActor.IsCaptain = false;
            mActor.PrepareFight = false;
            mActor.DropAllEquipment();
            mActor.DropGem();
        }
    }
#endregion

    /// <summary>
    /// A null mEquip marks the slot as already disposed, so a second call returns early. mCabin and
    /// mGem are not cleared.
    /// </summary>
    public void Dispose()
    {
        if (mEquip == null)
        {
            return;
        }

        mActor = null;

        for (int i = 0; i < mEquip.Length; ++i)
        {
            if (mEquip[i] != null)
            {
                mEquip[i].Dispose();
                mEquip[i] = null;
            }
        }

        mEquip = null;
    }

    /// <summary>
    /// equipIds and equipItemIds are parallel arrays. Each found item goes to index EquipSeq - 1,
    /// so EquipSeq 3 lands in mEquip[2]. An ID that is not found is skipped, and logged only if its
    /// item ID is non-zero.
    /// </summary>
    public void InitEquipments(long[] equipIds, int[] equipItemIds)
    {
        for(int i = 0; i < equipIds.Length; ++i)
        {
            if (equipIds[i] != 0 && mActorId != 0)
            {
                EquipItemNew item = GameMgr.Instance.LocalPlayerInfo.Equip.GetEquipItemByEquipID(equipIds[i]);

                if(item == null)
                {
                    if(equipItemIds[i] != 0)
                    {
                        Log.e("error equip data ,equip ID : {0}", equipItemIds[i]);
                    }
                    continue;
                }
                
                // An EquipSeq below 1 returns at once, skipping the remaining IDs and the final
                // WearEquip.
                if(item.EquipSeq < 1)
                {
                    return;
                }
                else
                {
                    if (mEquip[item.EquipSeq - 1] != null)
                    {
                        Log.e("why not null");
                    }

                    mEquip[item.EquipSeq - 1] = GameMgr.Instance.LocalPlayerInfo.Equip.GetEquipItemByEquipID(equipIds[i]);
                }
            }
        }

        // Reading Actor here triggers the lazy lookup.
        if (Actor == null)
        {
            Log.E("mActorID:{0}, actor is null", mActorId);
            return;
        }

       

        Actor.WearEquip(mEquip);
    }

    /// <summary>
    /// Only one gem is kept, so the last non-zero ID wins. An unknown gem with a non-zero item ID
    /// becomes a new GemItem built from that item ID.
    /// </summary>
    public void InitGems(long[] gemIds, int[] gemItemIds)
    {
        for (int i = 0; i < gemIds.Length; ++i)
        {
            if (gemIds[i] != 0 && mActorId != 0)
            {
                mGem = GameMgr.Instance.LocalPlayerInfo.GemMgr.GetGem(gemIds[i]);
                if (mGem == null && gemItemIds[i] != 0)
                {
                    mGem = new GemItem(gemItemIds[i], 0, 0);
                }
            }
        }
    }

    /// <summary>
    /// Takes the gem off whichever fellow wears it now, then stores it and gives it to this actor.
    /// If the lookup fails, null is stored and passed on. Actor must resolve.
    /// </summary>
    public void EquipGem(long gemid)
    {
        GemItem gem = GameMgr.Instance.LocalPlayerInfo.GemMgr.GetGem(gemid);
        if (gem != null && gem.WearFellow != 0)
        {
			PlayerActor fellow = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFellow(gem.WearFellow);
			if (fellow != null)
			{
				fellow.EquipGem(null);
			}
        }

        mGem = gem;

        Actor.EquipGem(gem);
    }

    /// <summary>
    /// Strips the captain flag, fight preparation, equipment and gem, marks the fellow as in the
    /// hall, and moves its cabin array into mCabin. The actor gets a fresh empty cabin array, so a
    /// later SwitchMemberOn can restore the saved one.
    /// </summary>
    public void SwitchMemberDown()
    {
        PlayerActor TempActor = Actor;

        if (TempActor != null)
        {
            IsCaptain = false;
            Actor.IsCaptain = false;

            TempActor.PrepareFight = false;
            TempActor.DropAllEquipment();
			TempActor.DropGem();
            TempActor.FellowState = (int)EnumInfo.PlayerFellowState.FellowInHall;
            if (mCabin == null)
            {
                mCabin = new AdjutantCabinItem[(int)EnumInfo.PlayerActorAdjutantInfo.MaxCabinItemCount];
            }
            mCabin = TempActor.AdjutantData.CurAdjutantCabinItems;
            TempActor.AdjutantData.CurAdjutantCabinItems = new AdjutantCabinItem[(int)EnumInfo.PlayerActorAdjutantInfo.MaxCabinItemCount];
        }
    }

    /// <summary>
    /// Rebuilds mEquip from every global equipment item this actor wears, placed at EquipSeq - 1,
    /// then dresses the actor and restores any cabins saved by SwitchMemberDown.
    /// </summary>
    public void SwitchMemberOn()
    {
        Log.D("====SwitchMemberOn=====");
        foreach(EquipItemNew item in GameMgr.Instance.LocalPlayerInfo.Equip.AllEquipItem)
        {
            Log.D("equip id {0}, instance id {1}, wear fellow {2}", item.ID, item.EquipID, item.WearFellow);
        }

        PlayerActor TempActor = Actor;

        if (TempActor != null)
        {
            mEquip = new EquipItemNew[EnumInfo.EquipmentInfo.MaxFellowsEquipmentNumber];
            
            foreach (EquipItemNew item in GameMgr.Instance.LocalPlayerInfo.Equip.AllEquipItem)
            {
                if (item.WearFellow == TempActor.ID)
                {
                    mEquip[item.EquipSeq - 1] = item;
                }
            }

            TempActor.PrepareFight = true;
            TempActor.WearEquip(mEquip);
            TempActor.EquipGem(mGem);
            // Each saved cabin gets this actor as its main fellow. A cabin whose adjutant is this
            // actor itself is emptied.
            if (mCabin != null)
            {
                for (int i = 0; i < mCabin.Length; i++)
                {
                    if (mCabin[i] != null)
                        mCabin[i].MainFellow = TempActor;
                }

                for (int j = 0; j < mCabin.Length; j++)
                {
                    if (mCabin[j] != null && mCabin[j].AdjutantFellowID == TempActor.ID)
                    {
                        mCabin[j].AdjutantFellow = null;
                    }
                }
                TempActor.AdjutantData.CurAdjutantCabinItems = mCabin;
                TempActor.AdjutantData.SetStarMasterLevel();
                TempActor.AdjutantData.SetTrainMasterLevel();
            }
            // If this actor was sitting in another fellow's cabin, it is detached there before
            // being marked as in the team.
            if (TempActor.Cabin != null)
            {
                TempActor.Cabin.AdjutantFellow = null;
                TempActor.Cabin = null;
            }
            TempActor.FellowState = (int)EnumInfo.PlayerFellowState.FellowInTeam;
        }
    }

    /// <summary>
    /// Saves the captain flag, strips the outgoing actor, switches the ID and clears the cache so
    /// the Actor getter resolves the incoming fellow. Cabins saved from the outgoing actor are
    /// installed onto the incoming one.
    /// </summary>
    public void SwitchMember(int switchActor)
    {
        bool isFlagShip = false;
        if(mActor != null)
        {
            isFlagShip = mActor.IsCaptain;
        }
        
        SwitchMemberDown();

        mActorId = switchActor;
        mActor = null;

        SwitchMemberOn();

        // The captain flag is restored only if the incoming fellow resolved.
        if (mActor != null)
        {
            Actor.IsCaptain = isFlagShip;
            IsCaptain = isFlagShip;
        }
    }

    /// <summary>
    /// Both IDs are ignored. The slot's equipment is rebuilt from the global list exactly as in
    /// SwitchMemberOn, and book attributes are refreshed only for local player fellows. Actor must
    /// resolve.
    /// </summary>
    public void OnEquipUpgrade(long oldEquipId, long newEquipId)
    {
        mEquip = new EquipItemNew[EnumInfo.EquipmentInfo.MaxFellowsEquipmentNumber];

        foreach (EquipItemNew item in GameMgr.Instance.LocalPlayerInfo.Equip.AllEquipItem)
        {
            if (item.WearFellow == Actor.ID)
            {
                mEquip[item.EquipSeq - 1] = item;
            }
        }

        Actor.WearEquip(mEquip);

        if (Actor.IsLocalPlayerFellow)
        {
            Actor.BookAdd.UpdateLocalPlayerEquipBookAttr();
        }
    }

    public void SwitchEquipment(long equipId, long prevEquipId)
    {
        // The fellow's own slots, where its pieces are worn (LocalPlayerInfoData.AutoEquipAllFellows) and
        // the pages read them; the team's list holds none of them.
        EquipItemNew[] equips = Actor.EquipmentNew.CurEquipItem;
        // Removal drops the matching piece and clears that index in the actor's equipment.
        if(equipId == 0 && prevEquipId != 0)
        {
            for(int i = 0; i < equips.Length; ++i)
            {
                if(equips[i] != null && prevEquipId == equips[i].EquipID)
                {
                    Actor.DropEquipment(equips[i].EquipID);
                    Actor.EquipmentNew[i] = null;
                }
            }
        }
        else if(equipId != 0 && prevEquipId == 0)
        {
            // Adding first takes the piece off its current wearer, then puts it at EquipSeq - 1 on
            // both the actor and mEquip.
            EquipItemNew equipItem = GameMgr.Instance.LocalPlayerInfo.Equip.GetEquipItemByEquipID(equipId);
            if (equipItem != null && equipItem.WearFellow != 0)
            {
                equipItem.WearActor.DropEquipment(equipItem.EquipID);
            }
            if (equipItem != null)
            {
                Actor.EquipmentNew[equipItem.EquipSeq - 1] = equipItem;
                mEquip[equipItem.EquipSeq - 1] = equipItem;
            }
        }
        else if(equipId != 0 && prevEquipId != 0)
        {
            // Replacement works at the index of the old piece: the old piece is dropped, the new
            // one is taken from its wearer and placed at that same index.
            for(int i = 0; i < equips.Length; ++i)
            {
                if(equips[i] != null && prevEquipId == equips[i].EquipID)
                {
                    if(equips[i].WearFellow != 0)
                    {
                        equips[i].WearActor.DropEquipment(equips[i].EquipID);
                    }

                    equips[i] = null;

                    EquipItemNew equipItem = GameMgr.Instance.LocalPlayerInfo.Equip.GetEquipItemByEquipID(equipId);
                    if (equipItem != null)
                    {
                        if (equipItem.WearFellow != 0)
                        {
                            equipItem.WearActor.DropEquipment(equipId);
                        }

                        Actor.EquipmentNew[i] = equipItem;
                        equips[i] = equipItem;
                    }
                }
            }
        }
    }

    PlayerActor mActor;

    /// <summary>
    /// Cabins moved off the actor by SwitchMemberDown and given back by SwitchMemberOn. Null until
    /// the first SwitchMemberDown with a resolved actor.
    /// </summary>
    AdjutantCabinItem[] mCabin;

    private int mActorId;
    private bool mIsCaptain = false;

    private GemItem mGem = null;
    /// <summary>
    /// Indexed by EquipSeq - 1. Set to null by Dispose, which then uses that null as its
    /// already-disposed marker.
    /// </summary>
    private EquipItemNew[] mEquip = new EquipItemNew[(int)EnumInfo.EquipmentInfo.MaxFellowsEquipmentNumber];
}
