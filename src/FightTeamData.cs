/*
 * Keeps the player's fight teams, at most four, and sends the server requests that edit them. Team
 * data comes either from a pushed array (SyncTeamInfo) or from the reply to the "team_list" call
 * (OnRequestTeamInfo), and both fill mTeamPrefabs and pick the active prefab. Each edit method
 * sets mbRequesting, stores the ids involved in fields, and makes one call. Its callback clears
 * the flag and, only when the result code is 0, applies the stored ids to the active prefab, then
 * dispatches an event carrying the code. A connection event clears both in-flight flags, and
 * Dispose removes that listener.
 */
using System.Collections.Generic;

public class FightTeamData
{
	/// <summary>
	/// Capacity of mTeamPrefabs; teams at a higher position in a reply are skipped.
	/// </summary>
	public const int MaxTeamPrefabNum = 4;

	/// <summary>
	/// Indexed by the team's position in the server array; a slot stays null when the reply lists
	/// fewer teams.
	/// </summary>
	private FightTeamPrefab[] mTeamPrefabs = new FightTeamPrefab[MaxTeamPrefabNum];

	/// <summary>
	/// The team every edit request targets through its TeamIndex; set while parsing, by a
	/// successful switch, or by falling back to slot 0.
	/// </summary>
	private FightTeamPrefab mCurrentActivePrefab;

	/// <summary>
	/// Once true, RequestTeamInfo answers from the loaded data instead of calling the server.
	/// </summary>
	private bool mbGotTeamInfo;

	private bool mbRequesting;

	private bool mbDisposed;

	/// <summary>
	/// A separate guard for the team list call, so a pending edit does not block it and the other
	/// way round.
	/// </summary>
	private bool bRequestingTeamInfo;

	/// <summary>
	/// Ids captured when a request is sent and read back by its callback, because the callbacks
	/// receive only the server response.
	/// </summary>
	private int mCurrentSwitchIndex;

	private int mCurSwitchTeamMember;

	private int mPrevSwitchTeamMember;

	private long mCurSwitchEquipId;

	private long mPrevSwitchEquipId;

	private long mCurGemId;

	public FightTeamData()
	{

		// Registered here so connection changes can clear the in-flight flags; Dispose removes it.
		AddEventListener();
	}

	public FightTeamPrefab[] FightTeamPrefabs
	{
		get
		{
			return mTeamPrefabs;
		}
	}

	/// <summary>
	/// This and Requesting read and write the same mbRequesting flag; setting it to false lets the
	/// next edit go out.
	/// </summary>
	public bool IsRequesting
	{
		get
		{
			return mbRequesting;
		}

		set
		{
			mbRequesting = value;
		}
	}

	public FightTeamPrefab CurrentActiveTeamPrefab
	{
		get
		{
			return mCurrentActivePrefab;
		}
	}

	public bool GotTeamInfo
	{
		get
		{
			return mbGotTeamInfo;
		}
	}

	/// <summary>
	/// Searches every team slot, not only the active one; null slots are skipped, and false is
	/// returned when no team holds the actor.
	/// </summary>
	public bool IsMember(int actorId)
	{
		for (var i = 0; i < mTeamPrefabs.Length; i++)
		{
			var prefab = mTeamPrefabs[i];

			if (prefab != null)
			{
				if (prefab.IsMember(actorId))
				{
					return true;
				}
			}
		}

		return false;
	}

	public bool Requesting
	{
		get
		{
			return mbRequesting;
		}
		set
		{
			mbRequesting = value;
		}
	}

	/// <summary>
	/// A second call returns at once through mbDisposed; afterwards FightTeamPrefabs and
	/// CurrentActiveTeamPrefab return null.
	/// </summary>
	public void Dispose()
	{
		if (mbDisposed)
		{
			return;
		}

		for (var i = 0; i < mTeamPrefabs.Length; i++)
		{
			if (mTeamPrefabs[i] != null)
			{
				mTeamPrefabs[i].Dispose();
				mTeamPrefabs[i] = null;
			}
		}

		mTeamPrefabs = null;

		mCurrentActivePrefab = null;

		EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_CONNECTION_EVENT, OnNetworkingState);

		Log.d("Hello FightTeamData Disposed.");

