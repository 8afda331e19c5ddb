/*
 * Keeps the client-side state of the shipping trade mini-game and runs every request to the server
 * for it: buying goods in port, leaving port, island stops, robbing other ships, lucky events and
 * ending a trade. Each public Request method sets mbRequesting, sends one RPC and returns at once.
 * Its private callback clears the flag, rebuilds the lists of goods, logs and channel ships from
 * the numbered slots of the JSON reply, and dispatches a game event so the UI can redraw.
 * mTradeState selects the reply layout: 0 in port, the island ID while docked, the island ID plus
 * 100 while sailing, and 3 once the trade has ended. Some callbacks start the next request
 * themselves, such as leaving an island straight after docking during auto sail.
 */
using System.Collections.Generic;

public class ShipTradeData
{
	/// <summary>
	/// TradeState 0: the ship lies in port, anchor not yet lifted; every later state is a trade under way.
	/// </summary>
	public static class TRADE_SHIP_STATE
	{
		public const int TRADE_SHIP_STATE_LIFTING_ANCHOR = 0;
	}

	/// <summary>
	/// Values of ShowRedPointIndex: ROB_POINT marks an unread rob, LUCKY_POINT an unread lucky
	/// event, and ALL both. Each code path only moves the value from NONE or from the other single
	/// flag, so it never goes back down here.
	/// </summary>
	public const int NONE = 0;
	public const int ROB_POINT = 1;
	public const int LUCKY_POINT = 2;
	public const int ALL = 3;

	/// <summary>
	/// Trade states as TradeState holds them; a state above TS_4_IDLE_END is one of them plus
	/// CRUISE_BACKGROUND (the ship cruising on while the page is away), and IDLE_TIME is the seconds
	/// after EnterTime the page waits before taking it back to its plain state.
	/// </summary>
	public const int TS_0_NOT_START = 0;
	public const int TS_1_TRADE_GOING = 1;
	public const int TS_2_TRADE_END = 2;
	public const int TS_3_IDLE_GOING = 3;
	public const int TS_4_IDLE_END = 4;
	public const int CRUISE_BACKGROUND = 10;
	public const int IDLE_TIME = 60;
	/// <summary>
	/// Single in-flight guard shared by every Request method. While it is true, new requests are
	/// dropped without any event. Each callback clears it first, and so does any connection event.
	/// </summary>
	private bool mbRequesting = false;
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

	/// <summary>
	/// Set only after a successful status reply. From then on, RequestShipTradeState re-fires the
	/// buy-goods event with result 0 instead of asking the server again.
	/// </summary>
	private bool mGetState;
	public bool GetState
	{
		get
		{
			return this.mGetState;
		}
		set
		{
			this.mGetState = value;
		}
	}

	/// <summary>
	/// Trade coins carried on this trip. The status, island, buy/sell and lucky paths set or add to
	/// it, and ClearShipTradeInfo zeroes it.
	/// </summary>
	private int mTempCoinCount;
	private List<ShipGoodsItem> mCurrentGoods;
	private List<ShipGoodsItem> mShopGoods;
	private List<int> mShopGoodsID;
	/// <summary>
	/// IDs picked in the shop during a stop. Cleared whenever a sail-off reply succeeds.
	/// </summary>
	private List<int> mBuyIDList = new List<int>();
	private List<ShipGoodsItem> mAllShopGoods;
	private int mTradeRestTimes;
	private int mCurrentWeight;
	/// <summary>
	/// Unique attacker names collected from rob logs in which the local ship was the target.
	/// ClearShipTradeInfo does not reset it, so it builds up across trades.
	/// </summary>
	private List<string> mRobMePeopleNameList = new List<string>();
	private int mRestRobTimes;
	private int mRestBeRobTimes;
	private int mBestGoodsQuailty;
	private int mBestShopGoodsQuailty;
	private ShipItem mTradeShip;
	private PlayerParam mCurrentTransportActor;
	private int mFightAddValue;
	private int mFightAddScale;
	private int mWeightAddValue;
	private int mWeightAddScale;
	/// <summary>
	/// 0 = in port, 1 or 2 = docked at that island, 100 + island = sailing away from it, 3 = ended.
	/// Several callbacks branch on these exact values.
	/// </summary>
	private int mTradeState;
	private int mRefreshTimes;
	private int mBestRefreshTimes;
	private int mRefreshPrice;
	private int mBestRefreshPrice;
	private List<PlayerParam> mAllHelper;
	private List<VirtualItem> mEndGetReward;
	private bool mIsAutoSail;
	private List<TradeShipItemData> mShipsInChannel;
	private TradeShipItemData mSeeTradeShip;
	private List<List<LuckyEventData>> mLuckyLogList;
	private List<List<RobInfoData>> mRobLogList;
	private LuckyEventData mLuckyEvent;
	private RobInfoData mRobEvent;
	private long mEnterTime;
	private bool mIsPause;
	private TradeShipItemData mMyTradeShipItemData;
	private float mBackgroundMoveSpeed;
	private float mStartBackgroundMoveDistance;
	/// <summary>
	/// One of NONE, ROB_POINT, LUCKY_POINT or ALL. It is raised while parsing logs with the unread
	/// flag and by AddLuckyGoods.
	/// </summary>
	private int mShowRedPointIndex;
	private bool mIsAutoInBackGround;
	/// <summary>
	/// Island whose shop is shown. It is set before the arrival request goes out, or from the state
	/// while docked, and it is reused to rebuild the shop catalogue after a buy or sell.
	/// </summary>
	private int mIslandID;

	public int ShowRedPointIndex
	{
		get
		{
			return this.mShowRedPointIndex;
		}
		set
		{
			this.mShowRedPointIndex = value;
		}
	}

	public TradeShipItemData MyTradeShipItemData
	{
		get
		{
			return this.mMyTradeShipItemData;
		}
	}

	public TradeShipItemData SeeTradeShip
	{
		get
		{
			return this.mSeeTradeShip;
		}
		set
		{
			this.mSeeTradeShip = value;
		}
	}

	public long EnterTime
	{
		get
		{
			return this.mEnterTime;
		}
	}

	public bool IsPause
	{
		get
		{
			return this.mIsPause;
		}
		set
		{
			this.mIsPause = value;
		}
	}

	public float BackgroundMoveSpeed
	{
		get
		{
			return this.mBackgroundMoveSpeed;
		}
		set
		{
			this.mBackgroundMoveSpeed = value;
		}
	}

	public float StartBackgroundMoveDistance
	{
		get
		{
			return this.mStartBackgroundMoveDistance;
		}
		set
		{
			this.mStartBackgroundMoveDistance = value;
		}
	}

	public LuckyEventData LuckyEvent
	{
		get
		{
			return this.mLuckyEvent;
		}
		set
		{
			this.mLuckyEvent = value;
		}
	}

	public RobInfoData RobEvent
	{
		get
		{
			return this.mRobEvent;
		}
		set
		{
			this.mRobEvent = value;
		}
	}

	/// <summary>
	/// The lazy getters below only guard against null. The callbacks swap in brand-new lists, so a
	/// caller that kept an earlier list reference will not see later replies.
	/// </summary>
	public List<List<LuckyEventData>> LuckyLogList
	{
		get
		{
			if (this.mLuckyLogList == null)
			{
				this.mLuckyLogList = new List<List<LuckyEventData>>();
			}
			return this.mLuckyLogList;
		}
	}

	public List<List<RobInfoData>> RobLogList
	{
		get
		{
			if (this.mRobLogList == null)
			{
				this.mRobLogList = new List<List<RobInfoData>>();
			}
			return this.mRobLogList;
		}
	}

	public List<TradeShipItemData> ShipsInChannel
	{
		get
		{
			if (this.mShipsInChannel == null)
			{
				this.mShipsInChannel = new List<TradeShipItemData>();
			}
			return this.mShipsInChannel;
		}
	}

	public List<VirtualItem> EndGetReward
	{
		get
		{
			if (this.mEndGetReward == null)
			{
				this.mEndGetReward = new List<VirtualItem>();
			}
			return this.mEndGetReward;
		}
	}

	public List<PlayerParam> AllHelper
	{
		get
		{
			if (this.mAllHelper == null)
			{
				this.mAllHelper = new List<PlayerParam>();
			}
			return this.mAllHelper;
		}
	}

	public int TradeState
	{
		get
		{
			return this.mTradeState;
		}
	}

	public int RefreshTimes
	{
		get
		{
			return this.mRefreshTimes;
		}
		set
		{
			this.mRefreshTimes = value;
			// Going through the setter also recomputes RefreshPrice for the next refresh. That is
			// why callers write RefreshTimes rather than the field.
			this.SetRefreshPrice();
		}
	}

	public int BestRefreshTimes
	{
		get
		{
			return this.mBestRefreshTimes;
		}
		set
		{
			this.mBestRefreshTimes = value;
			// Same as RefreshTimes, but it looks up the price in cost table 1 for the one-key
			// refresh.
			this.SetBestRefreshPrice();
		}
	}

	public int RefreshPrice
	{
		get
		{
			return this.mRefreshPrice;
		}
		set
		{
			this.mRefreshPrice = value;
		}
	}

	public int BestRefreshPrice
	{
		get
		{
			return this.mBestRefreshPrice;
		}
		set
		{
			this.mBestRefreshPrice = value;
		}
	}

	public int TempCoinCount
	{
		get
		{
			return this.mTempCoinCount;
		}
		set
		{
			this.mTempCoinCount = value;
		}
	}

	public List<ShipGoodsItem> CurrentGoods
	{
		get
		{
			return this.mCurrentGoods;
		}
		set
		{
			this.mCurrentGoods = value;
		}
	}

	public List<ShipGoodsItem> ShopGoods
	{
		get
		{
			return this.mShopGoods;
		}
		set
		{
			this.mShopGoods = value;
		}
	}

	public List<int> ShopGoodsID
	{
		get
		{
			return this.mShopGoodsID;
		}
		set
		{
			this.mShopGoodsID = value;
		}
	}

