/*
 * Keeps the client's list of ships in step with the server. The list is filled either from a
 * pushed payload in SyncShipList or through RequestShipList's get_ship_list call. After each
 * change, AskUnLock marks which locked ships meet their unlock condition, and SortAllShips orders
 * the list, picks the active ship and reapplies fellow bonuses. Each of the other Request methods
 * sends one call through GameMgr.Instance.rpc.DesCall behind a busy flag; its callback updates
 * ships, grants rewards and dispatches an event carrying the result code. SetTradeAttAdd
 * recomputes the ShipTrade totals from skills of unlocked ships.
 */
using System;
using System.Collections.Generic;

public class ShipData
{
	/// <summary>
	/// Orders unlocked ships first, then ships that can be unlocked, then higher Grade, then higher
	/// ShipLevel, and finally lower ID. Comparing y to x reverses the default false-before-true
	/// order of bool.CompareTo.
	/// </summary>
	public class ShipComparer : IComparer<ShipItem>
	{
		public int Compare(ShipItem x, ShipItem y)
		{
			if (x.IsUnLock.CompareTo(y.IsUnLock) != 0)
			{
				return y.IsUnLock.CompareTo(x.IsUnLock);
			}
			if (x.CanUnLock.CompareTo(y.CanUnLock) != 0)
			{
				return y.CanUnLock.CompareTo(x.CanUnLock);
			}
			if (x.Grade.CompareTo(y.Grade) != 0)
			{
				return y.Grade.CompareTo(x.Grade);
			}
			if (x.ShipLevel.CompareTo(y.ShipLevel) != 0)
			{
				return y.ShipLevel.CompareTo(x.ShipLevel);
			}
			return x.ID.CompareTo(y.ID);
		}
	}

	/// <summary>
	/// Used when no ship is unlocked: ships that can be unlocked come first, then lower Grade
	/// (ascending, unlike ShipComparer), then higher ShipLevel, then lower ID.
	/// </summary>
	public class ShipComparer1 : IComparer<ShipItem>
	{
		public int Compare(ShipItem x, ShipItem y)
		{
			if (x.CanUnLock.CompareTo(y.CanUnLock) != 0)
			{
				return y.CanUnLock.CompareTo(x.CanUnLock);
			}
			if (x.Grade.CompareTo(y.Grade) != 0)
			{
				return x.Grade.CompareTo(y.Grade);
			}
			if (x.ShipLevel.CompareTo(y.ShipLevel) != 0)
			{
				return y.ShipLevel.CompareTo(x.ShipLevel);
			}
			return x.ID.CompareTo(y.ID);
		}
	}

	/// <summary>
	/// Busy flag shared by the list, unlock, activate and captain requests; the level, part and
	/// skill requests each have their own flag.
	/// </summary>
	private bool mbRequesting;

	/// <summary>
	/// Set once a full list has been built. After that, SyncShipList ignores further payloads and
	/// RequestShipList re-sorts locally instead of calling the server.
	/// </summary>
	private bool mIsGetShipList;

	private List<ShipItem> mAllShips;

	private ShipItem mActiveShip;

	private ShipTradeData mShipTrade;

	private bool bRequestingUpgradeShipLevel;

	/// <summary>
	/// Ship ID remembered by RequestShipActive for its callback, because the reply does not carry
	/// it; the part and skill level-up requests keep their own IDs below for the same purpose.
	/// </summary>
	private int mActiveShipID;

	private int mPartLevelUpShipID;

	private bool mbRequestingUpgradeShipPart;

	private int mSkillLevelUpShipID;

	private bool bRequestingUpgradeShipShillLevel;

	/// <summary>
	/// Holds the object[] of ship instance ID and captain ID sent with set_ship_captain, so the
	/// callback can apply them; it is cleared after every reply.
	/// </summary>
	private object mRequestingSetShipCaptainParam;

	public bool IsRequesting
	{
		get
		{
			return this.mbRequesting;
		}
		set
		{
			this.mbRequesting = value;
		}
	}

	public List<ShipItem> AllShips
	{
		// Lazily creates an empty list, so the getter never returns null, although the setter may
		// still store null.
		get
		{
			if (this.mAllShips == null)
			{
				this.mAllShips = new List<ShipItem>();
			}
			return this.mAllShips;
		}
		set
		{
			this.mAllShips = value;
		}
	}

