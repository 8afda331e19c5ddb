/*
 * Holds the fellow ranking data for the FellowRank view in a lazily created singleton. RequestNext
 * asks the server for the next block of up to 20 ranks, capped at 100, and OnRequestFellowRank
 * appends the rows, updates the local player's rank and tells the registered view to redraw. The
 * end and requesting flags gate further requests, and Reset clears the cache at most once every 30
 * seconds. A row click goes through RequestFellowRankDetail, whose reply is kept in SelectDetail
 * before the detail page opens.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class FellowRankDataMgr
{
	public int myRankValue;
	public int myFightingValue;
	public RankFellowInfo myFellowInfo;
	public List<FellowRankItem> items = new List<FellowRankItem>();

	/// <summary>
	/// Set whenever data changes and cleared by FellowRank.FillContent.
	/// </summary>
	public bool dirty = true;

	public FellowRank ui;

	/// <summary>
	/// Set by a short page, an empty table, an out-of-order rank or a parse error; stops
	/// RequestNext until a Reset clears the cache.
	/// </summary>
	public bool end;
	public bool requesting;

	private float lastResetTime;

	private static FellowRankDataMgr mInstance;
	public const int EachRquestCount = 20;
	public const int MaxRankCount = 100;

	private FellowRankDataMgr()
	{
		// Any connection event clears requesting, so paging can resume after a reply is lost with
		// the connection.
		EventMgr.Instance.AddEventListener(GameEventIDs.EID_CONNECTION_EVENT, OnConnectionLost);
	}

	public static FellowRankDataMgr Instance
	{
		get
		{
			if (mInstance == null) 
			{
				mInstance = new FellowRankDataMgr();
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
		// Within 30 unscaled seconds of the last clearing reset the cached rows are kept and only
		// the view is redrawn; lastResetTime 0 means no reset yet, so the first call clears.
		if (lastResetTime > 0 && Time.unscaledTime < lastResetTime + 30)
		{
			if (ui != null)
			{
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

		if (ui != null)
		{
			ui.FillContent();
		}
	}

	public void RequestNext()
	{
		if (end || requesting)
		{
			return;
		}

		if (items.Count >= MaxRankCount)
		{
			return;
		}

		if (GameMgr.Instance.rpc != null)
		{
			requesting = true;
			// Ranks are 1-based: with 40 rows held this asks for 41 to 60, with 90 held for 91 to
			// 100. This local end is the last rank asked for, not the end field.
			int start = items.Count + 1;
			int end = Mathf.Min(items.Count + EachRquestCount, MaxRankCount);
			GameMgr.Instance.rpc.Call("rank_of_char_team_fellow", new object[] { start, end }, OnRequestFellowRank);
		}
	}

	public void OnRequestFellowRank(JSONObject json)
	{
		requesting = false;

		try
		{
			// Reply layout: [0] result code, [1] a pair of the rank rows and the local player's
			// own entry. A nonzero result returns with end unchanged, so a later scroll can retry.
			int result = (int)json[0].n;
			if (result != 0)
			{
				Log.E("OnRequestFellowRank: result " + result);
				return;
			}

			JSONObject tableJson = json[1];
			if (tableJson == null)
			{
				OnRankTableEnd();
				return;
			}

			JSONObject rankTableJson = tableJson[0];
			JSONObject myRankJson = tableJson[1];

			if (rankTableJson != null)
			{
				for (int i = 0; i < rankTableJson.Count; ++i)
				{
					FellowRankItem item = new FellowRankItem();
					// Row fields by position: rank, character id, character name, portrait icon,
					// then fellow id, fighting value, level, star and quality.
					item.rankValue = (int)rankTableJson[i][0].n;
					item.characterid = (int)rankTableJson[i][1].n;
					item.charactername = (string)rankTableJson[i][2].str;
					item.iconId = (int)rankTableJson[i][3].n;

					item.fellowInfo.id = (int)rankTableJson[i][4].n;
					item.fellowInfo.fightingValue = (int)rankTableJson[i][5].n;
					item.fellowInfo.level = (int)rankTableJson[i][6].n;
					item.fellowInfo.star = (int)rankTableJson[i][7].n;
					item.fellowInfo.quality = (int)rankTableJson[i][8].n;

					ItemTable fellowItemTable = DataTableMgr.Instance.GetItemTable(item.fellowInfo.id);
					if (fellowItemTable != null)
					{
						item.fellowInfo.icon = fellowItemTable.Icon;
					}

					RoleTable roleTable = DataTableMgr.Instance.GetRoleTable(item.fellowInfo.id);
					if (roleTable != null)
					{
						item.fellowInfo.name = roleTable.Name;
					}

					// Rows must continue without gaps: with 20 rows held the next must be rank 21.
					// A mismatch ends paging and returns before dirty is set or the view redrawn.
					if (items.Count != item.rankValue - 1)
					{
						Log.E("OnRequestFightRank: unexpected rank value!");
						end = true;
						return;
					}
					items.Add(item);
				}

				if (rankTableJson.Count < EachRquestCount)
				{
					OnRankTableEnd();
				}
			}
			else
			{
				OnRankTableEnd();
			}

			if (myRankJson != null)
			{
				// Only positions 0 and 2 of the local entry are read, as rank and fighting value.
				myRankValue = (int)myRankJson[0].n;
				myFightingValue = (int)myRankJson[2].n;
			}
		}
		catch
		{
			Log.E("OnRequestFightRank: parse error!");
			end = true;
			return;
		}

		dirty = true;

		if (ui != null && ui.gameObject.activeInHierarchy && ui.enabled)
		{
			ui.FillContent();
		}
	}

	private void OnRankTableEnd()
	{
		end = true;
	}

	public void RequestFellowRankDetail(int rankValue)
	{
		// rankValue is 1-based, so rank r reads items[r - 1]; ranks not loaded yet are ignored.
		if (rankValue > items.Count)
		{
			return;
		}

		ProtocolProxy.Request<ProtoFellowSummary>("fellow_digest",
			new int[] { items[rankValue - 1].characterid, items[rankValue - 1].fellowInfo.id }, 
			OnRequestFellowRankDetail, false);
	}

	public FellowRankDetailData SelectDetail { get; set; }

	public void OnRequestFellowRankDetail(ProtoFellowSummary response)
	{
		if (response == null || response.Result != 0)
		{
			return;
		}

		SelectDetail = new FellowRankDetailData(response);

		if (ui != null && ui.gameObject.activeInHierarchy && ui.enabled)
		{
			UIUtility.OpenOverlapPage(UIPageIDs.PAGE_ID_RANK_FELLOW_DETAIL, null);
		}
	}
}