	public List<int> BuyIDList
	{
		get
		{
			return this.mBuyIDList;
		}
		set
		{
			this.mBuyIDList = value;
		}
	}

	public List<ShipGoodsItem> AllShopGoods
	{
		get
		{
			if (this.mAllShopGoods == null)
			{
				this.mAllShopGoods = new List<ShipGoodsItem>();
			}
			return this.mAllShopGoods;
		}
		set
		{
			this.mAllShopGoods = value;
		}
	}

	public int TradeRestTimes
	{
		get
		{
			return this.mTradeRestTimes;
		}
		set
		{
			this.mTradeRestTimes = value;
		}
	}

	public int CurrentWeight
	{
		get
		{
			return this.mCurrentWeight;
		}
		set
		{
			this.mCurrentWeight = value;
		}
	}

	public List<string> RobMePeopleNameList
	{
		get
		{
			return this.mRobMePeopleNameList;
		}
		set
		{
			this.mRobMePeopleNameList = value;
		}
	}

	public int RestRobTimes
	{
		get
		{
			return this.mRestRobTimes;
		}
	}

	public int RestBeRobTimes
	{
		get
		{
			return this.mRestBeRobTimes;
		}
		set
		{
			this.mRestBeRobTimes = value;
		}
	}

	public int BestGoodsQuailty
	{
		get
		{
			return this.mBestGoodsQuailty;
		}
	}

	public int BestShopGoodsQuailty
	{
		get
		{
			return this.mBestShopGoodsQuailty;
		}
		set
		{
			this.mBestShopGoodsQuailty = value;
		}
	}

	/// <summary>
	/// On first read, takes the player's active ship and builds MyTradeShipItemData for it, marked
	/// with true for the local ship. Code that reads mTradeShip or mMyTradeShipItemData directly
	/// depends on this getter or the setter having run first.
	/// </summary>
	public ShipItem TradeShip
	{
		get
		{
			if (this.mTradeShip == null)
			{
				this.mTradeShip = GameMgr.Instance.LocalPlayerInfo.Ship.ActiveShip;
				if (this.mTradeShip != null)
				{
					this.mMyTradeShipItemData = new TradeShipItemData(this.mTradeShip.ID, this.mTradeShip.ShipLevel, true);
					this.mMyTradeShipItemData.Speed = this.mTradeShip.Speed;
					this.mMyTradeShipItemData.PlayerName = GameMgr.Instance.LocalPlayerInfo.NickName;
				}
			}
			return this.mTradeShip;
		}
		// The value must not be null, because its ID and level are read straight away. When the
		// data object already exists, only ShipItemID and ShipLevel are refreshed; Speed and
		// PlayerName keep their first values.
		set
		{
			this.mTradeShip = value;
			if (this.mMyTradeShipItemData == null)
			{
				this.mMyTradeShipItemData = new TradeShipItemData(this.mTradeShip.ID, this.mTradeShip.ShipLevel, true);
				this.mMyTradeShipItemData.Speed = this.mTradeShip.Speed;
				this.mMyTradeShipItemData.PlayerName = GameMgr.Instance.LocalPlayerInfo.NickName;
			}
			else
			{
				this.mMyTradeShipItemData.ShipItemID = this.mTradeShip.ID;
				this.mMyTradeShipItemData.ShipLevel = this.mTradeShip.ShipLevel;
			}
		}
	}

	public PlayerParam CurrentTransportActor
	{
		get
		{
			return this.mCurrentTransportActor;
		}
		set
		{
			this.mCurrentTransportActor = value;
		}
	}

	public int FightAddValue
	{
		get
		{
			return this.mFightAddValue;
		}
		set
		{
			this.mFightAddValue = value;
		}
	}

	public int FightAddScale
	{
		get
		{
			return this.mFightAddScale;
		}
		set
		{
			this.mFightAddScale = value;
		}
	}

	public int WeightAddValue
	{
		get
		{
			return this.mWeightAddValue;
		}
		set
		{
			this.mWeightAddValue = value;
		}
	}

	public int WeightAddScale
	{
		get
		{
			return this.mWeightAddScale;
		}
		set
		{
			this.mWeightAddScale = value;
		}
	}

	public int TotalFighting
	{
		get
		{
			// The scale is in ten-thousandths. Example: Fighting 5000 plus FightAddValue 500 with
			// FightAddScale 2000 gives 5500 × 1.2 = 6600, truncated to int.
			return (int)((float)(this.mCurrentTransportActor.Fighting + this.mFightAddValue) * (1f + (float)this.mFightAddScale / 10000f));
		}
	}

	public int TotalWeight
	{
		get
		{
			// Reads the field, not the lazy TradeShip getter, so without a ship the base weight
			// counts as zero. Example: ship weight 100, add 20, scale 500 gives 120 × 1.05 = 126.
			if (this.mTradeShip != null)
			{
				return (int)((float)(this.mTradeShip.Weight + this.mWeightAddValue) * (1f + (float)this.mWeightAddScale / 10000f));
			}
			// No ship known yet: only the bonus is scaled. Example: 20 × 1.05 = 21.
			return (int)((float)this.mWeightAddValue * (1f + (float)this.mWeightAddScale / 10000f));
		}
	}

	public bool IsAutoSail
	{
		get
		{
			return this.mIsAutoSail;
		}
		set
		{
			this.mIsAutoSail = value;
		}
	}

	public bool IsAutoInBackGround
	{
		get
		{
			return this.mIsAutoInBackGround;
		}
		set
		{
			this.mIsAutoInBackGround = value;
		}
	}

	/// <summary>
	/// ClearShipTradeInfo runs the RefreshTimes setters, so both refresh prices are filled from the
	/// cost tables before the first request is made.
	/// </summary>
	public ShipTradeData()
	{
		this.ClearShipTradeInfo();
		this.AddEventListener();
	}

	private void AddEventListener()
	{
		EventMgr.Instance.AddEventListener(GameEventIDs.EID_CONNECTION_EVENT, new CoreEvent.EventCallback(this.OnNetworkingState));
	}