	public List<ShipItem> UnlockShips
	{
		// Builds a new list on each read, so adding to or removing from it leaves mAllShips
		// unchanged; the ShipItem objects themselves are shared.
		get
		{
			if (this.mAllShips == null)
			{
				this.mAllShips = new List<ShipItem>();
			}
			List<ShipItem> unlockedShips = new List<ShipItem>();
			for (int i = 0; i < this.mAllShips.Count; i++)
			{
				if (this.mAllShips[i].IsUnLock)
				{
					unlockedShips.Add(this.mAllShips[i]);
				}
			}
			return unlockedShips;
		}
	}

	public bool IsGetShipList
	{
		get
		{
			return this.mIsGetShipList;
		}
		set
		{
			this.mIsGetShipList = value;
		}
	}

	public ShipItem ActiveShip
	{
		get
		{
			return this.mActiveShip;
		}
	}

	public ShipTradeData ShipTrade
	{
		get
		{
			return this.mShipTrade;
		}
	}

	public ShipData()
	{
		this.mShipTrade = new ShipTradeData();
		this.AddEventListener();
	}

	private void AddEventListener()
	{
		EventMgr.Instance.AddEventListener (EventID.NETWORKING_STATE, new CoreEvent.EventCallback (this.OnNetworkingState));
	}

	public void Dispose()
	{
		EventMgr.Instance.RemoveEventListener(EventID.NETWORKING_STATE, new CoreEvent.EventCallback(this.OnNetworkingState));
	}

	private void OnNetworkingState(CoreEvent evt)
	{
		this.mbRequesting = false;
	}

	/// <summary>
	/// Linear search on ID that returns the first match, or null when the list was never created or
	/// nothing matches. GetShipItemByShipID below does the same on ShipID.
	/// </summary>
	public ShipItem GetShipItemByItemID(int itemID)
	{
		ShipItem result = null;
		if (this.mAllShips == null)
		{
			return null;
		}
		for (int i = 0; i < this.mAllShips.Count; i++)
		{
			if (this.mAllShips[i].ID == itemID)
			{
				result = this.mAllShips[i];
				return result;
			}
		}
		return null;
	}

	public ShipItem GetShipItemByShipID(int shipID)
	{
		ShipItem result = null;
		if (this.mAllShips == null)
		{
			return null;
		}
		for (int i = 0; i < this.mAllShips.Count; i++)
		{
			if (this.mAllShips[i].ShipID == shipID)
			{
				result = this.mAllShips[i];
				return result;
			}
		}
		return null;
	}

	private void AskUnLock()
	{
		// Only locked ships are re-evaluated, so unlocked ships keep whatever CanUnLock they had.
		// mAllShips must already exist.
		for (int i = 0; i < this.mAllShips.Count; i++)
		{
			if (!this.mAllShips[i].IsUnLock)
			{
				if (this.mAllShips[i].CheckUnLockCondition())
				{
					this.mAllShips[i].CanUnLock = true;
				}
				else
				{
					this.mAllShips[i].CanUnLock = false;
				}
			}
		}
	}

	private void SortAllShips()
	{
		if (this.mAllShips == null)
		{
			this.mAllShips = new List<ShipItem>();
		}
		// The comparer depends on whether any ship is unlocked; a single unlocked ship is enough
		// to switch to ShipComparer.
		bool anyUnlocked = false;
		for (int i = 0; i < this.mAllShips.Count; i++)
		{
			if (this.mAllShips[i].IsUnLock)
			{
				anyUnlocked = true;
				break;
			}
		}
		if (anyUnlocked)
		{
			this.mAllShips.Sort(new ShipData.ShipComparer());
		}
		else
		{
			this.mAllShips.Sort(new ShipData.ShipComparer1());
		}
		// Every ship flagged IsAction becomes mActiveShip in turn, so the last one in sorted order
		// wins, and fellow bonuses are reapplied once per active ship. With no active ship,
		// mActiveShip keeps its earlier value.
		for (int j = 0; j < this.mAllShips.Count; j++)
		{
			if (this.mAllShips[j].IsAction)
			{
				this.mActiveShip = this.mAllShips[j];
				this.ChangeAllFellowAddAtt();
			}
		}
	}

