/*
 * Represents one mailbox entry built from a server JSON array, merging localized template text
 * from the email settings table with per-mail overrides, and exposes read, delete, expiry and
 * reward state for display. Claiming an attachment and marking the mail as read are asynchronous
 * server requests that share the mbRequesting flag, so a new request is ignored while one is
 * pending. Each callback clears the flag, may update mState and dispatches EID_CHECK_MAIL with the
 * server result code. CompareTo orders unread mail first, then the newest send time first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MailItem : IComparable<MailItem>
{
	/// <summary>
	/// Values of mState; the code below compares mState with the literals 0, 1 and 2 rather than
	/// with these names.
	/// </summary>
	public const int NotCheck = 0;

	public const int Checked = 1;

	public const int GotReward = 2;

	private bool mbRequesting;
	private string mTitle;
	private string mInfo = string.Empty;
	private string mIconIdName;
	private int mId;
	private string mSenderName;
	private List<VirtualItem> mReward = new List<VirtualItem>();
	/// <summary>
	/// Expiry moment in seconds on the server clock; OutOfDate and MailTime compare it with
	/// TimeSync.ServerTimeSeconds.
	/// </summary>
	private long mMailTime;
	/// <summary>
	/// Mail lifetime in hours from the settings table; SendTime subtracts it from the expiry time.
	/// </summary>
	private int mEndTime;
	private int mState;
	private int mType;
	private int mNumber;
	/// <summary>
	/// Format arguments for the body text; for mail with type and number both -1, element 0 also
	/// carries the sender name.
	/// </summary>
	private JSONObject mArgs;

	public MailItem()
	{
	}

	public MailItem(JSONObject js)
	{
		// Fields are read by position: 0 id, 1 state, 2 type, 3 number, 4 rewards, 5 format
		// arguments, 6 expiry time, and 7 to 9 title, body and sender.
		this.mId = (int)js[0].n;
		this.mState = (int)js[1].n;
		this.mType = (int)js[2].n;
		this.mNumber = (int)js[3].n;
		// Template text is applied first so that the non-empty server strings below override it;
		// an empty server string keeps the template value.
		this.ConfigMail(this.mType, this.mNumber);
		JSONObject jsonobject = js[4];
		this.mReward.Clear();
		for (int i = 0; jsonobject != null && i < jsonobject.Count; i++)
		{
			// Each reward entry is a three-element array whose elements go to VirtualItem.Creator
			// in the order 1, 0, 2; a null reward node leaves the list empty.
			VirtualItem item = VirtualItem.Creator((int)jsonobject[i][1].n, (int)jsonobject[i][0].n, (int)jsonobject[i][2].n);
			this.mReward.Add(item);
		}
		this.mArgs = js[5];
		this.mMailTime = js[6].l;
		string text = js[7].str;
		if (text != string.Empty)
		{
			this.mTitle = text;
		}
		text = js[8].str;
		if (text != string.Empty)
		{
			this.mInfo = text;
		}
		text = js[9].str;
		if (text != string.Empty)
		{
			this.mSenderName = text;
		}
		// Runs last, so both template and server strings pass through MLManager.GetString.
		this.Translate();
	}

	public bool CanDelete
	{
		get
		{
			// With attachments, mail is deletable only once the reward is taken (state 2); without
			// attachments, only in state 1. State 0 is never deletable.
			return (this.mReward.Count > 0 && this.mState == 2) || (this.mReward.Count == 0 && this.mState == 1);
		}
	}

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

	public VirtualItem[] Reward
	{
		get
		{
			if (this.mReward.Count <= 0)
			{
				// Returns null rather than an empty array when there are no attachments, and a new
				// array otherwise.
				return null;
			}
			return this.mReward.ToArray();
		}
	}

	public bool HasAttachment
	{
		get
		{
			return this.mReward.Count > 0;
		}
	}

	public int ID
	{
		get
		{
			return this.mId;
		}
	}

	public string Title
	{
		get
		{
			return this.mTitle;
		}
	}

	public int Type
	{
		get
		{
			return this.mType;
		}
	}

	public string Info
	{
		get
		{
			// String arguments are resolved through MLManager.GetString as text keys; any other
			// argument goes to string.Format as the JSONObject itself, so its string form is
			// inserted.
			if (this.mArgs.Count > 0)
			{
				object[] formatArgs = new object[this.mArgs.Count];
				for (int i = 0; i < this.mArgs.Count; i++)
				{
					if (this.mArgs[i].type == JSONObject.Type.STRING)
					{
						formatArgs[i] = MLManager.GetString(this.mArgs[i].str);
					}
					else
					{
						formatArgs[i] = this.mArgs[i];
					}
				}
				return string.Format(this.mInfo, formatArgs);
			}
			return this.mInfo;
		}
	}

	public long SendTime
	{
		get
		{
			// Expiry minus lifetime: an expiry of 1,000,000 with mEndTime 72 gives 1,000,000 -
			// 259,200 = 740,800.
			return this.mMailTime - (long)this.mEndTime * 3600L;
		}
	}

	public string IconName
	{
		get
		{
			return this.mIconIdName;
		}
	}

	public string SenderName
	{
		get
		{
			// Type and number both -1 take the sender from the first format argument, falling back
			// to the administrator keyword when that argument has no string.
			if (this.mType == -1 && this.mNumber == -1)
			{
				if (this.mArgs.Count > 0)
				{
					if (string.IsNullOrEmpty(this.mArgs[0].str))
					{
						return KeywordsMgr.T("MSG_MAIL_SYSTEM_ADMIN");
					}
					return this.mArgs[0].str;
				}
				else
				{
					if (string.IsNullOrEmpty(this.mSenderName))
					{
						this.mSenderName = KeywordsMgr.T("MSG_MAIL_SYSTEM_ADMIN");
					}
					return this.mSenderName;
				}
			}

			// The fallback is cached in mSenderName, so later reads skip the keyword lookup.
			if (string.IsNullOrEmpty(this.mSenderName))
			{
				this.mSenderName = KeywordsMgr.T("MSG_MAIL_SYSTEM_ADMIN");
			}
			return MLManager.GetString(this.mSenderName);
		}
	}

	public bool HasRead
	{
		get
		{
			// State 2 always counts as read; state 1 counts only when there is nothing left to
			// claim.
			return (!this.HasAttachment && this.mState == 1) || this.mState == 2;
		}
	}

	public int State
	{
		get
		{
			return this.mState;
		}
		set
		{
			this.mState = value;
		}
	}

	public bool OutOfDate
	{
		get
		{
			TimeSpan timeSpan = TimeSpan.FromSeconds((double)(this.mMailTime - TimeSync.ServerTimeSeconds));
			// True once the expiry time is at or before the current server time.
			return timeSpan.TotalSeconds <= 0.0;
		}
	}

	public string MailTime
	{
		get
		{
			TimeSpan timeSpan = TimeSpan.FromSeconds((double)(this.mMailTime - TimeSync.ServerTimeSeconds));
			// Shows only the largest non-zero unit. For example, 90,000 seconds left gives 1 day
			// and 5,400 seconds gives 1 hour. Under a minute, or past expiry, every unit is zero
			// or negative, so the out-of-date text is shown.
			int unitsLeft = timeSpan.Days;
			if (unitsLeft > 0)
			{
				return string.Format(KeywordsMgr.T("MSG_MAIL_DAY_LEFT"), unitsLeft);
			}
			unitsLeft = timeSpan.Hours;
			if (unitsLeft > 0)
			{
				return string.Format(KeywordsMgr.T("MSG_MAIL_HOUR_LEFT"), unitsLeft);
			}
			unitsLeft = timeSpan.Minutes;
			if (unitsLeft > 0)
			{
				return string.Format(KeywordsMgr.T("MSG_MAIL_MINITES_LEFT"), unitsLeft);
			}
			return string.Format(KeywordsMgr.T("MSG_MAIL_OUT_DATE"));
		}
	}

	private void Translate()
	{
		this.mSenderName = MLManager.GetString(this.mSenderName);
		this.mTitle = MLManager.GetString(this.mTitle);
		this.mInfo = MLManager.GetString(this.mInfo);
	}

	public void Dispose()
	{
		// After this, members that read the reward list or the arguments, such as Reward, HasRead,
		// Info and CompareTo, cannot be used on this item.
		this.mArgs = null;
		this.mReward = null;
	}

	public void ConfigMail(int type, int number)
	{
		// Leaves all template fields unset when the table or this number's entry is missing.
		EmailSettingTable emailSettingTable = DataTableMgr.Instance.GetEmailSettingTable(type);
		if (emailSettingTable == null || emailSettingTable.Items == null)
		{
			return;
		}
		EmailSettingTable.stEmailSerttingItem stEmailSerttingItem;
		if (emailSettingTable.Items.TryGetValue(number, out stEmailSerttingItem))
		{
			this.mInfo = stEmailSerttingItem.Content;
			this.mEndTime = stEmailSerttingItem.EndTime;
			this.mSenderName = stEmailSerttingItem.Sender;
			this.mTitle = stEmailSerttingItem.Subject;
		}
	}

	public void RequestGetMailReward()
	{
		// The same flag guards RequestUpdataMailState, so a claim and a read request never overlap
		// on one item.
		if (this.mbRequesting)
		{
			return;
		}
		this.mbRequesting = true;
		ProtocolProxy.Request<ProtoGetMailReward>("watch_email", new object[] { this.mId }, new ResponseCallBack<ProtoGetMailReward>(this.OnProtoGetMailReward), false);
	}

	/// <summary>
	/// This handler clears mbRequesting, so after it runs, later claim or read requests on
	/// this item can proceed.
	/// </summary>
	private void OnProtoGetMailReward(ProtoGetMailReward response)
	{
		this.mbRequesting = false;
		if (response.Result == 0)
		{
			// On success the server-reported state replaces the local one and the returned items
			// are granted; the event is dispatched whatever the result.
			this.mState = response.state;
			RewardProcess.ProcessReward(RewardFrom.Unknown, response.items, true);
		}
		EventMgr.Instance.DispatchEvent<CoreEvent>(new CoreEvent(GameEventIDs.EID_CHECK_MAIL, response.Result));
	}

	private void OnRequestGetMailReward(JSONObject response)
	{
		this.mbRequesting = false;
		int num = (int)response[0].n;
		if (num == 0)
		{
			JSONObject json = response[1];
			this.mState = 2;
			JSONObject rewards = json[1];
			MailData mail = GameMgr.Instance.LocalPlayerInfo.Mail;
			mail.RewardsGet.Clear();
			if (this.Reward != null && this.Reward.Length > 0)
			{
				mail.RewardsGet.AddRange(this.Reward);
			}
			for (int i = 0; i < json[1].Count; i++)
			{
				JSONObject rewardJson = rewards[i];
				if (rewardJson.Count >= 3)
				{
					int itemType = (int)rewards[i][0].n;
					if (itemType == (int)EItemType.FELLOW)
					{
						GameMgr.Instance.LocalPlayerInfo.FellowInventory.AddFellow((int)rewards[i][1].n);
					}
					else
					{
						VirtualItem reward = VirtualItem.Creator((int)rewards[i][1].n, itemType, (int)rewards[i][2].n);
						UIUtility.ReceiveReward(reward);
					}
				}
				else
				{
					long instanceId = rewards[i][0].n;
					int itemId = (int)rewards[i][1].n;
					VirtualItem virtualItem = VirtualItem.Creator(itemId);
					if (virtualItem.Type == (int)EItemType.GEM)
					{
						UIUtility.ReveiveGemFromServer(instanceId, itemId);
					}
					else if (virtualItem.Type == (int)EItemType.EQUIP)
					{
						UIUtility.ReceiveEquip(instanceId, itemId);
					}
				}
			}
		}
		EventMgr.Instance.DispatchEvent<CoreEvent>(new CoreEvent(GameEventIDs.EID_CHECK_MAIL, num));
	}

	public void RequestUpdataMailState()
	{
		if (this.mbRequesting)
		{
			return;
		}
		this.mbRequesting = true;
		GameMgr.Instance.rpc.Call("update_email_status", new object[] { this.mId }, new SelreNo.SelreNoCallback(this.OnRequestUpdataMailState));
	}

	private void OnRequestUpdataMailState(JSONObject response)
	{
		this.mbRequesting = false;
		// This reward list belongs to the shared player mail data and is cleared whatever the
		// result.
		GameMgr.Instance.LocalPlayerInfo.Mail.RewardsGet.Clear();
		int num = (int)response[0].n;
		// Only an unchecked mail moves to state 1, so a mail already in state 2 keeps its claimed
		// state.
		if (num == 0 && this.mState == 0)
		{
			this.mState = 1;
		}
		EventMgr.Instance.DispatchEvent<CoreEvent>(new CoreEvent(GameEventIDs.EID_CHECK_MAIL, num));
	}

	public int CompareTo(MailItem other)
	{
		// false sorts before true, so unread mail comes first; with equal read status the later
		// SendTime comes first, because the operands are swapped.
		bool hasRead = this.HasRead;
		return (hasRead.CompareTo(other.HasRead) != 0) ? this.HasRead.CompareTo(other.HasRead) : other.SendTime.CompareTo(this.SendTime);
	}
}