	/// <summary>
	/// Undoes the subscription that the constructor made in AddEventListener.
	/// </summary>
	public void Dispose()
	{
		EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_CONNECTION_EVENT, new CoreEvent.EventCallback(this.OnNetworkingState));
	}

	/// <summary>
	/// Any connection event releases the guard. A request whose reply is lost with the connection
	/// then no longer blocks every later request.
	/// </summary>
	private void OnNetworkingState(CoreEvent evt)
	{
		this.mbRequesting = false;
	}

	/// <summary>
	/// Entry point for the trade page. After the first successful status reply it answers locally;
	/// otherwise the callback decides which screen data to load.
	/// </summary>
	public void RequestShipTradeState()
	{
		if (this.mbRequesting)
		{
			return;
		}
		if (this.mGetState)
		{
			EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_SHIP_TRADE_BUY_GOODS, 0));
			return;
		}
		this.mbRequesting = true;
		GameMgr.Instance.rpc.DesCall("shipping_trade_status", new object[0], new SelreNo.SelreNoCallback(this.OnRequestShipTradeState));
	}

	/// <summary>
	/// Reply layout: [result, [state, restTimes, detail]]. The meaning of each detail slot depends
	/// on the state, and each branch below reads its own fixed indices.
	/// </summary>
	private void OnRequestShipTradeState(JSONObject response)
	{
		this.mbRequesting = false;
		int result = (int)response[0].n;
		if (result == 0)
		{
			this.mGetState = true;
			JSONObject stateData = response[1];
			this.mTradeState = (int)stateData[0].n;
			this.mTradeRestTimes = (int)stateData[1].n;
			JSONObject detail = stateData[2];
			// In port. The shop is rebuilt only when mShopGoods is an empty list, as
			// ClearShipTradeInfo leaves it. A shop that is already filled is kept, and a null shop
			// is skipped.
			if (this.mTradeState == 0)
			{
				if (this.mCurrentGoods == null)
				{
					this.mCurrentGoods = new List<ShipGoodsItem>();
				}
				if (this.mShopGoods != null && this.mShopGoods.Count == 0)
				{
					this.mShopGoods = new List<ShipGoodsItem>();
					this.mShopGoodsID = new List<int>();
					// Port catalogue is island 0. The goods entries here carry the ID at index 1
					// and the count at index 2, unlike the island layout, which starts at index 0.
					this.SetAllShowGoods(0);
					JSONObject goodsList = detail[0];
					for (int i = 0; i < goodsList.Count; i++)
					{
						ShipGoodsItem shipGoodsItem = new ShipGoodsItem((int)goodsList[i][1].n);
						shipGoodsItem.Count = (int)goodsList[i][2].n;
						if (shipGoodsItem.Quality > this.mBestShopGoodsQuailty)
						{
							this.mBestShopGoodsQuailty = shipGoodsItem.Quality;
						}
						this.mShopGoods.Add(shipGoodsItem);
						this.mShopGoodsID.Add((int)goodsList[i][1].n);
					}
					// Writing through the setters also sets both refresh prices from the current
					// counts.
					this.RefreshTimes = (int)detail[1].n;
					this.BestRefreshTimes = (int)detail[2].n;
					this.mTradeState = 0;
				}
				EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_SHIP_TRADE_BUY_GOODS, result));
			}
			else if (this.mTradeState == 100 || this.mTradeState == 101 || this.mTradeState == 102)
			{
				// Sailing from the port (100) or from island 1 or 2 (101, 102). The logs and
				// channel list are rebuilt from scratch. Detail slots: 0 ships, 1 ship ID, 2
				// carried goods, 3 coins, 4 lucky flag, 5 rob logs, 6 lucky logs, 7 enter time, 8
				// actor, 9 rest rob times.
				this.mLuckyLogList = new List<List<LuckyEventData>>();
				this.mRobLogList = new List<List<RobInfoData>>();
				this.mShipsInChannel = new List<TradeShipItemData>();
				JSONObject channelShips = detail[0];
				this.mLuckyEvent = null;
				int shipID = (int)detail[1].n;
				LocalPlayerInfoData localPlayerInfo = GameMgr.Instance.LocalPlayerInfo;
				ShipItem shipItem = localPlayerInfo.Ship.GetShipItemByShipID(shipID);
				if (shipItem != null)
				{
					// Uses the setter so MyTradeShipItemData exists and matches this ship before
					// EnterTime is written into it a few lines down.
					this.TradeShip = shipItem;
				}
				this.mTempCoinCount = (int)detail[3].n;
				// A value of 1 in slot 4 raises the lucky red point: NONE goes to LUCKY_POINT, and
				// ROB_POINT goes to ALL.
				if ((int)detail[4].n == 1)
				{
					if (this.mShowRedPointIndex == 1)
					{
						this.mShowRedPointIndex = 3;
					}
					else if (this.mShowRedPointIndex == 0)
					{
						this.mShowRedPointIndex = 2;
					}
				}
				JSONObject robLogs = detail[5];
				JSONObject luckyLogs = detail[6];
				this.mEnterTime = detail[7].n;
				this.mMyTradeShipItemData.EnterTime = this.mEnterTime;
				JSONObject actorData = detail[8];
				// An empty actor entry keeps the current actor. Slot 0 non-zero marks a helper;
				// slots 1 to 5 are cid, name, fighting, level and icon.
				if (actorData.Count > 0)
				{
					this.mCurrentTransportActor = new PlayerParam
					{
						Cid = (int)actorData[1].n,
						Name = actorData[2].str,
						Fighting = (int)actorData[3].n,
						Level = (int)actorData[4].n,
						IconId = (int)actorData[5].n,
						IsHelper = ((int)actorData[0].n != 0)
					};
				}
				// The carried weight is recomputed as the sum of weight × count. Example: 3 items
				// of weight 5 plus 2 of weight 10 gives 35.
				JSONObject carriedGoods = detail[2];
				this.mCurrentGoods = new List<ShipGoodsItem>();
				if (carriedGoods != null)
				{
					this.mCurrentWeight = 0;
					for (int j = 0; j < carriedGoods.Count; j++)
					{
						ShipGoodsItem carriedItem = new ShipGoodsItem((int)carriedGoods[j][0].n);
						carriedItem.Count = (int)carriedGoods[j][1].n;
						this.mCurrentGoods.Add(carriedItem);
						this.mCurrentWeight += carriedItem.Weight * carriedItem.Count;
					}
				}
				this.SortCurrentGoods();
				this.SetBestQuailtyGoods();
				this.mRestRobTimes = (int)detail[9].n;
				// Each channel ship entry: 0 player cid, 1 ship item ID, 2 ship level, 3 possible
				// goods as [id, count], 4 speed, 5 enter time, 6 rest be-robbed times, 7 times
				// robbed by me, 8 helper flag (1 = true), 9 icon, 10 name, 11 fighting, 12 level,
				// 13 guild name.
				for (int k = 0; k < channelShips.Count; k++)
				{
					TradeShipItemData tradeShipItemData = new TradeShipItemData((int)channelShips[k][1].n, (int)channelShips[k][2].n, false);
					tradeShipItemData.PlayerCid = (int)channelShips[k][0].n;
					List<VirtualItem> mightGoods = new List<VirtualItem>();
					JSONObject goodsData = channelShips[k][3];
					for (int l = 0; l < goodsData.Count; l++)
					{
						VirtualItem virtualItem = VirtualItem.Creator((int)goodsData[l][0].n);
						virtualItem.Count = (int)goodsData[l][1].n;
						mightGoods.Add(virtualItem);
					}
					tradeShipItemData.MightGoods = mightGoods;
					tradeShipItemData.Speed = (int)channelShips[k][4].n;
					tradeShipItemData.EnterTime = channelShips[k][5].n;
					tradeShipItemData.RestBeRobTimes = (int)channelShips[k][6].n;
					tradeShipItemData.BeBobByMeTimes = (int)channelShips[k][7].n;
					tradeShipItemData.PlayerIsHelper = ((int)channelShips[k][8].n == 1);
					tradeShipItemData.PlayerIconId = (int)channelShips[k][9].n;
					tradeShipItemData.PlayerName = channelShips[k][10].str;
					tradeShipItemData.PlayerFighting = (int)channelShips[k][11].n;
					tradeShipItemData.PlayerLevel = (int)channelShips[k][12].n;
					tradeShipItemData.PlayerGuildName = channelShips[k][13].str;
					this.mShipsInChannel.Add(tradeShipItemData);
				}
				// Rob logs come as one list per round, and each one is appended as its own inner
				// list. This same decoding is repeated in the sail-off callbacks.
				for (int m = 0; m < robLogs.Count; m++)
				{
					List<RobInfoData> robLog = new List<RobInfoData>();
					JSONObject robRound = robLogs[m];
					for (int n = 0; n < robRound.Count; n++)
					{
						JSONObject robData = robRound[n];
						RobInfoData robInfoData = new RobInfoData();
						robInfoData.RobTime = robData[0].n;
						robInfoData.AttackName = robData[3].str;
						robInfoData.DefenseName = robData[5].str;
						// Slot 1 equal to 1 means the local player attacked, as the counters in
						// OnRequestShipTradeRob show; slot 2 equal to 1 is the success flag. This
						// gives type 3 for my rob with the flag, 4 for my rob without it, 1 for a
						// rob against me with the flag, and 2 for one without it.
						int type = 0;
						if ((int)robData[1].n == 1)
						{
							if ((int)robData[2].n == 1)
							{
								type = 3;
							}
							else
							{
								type = 4;
							}
						}
						else
						{
							if (!this.mRobMePeopleNameList.Contains(robInfoData.AttackName))
							{
								this.mRobMePeopleNameList.Add(robInfoData.AttackName);
							}
							if ((int)robData[2].n == 1)
							{
								type = 1;
							}
							else
							{
								type = 2;
							}
						}
						List<ShipGoodsItem> robGoods = new List<ShipGoodsItem>();
						// Type 1 takes its goods from slot 6 instead of slot 4. In both places the
						// goods entries hold the ID at index 1 and the count at index 2.
						JSONObject robGoodsData = robData[4];
						if (type == 1)
						{
							robGoodsData = robData[6];
						}
						for (int g = 0; g < robGoodsData.Count; g++)
						{
							ShipGoodsItem robItem = new ShipGoodsItem((int)robGoodsData[g][1].n);
							robItem.Count = (int)robGoodsData[g][2].n;
							robGoods.Add(robItem);
						}
						robInfoData.RobGoods = robGoods;
						// Type 4 entries are parsed but left out of the log, so a failed rob of my
						// own never shows.
						if (type != 4)
						{
							robInfoData.Type = type;
							robLog.Add(robInfoData);
						}
						// Slot 7 equal to 0 marks the entry as unread and raises the rob red
						// point: NONE goes to ROB_POINT, and LUCKY_POINT goes to ALL.
						if ((int)robData[7].n == 0)
						{
							if (this.mShowRedPointIndex == 2)
							{
								this.mShowRedPointIndex = 3;
							}
							else if (this.mShowRedPointIndex == 0)
							{
								this.mShowRedPointIndex = 1;
							}
						}
					}
					this.mRobLogList.Add(robLog);
					if (this.mMyTradeShipItemData != null)
					{
						this.mMyTradeShipItemData.SetPosition();
					}
				}
				// Lucky logs: one inner list per round, each entry being [time, lucky event ID,
				// read flag]. An unread entry raises the lucky red point the same way slot 4 does.
				for (int round = 0; round < luckyLogs.Count; round++)
				{
					List<LuckyEventData> luckyLog = new List<LuckyEventData>();
					JSONObject luckyRound = luckyLogs[round];
					for (int e = 0; e < luckyRound.Count; e++)
					{
						JSONObject luckyData = luckyRound[e];
						LuckyEventData luckyEventData = new LuckyEventData((int)luckyData[1].n);
						luckyEventData.LuckyEventTime = luckyData[0].n;
						if ((int)luckyData[2].n == 0)
						{
							if (this.mShowRedPointIndex == 1)
							{
								this.mShowRedPointIndex = 3;
							}
							else if (this.mShowRedPointIndex == 0)
							{
								this.mShowRedPointIndex = 2;
							}
						}
						luckyLog.Add(luckyEventData);
					}
					this.mLuckyLogList.Add(luckyLog);
				}
				if (this.mMyTradeShipItemData != null)
				{
					this.mMyTradeShipItemData.SetPosition();
				}
				EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_SHIP_TRADE_BUY_GOODS, result));
			}
			else if (this.mTradeState == 1 || this.mTradeState == 2)
			{
				// Docked at island 1 or 2, where the state equals the island ID. Slots: 0 shop, 1
				// carried goods, 2 coins, 3 ship ID, 6 actor, 7 rest rob times. Goods entries here
				// are [id, count, discount, optional buy island].
				JSONObject shopData = detail[0];
				JSONObject carriedData = detail[1];
				this.mTempCoinCount = (int)detail[2].n;
				int tradeShipID = (int)detail[3].n;
				LocalPlayerInfoData playerInfo = GameMgr.Instance.LocalPlayerInfo;
				ShipItem tradeShipItem = playerInfo.Ship.GetShipItemByShipID(tradeShipID);
				if (tradeShipItem != null)
				{
					this.TradeShip = tradeShipItem;
				}
				this.mCurrentGoods = new List<ShipGoodsItem>();
				this.mShopGoods = new List<ShipGoodsItem>();
				this.mShopGoodsID = new List<int>();
				if (shopData != null)
				{
					for (int s = 0; s < shopData.Count; s++)
					{
						ShipGoodsItem shopItem = new ShipGoodsItem((int)shopData[s][0].n);
						shopItem.Count = (int)shopData[s][1].n;
						shopItem.Discount = (int)shopData[s][2].n;
						if (shopData[s].Count > 3)
						{
							shopItem.GoodsBuyIsland = (int)shopData[s][3].n;
						}
						this.mShopGoods.Add(shopItem);
						this.mShopGoodsID.Add((int)shopData[s][0].n);
					}
					this.SortShopGoods();
				}
				if (carriedData != null)
				{
					this.mCurrentWeight = 0;
					for (int c = 0; c < carriedData.Count; c++)
					{
						ShipGoodsItem carriedItem = new ShipGoodsItem((int)carriedData[c][0].n);
						carriedItem.Count = (int)carriedData[c][1].n;
						carriedItem.Discount = (int)carriedData[c][2].n;
						if (carriedData[c].Count > 3)
						{
							carriedItem.GoodsBuyIsland = (int)carriedData[c][3].n;
						}
						this.mCurrentGoods.Add(carriedItem);
						this.mCurrentWeight += carriedItem.Weight * carriedItem.Count;
					}
				}
				this.SortCurrentGoods();
				JSONObject actorInfo = detail[6];
				if (actorInfo.Count > 0)
				{
					this.mCurrentTransportActor = new PlayerParam
					{
						Cid = (int)actorInfo[1].n,
						Name = actorInfo[2].str,
						Fighting = (int)actorInfo[3].n,
						Level = (int)actorInfo[4].n,
						IconId = (int)actorInfo[5].n,
						IsHelper = ((int)actorInfo[0].n != 0)
					};
				}
				this.mRestRobTimes = (int)detail[7].n;
				// The island is remembered so a later buy or sell can rebuild the same island
				// catalogue.
				this.mIslandID = this.mTradeState;
				this.SetAllShowGoods(this.mTradeState);
				EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_SHIP_TRADE_BUY_GOODS, result));
			}
			else
			{
				// Any other state, including 3 after a finished trade, starts a fresh purchase.
				// Resetting the counts first also resets both refresh prices.
				this.RefreshTimes = 0;
				this.BestRefreshTimes = 0;
				// The guard was already cleared at the top of this callback, so this chained
				// request is not dropped.
				this.RequestShipTradeBeginBuy();
			}
		}
		else
		{
			EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_SHIP_TRADE_BUY_GOODS, result));
		}
	}

	public void RequestShipTradeBeginBuy()
	{
		if (this.mbRequesting)
		{
			return;
		}
		this.mbRequesting = true;
		// Asks for the first shop list of a new trade. Only a success reply is handled, and a
		// failure fires no event.
		GameMgr.Instance.rpc.DesCall("shipping_trade_first_fresh_goods_list", new object[0], new SelreNo.SelreNoCallback(this.OnRequestShipTradeBeginBuy));
	}

	private void OnRequestShipTradeBeginBuy(JSONObject response)
	{
		this.mbRequesting = false;
		int result = (int)response[0].n;
		if (result == 0)
		{
			JSONObject goodsList = response[1];
			this.mCurrentGoods = new List<ShipGoodsItem>();
			this.mShopGoods = new List<ShipGoodsItem>();
			this.mShopGoodsID = new List<int>();
			this.SetAllShowGoods(0);
			for (int i = 0; i < goodsList.Count; i++)
			{
				ShipGoodsItem shipGoodsItem = new ShipGoodsItem((int)goodsList[i][1].n);
				shipGoodsItem.Count = (int)goodsList[i][2].n;
				// mBestShopGoodsQuailty is not reset here, so it holds the highest quality seen
				// across every shop list loaded so far.
				if (shipGoodsItem.Quality > this.mBestShopGoodsQuailty)
				{
					this.mBestShopGoodsQuailty = shipGoodsItem.Quality;
				}
				this.mShopGoods.Add(shipGoodsItem);
				this.mShopGoodsID.Add((int)goodsList[i][1].n);
			}
			// A new purchase always starts from the in-port state.
			this.mTradeState = 0;
			EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_SHIP_TRADE_BUY_GOODS, result));
		}
	}

	public void RequestShipTradeHelperList()
	{
		if (this.mbRequesting)
		{
			return;
		}
		this.mbRequesting = true;
		GameMgr.Instance.rpc.DesCall("shipping_trade_friends", new object[0], new SelreNo.SelreNoCallback(this.OnRequestShipTradeHelperList));
	}

	private void OnRequestShipTradeHelperList(JSONObject response)
	{
		this.mbRequesting = false;
		int result = (int)response[0].n;
		if (result == 0)
		{
			JSONObject data = response[1];
			// Slot 0 holds guild members and slot 1 holds friends. Friends are added first, and
			// both get the localized Type string that SortHelper later uses to split them.
			JSONObject friends = data[1];
			JSONObject guildMembers = data[0];
			this.mAllHelper = new List<PlayerParam>();
			if (friends != null)
			{
				for (int i = 0; i < friends.Count; i++)
				{
					this.mAllHelper.Add(new PlayerParam
					{
						Cid = (int)friends[i][0].n,
						Name = friends[i][1].str,
						Fighting = (int)friends[i][2].n,
						Level = (int)friends[i][3].n,
						IconId = (int)friends[i][4].n,
						RestTimes = (int)friends[i][5].n,
						IsHelper = true,
						Type = KeywordsMgr.T("MSG_SHIP_TRADE_FRIEND_HELP_TYPE_FREIND")
					});
				}
			}
			if (guildMembers != null)
			{
				for (int i = 0; i < guildMembers.Count; i++)
				{
					this.mAllHelper.Add(new PlayerParam
					{
						Cid = (int)guildMembers[i][0].n,
						Name = guildMembers[i][1].str,
						Fighting = (int)guildMembers[i][2].n,
						Level = (int)guildMembers[i][3].n,
						IconId = (int)guildMembers[i][4].n,
						RestTimes = (int)guildMembers[i][5].n,
						IsHelper = true,
						Type = KeywordsMgr.T("MSG_SHIP_TRADE_FRIEND_HELP_TYPE_GUILD")
					});
				}
			}
			// The helper list is replaced by the sorted copy: friends first, then guild members,
			// each group by fighting from high to low.
			this.mAllHelper = this.SortHelper(this.mAllHelper);
			EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_UI_SHIP_TRADE_GET_HELPER, 0));
		}
		else
		{
			EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_UI_SHIP_TRADE_GET_HELPER, result));
		}
	}

	public void RequestShipTradeRefreshGoods()
	{
		if (this.mbRequesting)
		{
			return;
		}
		this.mbRequesting = true;
		// Normal paid refresh. The callback merges new goods into the current shop, and
		// mShopGoodsID must already be filled by a status or first-buy reply.
		GameMgr.Instance.rpc.DesCall("shipping_trade_refresh_goods", new object[0], new SelreNo.SelreNoCallback(this.OnRequestShipTradeRefreshGoods));
	}

	private void OnRequestShipTradeRefreshGoods(JSONObject response)
	{
		this.mbRequesting = false;
		int result = (int)response[0].n;
		if (result == 0)
		{
			JSONObject data = response[1];
			// The player's diamond balance is taken from the reply at data[1][0][2], not computed
			// on the client.
			GameMgr.Instance.LocalPlayerInfo.Credit = (int)data[1][0][2].n;
			JSONObject goodsList = data[0];
			if (goodsList != null)
			{
				for (int i = 0; i < goodsList.Count; i++)
				{
					// Only goods whose ID is not yet in the shop are appended. Existing entries
					// keep their counts and the shop is not re-sorted.
					if (!this.mShopGoodsID.Contains((int)goodsList[i][1].n))
					{
						ShipGoodsItem shipGoodsItem = new ShipGoodsItem((int)goodsList[i][1].n);
						shipGoodsItem.Count = (int)goodsList[i][2].n;
						this.mShopGoods.Add(shipGoodsItem);
						this.mShopGoodsID.Add((int)goodsList[i][1].n);
					}
				}
			}
			// The increment goes through the setter, so RefreshPrice is moved to the cost of the
			// next refresh.
			this.RefreshTimes++;
			EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_UI_SHIP_TRADE_REFRESH_GOODS, 0));
		}
		else
		{
			EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_UI_SHIP_TRADE_REFRESH_GOODS, result));
		}
	}

	public void RequestShipTradeBestRefreshGoods()
	{
		if (this.mbRequesting)
		{
			return;
		}
		this.mbRequesting = true;
		// One-key refresh. It works like the normal refresh but advances BestRefreshTimes and
		// answers with the refresh-mid event.
		GameMgr.Instance.rpc.DesCall("shipping_trade_onekey_fresh_goods", new object[0], new SelreNo.SelreNoCallback(this.OnRequestShipTradeBestRefreshGoods));
	}

	private void OnRequestShipTradeBestRefreshGoods(JSONObject response)
	{
		this.mbRequesting = false;
		int result = (int)response[0].n;
		if (result == 0)
		{
			JSONObject data = response[1];
			GameMgr.Instance.LocalPlayerInfo.Credit = (int)data[1][0][2].n;
			JSONObject goodsList = data[0];
			if (goodsList != null)
			{
				for (int i = 0; i < goodsList.Count; i++)
				{
					if (!this.mShopGoodsID.Contains((int)goodsList[i][1].n))
					{
						ShipGoodsItem shipGoodsItem = new ShipGoodsItem((int)goodsList[i][1].n);
						shipGoodsItem.Count = (int)goodsList[i][2].n;
						this.mShopGoods.Add(shipGoodsItem);
						this.mShopGoodsID.Add((int)goodsList[i][1].n);
					}
				}
			}
			this.BestRefreshTimes++;
			EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_UI_SHIP_TRADE_REFRESH_MID, 0));
		}
		else
		{
			EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_UI_SHIP_TRADE_REFRESH_MID, result));
		}
	}

	public void RequestShipTradeBeginGo()
	{
		if (this.mbRequesting)
		{
			return;
		}
		// Carried goods are sent as a JSON array of [id, count] pairs taken from mCurrentGoods in
		// its current order.
		JSONObject goodsList = new JSONObject();
		for (int i = 0; i < this.mCurrentGoods.Count; i++)
		{
			JSONObject goodsEntry = new JSONObject();
			goodsEntry.Add(this.mCurrentGoods[i].ID);
			goodsEntry.Add(this.mCurrentGoods[i].Count);
			goodsList.Add(goodsEntry);
		}
		// Cid 0 tells the server the player sails alone; otherwise the chosen helper's cid is
		// sent.
		int cid = (!this.mCurrentTransportActor.IsHelper) ? 0 : this.mCurrentTransportActor.Cid;
		// Done before sending so MyTradeShipItemData carries the best carried quality; this needs
		// TradeShip to have been read or set first.
		this.SetBestQuailtyGoods();
		this.mbRequesting = true;
		GameMgr.Instance.rpc.DesCall("shipping_trade_go", new object[]
		{
			goodsList,
			cid,
			this.mTradeShip.ShipID
		}, new SelreNo.SelreNoCallback(this.OnRequestShipTradeBeginGo));
	}

	private void OnRequestShipTradeBeginGo(JSONObject response)
	{
		this.mbRequesting = false;
		// Reply slots under response[1]: 0 channel ships, 1 pending lucky event, 2 rob logs, 3
		// lucky logs, 4 rest rob times.
		int result = (int)response[0].n;
		if (result == 0)
		{
			this.mBuyIDList.Clear();
			this.mIsPause = false;
			this.mTradeState = 100;
			// This event fires before the sea data below is rebuilt, so its listeners see state
			// 100 with the old logs. EID_SHIP_OPEN_SEA at the end follows the full rebuild.
			EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_SHIP_TRADE_BUY_GOODS, result));
			// The departure time is taken from the synced server clock rather than from the reply.
			this.mEnterTime = (long)TimeSync.ServerTimeSeconds;
			this.mLuckyLogList = new List<List<LuckyEventData>>();
			this.mRobLogList = new List<List<RobInfoData>>();
			this.mShipsInChannel = new List<TradeShipItemData>();
			JSONObject channelShips = response[1][0];
			JSONObject luckyData = response[1][1];
			// An empty entry means no lucky event is pending; otherwise slot 0 is its ID, which
			// AddLuckyGoods later applies.
			if (luckyData.Count == 0)
			{
				this.mLuckyEvent = null;
			}
			else
			{
				this.mLuckyEvent = new LuckyEventData((int)luckyData[0].n);
			}
			JSONObject robLogs = response[1][2];
			JSONObject luckyLogs = response[1][3];
			this.mRestRobTimes = (int)response[1][4].n;
			for (int i = 0; i < channelShips.Count; i++)
			{
				TradeShipItemData tradeShipItemData = new TradeShipItemData((int)channelShips[i][1].n, (int)channelShips[i][2].n, false);
				tradeShipItemData.PlayerCid = (int)channelShips[i][0].n;
				List<VirtualItem> mightGoods = new List<VirtualItem>();
				JSONObject goodsData = channelShips[i][3];
				for (int j = 0; j < goodsData.Count; j++)
				{
					VirtualItem virtualItem = VirtualItem.Creator((int)goodsData[j][0].n);
					virtualItem.Count = (int)goodsData[j][1].n;
					mightGoods.Add(virtualItem);
				}
				tradeShipItemData.MightGoods = mightGoods;
				tradeShipItemData.Speed = (int)channelShips[i][4].n;
				tradeShipItemData.EnterTime = channelShips[i][5].n;
				tradeShipItemData.RestBeRobTimes = (int)channelShips[i][6].n;
				tradeShipItemData.BeBobByMeTimes = (int)channelShips[i][7].n;
				tradeShipItemData.PlayerIsHelper = ((int)channelShips[i][8].n == 1);
				tradeShipItemData.PlayerIconId = (int)channelShips[i][9].n;
				tradeShipItemData.PlayerName = channelShips[i][10].str;
				tradeShipItemData.PlayerFighting = (int)channelShips[i][11].n;
				tradeShipItemData.PlayerLevel = (int)channelShips[i][12].n;
				tradeShipItemData.PlayerGuildName = channelShips[i][13].str;
				this.mShipsInChannel.Add(tradeShipItemData);
			}
			for (int k = 0; k < robLogs.Count; k++)
			{
				List<RobInfoData> robLog = new List<RobInfoData>();
				JSONObject robRound = robLogs[k];
				for (int l = 0; l < robRound.Count; l++)
				{
					JSONObject robData = robRound[l];
					RobInfoData robInfoData = new RobInfoData();
					robInfoData.RobTime = robData[0].n;
					robInfoData.AttackName = robData[3].str;
					robInfoData.DefenseName = robData[5].str;
					int type = 0;
					if ((int)robData[1].n == 1)
					{
						if ((int)robData[2].n == 1)
						{
							type = 3;
						}
						else
						{
							type = 4;
						}
					}
					else
					{
						if (!this.mRobMePeopleNameList.Contains(robInfoData.AttackName))
						{
							this.mRobMePeopleNameList.Add(robInfoData.AttackName);
						}
						if ((int)robData[2].n == 1)
						{
							type = 1;
						}
						else
						{
							type = 2;
						}
					}
					List<ShipGoodsItem> robGoods = new List<ShipGoodsItem>();
					JSONObject robGoodsData = robData[4];
					if (type == 1)
					{
						robGoodsData = robData[6];
					}
					for (int m = 0; m < robGoodsData.Count; m++)
					{
						ShipGoodsItem shipGoodsItem = new ShipGoodsItem((int)robGoodsData[m][1].n);
						shipGoodsItem.Count = (int)robGoodsData[m][2].n;
						robGoods.Add(shipGoodsItem);
					}
					robInfoData.RobGoods = robGoods;
					if (type != 4)
					{
						robInfoData.Type = type;
						robLog.Add(robInfoData);
					}
				}
				this.mRobLogList.Add(robLog);
			}
			// Adds an empty rob log for the current leg when the logs plus the remaining trades
			// come to fewer than 4. Example: 0 logs and 3 remaining gives 3 < 4, so one empty list
			// is added; 1 log and 3 remaining gives 4, so none is. OnRequestShipTradeRob writes
			// into the last list.
			if (this.mRobLogList.Count + this.mTradeRestTimes < 4)
			{
				List<RobInfoData> emptyRobLog = new List<RobInfoData>();
				this.mRobLogList.Add(emptyRobLog);
			}
			for (int n = 0; n < luckyLogs.Count; n++)
			{
				List<LuckyEventData> luckyLog = new List<LuckyEventData>();
				JSONObject luckyRound = luckyLogs[n];
				for (int e = 0; e < luckyRound.Count; e++)
				{
					JSONObject luckyEntry = luckyRound[e];
					LuckyEventData luckyEventData = new LuckyEventData((int)luckyEntry[1].n);
					luckyEventData.LuckyEventTime = luckyEntry[0].n;
					luckyLog.Add(luckyEventData);
				}
				this.mLuckyLogList.Add(luckyLog);
			}
			// Same padding rule for the lucky logs, using the same remaining-trade count.
			if (this.mLuckyLogList.Count + this.mTradeRestTimes < 4)
			{
				List<LuckyEventData> emptyLuckyLog = new List<LuckyEventData>();
				this.mLuckyLogList.Add(emptyLuckyLog);
			}
			this.mMyTradeShipItemData.EnterTime = this.mEnterTime;
			this.mMyTradeShipItemData.BestGoodsQuailty = this.mBestGoodsQuailty;
			if (this.mMyTradeShipItemData != null)
			{
				this.mMyTradeShipItemData.SetPosition();
			}
			EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_SHIP_OPEN_SEA, result));
		}
	}

	public void RequestShipTradeRob()
	{
		if (this.mbRequesting)
		{
			return;
		}
		this.mbRequesting = true;
		// Targets the ship currently being viewed, so SeeTradeShip must be set before this call.
		GameMgr.Instance.rpc.DesCall("shipping_trade_rob", this.mSeeTradeShip.PlayerCid, new SelreNo.SelreNoCallback(this.OnRequestShipTradeRob));
	}

	private void OnRequestShipTradeRob(JSONObject response)
	{
		this.mbRequesting = false;
		int result = (int)response[0].n;
		if (result == 0)
		{
			// Own carried goods come back in slot 1 as [id, count] without discount, and the
			// weight is rebuilt from them.
			this.mIsPause = true;
			JSONObject carriedGoods = response[1][1];
			this.mCurrentGoods = new List<ShipGoodsItem>();
			this.mCurrentWeight = 0;
			for (int i = 0; i < carriedGoods.Count; i++)
			{
				ShipGoodsItem shipGoodsItem = new ShipGoodsItem((int)carriedGoods[i][0].n);
				shipGoodsItem.Count = (int)carriedGoods[i][1].n;
				this.mCurrentGoods.Add(shipGoodsItem);
				this.mCurrentWeight += shipGoodsItem.Weight * shipGoodsItem.Count;
			}
			this.SortCurrentGoods();
			JSONObject robData = response[1][2];
			if (this.mRobLogList == null)
			{
				this.mRobLogList = new List<List<RobInfoData>>();
			}
			// The new rob entry goes into the last round's log, and one is created if no log
			// exists yet.
			int logIndex = this.mRobLogList.Count - 1;
			if (logIndex < 0)
			{
				List<RobInfoData> newRobLog = new List<RobInfoData>();
				this.mRobLogList.Add(newRobLog);
				logIndex = 0;
			}
			List<RobInfoData> currentLog = this.mRobLogList[logIndex];
			RobInfoData robInfoData = new RobInfoData();
			robInfoData.RobTime = robData[0].n;
			robInfoData.AttackName = robData[3].str;
			robInfoData.DefenseName = robData[5].str;
			int type = 0;
			// Only when the local player is marked as the attacker are the rob count and the
			// viewed ship's counters changed. Otherwise type stays 0 and the entry is still
			// logged.
			if ((int)robData[1].n == 1)
			{
				this.mRestRobTimes--;
				if ((int)robData[2].n == 1)
				{
					type = 3;
					this.mSeeTradeShip.BeBobByMeTimes++;
					this.mSeeTradeShip.RestBeRobTimes--;
				}
				else
				{
					type = 4;
				}
			}
			List<ShipGoodsItem> robGoods = new List<ShipGoodsItem>();
			JSONObject robGoodsData = robData[4];
			for (int j = 0; j < robGoodsData.Count; j++)
			{
				ShipGoodsItem robItem = new ShipGoodsItem((int)robGoodsData[j][1].n);
				robItem.Count = (int)robGoodsData[j][2].n;
				robGoods.Add(robItem);
			}
			robInfoData.RobGoods = robGoods;
			// A failed rob of type 4 is not logged but is still kept in RobEvent, so the UI can
			// show the result of the latest attempt.
			robInfoData.Type = type;
			if (type != 4)
			{
				currentLog.Add(robInfoData);
			}
			this.mRobEvent = robInfoData;
			this.SetBestQuailtyGoods();
			EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_UI_SHIP_TRADE_ROB_HAPPEN, 0));
		}
	}

	public void RequestShipTradeArrivedIsland(int islandID)
	{
		if (this.mbRequesting)
		{
			return;
		}
		// Stored before sending because the callback uses it as the new state and as the catalogue
		// key.
		this.mIslandID = islandID;
		this.mbRequesting = true;
		// The auto-sail flag is sent as 0 or 1 together with the island ID.
		int autoSail = (!this.mIsAutoSail) ? 0 : 1;
		GameMgr.Instance.rpc.DesCall("shipping_trade_get_on_island", new object[]
		{
			autoSail,
			islandID
		}, new SelreNo.SelreNoCallback(this.OnRequestShipTradeArrivedIsland));
	}

	private void OnRequestShipTradeArrivedIsland(JSONObject response)
	{
		this.mbRequesting = false;
		int result = (int)response[0].n;
		if (result == 0)
		{
			this.mIsPause = true;
			// Docked: the state becomes the island ID, as the status reply uses for islands 1 and
			// 2.
			this.mTradeState = this.mIslandID;
			EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_SHIP_TRADE_BUY_GOODS, result));
			this.mCurrentGoods = new List<ShipGoodsItem>();
			this.mShopGoods = new List<ShipGoodsItem>();
			this.mShopGoodsID = new List<int>();
			this.SetAllShowGoods(this.mIslandID);
			// Shop entries are [id, count, discount, optional buy island]; the fourth value is
			// read only when present.
			JSONObject shopData = response[1][0];
			for (int i = 0; i < shopData.Count; i++)
			{
				ShipGoodsItem shipGoodsItem = new ShipGoodsItem((int)shopData[i][0].n);
				shipGoodsItem.Count = (int)shopData[i][1].n;
				shipGoodsItem.Discount = (int)shopData[i][2].n;
				if (shopData[i].Count > 3)
				{
					shipGoodsItem.GoodsBuyIsland = (int)shopData[i][3].n;
				}
				this.mShopGoods.Add(shipGoodsItem);
				this.mShopGoodsID.Add((int)shopData[i][0].n);
			}
			this.SortShopGoods();
			JSONObject carriedData = response[1][1];
			this.mCurrentWeight = 0;
			for (int j = 0; j < carriedData.Count; j++)
			{
				ShipGoodsItem carriedItem = new ShipGoodsItem((int)carriedData[j][0].n);
				carriedItem.Count = (int)carriedData[j][1].n;
				carriedItem.Discount = (int)carriedData[j][2].n;
				if (carriedData[j].Count > 3)
				{
					carriedItem.GoodsBuyIsland = (int)carriedData[j][3].n;
				}
				this.mCurrentGoods.Add(carriedItem);
				this.mCurrentWeight += carriedItem.Weight * carriedItem.Count;
			}
			this.SortCurrentGoods();
			this.mTempCoinCount = (int)response[1][2].n;
			// In manual mode the trade page opens for buying and selling. With auto sail, or when
			// running in the background, the ship leaves the island at once; the guard was cleared
			// at the top, so that call goes through.
			if (!this.mIsAutoInBackGround)
			{
				if (!this.mIsAutoSail)
				{
					UIManager.Instance.OpenPage(UIPageIDs.PID_SHIP_TRADE, null);
				}
				else
				{
					this.RequestShipTradeLevelIsland();
				}
			}
			else
			{
				this.RequestShipTradeLevelIsland();
			}
		}
	}

	public void RequestShipTradeBuyOrSell(List<ShipGoodsItem> sellGoods, List<ShipGoodsItem> buyGoods)
	{
		if (this.mbRequesting)
		{
			return;
		}
		// Sells and buys are sent together as two arrays of [id, count] pairs; either array may be
		// empty.
		List<List<int>> sellList = new List<List<int>>();
		for (int i = 0; i < sellGoods.Count; i++)
		{
			List<int> sellEntry = new List<int>
			{
				sellGoods[i].ID,
				sellGoods[i].Count
			};
			sellList.Add(sellEntry);
		}
		List<List<int>> buyList = new List<List<int>>();
		for (int j = 0; j < buyGoods.Count; j++)
		{
			List<int> buyEntry = new List<int>
			{
				buyGoods[j].ID,
				buyGoods[j].Count
			};
			buyList.Add(buyEntry);
		}
		this.mbRequesting = true;
		GameMgr.Instance.rpc.DesCall("shipping_trade_sell_and_buy", new object[]
		{
			sellList.ToArray(),
			buyList.ToArray()
		}, new SelreNo.SelreNoCallback(this.OnRequestShipTradeBuyOrSell));
	}

	private void OnRequestShipTradeBuyOrSell(JSONObject response)
	{
		this.mbRequesting = false;
		int result = (int)response[0].n;
		if (result == 0)
		{
			this.mCurrentGoods = new List<ShipGoodsItem>();
			this.mShopGoods = new List<ShipGoodsItem>();
			this.mShopGoodsID = new List<int>();
			// The catalogue is rebuilt for mIslandID, which the arrival or status path set
			// earlier.
			this.SetAllShowGoods(this.mIslandID);
			JSONObject shopData = response[1][0];
			for (int i = 0; i < shopData.Count; i++)
			{
				ShipGoodsItem shipGoodsItem = new ShipGoodsItem((int)shopData[i][0].n);
				shipGoodsItem.Count = (int)shopData[i][1].n;
				shipGoodsItem.Discount = (int)shopData[i][2].n;
				if (shopData[i].Count > 3)
				{
					shipGoodsItem.GoodsBuyIsland = (int)shopData[i][3].n;
				}
				this.mShopGoods.Add(shipGoodsItem);
				this.mShopGoodsID.Add((int)shopData[i][0].n);
			}
			this.SortShopGoods();
			JSONObject carriedData = response[1][1];
			this.mCurrentWeight = 0;
			for (int j = 0; j < carriedData.Count; j++)
			{
				ShipGoodsItem carriedItem = new ShipGoodsItem((int)carriedData[j][0].n);
				carriedItem.Count = (int)carriedData[j][1].n;
				carriedItem.Discount = (int)carriedData[j][2].n;
				if (carriedData[j].Count > 3)
				{
					carriedItem.GoodsBuyIsland = (int)carriedData[j][3].n;
				}
				this.mCurrentGoods.Add(carriedItem);
				this.mCurrentWeight += carriedItem.Weight * carriedItem.Count;
			}
			this.SortCurrentGoods();
			this.mTempCoinCount = (int)response[1][2].n;
			EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_UI_SHIP_TRADE_SELL_OR_BUY_SUCCESS, result));
		}
	}

	public void RequestShipTradeLevelIsland()
	{
		if (this.mbRequesting)
		{
			return;
		}
		// Refreshes the best carried quality before leaving so the ship marker shows it on the
		// sea.
		this.SetBestQuailtyGoods();
		this.mbRequesting = true;
		// The current state, which is the island ID, is sent so the server knows which island is
		// being left.
		GameMgr.Instance.rpc.DesCall("shipping_trade_go_on", this.mTradeState, new SelreNo.SelreNoCallback(this.OnRequestShipTradeLevelIsland));
	}

	private void OnRequestShipTradeLevelIsland(JSONObject response)
	{
		this.mbRequesting = false;
		int result = (int)response[0].n;
		if (result == 0)
		{
			this.mBuyIDList.Clear();
			this.mIsPause = false;
			// Island ID + 100 marks sailing from that island. Example: leaving island 2 gives
			// state 102, which the status reply treats as at sea.
			this.mTradeState += 100;
			EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_SHIP_TRADE_BUY_GOODS, result));
			this.mEnterTime = (long)TimeSync.ServerTimeSeconds;
			this.mLuckyLogList = new List<List<LuckyEventData>>();
			this.mRobLogList = new List<List<RobInfoData>>();
			this.mShipsInChannel = new List<TradeShipItemData>();
			JSONObject channelShips = response[1][0];
			JSONObject luckyData = response[1][1];
			if (luckyData.Count == 0)
			{
				this.mLuckyEvent = null;
			}
			else
			{
				this.mLuckyEvent = new LuckyEventData((int)luckyData[0].n);
			}
			JSONObject robLogs = response[1][2];
			JSONObject luckyLogs = response[1][3];
			this.mRestRobTimes = (int)response[1][4].n;
			for (int i = 0; i < channelShips.Count; i++)
			{
				TradeShipItemData tradeShipItemData = new TradeShipItemData((int)channelShips[i][1].n, (int)channelShips[i][2].n, false);
				tradeShipItemData.PlayerCid = (int)channelShips[i][0].n;
				List<VirtualItem> mightGoods = new List<VirtualItem>();
				JSONObject goodsData = channelShips[i][3];
				for (int j = 0; j < goodsData.Count; j++)
				{
					VirtualItem virtualItem = VirtualItem.Creator((int)goodsData[j][0].n);
					virtualItem.Count = (int)goodsData[j][1].n;
					mightGoods.Add(virtualItem);
				}
				tradeShipItemData.MightGoods = mightGoods;
				tradeShipItemData.Speed = (int)channelShips[i][4].n;
				tradeShipItemData.EnterTime = channelShips[i][5].n;
				tradeShipItemData.RestBeRobTimes = (int)channelShips[i][6].n;
				tradeShipItemData.BeBobByMeTimes = (int)channelShips[i][7].n;
				tradeShipItemData.PlayerIsHelper = ((int)channelShips[i][8].n == 1);
				tradeShipItemData.PlayerIconId = (int)channelShips[i][9].n;
				tradeShipItemData.PlayerName = channelShips[i][10].str;
				tradeShipItemData.PlayerFighting = (int)channelShips[i][11].n;
				tradeShipItemData.PlayerLevel = (int)channelShips[i][12].n;
				tradeShipItemData.PlayerGuildName = channelShips[i][13].str;
				this.mShipsInChannel.Add(tradeShipItemData);
			}
			for (int k = 0; k < robLogs.Count; k++)
			{
				List<RobInfoData> robLog = new List<RobInfoData>();
				JSONObject robRound = robLogs[k];
				for (int l = 0; l < robRound.Count; l++)
				{
					JSONObject robData = robRound[l];
					RobInfoData robInfoData = new RobInfoData();
					robInfoData.RobTime = robData[0].n;
					robInfoData.AttackName = robData[3].str;
					robInfoData.DefenseName = robData[5].str;
					int type = 0;
					if ((int)robData[1].n == 1)
					{
						if ((int)robData[2].n == 1)
						{
							type = 3;
						}
						else
						{
							type = 4;
						}
					}
					else
					{
						if (!this.mRobMePeopleNameList.Contains(robInfoData.AttackName))
						{
							this.mRobMePeopleNameList.Add(robInfoData.AttackName);
						}
						if ((int)robData[2].n == 1)
						{
							type = 1;
						}
						else
						{
							type = 2;
						}
					}
					List<ShipGoodsItem> robGoods = new List<ShipGoodsItem>();
					JSONObject robGoodsData = robData[4];
					if (type == 1)
					{
						robGoodsData = robData[6];
					}
					for (int m = 0; m < robGoodsData.Count; m++)
					{
						ShipGoodsItem shipGoodsItem = new ShipGoodsItem((int)robGoodsData[m][1].n);
						shipGoodsItem.Count = (int)robGoodsData[m][2].n;
						robGoods.Add(shipGoodsItem);
					}
					robInfoData.RobGoods = robGoods;
					if (type != 4)
					{
						robInfoData.Type = type;
						robLog.Add(robInfoData);
					}
				}
				this.mRobLogList.Add(robLog);
			}
			for (int n = 0; n < luckyLogs.Count; n++)
			{
				List<LuckyEventData> luckyLog = new List<LuckyEventData>();
				JSONObject luckyRound = luckyLogs[n];
				for (int e = 0; e < luckyRound.Count; e++)
				{
					JSONObject luckyEntry = luckyRound[e];
					LuckyEventData luckyEventData = new LuckyEventData((int)luckyEntry[1].n);
					luckyEventData.LuckyEventTime = luckyEntry[0].n;
					luckyLog.Add(luckyEventData);
				}
				this.mLuckyLogList.Add(luckyLog);
			}
			this.mMyTradeShipItemData.EnterTime = this.mEnterTime;
			this.mMyTradeShipItemData.BestGoodsQuailty = this.mBestGoodsQuailty;
			if (this.mMyTradeShipItemData != null)
			{
				this.mMyTradeShipItemData.SetPosition();
			}
			// The sea is opened for manual play, only refreshed during auto sail, and no event is
			// sent while in background.
			if (!this.mIsAutoInBackGround)
			{
				if (!this.IsAutoSail)
				{
					EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_SHIP_OPEN_SEA, result));
				}
				else
				{
					EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_UI_SHIP_TRADE_REFRESH_SEA, 0));
				}
			}
		}
	}

	public void RequestShipTradeEnd()
	{
		if (this.mbRequesting)
		{
			return;
		}
		this.mbRequesting = true;
		// Both paths send 3 to the same server call. The global flag chooses between the protocol
		// reply with item diffs and the older JSON reply.
		if (RewardProcess.ENABLE_REWARD_PROCESSOR)
		{
			ProtocolProxy.Request<ProtoShippingTradeReturn>("shipping_trade_return", 3, new ResponseCallBack<ProtoShippingTradeReturn>(this.OnShippingTradeReturn), false);
		}
		else
		{
			GameMgr.Instance.rpc.DesCall("shipping_trade_return", 3, new SelreNo.SelreNoCallback(this.OnRequestShipTradeEnd));
		}
	}

	private void OnShippingTradeReturn(ProtoShippingTradeReturn response)
	{
		this.mbRequesting = false;
		if (response.Result == 0)
		{
			// The ended state is set and announced before the reward handling, and one trade is
			// used up.
			this.mTradeState = 3;
			EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_SHIP_TRADE_BUY_GOODS, response.Result));
			this.mTradeRestTimes--;
			// The items for display are computed before ProcessReward runs, and that result is
			// what the reward page receives.
			ProtoItemInfo[] items = RewardProcess.GetDiffRewardsForShow(response.afterItems, null, RewardFrom.Unknown, 0);
			RewardProcess.ProcessReward(RewardFrom.ShippingTrade, response.afterItems, false);
			// The per-trade goods, ship and counters are reset before the next purchase starts.
			// mEndGetReward and the logs are not touched.
			this.ClearShipTradeInfo();
			JSONObject pageParam = new JSONObject();
			pageParam.AddField("overlap", true);
			pageParam.AddField("proto_items", ProtoItemInfo.SummaryArrayToJson(items));
			UIManager.Instance.OpenPage(UIPageIDs.PID_SHIP_TRADE_REWARD, pageParam);
			this.RequestShipTradeBeginBuy();
		}
	}

	private void OnRequestShipTradeEnd(JSONObject response)
	{
		this.mbRequesting = false;
		int result = (int)response[0].n;
		if (result == 0)
		{
			this.mIsPause = true;
			// Filled here and left untouched by ClearShipTradeInfo, so the reward page can read
			// EndGetReward afterwards.
			this.mEndGetReward = new List<VirtualItem>();
			this.mTradeState = 3;
			EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_SHIP_TRADE_BUY_GOODS, result));
			JSONObject rewardData = response[1][1];
			LocalPlayerInfoData localPlayerInfo = GameMgr.Instance.LocalPlayerInfo;
			JSONObject itemList = rewardData[0];
			this.mTradeRestTimes--;
			for (int i = 0; i < itemList.Count; i++)
			{
				// Each reward entry is [type, id, total]. The total is treated as the new amount
				// owned, so the gain is that total minus what the player holds now.
				int itemID = (int)itemList[i][1].n;
				int itemType = (int)itemList[i][0].n;
				int totalCount = (int)itemList[i][2].n;
				VirtualItem rewardItem = VirtualItem.Creator(itemID, itemType, totalCount);
				VirtualItem gainItem = VirtualItem.Creator(itemID);
				int ownedCount = 0;
				if (localPlayerInfo.Inventory.GetItem(itemID) != null)
				{
					ownedCount = localPlayerInfo.Inventory.GetItem(itemID).Count;
				}
				else if (itemID == (int)EItemID.GOLD)
				{
					ownedCount = localPlayerInfo.Gold;
				}
				else if (itemID == (int)EItemID.DIAMOND)
				{
					ownedCount = localPlayerInfo.Credit;
				}
				// The owned count comes from the inventory, or else gold or diamonds, or else is
				// 0. Example: 120 gold held and a total of 150 gives a gain of 30; a gain of zero
				// or less is skipped.
				gainItem.Count = totalCount - ownedCount;
				if (gainItem.Count > 0)
				{
					this.mEndGetReward.Add(gainItem);
					UIUtility.ReceiveReward(rewardItem);
				}
			}
			this.ClearShipTradeInfo();
			JSONObject pageParam = new JSONObject();
			pageParam.AddField("overlap", true);
			UIManager.Instance.OpenPage(UIPageIDs.PID_SHIP_TRADE_REWARD, pageParam);
			this.RequestShipTradeBeginBuy();
		}
	}

	private void SetRefreshPrice()
	{
		// Cost table 0 holds the normal refresh, with 1-based keys. The next refresh uses key
		// RefreshTimes + 1, capped at the row count. Example: 5 rows and 0 refreshes gives key 1;
		// 7 refreshes gives 8 ≥ 5, so key 5. A missing key leaves the price unchanged.
		ShippingTradeFreshCostTable shippingTradeFreshCostTable = DataTableMgr.Instance.GetShippingTradeFreshCostTable(0);
		if (shippingTradeFreshCostTable != null)
		{
			int index = 1;
			if (this.mRefreshTimes + 1 >= shippingTradeFreshCostTable.data.Count)
			{
				index = shippingTradeFreshCostTable.data.Count;
			}
			else
			{
				index = this.mRefreshTimes + 1;
			}
			ShippingTradeFreshCostTable.stShippingTradeFreshCostParam stShippingTradeFreshCostParam;
			if (shippingTradeFreshCostTable.data.TryGetValue(index, out stShippingTradeFreshCostParam))
			{
				ItemData[] cost = stShippingTradeFreshCostParam.Cost;
				ItemData itemData = cost[0];
				this.mRefreshPrice = itemData.Count;
			}
		}
	}

	private void SetBestRefreshPrice()
	{
		// Same lookup on cost table 1 for the one-key refresh. The price is the count of the first
		// cost item in the row.
		ShippingTradeFreshCostTable shippingTradeFreshCostTable = DataTableMgr.Instance.GetShippingTradeFreshCostTable(1);
		if (shippingTradeFreshCostTable != null)
		{
			int index = 1;
			if (this.mBestRefreshTimes + 1 >= shippingTradeFreshCostTable.data.Count)
			{
				index = shippingTradeFreshCostTable.data.Count;
			}
			else
			{
				index = this.mBestRefreshTimes + 1;
			}
			ShippingTradeFreshCostTable.stShippingTradeFreshCostParam stShippingTradeFreshCostParam;
			if (shippingTradeFreshCostTable.data.TryGetValue(index, out stShippingTradeFreshCostParam))
			{
				ItemData[] cost = stShippingTradeFreshCostParam.Cost;
				ItemData itemData = cost[0];
				this.mBestRefreshPrice = itemData.Count;
			}
		}
	}

	/// <summary>
	/// Maximum quality among the carried goods, or 0 when none are carried. The result is also
	/// pushed to MyTradeShipItemData, which must already exist.
	/// </summary>
	private void SetBestQuailtyGoods()
	{
		this.mBestGoodsQuailty = 0;
		for (int i = 0; i < this.mCurrentGoods.Count; i++)
		{
			if (this.mCurrentGoods[i].Quality > this.mBestGoodsQuailty)
			{
				this.mBestGoodsQuailty = this.mCurrentGoods[i].Quality;
			}
		}
		this.mMyTradeShipItemData.BestGoodsQuailty = this.mBestGoodsQuailty;
	}

	/// <summary>
	/// Falls back to the current transport actor when the helper list has not been loaded or the
	/// cid is not in it.
	/// </summary>
	public PlayerParam GetHelperItemByID(int cid)
	{
		if (this.mAllHelper == null)
		{
			return this.mCurrentTransportActor;
		}
		for (int i = 0; i < this.mAllHelper.Count; i++)
		{
			if (this.mAllHelper[i].Cid == cid)
			{
				return this.mAllHelper[i];
			}
		}
		return this.mCurrentTransportActor;
	}

	/// <summary>
	/// Linear search through the carried goods; returns null when the ID is not there.
	/// AddLuckyGoods uses it to merge counts.
	/// </summary>
	public ShipGoodsItem GetCurrentGoodsByID(int id)
	{
		for (int i = 0; i < this.mCurrentGoods.Count; i++)
		{
			if (this.mCurrentGoods[i].ID == id)
			{
				return this.mCurrentGoods[i];
			}
		}
		return null;
	}

	/// <summary>
	/// Searches the shop list, not the catalogue, and returns null on a miss.
	/// </summary>
	public ShipGoodsItem GetShowGoodsByID(int id)
	{
		for (int i = 0; i < this.mShopGoods.Count; i++)
		{
			if (this.mShopGoods[i].ID == id)
			{
				return this.mShopGoods[i];
			}
		}
		return null;
	}

	/// <summary>
	/// Swap-based sort from high to low quality. It is not stable, so goods of equal quality may
	/// change order.
	/// </summary>
	private void SortShopGoods()
	{
		for (int i = 0; i < this.mShopGoods.Count - 1; i++)
		{
			for (int j = i + 1; j < this.mShopGoods.Count; j++)
			{
				if (this.mShopGoods[i].Quality < this.mShopGoods[j].Quality)
				{
					ShipGoodsItem value = this.mShopGoods[i];
					this.mShopGoods[i] = this.mShopGoods[j];
					this.mShopGoods[j] = value;
				}
			}
		}
	}

	/// <summary>
	/// Same descending quality sort for the carried goods. It runs after every rebuild so the
	/// highest quality comes first.
	/// </summary>
	private void SortCurrentGoods()
	{
		for (int i = 0; i < this.mCurrentGoods.Count - 1; i++)
		{
			for (int j = i + 1; j < this.mCurrentGoods.Count; j++)
			{
				if (this.mCurrentGoods[i].Quality < this.mCurrentGoods[j].Quality)
				{
					ShipGoodsItem value = this.mCurrentGoods[i];
					this.mCurrentGoods[i] = this.mCurrentGoods[j];
					this.mCurrentGoods[j] = value;
				}
			}
		}
	}

	/// <summary>
	/// Groups by the localized Type string, so an entry whose Type matches neither keyword, such as
	/// the self actor with an empty Type, is dropped. Each group is sorted by fighting from high to
	/// low, and the friends group comes first.
	/// </summary>
	private List<PlayerParam> SortHelper(List<PlayerParam> allHelpers)
	{
		List<PlayerParam> sorted = new List<PlayerParam>();
		List<PlayerParam> friends = new List<PlayerParam>();
		List<PlayerParam> guildMembers = new List<PlayerParam>();
		for (int i = 0; i < allHelpers.Count; i++)
		{
			if (allHelpers[i].Type == KeywordsMgr.T("MSG_SHIP_TRADE_FRIEND_HELP_TYPE_FREIND"))
			{
				friends.Add(allHelpers[i]);
			}
			else if (allHelpers[i].Type == KeywordsMgr.T("MSG_SHIP_TRADE_FRIEND_HELP_TYPE_GUILD"))
			{
				guildMembers.Add(allHelpers[i]);
			}
		}
		for (int j = 0; j < friends.Count - 1; j++)
		{
			for (int k = j + 1; k < friends.Count; k++)
			{
				if (friends[j].Fighting < friends[k].Fighting)
				{
					PlayerParam value = friends[j];
					friends[j] = friends[k];
					friends[k] = value;
				}
			}
		}
		for (int l = 0; l < guildMembers.Count - 1; l++)
		{
			for (int m = l + 1; m < guildMembers.Count; m++)
			{
				if (guildMembers[l].Fighting < guildMembers[m].Fighting)
				{
					PlayerParam temp = guildMembers[l];
					guildMembers[l] = guildMembers[m];
					guildMembers[m] = temp;
				}
			}
		}
		for (int n = 0; n < friends.Count; n++)
		{
			sorted.Add(friends[n]);
		}
		for (int g = 0; g < guildMembers.Count; g++)
		{
			sorted.Add(guildMembers[g]);
		}
		return sorted;
	}

	/// <summary>
	/// Resets the per-trade data and points the actor back at the local player. The refresh
	/// counters go through the setters so the prices reset too; logs, state and the shop ID list
	/// are left alone.
	/// </summary>
	private void ClearShipTradeInfo()
	{
		this.mCurrentGoods = new List<ShipGoodsItem>();
		this.mShopGoods = new List<ShipGoodsItem>();
		this.mTradeShip = null;
		this.mMyTradeShipItemData = null;
		this.SetCurrentTransportActor();
		this.RefreshTimes = 0;
		this.BestRefreshTimes = 0;
		this.mTempCoinCount = 0;
		this.mCurrentWeight = 0;
	}

	/// <summary>
	/// Describes the local player as the transport actor. The active team, or else the first team,
	/// supplies the fighting value, which stays at its default when neither exists.
	/// </summary>
	public void SetCurrentTransportActor()
	{
		LocalPlayerInfoData localPlayerInfo = GameMgr.Instance.LocalPlayerInfo;
		FightTeamData fightTeamData = localPlayerInfo.FightTeamData;
		FightTeamPrefab fightTeamPrefab = fightTeamData.CurrentActiveTeamPrefab;
		if (fightTeamPrefab == null)
		{
			fightTeamPrefab = fightTeamData.FightTeamPrefabs[0];
		}
		this.mCurrentTransportActor = default(PlayerParam);
		this.mCurrentTransportActor.Cid = localPlayerInfo.Cid;
		this.mCurrentTransportActor.IconId = localPlayerInfo.PortraitIconID;
		this.mCurrentTransportActor.Name = localPlayerInfo.NickName;
		this.mCurrentTransportActor.Level = localPlayerInfo.Level;
		if (fightTeamPrefab != null)
		{
			this.mCurrentTransportActor.Fighting = (int)fightTeamPrefab.CombatPower;
		}
		this.mCurrentTransportActor.GuildName = localPlayerInfo.GuildName;
		this.mCurrentTransportActor.IsHelper = false;
		this.mCurrentTransportActor.Type = string.Empty;
		// 99 is the rest-times value for the player's own actor, while helpers take theirs from
		// the helper list reply.
		this.mCurrentTransportActor.RestTimes = 99;
	}

	/// <summary>
	/// Full catalogue for an island from its table's ItemsOn list, with island 0 for the port. It
	/// stays empty when the table has no entry.
	/// </summary>
	private void SetAllShowGoods(int islandID)
	{
		this.mAllShopGoods = new List<ShipGoodsItem>();
		ShippingTradeIslandsTable shippingTradeIslandsTable = DataTableMgr.Instance.GetShippingTradeIslandsTable(islandID);
		if (shippingTradeIslandsTable != null)
		{
			List<int> itemsOn = shippingTradeIslandsTable.ItemsOn;
			for (int i = 0; i < itemsOn.Count; i++)
			{
				ShipGoodsItem item = new ShipGoodsItem(itemsOn[i]);
				this.mAllShopGoods.Add(item);
			}
		}
	}

	/// <summary>
	/// Applies the pending lucky event. Trade gold goes into the coin count; other goods are added
	/// to an existing carried item or appended as a new one, with the weight raised by weight ×
	/// count.
	/// </summary>
	public void AddLuckyGoods()
	{
		if (this.mLuckyEvent != null)
		{
			VirtualItem luckyItem = this.mLuckyEvent.GetItem;
			if (luckyItem.ID == (int)EItemID.SHIP_TRADE_GOLD)
			{
				this.mTempCoinCount += luckyItem.Count;
			}
			else
			{
				ShipGoodsItem shipGoodsItem = new ShipGoodsItem(luckyItem.ID);
				shipGoodsItem.Count = luckyItem.Count;
				ShipGoodsItem existingGoods = this.GetCurrentGoodsByID(luckyItem.ID);
				if (existingGoods == null)
				{
					this.mCurrentGoods.Add(shipGoodsItem);
					this.mCurrentWeight += shipGoodsItem.Weight * shipGoodsItem.Count;
					// Only a newly appended item needs a re-sort; raising the count of an existing
					// item keeps the order.
					this.SortCurrentGoods();
				}
				else
				{
					existingGoods.Count += shipGoodsItem.Count;
					this.mCurrentWeight += shipGoodsItem.Weight * shipGoodsItem.Count;
				}
			}
			// Raises the lucky red point the same way as an unread lucky log, then notifies the
			// UI.
			if (this.mShowRedPointIndex == 1)
			{
				this.mShowRedPointIndex = 3;
			}
			else if (this.mShowRedPointIndex == 0)
			{
				this.mShowRedPointIndex = 2;
			}
			EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_UI_SHIP_TRADE_LUCKY_HAPPEN, 0));
		}
	}
}