	private void ChangeAllFellowAddAtt()
	{
		// Returns quietly when the fellow inventory is null or empty; CleanFellowAddAtt and
		// RevertFellowAddAtt use the same guard.
		List<PlayerActor> allFellow = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetAllFellow();
		if (allFellow == null || allFellow.Count == 0)
		{
			return;
		}
		for (int i = 0; i < allFellow.Count; i++)
		{
			this.ChangeFellowAddAtt(allFellow[i]);
		}
	}

	public void CleanFellowAddAtt()
	{
		List<PlayerActor> allFellow = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetAllFellow();
		if (allFellow == null || allFellow.Count == 0)
		{
			return;
		}
		for (int i = 0; i < allFellow.Count; i++)
		{
			allFellow[i].ShipAdd.Clean();
		}
	}

	public void RevertFellowAddAtt()
	{
		List<PlayerActor> allFellow = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetAllFellow();
		if (allFellow == null || allFellow.Count == 0)
		{
			return;
		}
		for (int i = 0; i < allFellow.Count; i++)
		{
			allFellow[i].ShipAdd.Revert();
		}
	}

	private void ChangeFellowAddAtt(PlayerActor actor)
	{
		// The cast selects the SetAtt overload that takes a ShipItem; null is passed rather than
		// the active ship.
		actor.ShipAdd.SetAtt((ShipItem)null);
	}

    /// <summary>
    /// key 属性 value 值  数值类属性
    /// </summary>
    /// <returns></returns>
	private KeyValuePair<Dictionary<int, float>, Dictionary<int, float>> GetAllShipPartsAtt()
	{
		// Sums the parts of unlocked ships by attribute type: value type 0 goes into the first
		// dictionary and any other value type into the second. Two flat parts of the same type
		// worth 50 and 70 give 120.
		Dictionary<int, float> flatTotals = new Dictionary<int, float>();
		Dictionary<int, float> scaleTotals = new Dictionary<int, float>();
		List<ShipItem> unlockedShips = this.AllShips.FindAll((ShipItem a) => a.IsUnLock);
		foreach (ShipItem ship in unlockedShips)
		{
			foreach (ShipPartItem part in ship.ShipParts)
			{
				int attrValueType = part.AttrValueType;
				int attrType = part.AttrType;
				int attrValue = part.AttrValue;
				if (attrValueType == 0)
				{
					if (!flatTotals.ContainsKey(attrType))
					{
						flatTotals.Add(attrType, (float)attrValue);
					}
					else
					{
						flatTotals[attrType] = flatTotals[attrType] + (float)attrValue;
					}
				}
				else if (!scaleTotals.ContainsKey(attrType))
				{
					scaleTotals.Add(attrType, (float)attrValue);
				}
				else
				{
					scaleTotals[attrType] = scaleTotals[attrType] + (float)attrValue;
				}
			}
		}
		return new KeyValuePair<Dictionary<int, float>, Dictionary<int, float>>(flatTotals, scaleTotals);
	}

    /// <summary>
    ///获取所有解锁船只的属性加成 
    /// </summary>
    /// <returns></returns>
	public List<string> GetAllShipPartsAttDes()
	{
		KeyValuePair<Dictionary<int, float>, Dictionary<int, float>> allShipPartsAtt = this.GetAllShipPartsAtt();
		Dictionary<int, float> flatTotals = allShipPartsAtt.Key;
		Dictionary<int, float> scaleTotals = allShipPartsAtt.Value;
		List<string> lines = new List<string>();
		// Flat totals are listed first, truncated to int, followed by scaled totals divided by 100
		// with a percent sign, so 250 shows as "+2.5%". Order within each group follows dictionary
		// enumeration.
		foreach (KeyValuePair<int, float> entry in flatTotals)
		{
			int attrType = entry.Key;
			float total = entry.Value;
			string line = EquipAttributeDate.GetAttrName(attrType) + "+" + ((int)total).ToString();
			lines.Add(line);
		}
		foreach (KeyValuePair<int, float> entry in scaleTotals)
		{
			int attrType = entry.Key;
			float total = entry.Value;
			string line = EquipAttributeDate.GetAttrName(attrType) + "+" + (total / 100f).ToString() + "%";
			lines.Add(line);
		}
		return lines;
	}

