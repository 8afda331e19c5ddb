/*
 * Tracks a guild's donation count and building construction progress for the contribution screen.
 * The constructor creates one building entry per key of the alliance_build_level table, seeded
 * from the BuildInfo list it is given. RequestBuildingInfo then fetches the current donation count
 * and building figures, and the reply updates the matching entries before a DataInfo event reports
 * the result code. A single mbRequesting flag blocks a second request until the reply arrives.
 */
using System.Collections.Generic;
using UnityEngine;

public class GuildContrabuteData
{
    private int mDonateCount;
    private List<GuildBuildingItem> mBuildings;

    // wheather is requesting now
    private bool mbRequesting;

    // have gotten buildings info
    public bool HasGotBuildingInfo;

    public GuildContrabuteData(List<BuildInfo> build)
    {
        mBuildings = new List<GuildBuildingItem>();
        ConfigBuilding(build);
    }

    public int DonateCount
    {
        // Returns the donations left, not those used: the VIP row's AlmsCount minus mDonateCount,
        // for example 5 - 2 = 3. It returns 0 when no VIP row exists. The setter stores the used
        // count.
        get
        {
            RoleVipLevelTable vipTable =
                DataTableMgr.Instance.GetRoleVipLevelTable(GameMgr.Instance.LocalPlayerInfo.VIPLv);
            if (vipTable != null)
            {
                return vipTable.AlmsCount - mDonateCount;
            }
            return 0;
        }
        set { mDonateCount = value; }
    }

    /// <summary>
    /// is requesting now
    /// </summary>
    public bool IsRequesting
    {
        get { return mbRequesting; }
        set { mbRequesting = value; }
    }

    /// <summary>
    /// this is called when open contribute ui,
    /// so constribute ui will show now info
    /// </summary>
    private void ConfigBuilding( List<BuildInfo> buildinfo)
    {
        Dictionary<int, TableBase> buildData = DataTableMgr.Instance.GetTableByName("alliance_build_level");
        if (buildData != null)
        {
            // Rebuilds the list only when the table exists; every entry starts at level 1.
            mBuildings.Clear();
            foreach (KeyValuePair<int, TableBase> pair in buildData)
            {
                int id = pair.Key;

                if (buildinfo != null)
                {
                    // Buildings missing from buildinfo get a construction degree of 0.
                    int constructionInRundate = 0;
                    for (int j = 0; j < buildinfo.Count; j++)
                    {
                        BuildInfo buildIn = buildinfo[j];
                        if (buildIn.ID == id)
                        {
                            constructionInRundate = buildinfo[j].ConstructionDegree;
                            break;
                        }
                    }
                    GuildBuildingItem building = new GuildBuildingItem(id, 1, constructionInRundate);
                    mBuildings.Add(building);
                    continue;
                }
                GuildBuildingItem item = new GuildBuildingItem(id, 1, 0);
                mBuildings.Add(item);
            }
        }
    }

    private int GetBuildingLevel(BuildInfo building)
    {
        // Returns the highest level key whose required construction does not exceed the degree,
        // and at least 1. For example, if level 2 needs 100 and level 3 needs 300, a degree of 250
        // gives 2.
        int curLevel = 1;
        AllianceBuildLevelTable buildData =
            DataTableMgr.Instance.GetAllianceBuildLevelTable(building.ID);
        if (buildData != null)
        {
            Dictionary<int, AllianceBuildLevelTable.AllianceBuildStruct> buildInfo = buildData.AllianceBuildData;
            foreach (KeyValuePair<int, AllianceBuildLevelTable.AllianceBuildStruct> pair in buildInfo)
            {
                if (pair.Value.NeedCostruction <= building.ConstructionDegree && curLevel < pair.Key)
                {
                    curLevel = pair.Key;
                    continue;
                }
            }
        }

        return  curLevel;
    }

    public GuildBuildingItem GetBuild(int id)
    {
        for (int i = 0; i < mBuildings.Count; i++)
        {
            if (mBuildings[i].ID == id)
            {
                return mBuildings[i];
            }
        }
        return null;
    }

    public List<GuildBuildingItem> Buildings
    {
        get { return mBuildings; }
    }

    /// <summary>
    /// Returns 1 without sending while a request is pending, and 0 when the call is sent.
    /// </summary>
    public int RequestBuildingInfo()
    {
        if (mbRequesting)
        {
            return 1;
        }

        mbRequesting = true;
        

        GameMgr.Instance.rpc.Call("alliance_alms_info", null, OnRequestBuildingInfo);
        return 0;
    }
    private void OnRequestBuildingInfo(JSONObject response)
    {
        mbRequesting = false;

        int result = (int)response[0].n;

        if (result == 0)
        {
            HasGotBuildingInfo = true;
            // Reply layout is [result, [used donations, [[building ID, value]]]]; IDs without a
            // local entry are ignored.
            mDonateCount = (int)response[1][0].n;

            JSONObject buildingData = response[1][1];
            for (int i = 0; i < buildingData.Count; i++)
            {
                JSONObject buildJson = buildingData[i];
                GuildBuildingItem building = GetBuild((int)buildJson[0].n);
                if (building != null)
                {
                    building.SetInfo((int)buildJson[1].n);
                }
            }
        }
       
        // Fires whatever the result, so listeners must check the code before trusting the data.
        EventMgr.Instance.DispatchEvent(new CoreEvent(EGuildEvent.DataInfo, result));
    }
}
