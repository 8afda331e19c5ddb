/*
 * Shows one building on the relic battle map by mirroring the state RelicFightMgr holds for the
 * map position in buildMapInfo. UpdateContent reads the building's status to choose which side's
 * flag shows and whether the capture progress bar appears. It can also post an occupation message
 * to the map log, and it sets the building icon once. When the local player's alliance is
 * capturing, UpdateContent or OnMyPlayerArrived seed a current and maximum time, and Update
 * advances the slider each frame until the maximum is reached. The tips button sends the building
 * position out as a game event.
 */
using UnityEngine;
using UnityEngine.UI;

public class FillRelicBuild : MonoBehaviour {

    public WarMapBuildInfo buildMapInfo;
    private bool hasSetImage = false;

    /// <summary>
    /// These form a capture timer in seconds. Update fills the slider while the current value is
    /// below the maximum, so when both are zero the bar stays idle.
    /// </summary>
    private float mMaxOccupyTime = 0f;
    private float mCurrentOccupyTime = 0f;

    private void Start()
    {
        // The two alliances' start positions get no tips button; the click listener is still
        // attached either way.
        if (buildMapInfo.pos == RelicFightMgr.Instance.GetStartPos(RelicFightMgr.Instance.RelicFightInfo.base_info.left_alliance_info.alliance_id) ||
            buildMapInfo.pos == RelicFightMgr.Instance.GetStartPos(RelicFightMgr.Instance.RelicFightInfo.base_info.right_alliance_info.alliance_id))
        {
            UIUtility.SetVisible(transform, "BtnTips", false);
        }
        UIUtility.AddButtonListenerByPath(transform, "BtnTips", OnClickTips, true);
    }

    //更改建筑显示
	public void UpdateContent(bool pushLog = false) {
        ProtoBuildInfo buildInfo = RelicFightMgr.Instance.GetBuildInfo(buildMapInfo.pos);
        if (buildInfo != null)
        {
            if (buildInfo.status == 0)
            {
                //未占领
                UIUtility.SetVisible(transform, "FlagLeft", false);
                UIUtility.SetVisible(transform, "FlagRight", false);
                UIUtility.SetVisible(transform, "Progress", false);
            }
            else if (buildInfo.status == 2 && buildInfo.occupy_alliance_id == 0)
            {
                // This branch is reached only for status 2 with no alliance currently capturing; a
                // capture in progress falls through to the next branch instead.
                UIUtility.SetVisible(transform, "Progress", false);
                //已占领
                int sideIdx = buildInfo.alliance_id == RelicFightMgr.Instance.RelicFightInfo.base_info.left_alliance_info.alliance_id ? 0 : 1;
                // The left flag shows only when the holder matches the left alliance; any other id
                // shows the right flag.
                UIUtility.SetVisible(transform, "FlagLeft", sideIdx == 0);
                UIUtility.SetVisible(transform, "FlagRight", sideIdx == 1);

                if (pushLog)
                {
                    WarBuildTable buildTable = DataTableMgr.Instance.GetRelicBuildTable(buildMapInfo.build_type);
                    WarMapTable mapTable = DataTableMgr.Instance.GetRelicMapTable(RelicFightMgr.Instance.MapBaseInfo.id);
                    // The message wording depends on whether the holder is the local player's
                    // alliance. The building name comes from the map table entry whose pos equals
                    // the build id.
                    if (RelicFightMgr.Instance.MyPlayerInfo.alliance_id == buildInfo.alliance_id)
                    {//己方占领
                        foreach (WarMapBuildInfo building in mapTable.map_builds)
                        {
                            if (building.pos == buildInfo.build_id)
                            {
                                FillRelicMap.PushLog(string.Format(KeywordsMgr.T("MSG_RELIC_FIGHT_BUILD_OCCUPY_SELF_TEAM"), building.build_name));
                                break;
                            }
                        }
                    }
                    else
                    {//敌方占领
                        foreach (WarMapBuildInfo building in mapTable.map_builds)
                        {
                            if (building.pos == buildInfo.build_id)
                            {
                                FillRelicMap.PushLog(string.Format(KeywordsMgr.T("MSG_RELIC_FIGHT_BUILD_OCCUPY_ENEMY_TEAM"), building.build_name));
                                break;
                            }
                        }
                    }
                }
            }
            else if (buildInfo.status == 1 || buildInfo.occupy_alliance_id > 0)
            {
                //占领中
                if (buildInfo.alliance_id > 0)
                {
                    int sideIdx = buildInfo.alliance_id == RelicFightMgr.Instance.RelicFightInfo.base_info.left_alliance_info.alliance_id ? 0 : 1;
                    UIUtility.SetVisible(transform, "FlagLeft", sideIdx == 0);
                    UIUtility.SetVisible(transform, "FlagRight", sideIdx == 1);
                }
                else
                {
                    UIUtility.SetVisible(transform, "FlagLeft", false);
                    UIUtility.SetVisible(transform, "FlagRight", false);
                }

                // Progress shows only to a player holding this building's position while their own
                // alliance is the one capturing it.
                if (RelicFightMgr.Instance.MyHoldPos == buildInfo.build_id && buildInfo.occupy_alliance_id == RelicFightMgr.Instance.MyPlayerInfo.alliance_id)
                {
                    // This uses integer division: hold_point 100 with hold_up_point 10 gives a 10
                    // second capture, and 95 would give 9. With 40 points already held, the timer
                    // starts at 10 * 40 / 100 = 4, so the slider opens at 0.4 and fills over the
                    // remaining 6 seconds.
                    int maxTime = buildMapInfo.hold_point / RelicFightMgr.Instance.MapBaseInfo.hold_up_point;
                    mMaxOccupyTime = maxTime;
                    if (buildMapInfo.hold_point > 0)
                    {
                        mCurrentOccupyTime = mMaxOccupyTime * buildInfo.hold_point / buildMapInfo.hold_point;
                    }
                    else
                    {
                        mCurrentOccupyTime = 0f;
                    }
                    UIUtility.SetVisible(transform, "Progress", maxTime > 0);
                }
                else
                {
                    UIUtility.SetVisible(transform, "Progress", false);
                }
            }

        }

        // The icon is set once per instance and only at play time, once buildInfo is available.
        if (!hasSetImage && Application.isPlaying && buildInfo != null)
        {
            // Only buildTable's presence is checked; the icon name itself comes from the map table
            // entry matching this building.
            WarBuildTable buildTable = DataTableMgr.Instance.GetRelicBuildTable(buildMapInfo.build_type);
            WarMapTable mapTable = DataTableMgr.Instance.GetRelicMapTable(RelicFightMgr.Instance.MapBaseInfo.id);

            if (buildTable != null)
            {
                foreach (WarMapBuildInfo building in mapTable.map_builds)
                {
                    if (building.pos == buildInfo.build_id)
                    {
                        UIUtility.SyncSetImage(UIUtility.FindComponent<Image>(transform, "Image"), "res/atlas_relic", building.icon, false);

                        break;
                    }
                }
            }

            hasSetImage = true;
        }
	}

