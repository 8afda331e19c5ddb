/*
 * Loads the fighting-power leaderboard from the server in pages and keeps it for the FightRank
 * view. RequestNext asks for the next block of up to EachRquestCount ranks, capped at
 * MaxRankCount. OnRequestFightRank appends the rows, records the local player's rank and power,
 * and redraws the view. The end and requesting flags stop pages from overlapping or going past the
 * last row, and a connection event clears requesting. Reset clears the list unless the previous
 * clear was under 30 seconds ago.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

public class FightRankDataMgr
{
	public const int EachRquestCount = 20;
	public const int MaxRankCount = 100;

	private static FightRankDataMgr mInstance;

	public int myRankValue;
	public int myFightingValue;

	public List<FightRankItem> items = new List<FightRankItem>();
	public FightRank ui;      // 同时只能显示一个ui
	public bool dirty = true; // 本次请求后，是否更新过

	public bool end;          // 全部请求结束标记
	public bool requesting;   // 正在请求标记

	private float lastResetTime;

	FightRankDataMgr()
	{
		// Clears the in-flight flag on connection events, so paging can resume if a reply never
		// arrives.
		EventMgr.Instance.AddEventListener(GameEventIDs.EID_CONNECTION_EVENT, OnConnectionLost);
	}

	public static FightRankDataMgr Instance
	{
		get
		{
			if(mInstance == null){
				mInstance = new FightRankDataMgr();
			}
			return mInstance;
		}
	}

	private void OnConnectionLost(CoreEvent ev)
	{
		requesting = false;
	}

	public void Reset()
	{
		// Within 30 seconds of the last clear the cached rows are kept and only redrawn.
		if (lastResetTime > 0 && Time.unscaledTime < lastResetTime + 30) {
			if (ui != null) {
				ui.FillContent();
			}
			return;
		}

		lastResetTime = Time.unscaledTime;

		items.Clear();
		myRankValue = 0;
		myFightingValue = 0;
		dirty = true;
		end = false;
		if (ui != null){
			ui.FillContent();
		}
	}

	public void RequestNext()
	{
		if (end || requesting) {
			return;
		}
        
        if (items.Count >= MaxRankCount)
		{
			return;
		}

		if (GameMgr.Instance.rpc != null)
		{
            requesting = true;
			// Ranks are 1-based. With 20 rows held the next call asks for 21 to 40; with 90 held
			// the upper bound is capped, giving 91 to 100.
			int start = items.Count + 1;
			int end = Mathf.Min(items.Count + EachRquestCount, MaxRankCount);
			GameMgr.Instance.rpc.Call("rank_of_char_might_history", new object[] { start, end }, OnRequestFightRank);
		}
	}

	public void OnRequestFightRank(JSONObject json)
	{
		requesting = false;
		try {
			int result = (int)json[0].n;
			if (result != (int)ResultCode.AllSucceeded) {
				Log.E("OnRequestFightRank: result " + result.ToString());
				return;
			}

			JSONObject detailData = json[1];
			if (detailData == null) {
				OnRankTableEnd();
				return;
			}

			JSONObject rankData = detailData[0];
			JSONObject myselfData = detailData[1];

			if (rankData != null) {
				for (int i = 0; i < rankData.Count; i++) {
					FightRankItem item = new FightRankItem();
					int cursor = 0;
					item.rankValue = (int)rankData[i][cursor ++].n;
					item.characterid = (int)rankData[i][cursor ++].n;
					item.name = rankData[i][cursor ++].str;
					item.vipLevel = (int)rankData[i][cursor ++].n;
					item.level = (int)rankData[i][cursor ++].n;
					item.fightingValue = (int)rankData[i][cursor ++].n;
					item.iconId = (int)rankData[i][cursor ++].n;
					// Each row must carry the next rank in sequence, count + 1. A gap or a repeat
					// stops paging.
					if (items.Count != item.rankValue - 1) {
						Log.E("OnRequestFightRank: unexpected rank value!");
						end = true;
						return;
					}

					items.Add(item);
				}
				// A page shorter than the request size means the server has no more rows.
				if (rankData.Count < EachRquestCount) {
					OnRankTableEnd();
				}
			}
			else {
				OnRankTableEnd();
			}

			if (myselfData != null) {
				myRankValue = (int)myselfData[0].n;
				myFightingValue = (int)myselfData[1].n;
			}
		}
		catch (Exception e) {
			// Any parse failure also ends paging.
			Log.E("OnRequestFightRank: parse error : {0}, {1}", e.StackTrace, e.Message);
			this.end = true;
			return;
		}

		dirty = true;
		if (ui != null && ui.gameObject.activeInHierarchy && ui.enabled) {
			ui.FillContent();
		}
	}

	void OnRankTableEnd()
	{
		end = true;
	}

	public void RequestFightRankDetail(int rankValue)
	{
		// rankValue is used as a 1-based index into items; ranks beyond the loaded rows are
		// ignored.
		if (rankValue > items.Count) {
			return;
		}
		int characterId = items[rankValue - 1].characterid;
		// The portrait id is taken from the ranking row before the request, since the summary
		// reply is not used for it.
		int reqHeadId = items[rankValue - 1].iconId;
		ProtocolProxy.Request<ProtoUserSummary>("get_digest_of_some_user", characterId, delegate(ProtoUserSummary response) {
			if (null == response || response.Result != (int)ResultCode.AllSucceeded)
				return;
			SelectDetail = new FightRankDetailData(response);
			SelectDetail.headid = reqHeadId;
			if (ui != null && ui.gameObject.activeInHierarchy && ui.enabled) {

				UIUtility.OpenOverlapPage(UIPageIDs.PAGE_ID_RANK_FIGHT_DETAIL, null);
                
			}
		});
	}

	public FightRankDetailData SelectDetail
	{
		get;
		set;
	}
}