	public void SyncShipList(JSONObject response)
	{
		// A list that is already built is kept, and pushed payloads are ignored while
		// mIsGetShipList stays set.
		if (this.mIsGetShipList)
		{
			return;
		}
		// response[0] holds the unlocked ship entries and response[1] the locked ones, each locked
		// entry being a single number.
		JSONObject unlockedShips = response[0];
		if (this.mAllShips == null)
		{
			this.mAllShips = new List<ShipItem>(unlockedShips.Count);
		}
		else
		{
			this.mAllShips.Clear();
		}
		for (int i = 0; i < unlockedShips.Count; i++)
		{
			// Entry layout: [1] is the item ID that GetShipItemByItemID matches, [0] and [4] are
			// the other constructor arguments, [2] is a key for MLManager.GetString, [3] is
			// nonzero for the active ship, [5] holds parts, and [6] skills and [7] captain are
			// optional.
			ShipItem shipItem = new ShipItem((int)unlockedShips[i][1].n, (int)unlockedShips[i][0].n, (int)unlockedShips[i][4].n);
			shipItem.Name = MLManager.GetString(unlockedShips[i][2].str);
			shipItem.IsAction = ((int)unlockedShips[i][3].n != 0);
			List<ShipPartItem> parts = new List<ShipPartItem>();
			List<ShipSkillData> skills = new List<ShipSkillData>();
			JSONObject partsJson = unlockedShips[i][5];
			for (int j = 0; j < partsJson.Count; j++)
			{
				// Each part is an ID followed by a pair of numbers, and the pair goes to the
				// constructor in its own order.
				ShipPartItem item = new ShipPartItem((int)partsJson[j][0].n, (int)partsJson[j][1][0].n, (int)partsJson[j][1][1].n);
				parts.Add(item);
			}
			shipItem.ShipParts = parts;
			// Without entry [6], ShipSkillList stays whatever the ShipItem constructor left.
			if (unlockedShips[i].Count > 6)
			{
				JSONObject skillsJson = unlockedShips[i][6];
				for (int k = 0; k < skillsJson.Count; k++)
				{
					ShipSkillData skill = new ShipSkillData((int)skillsJson[k][0].n, (int)skillsJson[k][1].n);
					skills.Add(skill);
				}
				shipItem.ShipSkillList = skills;
			}
			if (unlockedShips[i].Count > 7)
			{
				shipItem.ActiveUltraFellowID = unlockedShips[i][7].i;
			}
			this.mAllShips.Add(shipItem);
			GameMgr.Instance.LocalPlayerInfo.ExpeditionMgr.AddExpeditonShip(shipItem);
			GameMgr.Instance.LocalPlayerInfo.CrossServiceResourceMgr.AddResourceShip(shipItem);
		}
		// Trade totals are computed before locked ships are appended, from unlocked ships only.
		this.SetTradeAttAdd();
		JSONObject lockedItemIds = response[1];
		for (int l = 0; l < lockedItemIds.Count; l++)
		{
			ShipItem lockedShip = new ShipItem((int)lockedItemIds[l].n);
			this.mAllShips.Add(lockedShip);
		}
		// AskUnLock must run before SortAllShips, because both comparers rank on CanUnLock.
		this.AskUnLock();
		this.SortAllShips();
		this.mIsGetShipList = true;
	}

	public void RequestShipList()
	{
		if (this.mbRequesting)
		{
			return;
		}
		// When a list is already held, no call is sent: the list is re-evaluated and GET_SHIP_LIST
		// is dispatched with result 0.
		if (this.mIsGetShipList)
		{
			this.AskUnLock();
			this.SortAllShips();
			EventMgr.Instance.DispatchEvent(new CoreEvent(EventID.GET_SHIP_LIST, 0));
		}
		else
		{
			this.mbRequesting = true;
			GameMgr.Instance.rpc.DesCall("get_ship_list", new object[0], new SelreNo.SelreNoCallback(this.OnRequestShipList));
		}
	}