    private void Update()
    {
        // The timer stops once current reaches the maximum; with a zero maximum the comparison is
        // false, so no division happens.
        if (mCurrentOccupyTime < mMaxOccupyTime)
        {
            mCurrentOccupyTime += Time.deltaTime;

            Slider slider = UIUtility.FindComponent<Slider>(transform, "Progress");

            slider.value = mCurrentOccupyTime / mMaxOccupyTime;
        }
    }

    public void OnMyPlayerArrived()
    {
        ProtoBuildInfo buildInfo = RelicFightMgr.Instance.GetBuildInfo(buildMapInfo.pos);
        if (buildInfo != null)
        {
            if (buildInfo.status == 1 && buildInfo.occupy_alliance_id == RelicFightMgr.Instance.MyPlayerInfo.alliance_id)
            {
                // This is the same timer seeding as UpdateContent's capture branch, but it
                // requires status 1 and does not check MyHoldPos.
                int maxTime = buildMapInfo.hold_point / RelicFightMgr.Instance.MapBaseInfo.hold_up_point;
                mMaxOccupyTime = maxTime;
                if (buildMapInfo.hold_point > 0)
                {
                    mCurrentOccupyTime = mMaxOccupyTime * buildInfo.hold_point / buildMapInfo.hold_point;
                }
                else
                {
                    mCurrentOccupyTime = 0f;
                }
                UIUtility.SetVisible(transform, "Progress", maxTime > 0);
            }
        }
    }

    private void OnClickTips()
    {
        // Listeners receive the building's map position as the event payload.
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_RELIC_FIGHT_BUILD_TIPS, buildMapInfo.pos));
    }
}
/// <summary>
/// A plain holder of a start, an end and a length, with no behaviour of its own.
/// </summary>
public class RelicPathInfo
{
    public int start;
    public int end;
    public int length;
}