		mbDisposed = true;
	}

	private void AddEventListener()
	{

		EventMgr.Instance.AddEventListener(GameEventIDs.EID_CONNECTION_EVENT, OnNetworkingState);

	}

	/// <summary>
	/// Unlike OnRequestTeamInfo, the array carries no leading result code and no event is
	/// dispatched; this path also loads adjutant cabin data for the active team and refreshes book
	/// bonuses. Input that is not an array changes nothing.
	/// </summary>
	public void SyncTeamInfo(JSONObject response)
	{
		if ( ! response.IsArray)
		{
			return;
		}

		Log.d("Hello respone: {0}", response);

		// The response的结构
		// [[队伍id, 队伍名, 生效(0 or 1), [侠客, 是否队长, [装备ID], [装备槽序号]]]]

		var teams = response;

		// An empty array leaves every slot, the active prefab and GotTeamInfo as they were.
		if (teams.Count > 0)
		{
			for (var i = 0; i < teams.Count; i++)
			{
				JSONObject teamVal = teams[i];

				FightTeamPrefab fightTeamPrefab = new FightTeamPrefab();

				// With five teams, for example, the entry at index 4 is dropped because the array
				// holds indexes 0 to 3.
				if (i >= mTeamPrefabs.Length)
				{
					continue;
				}

				mTeamPrefabs[i] = fightTeamPrefab;

				fightTeamPrefab.SetIndex(i);

				fightTeamPrefab.SetName(teamVal[1].str);

				// Any non-zero flag counts as active; if several teams are flagged, the last one
				// parsed becomes current.
				fightTeamPrefab.SetActive((int)teamVal[2].n == 0 ? false : true);

				if (fightTeamPrefab.IsActive)
				{
					mCurrentActivePrefab = fightTeamPrefab;
				}

				JSONObject teamActors = teamVal[3];

				for (var j = 0; j < teamActors.Count; j++)
				{
					JSONObject actorElementVal = teamActors[j];

					// Element layout: [0] actor id, [1] captain flag, [2] equipment ids, [3] slot
					// numbers paired with [2], [4] and [5] gem id and slot, [6] adjutant entries.
					fightTeamPrefab.TeamActors[j] = new TeamMember((int)actorElementVal[0].n);
					
					// The member stays in the slot, but its captain flag, equipment and gems are
					// loaded only when an Actor is found for the id.
					if (fightTeamPrefab.TeamActors[j].Actor == null)
					{
						continue;
					}
					
					fightTeamPrefab.TeamActors[j].IsCaptain = (int)actorElementVal[1].n == 1 ? true : false;
					
					List<long> equipIdList = new List<long>();
					
					List<int> equipSlotNumList = new List<int>();
					
					List<long> gemIdList = new List<long>();
					
					List<int> gemSlotNumLIst = new List<int>();
					
					
					// Only the count of [2] drives the loop, and [3] is read at the same index k.
					for (var k = 0; k < actorElementVal[2].Count; k ++)
					{
						equipIdList.Add(actorElementVal[2][k].n);
						
						equipSlotNumList.Add((int)actorElementVal[3][k].n);

					}

					// Gems are read only when both [4] and [5] exist, and only the first entry of
					// each; otherwise InitGems receives empty arrays.
					if (actorElementVal.Count  > 5)
					{
						
						gemIdList.Add(actorElementVal[4][0].n);
						
						gemSlotNumLIst.Add((int)actorElementVal[5][0].n);


					}
					
					fightTeamPrefab.TeamActors[j].InitEquipments(equipIdList.ToArray(), equipSlotNumList.ToArray());
					
					
					fightTeamPrefab.TeamActors[j].InitGems(gemIdList.ToArray(), gemSlotNumLIst.ToArray());
					
					
					// Only members of the active team are prepared.
					if (fightTeamPrefab.IsActive)
					{
					    fightTeamPrefab.TeamActors[j].SetActorPrePare();
					}
					
					equipIdList.Clear();
					
					equipSlotNumList.Clear();
					
					equipIdList = null;
					
					equipSlotNumList = null;
					
					PlayerActor actor = fightTeamPrefab.TeamActors[j].Actor;
					
					if (fightTeamPrefab.IsActive)
					{
						// State 2 marks a fellow in the active team; OnSwitchTeamMember likewise
						// sets 2 on the fellow joining and 0 on the one leaving.
						actor.FellowState = 2;

						// Entries in [6] are [fellow id, level] and are matched to cabin items by
						// position; an entry is read only where that cabin item exists.
						if( actorElementVal.Count > 6 )
						{

							JSONObject vals = actorElementVal[6];

							FellowAdjutant fa = actor.AdjutantData;
							for (int num = 0; num < EnumInfo.PlayerActorAdjutantInfo.MaxCabinItemCount; num++)
							{
								AdjutantCabinItem item = fa.CurAdjutantCabinItems[num];
								if (item != null)
								{
									item.Level = (int)vals[num][1].n; //这里需要重具体的星位置上取数据
									item.AdjutantFellow = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFellow((int)vals[num][0].n);
								}
							}
                            // The master levels are recomputed from the loaded cabin, then copied
                            // into the Before fields so both start equal.
                            actor.AdjutantData.SetStarMasterLevel();
							actor.AdjutantData.SetTrainMasterLevel();
                            actor.AdjutantData.BeforeStarMasterLevel = actor.AdjutantData.CurrentStarMasterLevel;
							actor.AdjutantData.BeforeTrainMasterLevel = actor.AdjutantData.CurrentTrainMasterLevel;
						}
					}
				}

				fightTeamPrefab.SetRelation();
			}

			// Slot 0 always holds a prefab at this point, because the array had at least one
			// element.
			if (mCurrentActivePrefab == null)
			{
				mCurrentActivePrefab = mTeamPrefabs[0];
			}

			mbGotTeamInfo = true;

			// Runs only after a non-empty load, so book bonuses and sort order reflect the new
			// teams.
			GameMgr.Instance.LocalPlayerInfo.Book.ChangeAllFellowAddAtt();

			GameMgr.Instance.LocalPlayerInfo.FellowInventory.Sort();
		}
	}

	/// <summary>
	/// With data already loaded, listeners get EET_OnRequestTeamInfo with result 0 at once; while a
	/// list call is pending, extra calls are dropped.
	/// </summary>
	public void RequestTeamInfo()
	{
		if (mbGotTeamInfo)
		{
			EventMgr.Instance.DispatchEvent(new CoreEvent((int)CoreEvent.EventEnum.EET_OnRequestTeamInfo, 0));

			return;
		}

		if (bRequestingTeamInfo)
		{
			return;
		}

		bRequestingTeamInfo = true;

		GameMgr.Instance.rpc.Call("team_list", null, OnRequestTeamInfo);
	}

	/// <summary>
	/// The index is stored as well as sent, because the reply selects mTeamPrefabs at that index.
	/// </summary>
	public void SwitchActiveTeamPrefab(int id)
	{
		if (mbRequesting)
		{
			return;
		}

		mbRequesting = true;

		mCurrentSwitchIndex = id;

		GameMgr.Instance.rpc.Call("active_team", new object[] {id}, OnSwitchActiveTeamPrefab);
	}

	/// <summary>
	/// Both fellows save their current attributes before the call and again in the reply; the
	/// active prefab's TeamIndex is read, so one must be set.
	/// </summary>
	public void SwitchTeamMember(int actorId, int prevActorId)
	{
		if (mbRequesting)
		{
			return;
		}

		mbRequesting = true;

		mCurSwitchTeamMember = actorId;

		mPrevSwitchTeamMember = prevActorId;

		var player = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFellow(actorId);

		if (player != null)
		{
			player.SaveCurrentAttr();
		}

		player = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFellow(prevActorId);

		if (player != null)
		{
			player.SaveCurrentAttr();
		}

		GameMgr.Instance.LocalPlayerInfo.GemMgr.ResetGemItemsSort();

		ProtocolProxy.Request<ProtoSimpleGetItem>("edit_team_fellow", new object[] {mCurrentActivePrefab.TeamIndex, actorId, prevActorId}, OnSwitchTeamMember, true);
	}

	public void SetCaptain(int actorId)
	{
		if (mbRequesting)
		{
			return;
		}

		mbRequesting = true;

		mCurSwitchTeamMember = actorId;

		GameMgr.Instance.rpc.Call("set_chapter", new object[] {mCurrentActivePrefab.TeamIndex, actorId}, OnSetCaptain);
	}

	/// <summary>
	/// Returns 1 when another edit is pending and nothing is sent, and 0 when the call goes out;
	/// the fellow must exist because it is used without a null check.
	/// </summary>
	public int SwitchActorEquipment(int actorId, long equipId, long prevEquipId)
	{
		if (mbRequesting)
		{
			return 1;
		}

		mbRequesting = true;

		mCurSwitchTeamMember = actorId;

		mCurSwitchEquipId = equipId;

		mPrevSwitchEquipId = prevEquipId;

		var player = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFellow(actorId);

		player.SaveCurrentAttr();
		// Stores the master level from before the change.
		player.EquipmentNew.BeforeMasterLevel = player.EquipmentNew.CurrentMasterLevel;

		GameMgr.Instance.rpc.DesCall("edit_fellow_equip", new object[] {mCurrentActivePrefab.TeamIndex, actorId, equipId, prevEquipId}, OnSwitchActorEquipment);

		return 0;
	}

	/// <summary>
	/// Same return codes as SwitchActorEquipment; prevGemId is sent but not stored, and the reply
	/// equips only mCurGemId.
	/// </summary>
	public int SwitchActorGem(int actorId, long gemId, long prevGemId)
	{
		if (mbRequesting)
		{
			return 1;
		}

		mbRequesting = true;

		mCurGemId = gemId;

		mCurSwitchTeamMember = actorId;

		GameMgr.Instance.rpc.Call("edit_treasure", new object[] {mCurrentActivePrefab.TeamIndex, actorId, gemId, prevGemId}, OnSwitchActorGem);

		return 0;
	}

	private void OnSwitchActorGem(JSONObject response)
	{
		mbRequesting = false;

		var res = (int)response[0].n;

		if (res == 0)
		{
			if (mCurrentActivePrefab != null)
			{
				mCurrentActivePrefab.EquipGem(mCurSwitchTeamMember, mCurGemId);
			}
			PlayerActor actor = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFellow(mCurSwitchTeamMember);

			actor.DataDirty = true;

			actor.SaveCurrentAttr();

			EventMgr.Instance.DispatchEvent(new CoreEvent((int)CoreEvent.EventEnum.EET_OnRequestFightRefresh, res));
		}

			// Dispatched for every result code, after the refresh event on success.
			EventMgr.Instance.DispatchEvent(new CoreEvent((int)CoreEvent.EventEnum.EET_OnSwitchActorGem, res));

	}


	/// <summary>
	/// Any networking state change clears the in-flight flags, so a reply lost to a disconnect
	/// cannot block later requests.
	/// </summary>
	private void OnNetworkingState(CoreEvent evt)
	{
		mbRequesting = false;

		bRequestingTeamInfo = false;
	}

	/// <summary>
	/// The reply is [result, teams] with teams in the SyncTeamInfo layout; here every local player
	/// fellow listed gets state 2 whichever team it is in, and no adjutant data is read.
	/// </summary>
	private void OnRequestTeamInfo(JSONObject response)
	{
		bRequestingTeamInfo = false;

		var res = (int)response[0].n;

		if (res == 0)
		{
			var teams = response[1];

			for (var i = 0; i < teams.Count; i++)
			{
				JSONObject teamVal = teams[i];

				FightTeamPrefab fightTeamPrefab = new FightTeamPrefab();

				if (i >= mTeamPrefabs.Length)
				{
					continue;
				}

				mTeamPrefabs[i] = fightTeamPrefab;

				fightTeamPrefab.SetIndex(i);

				fightTeamPrefab.SetName(teamVal[1].str);

				fightTeamPrefab.SetActive((int)teamVal[2].n == 0 ? false : true);

				if (fightTeamPrefab.IsActive)
				{
					mCurrentActivePrefab = fightTeamPrefab;
				}

				JSONObject teamActors = teamVal[3];

				for (var j = 0; j < teamActors.Count; j++)
				{
					JSONObject actorElementVal = teamActors[j];

					fightTeamPrefab.TeamActors[j] = new TeamMember((int)actorElementVal[0].n);

					if (fightTeamPrefab.TeamActors[j].Actor == null)
					{
						continue;
					}

					if (fightTeamPrefab.TeamActors[j].Actor.IsLocalPlayerFellow)
					{
						fightTeamPrefab.TeamActors[j].Actor.FellowState = 2;
					}

					fightTeamPrefab.TeamActors[j].IsCaptain = (int)actorElementVal[1].n == 1 ? true : false;

					List<long> equipIdList = new List<long>();

					List<int> equipSlotNumList = new List<int>();

					List<long> gemIdList = new List<long>();

					List<int> gemSlotNumLIst = new List<int>();


					for (var k = 0; k < actorElementVal[2].Count; k ++)
					{
						equipIdList.Add(actorElementVal[2][k].n);

						equipSlotNumList.Add((int)actorElementVal[3][k].n);

					}

					if (actorElementVal.Count  > 5)
					{
						gemIdList.Add(actorElementVal[4][0].n);

						gemSlotNumLIst.Add((int)actorElementVal[5][0].n);
					}

					if (fightTeamPrefab.TeamActors[j].ActorId == 9015)
					{
						Log.d("come here");
					}

					fightTeamPrefab.TeamActors[j].InitEquipments(equipIdList.ToArray(), equipSlotNumList.ToArray());


					fightTeamPrefab.TeamActors[j].InitGems(gemIdList.ToArray(), gemSlotNumLIst.ToArray());

                    if (fightTeamPrefab.IsActive) {
					    fightTeamPrefab.TeamActors[j].SetActorPrePare();
                    }

					equipIdList.Clear();

					equipSlotNumList.Clear();

					equipIdList = null;

					equipSlotNumList = null;
				}

				fightTeamPrefab.SetRelation();
			}

			if (mCurrentActivePrefab == null)
			{
				mCurrentActivePrefab = mTeamPrefabs[0];
			}

			mbGotTeamInfo = true;
		}

		// Sort and event run on failure too, so a caller waiting after RequestTeamInfo always
		// hears back with the code.
		GameMgr.Instance.LocalPlayerInfo.FellowInventory.Sort();

		EventMgr.Instance.DispatchEvent(new CoreEvent((int)CoreEvent.EventEnum.EET_OnRequestTeamInfo, res));
	}

	/// <summary>
	/// The old prefab is deactivated before the new one is activated, so the two do not stay active
	/// together; FightPowerDirty is raised on success.
	/// </summary>
	private void OnSwitchActiveTeamPrefab(JSONObject response)
	{
		mbRequesting = false;

		var res = (int)response[0].n;

		if (res == 0)
		{
			GameMgr.Instance.LocalPlayerInfo.FightPowerDirty = true;

			if (mCurrentActivePrefab != null)
			{
				mCurrentActivePrefab.SetActive(false);
			}

			mCurrentActivePrefab = mTeamPrefabs[mCurrentSwitchIndex];

			if (mCurrentActivePrefab != null)
			{
				mCurrentActivePrefab.SetActive(true);
			}
		}

		EventMgr.Instance.DispatchEvent(new CoreEvent((int)CoreEvent.EventEnum.EET_OnRequestSwitchActiveTeam, res));
	}

	/// <summary>
	/// On success the active prefab swaps the two members, the incoming fellow gets state 2, the
	/// outgoing one 0, and the reply's items go through reward processing.
	/// </summary>
	private void OnSwitchTeamMember(ProtoSimpleGetItem response)
	{
		mbRequesting = false;

		var res = response.Result;

		PlayerActor actor;

		if (res == 0)
		{
			if (mCurrentActivePrefab != null)
			{
				mCurrentActivePrefab.SwitchMember(mCurSwitchTeamMember, mPrevSwitchTeamMember);
			}

			actor = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFellow(mCurSwitchTeamMember);

			if (actor != null)
			{
				actor.SaveCurrentAttr();
				actor.FellowState = 2;
			}

			actor = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFellow(mPrevSwitchTeamMember);

			if (actor != null)
			{
				actor.SaveCurrentAttr();
				actor.FellowState = 0;
			}
			
			RewardProcess.ProcessReward(RewardFrom.Unknown, response.items, false);
			
		}
		// Payload is "result|previous|new"; for example result 0, previous 12 and new 34 give
		// "0|12|34".
		string str = string.Format("{0}|{1}|{2}", res, mPrevSwitchTeamMember, mCurSwitchTeamMember);

		EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_FTEAM_FELLOWSWITCH, str));
	}

	private void OnSetCaptain(JSONObject response)
	{
		mbRequesting = false;

		var res = (int)response[0].n;

		if (res == 0)
		{
			if (mCurrentActivePrefab != null)
			{
				mCurrentActivePrefab.SetCaptain(mCurSwitchTeamMember, true);
			}
		}

		EventMgr.Instance.DispatchEvent(new CoreEvent((int)CoreEvent.EventEnum.EET_OnRequestSetCaptain, res));
	}

	private void OnSwitchActorEquipment(JSONObject response)
	{
		mbRequesting = false;

		var res = (int)response[0].n;

		PlayerActor actor;

		int oldMasterLevel;
		if (res == 0)
		{
			actor = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFellow(mCurSwitchTeamMember);
			oldMasterLevel = actor.EquipmentNew.BeforeMasterLevel;
			// The pieces' wearers (what the lists read) change with the reply; a piece worn by
			// another fellow leaves that fellow's slot, as the switch itself drops it from no one.
			EquipItemNew equip = GameMgr.Instance.LocalPlayerInfo.Equip.GetEquipItemByEquipID(mCurSwitchEquipId);
			EquipItemNew prevEquip = GameMgr.Instance.LocalPlayerInfo.Equip.GetEquipItemByEquipID(mPrevSwitchEquipId);
			// EquipSeq is one-based, so a piece in seq 3 clears index 2 of its old wearer's slots.
			if (equip != null && equip.WearActor != null && equip.WearFellow != mCurSwitchTeamMember)
			{
				equip.WearActor.EquipmentNew[equip.EquipSeq - 1] = null;
			}
			if (mCurrentActivePrefab != null)
			{
				mCurrentActivePrefab.SwitchActorEquipment(mCurSwitchTeamMember, mCurSwitchEquipId, mPrevSwitchEquipId);
			}
			if (prevEquip != null)
			{
				prevEquip.SetWearFellow(0);
			}
			if (equip != null)
			{
				equip.SetWearFellow(mCurSwitchTeamMember);
			}
			// Called after the wearers and the prefab are updated.
			actor.CalcDeltaAttr();
		}

		// Payload is [result, new id, previous id], sent along with the refresh event whatever the
		// result.
		object[] obj = new object[] {res, mCurSwitchEquipId, mPrevSwitchEquipId};

		EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_FTEAM_EQUIPMENTSWITCH, obj));

		EventMgr.Instance.DispatchEvent(new CoreEvent((int)CoreEvent.EventEnum.EET_OnRequestFightRefresh, res));
	}

	/// <summary>
	/// Estimates the combat power change by applying the switch to the active prefab, reading
	/// CombatPower, then applying the reverse switch with the ids swapped; for example 1000 before
	/// and 1120 after returns 120. Returns 0 when no team exists, and each power is cast to int.
	/// </summary>
	public int GetFightChange(int actorId, long equipId, long prevEquipId)
	{
		if (mCurrentActivePrefab == null)
		{
			mCurrentActivePrefab = mTeamPrefabs[0];
		}
		if (mCurrentActivePrefab == null)
		{
			return 0;
		}
		int oldFight = (int) mCurrentActivePrefab.CombatPower;
		mCurrentActivePrefab.SwitchActorEquipment(actorId, equipId, prevEquipId);
		int newFight = (int) mCurrentActivePrefab.CombatPower;
		mCurrentActivePrefab.SwitchActorEquipment(actorId, prevEquipId, equipId);
		return newFight - oldFight;
	}

	/// <summary>
	/// Does nothing when no active prefab or actor list exists, and skips null entries.
	/// </summary>
	public void SetActorDataDirty()
	{
		if (mCurrentActivePrefab == null || mCurrentActivePrefab.Actors == null)
		{
			return;
		}
		foreach (PlayerActor player in mCurrentActivePrefab.Actors)
		{
			if (player != null)
			{
				player.DataDirty = true;
			}
		}
	}
}