	private void OnRequestShipList(JSONObject response)
	{
		this.mbRequesting = false;
		// The list is replaced before the result code is checked, so a nonzero result leaves it
		// empty while mIsGetShipList keeps its value.
		this.mAllShips = new List<ShipItem>();
		int result = (int)response[0].n;
		if (result == 0)
		{
			// Here the two arrays sit under response[1] rather than at the top level as in
			// SyncShipList. Unlike SyncShipList, this path reads no [7] captain entry and
			// registers ships with neither the expedition manager nor the cross-service resource
			// manager.
			JSONObject unlockedShips = response[1][0];
			for (int i = 0; i < unlockedShips.Count; i++)
			{
				ShipItem shipItem = new ShipItem((int)unlockedShips[i][1].n, (int)unlockedShips[i][0].n, (int)unlockedShips[i][4].n);
				shipItem.Name = MLManager.GetString(unlockedShips[i][2].str);
				shipItem.IsAction = ((int)unlockedShips[i][3].n != 0);
				List<ShipPartItem> parts = new List<ShipPartItem>();
				List<ShipSkillData> skills = new List<ShipSkillData>();
				JSONObject partsJson = unlockedShips[i][5];
				for (int j = 0; j < partsJson.Count; j++)
				{
					ShipPartItem item = new ShipPartItem((int)partsJson[j][0].n, (int)partsJson[j][1][0].n, (int)partsJson[j][1][1].n);
					parts.Add(item);
				}
				shipItem.ShipParts = parts;
				if (unlockedShips[i].Count > 6)
				{
					JSONObject skillsJson = unlockedShips[i][6];
					for (int k = 0; k < skillsJson.Count; k++)
					{
						ShipSkillData skill = new ShipSkillData((int)skillsJson[k][0].n, (int)skillsJson[k][1].n);
						skills.Add(skill);
					}
					shipItem.ShipSkillList = skills;
				}
				this.mAllShips.Add(shipItem);
			}
			this.SetTradeAttAdd();
			JSONObject lockedItemIds = response[1][1];
			for (int l = 0; l < lockedItemIds.Count; l++)
			{
				ShipItem lockedShip = new ShipItem((int)lockedItemIds[l].n);
				this.mAllShips.Add(lockedShip);
			}
			this.AskUnLock();
			this.SortAllShips();
			this.mIsGetShipList = true;
			EventMgr.Instance.DispatchEvent(new CoreEvent(EventID.GET_SHIP_LIST, result));
		}
		else
		{
			EventMgr.Instance.DispatchEvent(new CoreEvent(EventID.GET_SHIP_LIST, result));
		}
	}

	/// <summary>
	/// Returns 1 without sending when the shared busy flag is set, and 0 once the call is sent with
	/// the ship IDs as arguments.
	/// </summary>
	public int RequestShipUnlock(List<int> unlockShips)
	{
		if (this.mbRequesting)
		{
			return 1;
		}
		this.mbRequesting = true;
		GameMgr.Instance.rpc.DesCall("ship_unlock", unlockShips.ToArray(), new SelreNo.SelreNoCallback(this.OnRequestShipUnlock));
		return 0;
	}

	private void OnRequestShipUnlock(JSONObject response)
	{
		this.mbRequesting = false;
		int result = (int)response[0].n;
		if (result == 0)
		{
			JSONObject payload = response[1];
			// payload[0] lists the newly unlocked ships in the same layout as the list reply, with
			// no skills read; payload[1] lists the rewards.
			JSONObject unlockedShips = payload[0];
			JSONObject rewards = payload[1];
			for (int i = 0; i < unlockedShips.Count; i++)
			{
				ShipItem shipItem = new ShipItem((int)unlockedShips[i][1].n, (int)unlockedShips[i][0].n, (int)unlockedShips[i][4].n);
				shipItem.Name = MLManager.GetString(unlockedShips[i][2].str);
				shipItem.IsAction = ((int)unlockedShips[i][3].n != 0);
				List<ShipPartItem> parts = new List<ShipPartItem>();
				JSONObject partsJson = unlockedShips[i][5];
				for (int j = 0; j < partsJson.Count; j++)
				{
					ShipPartItem item = new ShipPartItem((int)partsJson[j][0].n, (int)partsJson[j][1][0].n, (int)partsJson[j][1][1].n);
					parts.Add(item);
				}
				shipItem.ShipParts = parts;
				// Any existing entry with the same item ID, such as the locked placeholder, is
				// removed, and the new ship is appended with CanUnLock cleared.
				ShipItem shipItemByItemID = this.GetShipItemByItemID((int)unlockedShips[i][1].n);
				if (shipItemByItemID == null)
				{
					this.mAllShips.Add(shipItem);
				}
				else
				{
					shipItem.CanUnLock = false;
					this.mAllShips.Remove(shipItemByItemID);
					this.mAllShips.Add(shipItem);
				}
				GameMgr.Instance.LocalPlayerInfo.ExpeditionMgr.AddExpeditonShip(shipItem);
				GameMgr.Instance.LocalPlayerInfo.CrossServiceResourceMgr.AddResourceShip(shipItem);
				// Trade totals are recomputed after each ship rather than once after the loop.
				this.SetTradeAttAdd();
			}
			this.AskUnLock();
			this.SortAllShips();
			// SortAllShips already reapplies bonuses when a ship is active; this call runs it
			// again either way.
			this.ChangeAllFellowAddAtt();
			for (int k = 0; k < rewards.Count; k++)
			{
				// Each reward is [type, id, value], and VirtualItem.Creator takes the id before
				// the type.
				int itemType = (int)rewards[k][0].n;
				int itemId = (int)rewards[k][1].n;
				int value = (int)rewards[k][2].n;
				VirtualItem reward = VirtualItem.Creator(itemId, itemType, value);
				UIUtility.ReceiveReward(reward);
			}
			List<PlayerActor> allFellow = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetAllFellow();
			if (allFellow != null)
			{
				for (int l = 0; l < allFellow.Count; l++)
				{
					// This flag is set on every fellow after any successful unlock, whichever
					// ships were unlocked.
					allFellow[l].FellowRelation.IsChangeShipRelation = true;
				}
			}
			EventMgr.Instance.DispatchEvent(new CoreEvent(EventID.SHIP_UNLOCK, result));
		}
		else
		{
			EventMgr.Instance.DispatchEvent(new CoreEvent(EventID.SHIP_UNLOCK, result));
		}
	}

