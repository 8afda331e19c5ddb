/*
 * Singleton that pages the guild ranking from the server in blocks of up to 20 rows, capped at
 * 100, and keeps the local guild's own rank and fighting value. RequestNext sends one call at a
 * time, guarded by requesting and end. OnRequestGuildRank appends rows, decides whether paging is
 * finished and redraws the registered GuildRank view. A row click goes through
 * RequestGuildRankDetail, whose reply is stored in SelectDetail.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GuildRankDataMgr
{
    public const int EachRquestCount = 20;
    public const int MaxRankCount = 100;

    public List<GuildRankItem> items = new List<GuildRankItem>();
    public bool dirty = true;

    public int myRankValue;
    public int myFightingValue;

    public GuildRank ui;

    public bool end;
    public bool requesting;

    private GuildRankDataMgr()
    {
        // A lost connection clears requesting, so a reply that never arrives does not block all
        // later page requests.
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_CONNECTION_EVENT, OnConnectionLost);
    }

    private static GuildRankDataMgr mInstance;

    public static GuildRankDataMgr Instance
    {
        get
        {
            if (mInstance == null) mInstance = new GuildRankDataMgr();

            return mInstance;
        }
    }

    private void OnConnectionLost(CoreEvent ev)
    {
        requesting = false;
    }

    private float lastResetTime = -1;
    public void Reset()
    {
        // Resets at most once per 30 seconds of unscaled time: after a reset at 100 s, a call at
        // 120 s only redraws cached rows and one at 131 s clears them. The initial -1 makes the
        // first call always reset.
        if (lastResetTime > 0 && Time.unscaledTime < lastResetTime + 30)
        {
            // block refresh mechanism
            if (ui != null) ui.FillContent();
            return;
        }
        else
        {
            lastResetTime = Time.unscaledTime;
        }

        items.Clear();
        myRankValue = 0;
        myFightingValue = 0;
        dirty = true;

        end = false;
        if (ui != null) ui.FillContent();
    }

    public void RequestNext()
    {
        if (end || requesting) return;
        if (items.Count >= MaxRankCount) return;

        if (GameMgr.Instance.rpc != null)
        {
            requesting = true;
            // Ranks are 1-based and inclusive: with 40 rows loaded this asks for 41 to 60, with 90
            // loaded for 91 to 100.
            int idx0 = items.Count + 1;
            int idx1 = Mathf.Min(items.Count + EachRquestCount, MaxRankCount);
            GameMgr.Instance.rpc.Call("rank_of_alliance_history_max_might_sum",
                                      new object[] { idx0, idx1 },
                                      OnRequestGuildRank);
        }
    }

    public void OnRequestGuildRank(JSONObject json)
    {
        // Cleared before parsing so any outcome, including an error code, allows the next request.
        requesting = false;
        try
        {
            int retCode = (int)json[0].n;

            if (retCode != 0)
            {
                Log.E("OnRequestGuildRank: result " + retCode);
                return;
            }

            var data = json[1];
            if (data == null)
            {
                OnRankTableEnd();
                return;
            }
            

            var rTable = data[0];
            var rowMe = data[1];

            if (rTable != null)
            {
                for (int i = 0; i < rTable.Count; i++)
                {
                    var item = new GuildRankItem();
                    var row = rTable[i];

                    int index = 0;

                    // Columns are read by position in this fixed order, so the server's row layout
                    // must match it.
                    item.rankValue = (int)row[index++].n;
                    item.guildId = (int)row[index++].n;
                    item.name = row[index++].str;
                    item.peopleCount = (int)row[index++].n;
                    item.maxPeopleCount = (int)row[index++].n;
                    item.fightingValue = (int)row[index++].n;
                    item.activeValue = (int)row[index++].n;
                    item.guildIconId = (int)row[index++].n;
                    item.guildColorId = (int)row[index++].n;
                    item.guildAchievementLevel = (int)row[index++].n;

                    // Each row must be the next rank in sequence; a gap or repeat stops paging,
                    // keeps rows already added and skips the redraw.
                    if (items.Count != item.rankValue - 1)
                    {
                        Log.E("OnRequestFightRank: unexpected rank value!");
                        end = true;
                        return;
                    }

                    items.Add(item);
                }

                // A short page means the table is exhausted; the last capped page (91 to 100, 10
                // rows) also ends paging this way.
                if (rTable.Count < EachRquestCount)
                {
                    // sample ended
                    OnRankTableEnd();
                }
            }
            else
            {
                // no records ?
                OnRankTableEnd();
            }

            // parse self
            if (rowMe != null)
            {
                int index = 0;
                myRankValue = (int)rowMe[index++].n;
                myFightingValue = (int)rowMe[index++].n;
            }
        }
        catch (Exception e)
        {
            Log.E("OnRequestFightRank: parse error : {0}, {1}", e.StackTrace, e.Message);
            end = true;
            return;
        }

        dirty = true;
        // Redraws only while the list view is active and enabled; otherwise the data waits for the
        // next FillContent.
        if (ui != null && ui.gameObject.activeInHierarchy && ui.enabled)
        {
            ui.FillContent();
        }
    }

    void OnRankTableEnd()
    {
        end = true;
    }

    public void RequestGuildRankDetail(int rankValue)
    {
        // rankValue is 1-based and indexes items directly, so it must not exceed the rows loaded.
        if (rankValue > items.Count) return;

        ProtocolProxy.Request<ProtoGuildSummary>("alliance_digest", items[rankValue - 1].guildId,
                                                new ResponseCallBack<ProtoGuildSummary>(OnRequestGuildRankDetail), false);
    }

    public GuildRankDetailData SelectDetail { get; set; }

    public void OnRequestGuildRankDetail(ProtoGuildSummary response)
    {
        if (response == null || response.Result != 0) return;

        SelectDetail = new GuildRankDetailData(response);
        // The detail page opens only while the list view is showing; SelectDetail is updated
        // either way.
        if (ui != null && ui.gameObject.activeInHierarchy && ui.enabled)
        {
            UIUtility.OpenOverlapPage(UIPageIDs.PAGE_ID_RANK_GUILD_DETAIL);
        }
    }
}
