/*
 * Keeps the local player's equipment inventory in step with the server and derives sorted views,
 * upgrade checks, melt costs and auto-equip choices from it. Equip_list replies, or an array
 * passed to SyncEquipItemList, fill mAllEquipItem and the EquipID lookup, and SortAllEquipItem
 * then rebuilds the per-slot lists. Replies to add, remove, level-up, enchant, upgrade, melt and
 * combine requests patch those same collections and dispatch events. The request methods that send
 * calls share the mRequesting busy flag and return 1 while it is set. For auto-equip,
 * QualityClassify is filled first, ClassifyEquipByGroup groups its top-quality bucket, and
 * GetMaxFightPowerGroupEquip consumes those groups.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;

public class EquipDataNew
{
	private const int EQUIPMENT_MAX = 6;

	public const int LevelMax = 9;

	public const int EQUIP_MAX_COUNT = 400;

	/// <summary>
	/// Lazily built, shared by all instances: the sorted EquipAllLevel values of every
	/// equip_levelup_master row, filled on first read of EquipMasterNeedLevel.
	/// </summary>
	private static List<int> mEquipMasterNeedLevel;

	/// <summary>
	/// Lazily built, shared by all instances: master level (table key) to a map of attribute id to
	/// summed value, filled on first read of EquipMasterAtt.
	/// </summary>
	private static Dictionary<int, Dictionary<int, int>> mEquipMasterAtt;

	/// <summary>
	/// Every owned equipment instance, whether worn or not; mEquipItemByID and the lists in
	/// mClassifiedEquipItem hold these same instances.
	/// </summary>
	private List<EquipItemNew> mAllEquipItem = new List<EquipItemNew>();

	/// <summary>
	/// Lookup by per-instance EquipID; add and remove paths update it together with mAllEquipItem,
	/// and duplicate EquipIDs keep only the first instance.
	/// </summary>
	private Dictionary<long, EquipItemNew> mEquipItemByID = new Dictionary<long, EquipItemNew>();

	/// <summary>
	/// Quality to (item ID to one instance) buckets used by auto-equip; for each item ID only the
	/// highest-EquipLevel instance is kept, and emptied buckets are removed so every key has at
	/// least one entry.
	/// </summary>
	private Dictionary<int, Dictionary<int, EquipItemNew>> QualityClassify = new Dictionary<int, Dictionary<int, EquipItemNew>>();

	/// <summary>
	/// Instances grouped by EquipSeq; SortAllEquipItem rebuilds it with keys 1 to 6, and
	/// AddEquipItem can add a key for any other sequence.
	/// </summary>
	private Dictionary<int, List<EquipItemNew>> mClassifiedEquipItem = new Dictionary<int, List<EquipItemNew>>();

	/// <summary>
	/// GroupID to the members of the current top-quality bucket, rebuilt by ClassifyEquipByGroup
	/// and read by GetMaxFightPowerGroupEquip, which can remove entries from these lists.
	/// </summary>
	private Dictionary<int, List<EquipItemNew>> mCurGroupInfo = new Dictionary<int, List<EquipItemNew>>();

	/// <summary>
	/// Sorted keys of the equip_enchant_open table; mCanRefineCount holds the matching
	/// EquipEnchantLevel values in the same order.
	/// </summary>
	private List<int> mRefineNeedLevel = new List<int>();

	private List<int> mCanRefineCount = new List<int>();

	/// <summary>
	/// Copy of row 1 of the fight power formula table; mFightFormulaKeys lists the same keys in the
	/// order the table enumerated them.
	/// </summary>
	private Dictionary<int, SInt> mFightFormula = new Dictionary<int, SInt>();

	private List<int> mFightFormulaKeys = new List<int>();

	/// <summary>
	/// Set once a full equipment list has been loaded; RequestEquipItemList then answers from
	/// memory instead of calling the server.
	/// </summary>
	private bool mbEquipItemListGot;

	/// <summary>
	/// Busy flag shared by every request method; response handlers clear it, and OnNetworkingState
	/// clears it on any connection event as well.
	/// </summary>
	public bool mRequesting;

	/// <summary>
	/// Highest key in QualityClassify, or 0 when it is empty; refreshed through CalculateMaxQuality
	/// when a bucket is created or removed.
	/// </summary>
	private int mMaxQuality;

	/// <summary>
	/// Scratch list of group IDs for GetMaxFightPowerGroupEquip, cleared at the start and end of
	/// each call.
	/// </summary>
	private List<int> mEquipIds = new List<int>();

	/// <summary>
	/// Snapshot of the actor's worn gear taken by GetMaxFightPowerGroupEquip so trial equips can be
	/// undone; indexed by slot, which is EquipSeq minus 1.
	/// </summary>
	private List<EquipItemNew> mOldEquips = new List<EquipItemNew>(6);

	/// <summary>
	/// Scratch queue of item IDs to delete, filled while a bucket is enumerated and drained
	/// afterwards, because a Dictionary cannot be changed while it is being enumerated.
	/// </summary>
	private Queue<int> mTempInts = new Queue<int>();

	/// <summary>
	/// Created on first use; holds quality keys whose buckets became empty, removed from
	/// QualityClassify only after its enumeration has finished.
	/// </summary>
	private Queue<int> mToRemoveQualityIds;

	private int Seq = -1;

	/// <summary>
	/// Makes Dispose run once; after it most collection fields are null.
	/// </summary>
	private bool mbDisposed;

	/// <summary>
	/// Set by CanQualityUp to a message naming the first slot item that blocked the quality-up.
	/// </summary>
	public string QualityUpFailMSG;

	/// <summary>
	/// Fellow whose gear this instance describes; stays null when the parameterless constructor is
	/// used, so CanQualityUp, CheckQuality and CheckLevel need the other constructor.
	/// </summary>
	private PlayerActor mCurFellow;

	private int mQuality;

	/// <summary>
	/// Number of equipment instances created by the last successful combine reply.
	/// </summary>
	private int mEquipCombineNum;

	/// <summary>
	/// Six-slot gear array for mCurFellow, read through the indexer and by the level-up and
	/// quality-up checks.
	/// </summary>
	private FellowEquip[] mCurEquipItem;

	/// <summary>
	/// Matches on the item ID, not on the per-instance EquipID, so any owned copy of that item
	/// counts, worn or not.
	/// </summary>
	public bool HaveEquip(int id)
	{
		for (int i = 0; i < mAllEquipItem.Count; i++)
		{
			if (mAllEquipItem[i].ID == id)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Wraps the same public mRequesting field, so both names read and write one flag.
	/// </summary>
	public bool IsRequesting
	{
		get
		{
			return mRequesting;
		}
		set
		{
			mRequesting = value;
		}
	}

	public FellowEquip[] CurEquipItem
	{
		get
		{
			return mCurEquipItem;
		}
	}

	public int EquipCombineNum
	{
		get
		{
			return mEquipCombineNum;
		}
		set
		{
			mEquipCombineNum = value;
		}
	}

	public bool IsGotEquipItemList
	{
		get
		{
			return mbEquipItemListGot;
		}
		set
		{
			mbEquipItemListGot = value;
		}
	}

	public List<int> RefineNeedLevel
	{
		get
		{
			return mRefineNeedLevel;
		}
	}

	public List<int> CanRefineCount
	{
		get
		{
			return mCanRefineCount;
		}
	}

	/// <summary>
	/// The first read loads the table, sorts the levels ascending and caches them; later reads
	/// return the cached list.
	/// </summary>
	public static List<int> EquipMasterNeedLevel
	{
		get
		{
			if (mEquipMasterNeedLevel == null)
			{
				Dictionary<int, TableBase> tableByName = DataTableMgr.Instance.GetTableByName("equip_levelup_master");
				// A missing table returns null without caching, so a later read tries the load
				// again.
				if (tableByName != null)
				{
					mEquipMasterNeedLevel = new List<int>();
					foreach (KeyValuePair<int, TableBase> item in tableByName)
					{
						EquipLevelupMasterTable equipLevelupMasterTable = (EquipLevelupMasterTable)item.Value;
						mEquipMasterNeedLevel.Add(equipLevelupMasterTable.EquipAllLevel);
					}
					mEquipMasterNeedLevel.Sort();
				}
				else
				{
					return null;
				}
			}
			return mEquipMasterNeedLevel;
		}
	}

	public List<EquipItemNew> AllEquipItem
	{
		get
		{
			return mAllEquipItem;
		}
	}

	public int TotalEquipNum
	{
		get
		{
			// Falls back to 0 when mAllEquipItem is null, which only happens after Dispose.
			return (mAllEquipItem != null) ? mAllEquipItem.Count : 0;
		}
	}

	/// <summary>
	/// Each constructor registers the connection listener; Dispose removes it, so every instance
	/// should be disposed to stop receiving those events.
	/// </summary>
	public EquipDataNew()
	{
		mCurEquipItem = new FellowEquip[6];
		AddEventListener();
	}

	public EquipDataNew(PlayerActor fellow)
	{
		mCurEquipItem = new FellowEquip[6];
		mCurFellow = fellow;
		AddEventListener();
	}

	/// <summary>
	/// Adds one new instance from a server reply, marks it IsNew, files it under its sequence, then
	/// refreshes the equip red point and the UI.
	/// </summary>
	public void AddEquipItem(long equipID, int itemID)
	{
		// Non-positive IDs are ignored; the GetNoWearEquips test only fails when mAllEquipItem is
		// null, that is after Dispose.
		if (equipID > 0 && GetNoWearEquips() != null)
		{
			EquipItemNew equipItemNew = new EquipItemNew(itemID, equipID, 1);
			// An EquipID that is already known is ignored, so a repeated reply does not add a
			// second instance.
			if (equipItemNew != null && !mEquipItemByID.ContainsKey(equipID))
			{
				equipItemNew.IsNew = true;
				mAllEquipItem.Add(equipItemNew);
				mEquipItemByID.Add(equipID, equipItemNew);
				List<EquipItemNew> value;
				// The sequence list is created on demand, so a sequence outside 1 to 6 still gets
				// its own key here even though SortAllEquipItem leaves such items out.
				if (!mClassifiedEquipItem.TryGetValue(equipItemNew.EquipSeq, out value))
				{
					value = new List<EquipItemNew>();
					mClassifiedEquipItem.Add(equipItemNew.EquipSeq, value);
				}
				value.Add(equipItemNew);
				RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_EQUIP_TOP);
				EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_UI_REFRESH, 0));
			}
		}
	}

	/// <summary>
	/// Empties the quality buckets; call it before ClassifyEquipByQuality so stale entries from an
	/// earlier pass do not remain.
	/// </summary>
	public void ClearClassifyEquip()
	{
		QualityClassify.Clear();
	}

	/// <summary>
	/// Files every unworn instance by quality; worn ones are skipped because includeDressed
	/// defaults to false.
	/// </summary>
	public void ClassifyEquipByQuality()
	{
		for (int i = 0; i < mAllEquipItem.Count; i++)
		{
			AddQualityClassifiedEquip(mAllEquipItem[i]);
		}
	}

	/// <summary>
	/// Keeps one instance per item ID and quality; with includeDressed false, worn instances are
	/// left out.
	/// </summary>
	public void AddQualityClassifiedEquip(EquipItemNew equip, bool includeDressed = false)
	{
		if (!includeDressed && equip.WearFellow != 0)
		{
			return;
		}
		Dictionary<int, EquipItemNew> bucket;
		if (QualityClassify.TryGetValue(equip.EquipQuality, out bucket))
		{
			EquipItemNew kept;
			if (bucket.TryGetValue(equip.ID, out kept))
			{
				// The higher level wins: with a level 3 copy already filed, a level 5 copy of the
				// same ID replaces it and a level 2 copy is dropped; on equal levels the first one
				// stays.
				if (kept.EquipLevel < equip.EquipLevel)
				{
					bucket[equip.ID] = equip;
				}
			}
			else
			{
				bucket.Add(equip.ID, equip);
			}
			return;
		}
		bucket = new Dictionary<int, EquipItemNew>();
		bucket.Add(equip.ID, equip);
		QualityClassify.Add(equip.EquipQuality, bucket);
		// The max is recomputed only when a new quality key appears, since adding to an existing
		// bucket cannot change the highest key.
		CalculateMaxQuality();
	}

	/// <summary>
	/// Returns null for quality 0 or below, which also covers mMaxQuality being 0 when nothing is
	/// classified.
	/// </summary>
	private Dictionary<int, EquipItemNew> GetEquipByQuality(int quality)
	{
		if (quality <= 0)
		{
			return null;
		}
		Dictionary<int, EquipItemNew> bucket;
		if (QualityClassify.TryGetValue(quality, out bucket))
		{
			return bucket;
		}
		return null;
	}

	/// <summary>
	/// Linear scan for the largest key; returns 0 when QualityClassify is empty.
	/// </summary>
	private int GetMaxQuality()
	{
		int result = 0;
		foreach (KeyValuePair<int, Dictionary<int, EquipItemNew>> item in QualityClassify)
		{
			if (item.Key > result)
			{
				result = item.Key;
			}
		}
		return result;
	}

	private Dictionary<int, EquipItemNew> GetMaxQualityEquip()
	{
		return GetEquipByQuality(mMaxQuality);
	}

	/// <summary>
	/// Groups only the highest-quality bucket by GroupID, so it must run after QualityClassify is
	/// filled; an empty or missing bucket leaves mCurGroupInfo empty.
	/// </summary>
	public void ClassifyEquipByGroup()
	{
		mCurGroupInfo.Clear();
		Dictionary<int, EquipItemNew> maxQualityEquip = GetMaxQualityEquip();
		if (maxQualityEquip == null || maxQualityEquip.Count == 0)
		{
			return;
		}
		foreach (KeyValuePair<int, EquipItemNew> item in maxQualityEquip)
		{
			EquipItemNew equip = item.Value;
			// Entries without a positive GroupID join no group and so are never offered by
			// GetMaxFightPowerGroupEquip.
			if (equip == null || equip.GroupID <= 0)
			{
				continue;
			}
			List<EquipItemNew> group;
			if (mCurGroupInfo.TryGetValue(equip.GroupID, out group))
			{
				group.Add(equip);
				continue;
			}
			group = new List<EquipItemNew>();
			group.Add(equip);
			mCurGroupInfo.Add(equip.GroupID, group);
		}
	}

	/// <summary>
	/// Appends the IDs of groups that have exactly groupSize members; the list is not cleared
	/// first, so the caller clears it.
	/// </summary>
	private void GetGroupIDsByGroupEquipNum(int groupSize, ref List<int> groupdIds)
	{
		if (groupdIds == null)
		{
			groupdIds = new List<int>();
		}
		foreach (KeyValuePair<int, List<EquipItemNew>> item in mCurGroupInfo)
		{
			List<EquipItemNew> group = item.Value;
			if (group.Count == groupSize)
			{
				groupdIds.Add(item.Key);
			}
		}
	}

	/// <summary>
	/// Puts each candidate on the actor in its own slot, but only where the slot is empty or holds
	/// gear of equal or lower quality.
	/// </summary>
	private void SwitchEquip(PlayerActor actor, List<EquipItemNew> equips)
	{
		if (actor == null || equips == null || equips.Count == 0)
		{
			return;
		}
		FellowEquipNew equipmentNew = actor.EquipmentNew;
		for (int i = 0; i < equips.Count; i++)
		{
			EquipItemNew equipItemNew = equips[i];
			// EquipSeq is 1-based, so sequence 3 goes to slot 2; sequences that map outside the
			// actor's slots are skipped.
			int slot = equipItemNew.EquipSeq - 1;
			if (slot < 0 || slot >= equipmentNew.Count)
			{
				continue;
			}
			EquipItemNew worn = equipmentNew[slot];
			// Equal quality also replaces, so trying a group of the same quality as worn gear
			// still changes the measured power.
			if (worn == null || worn.EquipQuality <= equipItemNew.EquipQuality)
			{
				actor.EquipmentNew[slot] = equipItemNew;
			}
		}
	}

	/// <summary>
	/// The method tries the groups of size groupSize on the actor, measures CompareCombatPower, and picks
	/// one group. Whatever it tries, it always restores the original gear from mOldEquips before
	/// returning. The chosen pieces, after dropping those that are lower quality than what is
	/// already worn, are removed by slot from QualityClassify, so repeated calls with smaller groupSize
	/// see only the slots that are left.
	/// </summary>
	public List<EquipItemNew> GetMaxFightPowerGroupEquip(PlayerActor actor, int groupSize)
	{
		// Combat power with the current gear is the baseline every trial is compared with.
		int bestPower = actor.CompareCombatPower;
		mEquipIds.Clear();
		GetGroupIDsByGroupEquipNum(groupSize, ref mEquipIds);
		if (mEquipIds.Count <= 0)
		{
			return null;
		}
		FellowEquipNew equipmentNew = actor.EquipmentNew;
		mOldEquips.Clear();
		// Snapshot of worn gear by slot, used both to restore the actor and to compare qualities
		// slot by slot.
		mOldEquips.AddRange(equipmentNew.CurEquipItem);
		// With only one group of this size, the method tries it once and keeps or trims it by how
		// the power moved.
		if (mEquipIds.Count == 1)
		{
			List<EquipItemNew> list = mCurGroupInfo[mEquipIds[0]];
			SwitchEquip(actor, list);
			int combatPower = actor.CompareCombatPower;
			// A result is returned only when power moved; an unchanged power still runs the slot
			// removal below but returns null.
			bool changed = combatPower != bestPower;
			if (changed)
			{
				// Iterates backwards so RemoveAt does not shift unvisited entries; this list is
				// the one stored in mCurGroupInfo, so the trims persist there.
				for (int index = list.Count - 1; index >= 0; index--)
				{
					EquipItemNew equipItemNew = list[index];
					int slot = equipItemNew.EquipSeq - 1;
					EquipItemNew worn = mOldEquips[slot];
					if (worn == null)
					{
						continue;
					}
					// When power rose, pieces are dropped only if the worn piece in that slot is
					// strictly higher quality; when power fell, a worn piece of equal quality also
					// drops the candidate.
					if (combatPower > bestPower)
					{
						if (worn.EquipQuality > equipItemNew.EquipQuality)
						{
							list.RemoveAt(index);
						}
					}
					else if (worn.EquipQuality >= equipItemNew.EquipQuality)
					{
						list.RemoveAt(index);
					}
				}
			}
			// Removes every QualityClassify entry in the kept pieces' slots, whatever their
			// quality, so later calls with a smaller groupSize do not reuse those slots.
			for (int i = 0; i < list.Count; i++)
			{
				RemoveEquipInQualityClassifiedByPos(list[i].EquipSeq);
			}
			// Undoes the trial equip so the actor leaves with the gear it came in with.
			actor.DropAllEquipment();
			actor.WearEquip(mOldEquips);
			mOldEquips.Clear();
			mEquipIds.Clear();
			return changed ? list : null;
		}
		// With several groups, each one is tried on top of whatever the previous iteration left on
		// the actor.
		int chosenGroupId = -1;
		for (int j = 0; j < mEquipIds.Count; j++)
		{
			List<EquipItemNew> group = mCurGroupInfo[mEquipIds[j]];
			// A group whose first member's ExclusiveFellowID equals the actor's ID wins at once
			// and stops the search without being tried.
			if (group.Count > 0 && group[0].ExclusiveFellowID == actor.ID)
			{
				chosenGroupId = mEquipIds[j];
				break;
			}
			SwitchEquip(actor, group);
			int groupPower = actor.CompareCombatPower;
			// A higher power is kept on the actor without restoring, so the next group is measured
			// against this gear; for example, baseline 1000, group A 1200, then group B measured
			// on top of A.
			if (groupPower > bestPower)
			{
				chosenGroupId = mEquipIds[j];
				bestPower = groupPower;
				continue;
			}
			// An equal power chooses this group but also drops its members from QualityClassify by
			// item; the actor is not restored here.
			if (groupPower == bestPower)
			{
				chosenGroupId = mEquipIds[j];
				for (int k = 0; k < group.Count; k++)
				{
					RemoveEquipInQualityClassifiedByEquip(group[k]);
				}
				continue;
			}
			// A lower-power group is still chosen when none of its slots holds original gear of
			// equal or higher quality, and bestPower drops to its power; the check uses
			// mOldEquips, not the gear tried so far.
			bool keepGroup = true;
			for (int l = 0; l < group.Count; l++)
			{
				EquipItemNew equip = group[l];
				int slot = equip.EquipSeq - 1;
				EquipItemNew worn = mOldEquips[slot];
				if (worn == null)
				{
					continue;
				}
				if (worn.EquipQuality >= equip.EquipQuality)
				{
					keepGroup = false;
				}
			}
			if (keepGroup)
			{
				chosenGroupId = mEquipIds[j];
				bestPower = groupPower;
			}
			else
			{
				// A rejected group is undone by restoring the snapshot, which also removes any
				// earlier group that was left on.
				actor.DropAllEquipment();
				actor.WearEquip(mOldEquips);
			}
		}
		// The snapshot is put back once more, so the actor leaves with its original gear whatever
		// the loop did.
		actor.DropAllEquipment();
		actor.WearEquip(mOldEquips);
		List<EquipItemNew> chosen = null;
		if (chosenGroupId != -1)
		{
			chosen = mCurGroupInfo[chosenGroupId];
			// Pieces whose slot originally held strictly higher quality are trimmed from the
			// chosen group, which edits the list in mCurGroupInfo.
			for (int index = chosen.Count - 1; index >= 0; index--)
			{
				EquipItemNew equip = chosen[index];
				int slot = equip.EquipSeq - 1;
				EquipItemNew worn = mOldEquips[slot];
				if (worn != null && worn.EquipQuality > equip.EquipQuality)
				{
					chosen.RemoveAt(index);
				}
			}
			// Clears the chosen pieces' slots across all quality buckets so the same slots are not
			// offered again.
			for (int m = 0; m < chosen.Count; m++)
			{
				RemoveEquipInQualityClassifiedByPos(chosen[m].EquipSeq);
			}
		}
		mOldEquips.Clear();
		mEquipIds.Clear();
		return chosen;
	}

	/// <summary>
	/// Removes one item ID from its quality bucket and drops the bucket, recomputing the max, once
	/// it is empty.
	/// </summary>
	private void RemoveEquipInQualityClassifiedByEquip(EquipItemNew equip)
	{
		Dictionary<int, EquipItemNew> bucket;
		if (QualityClassify.TryGetValue(equip.EquipQuality, out bucket))
		{
			bucket.Remove(equip.ID);
			if (bucket.Count == 0)
			{
				QualityClassify.Remove(equip.EquipQuality);
				CalculateMaxQuality();
			}
		}
	}

	/// <summary>
	/// Removes every entry with the given EquipSeq from all quality buckets, then drops the buckets
	/// left empty and recomputes the max quality when any was dropped.
	/// </summary>
	private void RemoveEquipInQualityClassifiedByPos(int pos)
	{
		foreach (KeyValuePair<int, Dictionary<int, EquipItemNew>> item in QualityClassify)
		{
			Dictionary<int, EquipItemNew> bucket = item.Value;
			// Keys are gathered first and removed afterwards because removing from a Dictionary
			// during its own foreach throws.
			mTempInts.Clear();
			foreach (KeyValuePair<int, EquipItemNew> entry in bucket)
			{
				EquipItemNew equip = entry.Value;
				if (equip.EquipSeq == pos)
				{
					mTempInts.Enqueue(entry.Key);
				}
			}
			while (mTempInts.Count > 0)
			{
				bucket.Remove(mTempInts.Dequeue());
			}
			if (bucket.Count <= 0)
			{
				if (mToRemoveQualityIds == null)
				{
					mToRemoveQualityIds = new Queue<int>();
				}
				mToRemoveQualityIds.Enqueue(item.Key);
			}
		}
		// Captured before the queue is drained, because the drain empties it and the recompute
		// needs to know whether anything was dropped.
		bool anyRemoved = mToRemoveQualityIds != null && mToRemoveQualityIds.Count > 0;
		while (mToRemoveQualityIds != null && mToRemoveQualityIds.Count > 0)
		{
			QualityClassify.Remove(mToRemoveQualityIds.Dequeue());
		}
		if (anyRemoved)
		{
			CalculateMaxQuality();
		}
	}

	private void CalculateMaxQuality()
	{
		mMaxQuality = GetMaxQuality();
	}

	/// <summary>
	/// Counts unworn instances of the same item ID, leaving out the instance identified by
	/// curEquipId, for example the one being upgraded.
	/// </summary>
	public int GetCanUseEquipCount(long curEquipId, int id)
	{
		int count = 0;
		for (int i = 0; i < mAllEquipItem.Count; i++)
		{
			if (mAllEquipItem[i].EquipID != curEquipId && mAllEquipItem[i].ID == id && mAllEquipItem[i].WearFellow == 0)
			{
				count++;
			}
		}
		return count;
	}

	/// <summary>
	/// Same filter as GetCanUseEquipCount but returns a new list of the matching instances.
	/// </summary>
	public List<EquipItemNew> GetCanUseEquips(long curEquipId, int id)
	{
		List<EquipItemNew> list = new List<EquipItemNew>();
		for (int i = 0; i < mAllEquipItem.Count; i++)
		{
			if (mAllEquipItem[i].EquipID != curEquipId && mAllEquipItem[i].ID == id && mAllEquipItem[i].WearFellow == 0)
			{
				list.Add(mAllEquipItem[i]);
			}
		}
		return list;
	}

	/// <summary>
	/// Unknown IDs do nothing; a found instance is removed from the list, the lookup and its
	/// sequence list before the red point and UI refresh.
	/// </summary>
	public void RemoveEquipItem(long equipID)
	{
		EquipItemNew equipItemByEquipID = GetEquipItemByEquipID(equipID);
		if (equipItemByEquipID != null)
		{
			mAllEquipItem.Remove(equipItemByEquipID);
			mEquipItemByID.Remove(equipID);
			if (mClassifiedEquipItem.ContainsKey(equipItemByEquipID.EquipSeq))
			{
				mClassifiedEquipItem[equipItemByEquipID.EquipSeq].Remove(equipItemByEquipID);
			}
			RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_EQUIP_TOP);
			EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_UI_REFRESH, 0));
		}
	}

	/// <summary>
	/// Returns null for an unknown EquipID instead of throwing.
	/// </summary>
	public EquipItemNew GetEquipItemByEquipID(long equipID)
	{
		EquipItemNew value;
		if (mEquipItemByID.TryGetValue(equipID, out value))
		{
			return value;
		}
		return null;
	}

	/// <summary>
	/// Reads through EquipMasterAtt, which returns null when the table is missing, so the table has
	/// to be loadable before this is called.
	/// </summary>
	[NoToLua]
	public static bool GetEquipMasterAtt(int masterLevel, out Dictionary<int, int> outRet)
	{
		Dictionary<int, int> outRet2;
		if (EquipMasterAtt.TryGetValue(masterLevel, out outRet2))
		{
			outRet = outRet2;
			return true;
		}
		outRet = null;
		return false;
	}

	public Dictionary<int, SInt> FightFormula
	{
		get
		{
			return mFightFormula;
		}
	}

	public List<int> FightFormulaKeys
	{
		get
		{
			return mFightFormulaKeys;
		}
	}

	/// <summary>
	/// Returns null when no list exists for the given sequence.
	/// </summary>
	public List<EquipItemNew> GetClassifiedEquipItem(int type)
	{
		List<EquipItemNew> value;
		mClassifiedEquipItem.TryGetValue(type, out value);
		return value;
	}

	/// <summary>
	/// Reads past the six slots log and return null; a negative index or an out-of-range write
	/// throws instead.
	/// </summary>
	public FellowEquip this[int index]
	{
		get
		{
			if (index < mCurEquipItem.Length)
			{
				return mCurEquipItem[index];
			}
			Log.oe("超出引用装备下标！Index: " + index);
			return null;
		}
		set
		{
			mCurEquipItem[index] = value;
		}
	}

	/// <summary>
	/// Disposes the instances held by every collection, nulls the fields and unregisters the
	/// listener; an instance held by several collections receives Dispose from each.
	/// </summary>
	public void Dispose()
	{
		// Repeated calls return here, so the cleanup runs once.
		if (mbDisposed)
		{
			return;
		}
		if (mCurEquipItem != null)
		{
			for (int i = 0; i < mCurEquipItem.Length; i++)
			{
				if (mCurEquipItem[i] != null)
				{
					mCurEquipItem[i].Dispose();
					mCurEquipItem[i] = null;
				}
			}
			mCurEquipItem = null;
		}
		mCurFellow = null;
		if (mTempInts != null)
		{
			mTempInts.Clear();
			mTempInts = null;
		}
		if (mToRemoveQualityIds != null)
		{
			mToRemoveQualityIds.Clear();
			mToRemoveQualityIds = null;
		}
		if (mEquipIds != null)
		{
			mEquipIds.Clear();
			mEquipIds = null;
		}
		if (mOldEquips != null)
		{
			for (int j = 0; j < mOldEquips.Count; j++)
			{
				if (mOldEquips[j] != null)
				{
					mOldEquips[j].Dispose();
					mOldEquips[j] = null;
				}
			}
			mOldEquips.Clear();
			mOldEquips = null;
		}
		if (mAllEquipItem != null)
		{
			for (int k = 0; k < mAllEquipItem.Count; k++)
			{
				if (mAllEquipItem[k] != null)
				{
					mAllEquipItem[k].Dispose();
					mAllEquipItem[k] = null;
				}
			}
			mAllEquipItem.Clear();
			mAllEquipItem = null;
		}
		if (mEquipItemByID != null)
		{
			foreach (KeyValuePair<long, EquipItemNew> item in mEquipItemByID)
			{
				if (item.Value != null)
				{
					item.Value.Dispose();
				}
			}
			mEquipItemByID.Clear();
			mEquipItemByID = null;
		}
		if (QualityClassify != null)
		{
			foreach (KeyValuePair<int, Dictionary<int, EquipItemNew>> qualityPair in QualityClassify)
			{
				if (qualityPair.Value != null)
				{
					foreach (KeyValuePair<int, EquipItemNew> equipPair in QualityClassify[qualityPair.Key])
					{
						if (equipPair.Value != null)
						{
							equipPair.Value.Dispose();
						}
					}
					QualityClassify[qualityPair.Key].Clear();
				}
			}
			QualityClassify.Clear();
			QualityClassify = null;
		}
		if (mClassifiedEquipItem != null)
		{
			foreach (KeyValuePair<int, List<EquipItemNew>> slotPair in mClassifiedEquipItem)
			{
				if (slotPair.Value != null)
				{
					foreach (EquipItemNew equip in mClassifiedEquipItem[slotPair.Key])
					{
						if (equip != null)
						{
							equip.Dispose();
						}
					}
					mClassifiedEquipItem[slotPair.Key].Clear();
				}
			}
			mClassifiedEquipItem.Clear();
			mClassifiedEquipItem = null;
		}
		if (mCurGroupInfo != null)
		{
			foreach (KeyValuePair<int, List<EquipItemNew>> groupPair in mCurGroupInfo)
			{
				if (groupPair.Value != null)
				{
					foreach (EquipItemNew equip in mCurGroupInfo[groupPair.Key])
					{
						if (equip != null)
						{
							equip.Dispose();
						}
					}
					mCurGroupInfo[groupPair.Key].Clear();
				}
			}
			mCurGroupInfo.Clear();
			mCurGroupInfo = null;
		}
		if (mRefineNeedLevel != null)
		{
			mRefineNeedLevel.Clear();
			mRefineNeedLevel = null;
		}
		if (mCanRefineCount != null)
		{
			mCanRefineCount.Clear();
			mCanRefineCount = null;
		}
		if (mFightFormula != null)
		{
			mFightFormula.Clear();
			mFightFormula = null;
		}
		if (mFightFormulaKeys != null)
		{
			mFightFormulaKeys.Clear();
			mFightFormulaKeys = null;
		}
		// Must match the registration in AddEventListener so this instance stops receiving
		// connection events.
		EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_CONNECTION_EVENT, OnNetworkingState);
		mbDisposed = true;
	}

	private void AddEventListener()
	{
		EventMgr.Instance.AddEventListener(GameEventIDs.EID_CONNECTION_EVENT, OnNetworkingState);
	}

	/// <summary>
	/// Any connection event clears the busy flag, so requests can be sent again even if a reply
	/// never arrived.
	/// </summary>
	private void OnNetworkingState(CoreEvent evt)
	{
		mRequesting = false;
	}

	/// <summary>
	/// Fills the attribute name and the suffix to show after its value.
	/// </summary>
	public void GetAttr(int id, out string Des, out string fill)
	{
		Des = EquipAttributeDate.GetAttrName(id);
		// Ids 10 to 14, 16 and 17 get "%", for example 12 gives "%" while 15 gives an empty
		// suffix.
		fill = ((id < 10 || id > 14) && id != 16 && id != 17) ? string.Empty : "%";
	}

	/// <summary>
	/// Needs mCurFellow and all six slots set; fails at fellow quality 5 or more, or when any slot
	/// item's quality is below fellow quality plus 1.
	/// </summary>
	public bool CanQualityUp
	{
		get
		{
			if (mCurFellow.Quality >= 5)
			{
				return false;
			}
			for (int i = 0; i < 6; i++)
			{
				// For example, a quality 2 fellow needs every slot item at quality 3 or more; the
				// first failing slot is named in QualityUpFailMSG.
				if (mCurEquipItem[i].Quality < mCurFellow.Quality + 1)
				{
					QualityUpFailMSG = string.Format("装备{0}没有满足升级条件", mCurEquipItem[i].Name);
					return false;
				}
			}
			return true;
		}
	}

	public void EnchantAll(int[] level, int[] exp)
	{
		if (mCurEquipItem == null)
		{
			Log.e("装备不存在，附魔数据读取失败");
		}
	}

	/// <summary>
	/// True when at least one of the six slots passes CheckLevelUpCondition.
	/// </summary>
	public bool GetFellowEquipCanLevelUp()
	{
		bool result = false;
		foreach (bool canLevelUp in CanEquipLevelUp())
		{
			if (canLevelUp)
			{
				result = true;
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// Evaluates each slot 0 to 5 independently; the result order follows the slot index.
	/// </summary>
	public bool[] CanEquipLevelUp()
	{
		bool[] canLevelUp = new bool[6];
		for (int i = 0; i < 6; i++)
		{
			canLevelUp[i] = CheckLevelUpCondition(i);
		}
		return canLevelUp;
	}

	/// <summary>
	/// Fails as soon as one required material is short in the local player's inventory; no
	/// materials listed means true.
	/// </summary>
	public bool CheckEquipMaterial(int index)
	{
		bool result = true;
		EquipLevelUpCondition levelUpCondition = mCurEquipItem[index].LevelUpCondition;
		InventoryData inventory = GameMgr.Instance.LocalPlayerInfo.Inventory;
		for (int i = 0; i < levelUpCondition.Materials.Count; i++)
		{
			VirtualItem virtualItem = levelUpCondition.Materials[i];
			if (inventory.GetItemQuantity(virtualItem.ID) < virtualItem.Count)
			{
				result = false;
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// The fellow's quality must be at least the slot item's EquipQuality.
	/// </summary>
	public bool CheckQuality(int index)
	{
		return mCurFellow.Quality >= mCurEquipItem[index].EquipQuality;
	}

	/// <summary>
	/// An item with no NextEquip cannot level up; otherwise the fellow's level must reach the next
	/// item's EquipLVNeed.
	/// </summary>
	public bool CheckLevel(int index)
	{
		if (mCurEquipItem[index].NextEquip == null)
		{
			return false;
		}
		return mCurFellow.Level >= mCurEquipItem[index].NextEquip.EquipLVNeed;
	}

	/// <summary>
	/// Checks quality, materials and level in that order and stops at the first failure.
	/// </summary>
	public bool CheckLevelUpCondition(int index)
	{
		if (CheckQuality(index) && CheckEquipMaterial(index) && CheckLevel(index))
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Same as CheckLevelUpCondition without the quality test.
	/// </summary>
	public bool CheckStepUpCondition(int index)
	{
		if (CheckEquipMaterial(index) && CheckLevel(index))
		{
			return true;
		}
		return false;
	}

	public void ReqestLevelUp(int seq, bool auto)
	{
	}

	/// <summary>
	/// Reloads the enchant-open and fight formula lists; both sync paths call it before filling the
	/// equipment list.
	/// </summary>
	private void Initialize()
	{
		LoadEquipEnchantOpenTable();
		LoadFightPowerFormula();
	}

	/// <summary>
	/// A missing table leaves the previous lists untouched; otherwise both lists are rebuilt.
	/// </summary>
	private void LoadEquipEnchantOpenTable()
	{
		Dictionary<int, TableBase> tableByName = DataTableMgr.Instance.GetTableByName("equip_enchant_open");
		if (tableByName == null)
		{
			return;
		}
		mRefineNeedLevel.Clear();
		mCanRefineCount.Clear();
		foreach (KeyValuePair<int, TableBase> item in tableByName)
		{
			mRefineNeedLevel.Add(item.Key);
		}
		mRefineNeedLevel.Sort();
		// Looks up each sorted key again so mCanRefineCount follows ascending key order; a key
		// without a row adds nothing to mCanRefineCount.
		for (int i = 0; i < mRefineNeedLevel.Count; i++)
		{
			EquipEnchantOpenTable equipEnchantOpenTable = DataTableMgr.Instance.GetEquipEnchantOpenTable(mRefineNeedLevel[i]);
			if (equipEnchantOpenTable != null)
			{
				mCanRefineCount.Add(equipEnchantOpenTable.EquipEnchantLevel);
			}
		}
	}

	/// <summary>
	/// On first read, sums attribute values per master level; a missing table returns null without
	/// caching, so the next read tries again.
	/// </summary>
	public static Dictionary<int, Dictionary<int, int>> EquipMasterAtt
	{
		get
		{
			if (mEquipMasterAtt == null)
			{
				Dictionary<int, TableBase> tableByName = DataTableMgr.Instance.GetTableByName("equip_levelup_master");
				if (tableByName == null)
				{
					return null;
				}
				mEquipMasterAtt = new Dictionary<int, Dictionary<int, int>>();
				foreach (KeyValuePair<int, TableBase> item in tableByName)
				{
					int key = item.Key;
					EquipLevelupMasterTable equipLevelupMasterTable = (EquipLevelupMasterTable)item.Value;
					List<List<int>> equipMasterResult = equipLevelupMasterTable.EquipMasterResult;
					// Rows without result entries are skipped, so GetEquipMasterAtt reports false
					// for those levels.
					if (equipMasterResult == null || equipMasterResult.Count == 0)
					{
						continue;
					}
					Dictionary<int, int> masterAttrs = new Dictionary<int, int>();
					for (int i = 0; i < equipMasterResult.Count; i++)
					{
						List<int> list = equipMasterResult[i];
						int attrId = list[0];
						int value = list[1];
						// Repeated attribute ids are summed, for example entries [3, 10] and [3,
						// 5] give attribute 3 the value 15.
						if (!masterAttrs.ContainsKey(attrId))
						{
							masterAttrs.Add(attrId, value);
						}
						else
						{
							masterAttrs[attrId] += value;
						}
					}
					mEquipMasterAtt.Add(key, masterAttrs);
				}
			}
			return mEquipMasterAtt;
		}
	}

	private void LoadFightPowerFormula()
	{
		// Row 1 is the only formula row read; a missing row leaves the previous formula in place.
		FightPowerFormulaTable fightPowerFormulaTable = DataTableMgr.Instance.GetFightPowerFormulaTable(1);
		if (fightPowerFormulaTable != null)
		{
			mFightFormula.Clear();
			mFightFormulaKeys.Clear();
			foreach (KeyValuePair<int, SInt> item in fightPowerFormulaTable.data)
			{
				SInt value = item.Value;
				int key = item.Key;
				mFightFormula.Add(key, value);
				mFightFormulaKeys.Add(key);
			}
		}
	}

	/// <summary>
	/// Loads the full list from a pushed array whose entries hold EquipID, item ID, wearer,
	/// sequence, refine count and lock at indexes 0 to 5, and breakthrough data at 8 to 10 when
	/// present.
	/// </summary>
	public void SyncEquipItemList(JSONObject response)
	{
		// Initialize runs even when the response is rejected below.
		Initialize();
		if (!response.IsArray)
		{
			return;
		}
		JSONObject equipList = response;
		// An empty array returns before the clear, so the current list and the loaded flag stay as
		// they were.
		if (equipList.Count <= 0)
		{
			return;
		}
		mAllEquipItem.Clear();
		mEquipItemByID.Clear();
		for (int i = 0; i < equipList.Count; i++)
		{
			// Values arrive as JSON numbers and are truncated to int, including the EquipID.
			int itemID = (int)equipList[i][1].n;
			int seq = (int)equipList[i][3].n;
			EquipItemNew equipItemNew = new EquipItemNew(itemID, seq);
			equipItemNew.EquipID = (int)equipList[i][0].n;
			// Entries with a zero EquipID or item ID are skipped.
			if (equipItemNew.EquipID != 0L && equipItemNew.ID != 0)
			{
				equipItemNew.SetWearFellow((int)equipList[i][2].n);
				equipItemNew.EquipRefineCount = (int)equipList[i][4].n;
				equipItemNew.LockState = (equipList[i][5].n == 1.0);
				// Breakthrough level, enchant count and crystals are read only from entries with
				// more than ten fields; shorter entries keep the defaults.
				if (equipList[i].Count > 10)
				{
					equipItemNew.BreakthroughLevel = equipList[i][8].i;
					equipItemNew.EnchantData.EnchantCount = equipList[i][9].i;
					equipItemNew.EnchantData.SetUseCrystal(equipList[i][10]);
				}
				mAllEquipItem.Add(equipItemNew);
				if (!mEquipItemByID.ContainsKey(equipItemNew.EquipID))
				{
					mEquipItemByID.Add(equipItemNew.EquipID, equipItemNew);
				}
			}
		}
		// Sorting also rebuilds the per-sequence lists from the new contents.
		SortAllEquipItem();
		mbEquipItemListGot = true;
	}

	/// <summary>
	/// Returns 1 while busy, 4 when the list is already loaded (dispatching EID_EQUIP_LIST_INFO
	/// with code 0 at once), and 0 after sending the request.
	/// </summary>
	public int RequestEquipItemList()
	{
		if (mRequesting)
		{
			return 1;
		}
		if (mbEquipItemListGot)
		{
			EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_EQUIP_LIST_INFO, 0));
			return 4;
		}
		// Set before the call so a second request made before the reply gets 1.
		mRequesting = true;
		GameMgr.Instance.rpc.Call("equip_list", null, OnRequestEquipItemList);
		return 0;
	}

	private void OnRequestEquipItemList(JSONObject response)
	{
		mRequesting = false;
		// Element 0 is the result code and 0 means success; the list event is sent with this code
		// whether or not it succeeded.
		int num = (int)response[0].n;
		if (num == 0)
		{
			JSONObject equipList = response[1];
			mAllEquipItem.Clear();
			mEquipItemByID.Clear();
			Initialize();
			for (int i = 0; i < equipList.Count; i++)
			{
				int itemID = (int)equipList[i][1].n;
				int seq = (int)equipList[i][3].n;
				EquipItemNew equipItemNew = new EquipItemNew(itemID, seq);
				equipItemNew.EquipID = (int)equipList[i][0].n;
				// Unlike SyncEquipItemList, this path only skips a zero EquipID and does not read
				// the breakthrough or enchant fields.
				if (equipItemNew.EquipID != 0L)
				{
					equipItemNew.SetWearFellow((int)equipList[i][2].n);
					equipItemNew.EquipRefineCount = (int)equipList[i][4].n;
					equipItemNew.LockState = (equipList[i][5].n == 1.0);
					mAllEquipItem.Add(equipItemNew);
					if (!mEquipItemByID.ContainsKey(equipItemNew.EquipID))
					{
						mEquipItemByID.Add(equipItemNew.EquipID, equipItemNew);
					}
				}
			}
			SortAllEquipItem();
			mbEquipItemListGot = true;
		}
		EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_EQUIP_LIST_INFO, num));
	}

	/// <summary>
	/// Asks for EquipLevel plus 1 with the given upKind; returns 1 while busy and 0 once sent.
	/// </summary>
	public int RequestEquipItemLevelUp(EquipItemNew currentEquipItem, int upKind)
	{
		if (mRequesting)
		{
			return 1;
		}
		mRequesting = true;
		// Keeps the wearer's master level from before the request in BeforeMasterLevel.
		if (currentEquipItem.WearActor != null)
		{
			currentEquipItem.WearActor.EquipmentNew.BeforeMasterLevel = currentEquipItem.WearActor.EquipmentNew.CurrentMasterLevel;
		}
		GameMgr.Instance.rpc.DesCall("equip_levelup", new object[3]
		{
			currentEquipItem.EquipID,
			currentEquipItem.EquipLevel + 1,
			upKind
		}, OnRequestEquipItemLevelUp);
		return 0;
	}

	/// <summary>
	/// Returns 1 while busy and 0 once the equip_upgrade call is sent.
	/// </summary>
	public int RequestEquipUpgrade(EquipItemNew currentEquipItem)
	{
		if (mRequesting)
		{
			return 1;
		}
		mRequesting = true;
		GameMgr.Instance.rpc.DesCall("equip_upgrade", new object[1] { currentEquipItem.EquipID }, OnRequestEquipUpgrade);
		return 0;
	}

	/// <summary>
	/// On success the reply replaces the old instance with a new one carrying its own EquipID,
	/// wearer and refine count.
	/// </summary>
	private void OnRequestEquipUpgrade(JSONObject response)
	{
		Log.D("OnRequestEquipUpgrade:{0}", response);
		mRequesting = false;
		int num = (int)response[0].n;
		if (num == 0)
		{
			JSONObject data = response[1];
			// Element 0 of the data is the replaced instance's EquipID, which is removed from all
			// lists before the new one is added.
			long oldEquipId = data[0].n;
			RemoveEquipItem(oldEquipId);
			JSONObject newEquip = data[1];
			// AddEquipItem files the new instance, marks it new and refreshes the UI; the lookup
			// below needs it to have succeeded, since a null result throws on the next line.
			AddEquipItem(newEquip[0].n, newEquip[1].i);
			EquipItemNew equipItemByEquipID = GetEquipItemByEquipID(newEquip[0].i);
			equipItemByEquipID.SetWearFellow(newEquip[2].i);
			equipItemByEquipID.EquipRefineCount = newEquip[3].i;
			RewardProcess.ProcessJsonRewardNotShow(data[2]);
			int wearFellow = equipItemByEquipID.WearFellow;
			// The active team is told about the old and new EquipIDs of the wearer so it can
			// follow the swap.
			GameMgr.Instance.LocalPlayerInfo.FightTeamData.CurrentActiveTeamPrefab.OnEquipUpgrade(wearFellow, oldEquipId, equipItemByEquipID.EquipID);
			EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_EQUIP_UPGRADE, new int[2]
			{
				num,
				(int)equipItemByEquipID.EquipID
			}));
		}
		else
		{
			EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_EQUIP_UPGRADE, new int[1] { num }));
		}
	}

	/// <summary>
	/// On success element 0 of the data is the EquipID, element 1 the new level and element 2 the
	/// rewards; the level-up event is sent with the result code in either case.
	/// </summary>
	private void OnRequestEquipItemLevelUp(JSONObject response)
	{
		mRequesting = false;
		int num = (int)response[0].n;
		if (num == 0)
		{
			JSONObject data = response[1];
			// The EquipID has to be in mEquipItemByID and its sequence in mClassifiedEquipItem,
			// since both are read with the indexer and an unknown key throws.
			int equipId = (int)data[0].n;
			for (int i = 0; i < mAllEquipItem.Count; i++)
			{
				if (mAllEquipItem[i].EquipID == equipId)
				{
					mAllEquipItem[i].EquipLevel = (int)data[1].n;
					mEquipItemByID[equipId].EquipLevel = (int)data[1].n;
					break;
				}
			}
			// List and lookup hold the same instance for items added by the sync or add paths, so
			// the level written above is already visible here.
			EquipItemNew equipItemNew = mEquipItemByID[equipId];
			for (int j = 0; j < mClassifiedEquipItem[equipItemNew.EquipSeq].Count; j++)
			{
				if (mClassifiedEquipItem[equipItemNew.EquipSeq][j].EquipID == equipId)
				{
					mClassifiedEquipItem[equipItemNew.EquipSeq][j].EquipLevel = (int)data[1].n;
					break;
				}
			}
			// Only a worn item refreshes its wearer's master level and attributes.
			if (equipItemNew.WearActor != null)
			{
				equipItemNew.WearActor.EquipmentNew.SetMasterLevel();
				equipItemNew.WearActor.EquipmentNew.RefreshAttr(false);
			}
			// Each reward entry gives three numbers that are turned into a VirtualItem and passed
			// to ReceiveReward.
			JSONObject rewardList = data[2];
			for (int k = 0; k < rewardList.Count; k++)
			{
				int itemId = (int)rewardList[k][0].n;
				int type = (int)rewardList[k][1].n;
				int count = (int)rewardList[k][2].n;
				VirtualItem item = VirtualItem.Creator(type, itemId, count);
				UIUtility.ReceiveReward(item);
			}
			// The SDK role update is sent on the first successful level-up for which the
			// PlayerPrefs key is missing; the key then suppresses later ones.
			if (!PlayerPrefs.HasKey("equip_up"))
			{
				GameMgr.Instance.tpSDKUpdateRole("equip_up", string.Empty);
				PlayerPrefs.SetInt("equip_up", 1);
				PlayerPrefs.Save();
			}
		}
		EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_EQUIP_LEVEL_UP, num));
	}

	/// <summary>
	/// Asks for EquipRefineCount plus 1 with the given upKind; returns 1 while busy and 0 once
	/// sent.
	/// </summary>
	public int RequestEquipItemEnchant(EquipItemNew currentEquipItem, int upKind)
	{
		if (mRequesting)
		{
			return 1;
		}
		mRequesting = true;
		GameMgr.Instance.rpc.DesCall("equip_enchant", new object[3]
		{
			currentEquipItem.EquipID,
			currentEquipItem.EquipRefineCount + 1,
			upKind
		}, OnRequestEquipItemEnchant);
		return 0;
	}

	/// <summary>
	/// Same flow as the level-up handler, writing the new refine count and refreshing only the
	/// wearer's attributes; the event is EID_EQUIP_REFINE_UP.
	/// </summary>
	private void OnRequestEquipItemEnchant(JSONObject response)
	{
		mRequesting = false;
		int num = (int)response[0].n;
		if (num == 0)
		{
			JSONObject data = response[1];
			int equipId = (int)data[0].n;
			for (int i = 0; i < mAllEquipItem.Count; i++)
			{
				if (mAllEquipItem[i].EquipID == equipId)
				{
					mAllEquipItem[i].EquipRefineCount = (int)data[1].n;
					mEquipItemByID[equipId].EquipRefineCount = (int)data[1].n;
					break;
				}
			}
			EquipItemNew equipItemNew = mEquipItemByID[equipId];
			for (int j = 0; j < mClassifiedEquipItem[equipItemNew.EquipSeq].Count; j++)
			{
				if (mClassifiedEquipItem[equipItemNew.EquipSeq][j].EquipID == equipId)
				{
					mClassifiedEquipItem[equipItemNew.EquipSeq][j].EquipRefineCount = (int)data[1].n;
					break;
				}
			}
			if (equipItemNew.WearActor != null)
			{
				equipItemNew.WearActor.EquipmentNew.RefreshAttr(false);
			}
			JSONObject rewardList = data[2];
			for (int k = 0; k < rewardList.Count; k++)
			{
				int itemId = (int)rewardList[k][0].n;
				int type = (int)rewardList[k][1].n;
				int count = (int)rewardList[k][2].n;
				VirtualItem item = VirtualItem.Creator(type, itemId, count);
				UIUtility.ReceiveReward(item);
			}
		}
		EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_EQUIP_REFINE_UP, num));
	}

	/// <summary>
	/// Sends a list holding one [equipID, setState] pair; returns 1 while busy and 0 once sent.
	/// </summary>
	public int RequestEquipItemLock(long equipID, int setState)
	{
		if (mRequesting)
		{
			return 1;
		}
		mRequesting = true;
		JSONObject lockList = new JSONObject();
		for (int i = 0; i < 1; i++)
		{
			JSONObject lockEntry = new JSONObject();
			lockEntry.Add(equipID);
			lockEntry.Add(setState);
			lockList.Add(lockEntry);
		}
		GameMgr.Instance.rpc.Call("equip_melt_lock_set", lockList, OnRequestEquipItemLock);
		return 0;
	}

	private void OnRequestEquipItemLock(JSONObject response)
	{
		mRequesting = false;
		int num = (int)response[0].n;
		if (num == 0)
		{
			EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_EQUIP_CHANGE_LOCK, num));
		}
		else
		{
			EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_EQUIP_CHANGE_LOCK, num));
		}
	}

	/// <summary>
	/// Sends the EquipIDs to melt plus [Type, ID, Count] triples for the extra items; returns 1
	/// while busy and 0 once sent.
	/// </summary>
	public int RequestEquipItemMelt(List<EquipItemNew> meltList, List<VirtualItem> items)
	{
		if (mRequesting)
		{
			return 1;
		}
		mRequesting = true;
		long[] equipIds = new long[meltList.Count];
		for (int i = 0; i < meltList.Count; i++)
		{
			equipIds[i] = meltList[i].EquipID;
		}
		JSONObject itemList = new JSONObject();
		for (int j = 0; j < items.Count; j++)
		{
			JSONObject itemEntry = new JSONObject();
			itemEntry.Add(items[j].Type);
			itemEntry.Add(items[j].ID);
			itemEntry.Add(items[j].Count);
			itemList.Add(itemEntry);
		}
		GameMgr.Instance.rpc.DesCall("equip_melt", new object[2] { equipIds, itemList }, OnRequestEquipItemMelt);
		return 0;
	}

	/// <summary>
	/// On success the busy flag stays set until ShowGet finishes its popups; only the failure
	/// branch clears it here.
	/// </summary>
	private void OnRequestEquipItemMelt(JSONObject response)
	{
		int num = (int)response[0].n;
		if (num == 0)
		{
			// The reply data holds the melted EquipIDs at index 0 and the reward entries at index
			// 1.
			JSONObject meltedIds = response[1][0];
			JSONObject rewardList = response[1][1];
			for (int i = 0; i < meltedIds.Count; i++)
			{
				RemoveEquipItem(meltedIds[i].n);
			}
			VirtualItem[] rewards = new VirtualItem[rewardList.Count];
			VirtualItem[] shownRewards = new VirtualItem[rewardList.Count];
			for (int j = 0; j < rewardList.Count; j++)
			{
				int itemType = (int)rewardList[j][0].n;
				int itemId = (int)rewardList[j][1].n;
				int count = (int)rewardList[j][2].n;
				rewards[j] = VirtualItem.Creator(itemId, itemType, count);
				shownRewards[j] = VirtualItem.Creator(itemId, itemType, count);
				// Each shown count is the returned count minus the amount of that resource the
				// player holds just before ReceiveReward runs for the same entry.
				if (itemId == (int)EItemID.GOLD)
				{
					shownRewards[j].Count = rewards[j].Count - GameMgr.Instance.LocalPlayerInfo.Gold;
				}
				else if (itemId == (int)EItemID.DIAMOND)
				{
					shownRewards[j].Count = rewards[j].Count - GameMgr.Instance.LocalPlayerInfo.Credit;
				}
				else if (itemId == (int)EItemID.LEAGUE_EXP)
				{
					shownRewards[j].Count = rewards[j].Count - GameMgr.Instance.LocalPlayerInfo.CurrentExp;
				}
				else
				{
					shownRewards[j].Count = rewards[j].Count - GameMgr.Instance.LocalPlayerInfo.Inventory.GetItemQuantity(rewards[j].ID);
				}
				UIUtility.ReceiveReward(rewards[j]);
			}
			// The popups run as a coroutine on GameMgr, one per reward.
			GameMgr.Instance.StartCoroutine(ShowGet(shownRewards));
			EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_EQUIP_MELT_SUCCESS, num));
		}
		else
		{
			mRequesting = false;
			EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_EQUIP_MELT_SUCCESS, num));
		}
	}

	/// <summary>
	/// Returns 1 while busy and 0 once the equip_combine call for number items from the fragment is
	/// sent.
	/// </summary>
	public int RequestEquipCombine(int fragmentID, int number)
	{
		if (mRequesting)
		{
			return 1;
		}
		mRequesting = true;
		GameMgr.Instance.rpc.DesCall("equip_combine", new object[2] { fragmentID, number }, OnRequestEquipCombine);
		return 0;
	}

	/// <summary>
	/// On success element 0 of the data is the reward list and each later element describes one new
	/// equipment instance.
	/// </summary>
	private void OnRequestEquipCombine(JSONObject response)
	{
		Log.d("OnRequestEquipCombine: " + response.Print());
		mRequesting = false;
		int num = (int)response[0].n;
		if (num == 0)
		{
			JSONObject data = response[1];
			LocalPlayerInfoData localPlayerInfo = GameMgr.Instance.LocalPlayerInfo;
			JSONObject rewardList = data[0];
			if (rewardList != null)
			{
				for (int i = 0; i < rewardList.Count; i++)
				{
					VirtualItem item = VirtualItem.Creator((int)rewardList[i][1].n, (int)rewardList[i][0].n, (int)rewardList[i][2].n);
					UIUtility.ReceiveReward(item);
				}
			}
			// Entries from index 1 onward are new instances; AddEquipItem files each one and skips
			// EquipIDs it already knows.
			for (int j = 1; j < data.Count; j++)
			{
				JSONObject equipEntry = data[j];
				EquipItemNew equipItemNew = new EquipItemNew((int)equipEntry[1].n, (int)equipEntry[0].n, 1);
				equipItemNew.Count = 1;
				AddEquipItem(equipEntry[0].n, (int)equipEntry[1].n);
			}
			// Counts the new instances, for example data with 4 elements gives 3.
			EquipCombineNum = data.Count - 1;
		}
		EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_EQUIP_GET, num));
	}

	/// <summary>
	/// Goes through ProtocolProxy with a typed reply instead of the JSON rpc; returns 1 while busy
	/// and 0 once sent.
	/// </summary>
	[NoToLua]
	public int RequestCrystalCombine(int crystal, int num)
	{
		if (mRequesting)
		{
			return 1;
		}
		mRequesting = true;
		ProtocolProxy.Request<ProtoCrystalCombine>("equip_compound_crystal", new object[2] { crystal, num }, OnRequestCrystalCombine, false);
		return 0;
	}

	/// <summary>
	/// On result 0, the consumed items and the produced items are passed to RewardProcess
	/// separately; the event carries the result code either way.
	/// </summary>
	private void OnRequestCrystalCombine(ProtoCrystalCombine response)
	{
		mRequesting = false;
		if (response.Result == 0)
		{
			RewardProcess.ProcessReward(RewardFrom.Unknown, response.items);
			RewardProcess.ProcessReward(RewardFrom.CrystalCombine, response.target_items, true);
		}
		EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_CRYSTAL_COMBINE, response.Result));
	}

	/// <summary>
	/// Shows one popup per item, one second apart, so three rewards keep the busy flag set for
	/// about three seconds.
	/// </summary>
	private IEnumerator ShowGet(VirtualItem[] mItem)
	{
		for (int i = 0; i < mItem.Length; i++)
		{
			UIMessage.Instance.MessagePopUp(mItem[i]);
			yield return new WaitForSeconds(1f);
		}
		// Clearing the flag here ends the busy period that OnRequestEquipItemMelt left open on
		// success.
		mRequesting = false;
		yield return 1;
	}

	/// <summary>
	/// Totals what was spent on one item's levels, refines and breakthroughs, scales that by the
	/// melting rate and adds the melt table's fixed yields; state is not changed.
	/// </summary>
	public List<VirtualItem> GetMeltMeterials(EquipItemNew equip)
	{
		Dictionary<int, VirtualItem> materials = new Dictionary<int, VirtualItem>();
		int equipQuality = equip.EquipQuality;
		int equipCopies = 1;
		Dictionary<int, VirtualItem> spent = new Dictionary<int, VirtualItem>();
		EquipLevelupConsumptionTable equipLevelupConsumptionTable = DataTableMgr.Instance.GetEquipLevelupConsumptionTable(equipQuality);
		// Level 1 costs nothing, so costs are summed for levels 2 up to EquipLevel, and a missing
		// table or row just skips that level.
		for (int i = 2; i <= equip.EquipLevel; i++)
		{
			EquipLevelupConsumptionTable.stEquipECParam value;
			if (equipLevelupConsumptionTable == null || !equipLevelupConsumptionTable.data.TryGetValue(i, out value))
			{
				continue;
			}
			List<int> materialCost = value.MaterialCost;
			// Cost lists hold the item id at index 1 and the count at index 2.
			int key = materialCost[1];
			int count = materialCost[2];
			if (spent.ContainsKey(key))
			{
				spent[key].Count += count;
			}
			else
			{
				VirtualItem virtualItem = VirtualItem.Creator(key);
				virtualItem.Count = count;
				spent.Add(key, virtualItem);
			}
			List<int> moneyCost = value.MoneyCost;
			// The money cost is optional; an empty list adds nothing for that level.
			if (moneyCost.Count != 0)
			{
				int moneyId = moneyCost[1];
				int moneyCount = moneyCost[2];
				if (spent.ContainsKey(moneyId))
				{
					spent[moneyId].Count += moneyCount;
				}
				else
				{
					VirtualItem moneyItem = VirtualItem.Creator(moneyId);
					moneyItem.Count = moneyCount;
					spent.Add(moneyId, moneyItem);
				}
			}
		}
		EquipEnchantConsumptionTable equipEnchantConsumptionTable = DataTableMgr.Instance.GetEquipEnchantConsumptionTable(equipQuality);
		if (equipEnchantConsumptionTable != null)
		{
			// Refine costs are summed for steps 1 up to EquipRefineCount from the table for the
			// item's quality.
			for (int j = 1; j <= equip.EquipRefineCount; j++)
			{
				EquipEnchantConsumptionTable.stEquipECParam value;
				if (!equipEnchantConsumptionTable.data.TryGetValue(j, out value))
				{
					continue;
				}
				List<int> materialCost = value.MaterialCost;
				int key = materialCost[1];
				int count = materialCost[2];
				if (spent.ContainsKey(key))
				{
					spent[key].Count += count;
				}
				else
				{
					VirtualItem virtualItem = VirtualItem.Creator(key);
					virtualItem.Count = count;
					spent.Add(key, virtualItem);
				}
				List<int> moneyCost = value.MoneyCost;
				if (moneyCost.Count != 0)
				{
					int moneyId = moneyCost[1];
					int moneyCount = moneyCost[2];
					if (spent.ContainsKey(moneyId))
					{
						spent[moneyId].Count += moneyCount;
					}
					else
					{
						VirtualItem moneyItem = VirtualItem.Creator(moneyId);
						moneyItem.Count = moneyCount;
						spent.Add(moneyId, moneyItem);
					}
				}
			}
		}
		// Breakthrough steps come from the table chosen by QualityForBreakthough, not by
		// EquipQuality.
		EquipBreakThrouhtTable equipBreakThrouhtTable = DataTableMgr.Instance.GetEquipBreakThrouhtTable(equip.QualityForBreakthough);
		if (equipBreakThrouhtTable != null)
		{
			Dictionary<int, EquipBreakThrouhtTable.stEquipBreakThrouhtParam> data = equipBreakThrouhtTable.data;
			for (int k = 1; k <= equip.BreakthroughLevel; k++)
			{
				EquipBreakThrouhtTable.stEquipBreakThrouhtParam step;
				if (!data.TryGetValue(k, out step))
				{
					continue;
				}
				equipCopies += step.EquipItemNum;
				for (int l = 0; l < step.ConsumeItems.Length; l++)
				{
					int itemId = step.ConsumeItems[l].ID;
					int itemCount = step.ConsumeItems[l].Count;
					if (spent.ContainsKey(itemId))
					{
						spent[itemId].Count += itemCount;
						continue;
					}
					VirtualItem consumedItem = VirtualItem.Creator(itemId);
					consumedItem.Count = itemCount;
					spent.Add(itemId, consumedItem);
				}
			}
		}
		// Without a melting table for this quality the result is empty even if costs were found.
		EquipMeltingTable equipMeltingTable = DataTableMgr.Instance.GetEquipMeltingTable(equipQuality);
		if (equipMeltingTable != null)
		{
			ItemData[] meltingGetItem = equipMeltingTable.MeltingGetItem;
			int meltingCE = equipMeltingTable.MeltingCE;
			foreach (KeyValuePair<int, VirtualItem> item in spent)
			{
				int itemId = item.Key;
				VirtualItem spentItem = item.Value;
				// The rate is in ten-thousandths and the result is truncated, for example 250
				// spent at 8000 gives 200 and 3 spent at 5000 gives 1.
				spentItem.Count = (int)((float)spentItem.Count * ((float)meltingCE / 10000f));
				if (materials.ContainsKey(itemId))
				{
					materials[itemId].Count += spent[itemId].Count;
					continue;
				}
				VirtualItem meltedItem = VirtualItem.Creator(itemId);
				meltedItem.Count = spent[itemId].Count;
				materials.Add(itemId, meltedItem);
			}
			for (int m = 0; m < meltingGetItem.Length; m++)
			{
				ItemData itemData = meltingGetItem[m];
				int yieldId = itemData.ID;
				// equipCopies starts at 1 for the equip itself and grows by EquipItemNum for each
				// breakthrough step found, so the fixed melt yield is paid once per equip that
				// went into it. For example, two steps that each consumed 1 copy give equipCopies 3, so a
				// 5-count yield becomes 15.
				int yieldCount = itemData.Count * equipCopies;
				if (materials.ContainsKey(yieldId))
				{
					materials[yieldId].Count += yieldCount;
					continue;
				}
				VirtualItem yieldItem = VirtualItem.Creator(yieldId);
				yieldItem.Count = yieldCount;
				materials.Add(yieldId, yieldItem);
			}
		}
		List<VirtualItem> list = new List<VirtualItem>(materials.Count);
		list.AddRange(materials.Values);
		return list;
	}

	/// <summary>
	/// Same calculation as the single-item overload, repeated per item and merged into one list.
	/// </summary>
	public List<VirtualItem> GetMeltMeterials(List<EquipItemNew> equipItems)
	{
		Dictionary<int, VirtualItem> materials = new Dictionary<int, VirtualItem>();
		for (int i = 0; i < equipItems.Count; i++)
		{
			// equipCopies is reset for each equip so that one item's breakthrough copies never multiply
			// another item's fixed yield.
			int equipCopies = 1;
			EquipItemNew equipItemNew = equipItems[i];
			int equipQuality = equipItemNew.EquipQuality;
			// Spent costs are kept per item so each item's total is scaled and truncated on its
			// own before merging.
			Dictionary<int, VirtualItem> spent = new Dictionary<int, VirtualItem>();
			EquipLevelupConsumptionTable equipLevelupConsumptionTable = DataTableMgr.Instance.GetEquipLevelupConsumptionTable(equipQuality);
			for (int j = 2; j <= equipItemNew.EquipLevel; j++)
			{
				EquipLevelupConsumptionTable.stEquipECParam value;
				if (equipLevelupConsumptionTable == null || !equipLevelupConsumptionTable.data.TryGetValue(j, out value))
				{
					continue;
				}
				List<int> materialCost = value.MaterialCost;
				int key = materialCost[1];
				int count = materialCost[2];
				if (spent.ContainsKey(key))
				{
					spent[key].Count += count;
				}
				else
				{
					VirtualItem virtualItem = VirtualItem.Creator(key);
					virtualItem.Count = count;
					spent.Add(key, virtualItem);
				}
				List<int> moneyCost = value.MoneyCost;
				if (moneyCost.Count != 0)
				{
					int moneyId = moneyCost[1];
					int moneyCount = moneyCost[2];
					if (spent.ContainsKey(moneyId))
					{
						spent[moneyId].Count += moneyCount;
					}
					else
					{
						VirtualItem moneyItem = VirtualItem.Creator(moneyId);
						moneyItem.Count = moneyCount;
						spent.Add(moneyId, moneyItem);
					}
				}
			}
			EquipEnchantConsumptionTable equipEnchantConsumptionTable = DataTableMgr.Instance.GetEquipEnchantConsumptionTable(equipQuality);
			if (equipEnchantConsumptionTable != null)
			{
				for (int k = 1; k <= equipItemNew.EquipRefineCount; k++)
				{
					EquipEnchantConsumptionTable.stEquipECParam value;
					if (!equipEnchantConsumptionTable.data.TryGetValue(k, out value))
					{
						continue;
					}
					List<int> materialCost = value.MaterialCost;
					int key = materialCost[1];
					int count = materialCost[2];
					if (spent.ContainsKey(key))
					{
						spent[key].Count += count;
					}
					else
					{
						VirtualItem virtualItem = VirtualItem.Creator(key);
						virtualItem.Count = count;
						spent.Add(key, virtualItem);
					}
					List<int> moneyCost = value.MoneyCost;
					if (moneyCost.Count != 0)
					{
						int moneyId = moneyCost[1];
						int moneyCount = moneyCost[2];
						if (spent.ContainsKey(moneyId))
						{
							spent[moneyId].Count += moneyCount;
						}
						else
						{
							VirtualItem moneyItem = VirtualItem.Creator(moneyId);
							moneyItem.Count = moneyCount;
							spent.Add(moneyId, moneyItem);
						}
					}
				}
			}
			EquipBreakThrouhtTable equipBreakThrouhtTable = DataTableMgr.Instance.GetEquipBreakThrouhtTable(equipItemNew.QualityForBreakthough);
			if (equipBreakThrouhtTable != null)
			{
				Dictionary<int, EquipBreakThrouhtTable.stEquipBreakThrouhtParam> data = equipBreakThrouhtTable.data;
				for (int l = 1; l <= equipItemNew.BreakthroughLevel; l++)
				{
					EquipBreakThrouhtTable.stEquipBreakThrouhtParam step;
					if (!data.TryGetValue(l, out step))
					{
						continue;
					}
					equipCopies += step.EquipItemNum;
					for (int m = 0; m < step.ConsumeItems.Length; m++)
					{
						int itemId = step.ConsumeItems[m].ID;
						int itemCount = step.ConsumeItems[m].Count;
						if (spent.ContainsKey(itemId))
						{
							spent[itemId].Count += itemCount;
							continue;
						}
						VirtualItem consumedItem = VirtualItem.Creator(itemId);
						consumedItem.Count = itemCount;
						spent.Add(itemId, consumedItem);
					}
				}
			}
			EquipMeltingTable equipMeltingTable = DataTableMgr.Instance.GetEquipMeltingTable(equipQuality);
			// An item with no melting table contributes nothing, but the loop continues with the
			// next item.
			if (equipMeltingTable == null)
			{
				continue;
			}
			ItemData[] meltingGetItem = equipMeltingTable.MeltingGetItem;
			int meltingCE = equipMeltingTable.MeltingCE;
			foreach (KeyValuePair<int, VirtualItem> item in spent)
			{
				int itemId = item.Key;
				VirtualItem spentItem = item.Value;
				// Truncation per item can give less than scaling the combined total, for example
				// two items with 3 each at rate 5000 give 1 plus 1, not 3.
				spentItem.Count = (int)((float)spentItem.Count * ((float)meltingCE / 10000f));
				if (materials.ContainsKey(itemId))
				{
					materials[itemId].Count += spent[itemId].Count;
					continue;
				}
				VirtualItem meltedItem = VirtualItem.Creator(itemId);
				meltedItem.Count = spent[itemId].Count;
				materials.Add(itemId, meltedItem);
			}
			for (int n = 0; n < meltingGetItem.Length; n++)
			{
				ItemData itemData = meltingGetItem[n];
				int yieldId = itemData.ID;
				int yieldCount = itemData.Count * equipCopies;
				if (materials.ContainsKey(yieldId))
				{
					materials[yieldId].Count += yieldCount;
					continue;
				}
				VirtualItem yieldItem = VirtualItem.Creator(yieldId);
				yieldItem.Count = yieldCount;
				materials.Add(yieldId, yieldItem);
			}
		}
		List<VirtualItem> list = new List<VirtualItem>(materials.Count);
		list.AddRange(materials.Values);
		return list;
	}

	/// <summary>
	/// Totals the full unscaled level, refine and breakthrough costs of the given items, returned
	/// as ItemData.
	/// </summary>
	[NoToLua]
	public List<ItemData> GetResetMaterials(List<EquipItemNew> equipItems)
	{
		List<ItemData> list = new List<ItemData>();
		Dictionary<int, ItemData> materials = new Dictionary<int, ItemData>();
		for (int i = 0; i < equipItems.Count; i++)
		{
			EquipItemNew equipItemNew = equipItems[i];
			int equipQuality = equipItemNew.EquipQuality;
			EquipLevelupConsumptionTable equipLevelupConsumptionTable = DataTableMgr.Instance.GetEquipLevelupConsumptionTable(equipQuality);
			for (int j = 2; j <= equipItemNew.EquipLevel; j++)
			{
				EquipLevelupConsumptionTable.stEquipECParam value;
				if (equipLevelupConsumptionTable == null || !equipLevelupConsumptionTable.data.TryGetValue(j, out value))
				{
					continue;
				}
				List<int> materialCost = value.MaterialCost;
				int key = materialCost[1];
				int count = materialCost[2];
				if (materials.ContainsKey(key))
				{
					materials[key].Count += count;
				}
				else
				{
					ItemData materialItem = new ItemData(key)
					{
						Count = count
					};
					materials.Add(key, materialItem);
				}
				List<int> moneyCost = value.MoneyCost;
				// The continue after adding to an existing money entry is the last step of the
				// level loop, so it skips nothing.
				if (moneyCost.Count != 0)
				{
					int moneyId = moneyCost[1];
					int moneyCount = moneyCost[2];
					if (materials.ContainsKey(moneyId))
					{
						materials[moneyId].Count += moneyCount;
						continue;
					}
					ItemData moneyItem = new ItemData(moneyId)
					{
						Count = moneyCount
					};
					materials.Add(moneyId, moneyItem);
				}
			}
			EquipEnchantConsumptionTable equipEnchantConsumptionTable = DataTableMgr.Instance.GetEquipEnchantConsumptionTable(equipQuality);
			if (equipEnchantConsumptionTable != null)
			{
				for (int k = 1; k <= equipItemNew.EquipRefineCount; k++)
				{
					EquipEnchantConsumptionTable.stEquipECParam value;
					if (!equipEnchantConsumptionTable.data.TryGetValue(k, out value))
					{
						continue;
					}
					List<int> materialCost = value.MaterialCost;
					int key = materialCost[1];
					int count = materialCost[2];
					if (materials.ContainsKey(key))
					{
						materials[key].Count += count;
					}
					else
					{
						ItemData materialItem = new ItemData(key)
						{
							Count = count
						};
						materials.Add(key, materialItem);
					}
					List<int> moneyCost = value.MoneyCost;
					if (moneyCost.Count != 0)
					{
						int moneyId = moneyCost[1];
						int moneyCount = moneyCost[2];
						if (materials.ContainsKey(moneyId))
						{
							materials[moneyId].Count += moneyCount;
							continue;
						}
						ItemData moneyItem = new ItemData(moneyId)
						{
							Count = moneyCount
						};
						materials.Add(moneyId, moneyItem);
					}
				}
			}
			EquipBreakThrouhtTable equipBreakThrouhtTable = DataTableMgr.Instance.GetEquipBreakThrouhtTable(equipItemNew.QualityForBreakthough);
			// A missing breakthrough table skips only that item's breakthrough costs.
			if (equipBreakThrouhtTable == null)
			{
				continue;
			}
			Dictionary<int, EquipBreakThrouhtTable.stEquipBreakThrouhtParam> data = equipBreakThrouhtTable.data;
			for (int l = 1; l <= equipItemNew.BreakthroughLevel; l++)
			{
				EquipBreakThrouhtTable.stEquipBreakThrouhtParam step;
				if (!data.TryGetValue(l, out step))
				{
					continue;
				}
				// Each breakthrough step adds EquipItemNum separate entries of the item's own ID
				// to the front of the result instead of one merged count.
				for (int m = 0; m < step.EquipItemNum; m++)
				{
					ItemData item = new ItemData(equipItemNew.ID);
					list.Add(item);
				}
				for (int n = 0; n < step.ConsumeItems.Length; n++)
				{
					int itemId = step.ConsumeItems[n].ID;
					int itemCount = step.ConsumeItems[n].Count;
					if (materials.ContainsKey(itemId))
					{
						materials[itemId].Count += itemCount;
						continue;
					}
					ItemData consumedItem = new ItemData(itemId)
					{
						Count = itemCount
					};
					materials.Add(itemId, consumedItem);
				}
			}
		}
		// Merged materials come after the equipment copies, in dictionary enumeration order.
		list.AddRange(materials.Values);
		return list;
	}

	/// <summary>
	/// Replaces mAllEquipItem with a sorted copy and rebuilds the per-sequence lists in that order.
	/// </summary>
	public void SortAllEquipItem()
	{
		if (mAllEquipItem == null)
		{
			return;
		}
		mAllEquipItem = SortEquipItem(mAllEquipItem);
		List<EquipItemNew>[] bySlot = new List<EquipItemNew>[6];
		for (int i = 0; i < 6; i++)
		{
			bySlot[i] = new List<EquipItemNew>();
		}
		for (int j = 0; j < TotalEquipNum; j++)
		{
			EquipItemNew equipItemNew = mAllEquipItem[j];
			// Only sequences 1 to 6 are filed; instances with other sequences stay in
			// mAllEquipItem but are absent from the rebuilt lists.
			if (equipItemNew.EquipSeq > 0 && equipItemNew.EquipSeq < 7)
			{
				bySlot[equipItemNew.EquipSeq - 1].Add(equipItemNew);
			}
		}
		// After the rebuild keys 1 to 6 exist even when their lists are empty.
		mClassifiedEquipItem.Clear();
		for (int k = 0; k < 6; k++)
		{
			mClassifiedEquipItem.Add(k + 1, bySlot[k]);
		}
	}

	/// <summary>
	/// Sorts the given array in place by EquipFight descending and then quality descending, and
	/// returns that same array; the pairwise swaps do not keep the original order of equal items.
	/// </summary>
	public EquipItemNew[] SortEquipItemChooseToMelt(EquipItemNew[] EquipItems)
	{
		for (int i = 0; i < EquipItems.Length - 1; i++)
		{
			for (int j = i + 1; j < EquipItems.Length; j++)
			{
				if (EquipItems[i].EquipFight < EquipItems[j].EquipFight)
				{
					EquipItemNew temp = EquipItems[i];
					EquipItems[i] = EquipItems[j];
					EquipItems[j] = temp;
				}
				else if (EquipItems[i].EquipFight == EquipItems[j].EquipFight && EquipItems[i].EquipQuality < EquipItems[j].EquipQuality)
				{
					EquipItemNew temp = EquipItems[i];
					EquipItems[i] = EquipItems[j];
					EquipItems[j] = temp;
				}
			}
		}
		return EquipItems;
	}

	/// <summary>
	/// Returns a new list of unlocked, unworn items ordered by quality, level, EquipFight and
	/// finally ID, each ascending.
	/// </summary>
	public List<EquipItemNew> SortEquipItemListToMelt(List<EquipItemNew> AllEquipItems)
	{
		List<EquipItemNew> list = new List<EquipItemNew>();
		for (int i = 0; i < AllEquipItems.Count; i++)
		{
			EquipItemNew equipItemNew = AllEquipItems[i];
			if (!equipItemNew.LockState && !equipItemNew.IsEquipped)
			{
				list.Add(equipItemNew);
			}
		}
		for (int j = 0; j < list.Count - 1; j++)
		{
			for (int k = j + 1; k < list.Count; k++)
			{
				if (list[j].EquipQuality > list[k].EquipQuality)
				{
					EquipItemNew temp = list[j];
					list[j] = list[k];
					list[k] = temp;
				}
				else if (list[j].EquipQuality == list[k].EquipQuality)
				{
					if (list[j].EquipLevel > list[k].EquipLevel)
					{
						EquipItemNew temp = list[j];
						list[j] = list[k];
						list[k] = temp;
					}
					else if (list[j].EquipLevel == list[k].EquipLevel)
					{
						if (list[j].EquipFight > list[k].EquipFight)
						{
							EquipItemNew temp = list[j];
							list[j] = list[k];
							list[k] = temp;
						}
						else if (list[j].EquipFight == list[k].EquipFight && list[j].ID > list[k].ID)
						{
							EquipItemNew temp = list[j];
							list[j] = list[k];
							list[k] = temp;
						}
					}
				}
			}
		}
		return list;
	}

	/// <summary>
	/// Returns a new list with worn items first, then unworn ones, each ordered by quality
	/// descending, EquipFight descending and EquipID ascending.
	/// </summary>
	public List<EquipItemNew> SortEquipItem(List<EquipItemNew> allEquipItems)
	{
		List<EquipItemNew> list = new List<EquipItemNew>();
		List<EquipItemNew> equipped = new List<EquipItemNew>();
		List<EquipItemNew> unequipped = new List<EquipItemNew>();
		for (int i = 0; i < allEquipItems.Count; i++)
		{
			if (allEquipItems[i].IsEquipped)
			{
				equipped.Add(allEquipItems[i]);
			}
			else
			{
				unequipped.Add(allEquipItems[i]);
			}
		}
		for (int j = 0; j < equipped.Count - 1; j++)
		{
			for (int k = j + 1; k < equipped.Count; k++)
			{
				if (equipped[j].EquipQuality < equipped[k].EquipQuality)
				{
					EquipItemNew temp = equipped[j];
					equipped[j] = equipped[k];
					equipped[k] = temp;
				}
				else if (equipped[j].EquipQuality == equipped[k].EquipQuality)
				{
					if (equipped[j].EquipFight < equipped[k].EquipFight)
					{
						EquipItemNew temp = equipped[j];
						equipped[j] = equipped[k];
						equipped[k] = temp;
					}
					else if (equipped[j].EquipFight == equipped[k].EquipFight && equipped[j].EquipID > equipped[k].EquipID)
					{
						EquipItemNew temp = equipped[j];
						equipped[j] = equipped[k];
						equipped[k] = temp;
					}
				}
			}
		}
		for (int l = 0; l < unequipped.Count - 1; l++)
		{
			for (int m = l + 1; m < unequipped.Count; m++)
			{
				if (unequipped[l].EquipQuality < unequipped[m].EquipQuality)
				{
					EquipItemNew temp = unequipped[l];
					unequipped[l] = unequipped[m];
					unequipped[m] = temp;
				}
				else if (unequipped[l].EquipQuality == unequipped[m].EquipQuality)
				{
					if (unequipped[l].EquipFight < unequipped[m].EquipFight)
					{
						EquipItemNew temp = unequipped[l];
						unequipped[l] = unequipped[m];
						unequipped[m] = temp;
					}
					else if (unequipped[l].EquipFight == unequipped[m].EquipFight && unequipped[l].EquipID > unequipped[m].EquipID)
					{
						EquipItemNew temp = unequipped[l];
						unequipped[l] = unequipped[m];
						unequipped[m] = temp;
					}
				}
			}
		}
		for (int n = 0; n < equipped.Count; n++)
		{
			list.Add(equipped[n]);
		}
		for (int index = 0; index < unequipped.Count; index++)
		{
			list.Add(unequipped[index]);
		}
		return list;
	}

	/// <summary>
	/// Returns a new list of unworn instances, or null after Dispose.
	/// </summary>
	public List<EquipItemNew> GetNoWearEquips()
	{
		if (mAllEquipItem == null)
		{
			return null;
		}
		List<EquipItemNew> list = new List<EquipItemNew>();
		for (int i = 0; i < mAllEquipItem.Count; i++)
		{
			if (!mAllEquipItem[i].IsEquipped)
			{
				list.Add(mAllEquipItem[i]);
			}
		}
		return list;
	}

	/// <summary>
	/// Orders unworn items by SortVal ascending, then Quality descending, ID ascending and
	/// EquipLevel descending, then copies them into InventoryItem entries.
	/// </summary>
	public List<InventoryItem> SortEquipItemForInventory()
	{
		if (mAllEquipItem == null)
		{
			return null;
		}
		List<EquipItemNew> list = new List<EquipItemNew>();
		for (int i = 0; i < mAllEquipItem.Count; i++)
		{
			if (!mAllEquipItem[i].IsEquipped)
			{
				list.Add(mAllEquipItem[i]);
			}
		}
		for (int j = 0; j < list.Count - 1; j++)
		{
			for (int k = j + 1; k < list.Count; k++)
			{
				EquipItemNew equipItemNew;
				if (list[j].SortVal > list[k].SortVal)
				{
					equipItemNew = list[j];
					list[j] = list[k];
					list[k] = equipItemNew;
				}
				else if (list[j].SortVal == list[k].SortVal)
				{
					if (list[j].Quality < list[k].Quality)
					{
						equipItemNew = list[j];
						list[j] = list[k];
						list[k] = equipItemNew;
					}
					else if (list[j].Quality == list[k].Quality)
					{
						if (list[j].ID > list[k].ID)
						{
							equipItemNew = list[j];
							list[j] = list[k];
							list[k] = equipItemNew;
						}
						else if (list[j].ID == list[k].ID && list[j].EquipLevel < list[k].EquipLevel)
						{
							equipItemNew = list[j];
							list[j] = list[k];
							list[k] = equipItemNew;
						}
					}
				}
			}
		}
		List<InventoryItem> inventoryItems = new List<InventoryItem>();
		for (int l = 0; l < list.Count; l++)
		{
			// The second identifier passed is always 0L here; EquipID and IsNew are carried over
			// from the instance.
			InventoryItem item = new InventoryItem(list[l].ID, list[l].Type, list[l].Count, list[l].EquipID, 0L, list[l].IsNew);
			inventoryItems.Add(item);
		}
		return inventoryItems;
	}

	/// <summary>
	/// Highest breakthrough level among owned copies of the item ID, or 0 when none are owned.
	/// </summary>
	public int GetEquipMaxBreakthroughLevel(int id)
	{
		int maxLevel = 0;
		foreach (EquipItemNew allEquipItem in AllEquipItem)
		{
			if (allEquipItem.ID == id && allEquipItem.BreakthroughLevel > maxLevel)
			{
				maxLevel = allEquipItem.BreakthroughLevel;
			}
		}
		return maxLevel;
	}

	/// <summary>
	/// Returns owned instances of the item ID whose Type is EQUIP, lowest level first.
	/// </summary>
	public List<EquipItemNew> GetEquipmentById(int id)
	{
		List<EquipItemNew> allEquipItem = AllEquipItem;
		List<EquipItemNew> list = new List<EquipItemNew>();
		for (int i = 0; i < allEquipItem.Count; i++)
		{
			if (allEquipItem[i].ID == id && allEquipItem[i].Type == (int)EItemType.EQUIP)
			{
				list.Add(allEquipItem[i]);
			}
		}
		// Equal levels fall back to refine count, also ascending.
		list.Sort((EquipItemNew s1, EquipItemNew s2) => (s1.EquipLevel == s2.EquipLevel) ? s1.EquipRefineCount.CompareTo(s2.EquipRefineCount) : s1.EquipLevel.CompareTo(s2.EquipLevel));
		return list;
	}
}