	/// <summary>
	/// Has its own busy flag, so it can run alongside the shared-flag requests. It sends the ship
	/// ID, the current level and a target level one higher.
	/// </summary>
	public int RequestShipLevelUp(ShipItem ship)
	{
		if (this.bRequestingUpgradeShipLevel)
		{
			return 1;
		}
		this.bRequestingUpgradeShipLevel = true;
		GameMgr.Instance.rpc.DesCall("ship_levelup", new object[]
		{
			ship.ShipID,
			ship.ShipLevel,
			ship.ShipLevel + 1
		}, new SelreNo.SelreNoCallback(this.OnRequestShipLevelUp));
		return 0;
	}

	private void OnRequestShipLevelUp(JSONObject response)
	{
		this.bRequestingUpgradeShipLevel = false;
		int result = (int)response[0].n;
		if (result == 0)
		{
			JSONObject payload = response[1];
			// payload[0] is the ship ID, payload[1] its new level and payload[2] the rewards. A
			// ship not found in the list is skipped, but the rewards are still granted.
			ShipItem shipItemByShipID = this.GetShipItemByShipID((int)payload[0].n);
			if (shipItemByShipID != null)
			{
				shipItemByShipID.ShipLevel = (int)payload[1].n;
				// The new level is copied as Star into the expedition and cross-service entries
				// found by the ship's ID, when those entries exist.
				ExpeditionShipItem expeditonShip = GameMgr.Instance.LocalPlayerInfo.ExpeditionMgr.GetExpeditonShip(shipItemByShipID.ID);
				if (expeditonShip != null)
				{
					expeditonShip.Star = shipItemByShipID.ShipLevel;
				}
				ResourceShipItem resourceShip = GameMgr.Instance.LocalPlayerInfo.CrossServiceResourceMgr.GetResourceShip(shipItemByShipID.ID);
				if (resourceShip != null)
				{
					resourceShip.Star = shipItemByShipID.ShipLevel;
				}
			}
			this.SortAllShips();
			JSONObject rewards = payload[2];
			for (int i = 0; i < rewards.Count; i++)
			{
				int itemType = (int)rewards[i][0].n;
				int itemId = (int)rewards[i][1].n;
				int value = (int)rewards[i][2].n;
				VirtualItem item = VirtualItem.Creator(itemId, itemType, value);
				UIUtility.ReceiveReward(item);
			}
			this.ChangeAllFellowAddAtt();
			EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_SHIP_LEVEL_UP, result));
		}
		else
		{
			EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_SHIP_LEVEL_UP, result));
		}
	}

	/// <summary>
	/// Returns 1 when the shared flag is busy, and stores the ID for the callback because the reply
	/// does not carry it.
	/// </summary>
	public int RequestShipActive(int shipID)
	{
		if (this.mbRequesting)
		{
			return 1;
		}
		this.mbRequesting = true;
		this.mActiveShipID = shipID;
		GameMgr.Instance.rpc.DesCall("ship_activate", shipID, new SelreNo.SelreNoCallback(this.OnRequestShipActive));
		return 0;
	}

	private void OnRequestShipActive(JSONObject response)
	{
		this.mbRequesting = false;
		int result = (int)response[0].n;
		if (result == 0)
		{
			// A stored ID of 0 skips the update but still dispatches success. Otherwise, ships
			// other than the chosen one lose IsAction, and the matching ship becomes mActiveShip.
			if (this.mActiveShipID != 0)
			{
				for (int i = 0; i < this.mAllShips.Count; i++)
				{
					if (this.mAllShips[i].ShipID != this.mActiveShipID)
					{
						if (this.mAllShips[i].IsAction)
						{
							this.mAllShips[i].IsAction = false;
						}
					}
					else
					{
						this.mAllShips[i].IsAction = true;
						ShipItem shipItem = this.mAllShips[i];
						this.mActiveShip = this.mAllShips[i];
					}
				}
				this.ChangeAllFellowAddAtt();
			}
			EventMgr.Instance.DispatchEvent(new CoreEvent(EventID.SHIP_ACTIVATE, result));
		}
		else
		{
			EventMgr.Instance.DispatchEvent(new CoreEvent(EventID.SHIP_ACTIVATE, result));
		}
	}

	/// <summary>
	/// Sends the ship ID, the flag as given, the part ID, the part's current level and a level one
	/// higher; returns 1 while a part request is pending.
	/// </summary>
	public int RequestShipPartLevelUp(int shipID, int flag, ShipPartItem shipPart)
	{
		if (this.mbRequestingUpgradeShipPart)
		{
			return 1;
		}
		this.mbRequestingUpgradeShipPart = true;
		this.mPartLevelUpShipID = shipID;
		GameMgr.Instance.rpc.DesCall("ship_part_levelup", new object[]
		{
			shipID,
			flag,
			shipPart.ID,
			shipPart.ShipPartLevel,
			shipPart.ShipPartLevel + 1
		}, new SelreNo.SelreNoCallback(this.OnRequestShipPartLevelUp));
		return 0;
	}

	private void OnRequestShipPartLevelUp(JSONObject response)
	{
		this.mbRequestingUpgradeShipPart = false;
		int result = (int)response[0].n;
		if (result == 0)
		{
			ShipItem shipItemByShipID = this.GetShipItemByShipID(this.mPartLevelUpShipID);
			if (shipItemByShipID != null)
			{
				JSONObject payload = response[1];
				// payload[0] lists [part ID, level, quality] for each changed part, and parts not
				// found on the ship are skipped. The rewards in payload[1] are granted only when
				// the ship is found.
				for (int i = 0; i < payload[0].Count; i++)
				{
					ShipPartItem shipPartItem = shipItemByShipID.FindShipPartByID((int)payload[0][i][0].n);
					if (shipPartItem != null)
					{
						shipPartItem.ShipPartLevel = (int)payload[0][i][1].n;
						shipPartItem.Quality = (int)payload[0][i][2].n;
					}
				}
				JSONObject rewards = payload[1];
				for (int j = 0; j < rewards.Count; j++)
				{
					int itemType = (int)rewards[j][0].n;
					int itemId = (int)rewards[j][1].n;
					int value = (int)rewards[j][2].n;
					VirtualItem item = VirtualItem.Creator(itemId, itemType, value);
					UIUtility.ReceiveReward(item);
				}
				this.ChangeAllFellowAddAtt();
			}
		}
		// SHIP_PART_LEVELUP is dispatched once for every reply, carrying the result code whether
		// or not the request succeeded.
		EventMgr.Instance.DispatchEvent(new CoreEvent(EventID.SHIP_PART_LEVELUP, result));
	}

	public int RequestShipSkillLevelUp(int shipID, ShipSkillData shipSkill)
	{
		if (this.bRequestingUpgradeShipShillLevel)
		{
			return 1;
		}
		// A pending skill request returns 1 first; otherwise, a skill at level 5 or more is
		// refused with 2 before anything is sent.
		if (shipSkill.Level >= 5)
		{
			return 2;
		}
		this.bRequestingUpgradeShipShillLevel = true;
		this.mSkillLevelUpShipID = shipID;
		GameMgr.Instance.rpc.DesCall("ship_skill_levelup", new object[]
		{
			shipID,
			shipSkill.ID,
			shipSkill.Level + 1,
			0
		}, new SelreNo.SelreNoCallback(this.OnRequestShipSkillLevelUp));
		return 0;
	}

	private void OnRequestShipSkillLevelUp(JSONObject response)
	{
		this.bRequestingUpgradeShipShillLevel = false;
		int result = (int)response[0].n;
		if (result == 0)
		{
			ShipItem shipItemByShipID = this.GetShipItemByShipID(this.mSkillLevelUpShipID);
			if (shipItemByShipID != null)
			{
				JSONObject payload = response[1];
				// The ship's whole skill list is replaced by a single skill built from payload[1]
				// and payload[2], and the trade totals are then recomputed.
				List<ShipSkillData> skills = new List<ShipSkillData>();
				ShipSkillData skill = new ShipSkillData((int)payload[1].n, (int)payload[2].n);
				skills.Add(skill);
				shipItemByShipID.ShipSkillList = skills;
				JSONObject rewards = payload[3];
				for (int i = 0; i < rewards.Count; i++)
				{
					int itemType = (int)rewards[i][0].n;
					int itemId = (int)rewards[i][1].n;
					int value = (int)rewards[i][2].n;
					VirtualItem reward = VirtualItem.Creator(itemId, itemType, value);
					UIUtility.ReceiveReward(reward);
				}
				this.SetTradeAttAdd();
			}
		}
		// Every reply, whether it succeeded or not, dispatches SHIP_ACTIVATE with its result code.
		EventMgr.Instance.DispatchEvent(new CoreEvent(EventID.SHIP_ACTIVATE, result));
	}

	public void RequestSetShipCaptain(int ship_instance_id, int captainId)
	{
		// Returns without sending when the shared busy flag is set. This method does not set the
		// flag itself, but its callback clears it.
		if (this.mbRequesting)
		{
			return;
		}
		this.mRequestingSetShipCaptainParam = new object[]
		{
			ship_instance_id,
			captainId
		};
		GameMgr.Instance.rpc.DesCall("set_ship_captain", this.mRequestingSetShipCaptainParam, new SelreNo.SelreNoCallback(this.OnRequestSetShipCaptain));
	}

	private void OnRequestSetShipCaptain(JSONObject response)
	{
		this.mbRequesting = false;
		// A zero code means success, and the stored parameters then supply the ship and fellow
		// IDs. Any other code is passed to UIManager.DealServerErrorMessage.
		if (response[0].i == 0)
		{
			object[] captainParams = this.mRequestingSetShipCaptainParam as object[];
			int shipID = (int)captainParams[0];
			int fellowID = (int)captainParams[1];
			this.GetShipItemByShipID(shipID).ActiveUltraFellowID = fellowID;
			EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_SHIP_CAPTAIN_SET, 0));
		}
		else
		{
			UIManager.Instance.DealServerErrorMessage(response[0].i);
		}
		this.mRequestingSetShipCaptainParam = null;
	}

	public void SetTradeAttAdd()
	{
		// Totals are reset first, so each call recomputes them from scratch.
		this.mShipTrade.WeightAddScale = 0;
		this.mShipTrade.WeightAddValue = 0;
		this.mShipTrade.FightAddScale = 0;
		this.mShipTrade.FightAddValue = 0;
		for (int i = 0; i < this.mAllShips.Count; i++)
		{
			ShipItem shipItem = this.mAllShips[i];
			if (shipItem.IsUnLock)
			{
				for (int j = 0; j < shipItem.ShipSkillList.Count; j++)
				{
					ShipSkillData shipSkillData = shipItem.ShipSkillList[j];
					// Skill attribute type 1 feeds the weight totals and type 2 the fight totals;
					// value type 0 adds to the flat value and any other value type to the scale.
					// Two unlocked ships with type 1, value type 0 skills worth 10 and 5 give a
					// WeightAddValue of 15. Other attribute types are ignored.
					if (shipSkillData.AttrType == 1)
					{
						if (shipSkillData.AttrValueType == 0)
						{
							this.mShipTrade.WeightAddValue += shipSkillData.AttrValue;
						}
						else
						{
							this.mShipTrade.WeightAddScale += shipSkillData.AttrValue;
						}
					}
					else if (shipSkillData.AttrType == 2)
					{
						if (shipSkillData.AttrValueType == 0)
						{
							this.mShipTrade.FightAddValue += shipSkillData.AttrValue;
						}
						else
						{
							this.mShipTrade.FightAddScale += shipSkillData.AttrValue;
						}
					}
				}
			}
		}
	}
}
