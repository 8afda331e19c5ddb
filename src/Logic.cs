/*
 * Client-side state for a nine-card draw activity. A shared instance is created on first access
 * and loads the activity window from a data table. It asks the server for the current board, sends
 * card picks for checking, and turns the reply into rewards and a prize-level label. Each server
 * reply arrives in a callback that clears the shared isRequesting flag, updates the play count and
 * card or selection arrays, then dispatches an event so listeners can read the new properties.
 * Refresh keeps the current board in the Last* fields before clearing it.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class NewDalmCard
{
	/// <summary>
	/// Sizes both the current and the previous-round card arrays.
	/// </summary>
	private const int card_Count = 9;
	private DalmCardInformation[] cards_All;
	/// <summary>
	/// As filled by OnGetCards, each slot holds a server card index plus one, so 0 can mean empty;
	/// index 4 is stored as 5.
	/// </summary>
	private int[] cards_Selected;
	//当前选中的牌，记录前三张牌，用int数组，0没选中，1第一张，2第二张，3第三张牌
	private int play_Time;

	/// <summary>
	/// Snapshot of the previous round's selection and board, filled only by Refresh.
	/// </summary>
	private List<int> last_CardsSelected;
	private DalmCardInformation[] lastCards_All;
	private List<int> player;

	private bool _isSelected;


	bool isTrue;  //判断选择这张牌是否正确

	private ProtoItemInfo[] mLastRequestCheckRewards;

	private MsgInforMation _msg;   //广播消息


	static NewDalmCard m_Instance;

	bool isInit = false;
	/// <summary>
	/// Set when a request is sent and cleared at the top of each reply callback; while it is set,
	/// RequestGetCards returns without sending and RequestCardSelectResult returns 1.
	/// </summary>
	bool isRequesting = false;

	public NewDalmCard()
	{
	}

	/// <summary>
	/// The first access creates the instance and runs Init; isInit stops a second load.
	/// </summary>
	public static NewDalmCard Instance
	{
		get
		{
			if (m_Instance == null)
			{
				m_Instance = new NewDalmCard();
				m_Instance.Init();
			}

			return m_Instance;
		}
	}

	public bool IsSelected
	{
		get { return _isSelected; }
		set { _isSelected = value; }
	}
	#region 当前选中的牌，记录前三张牌，用int数组，0没选中，1第一张，2第二张，3第三张牌
	public int[] Cards_Selected
	{
		get { return cards_Selected; }
		set { cards_Selected = value; }
	}
	#endregion

	/// <summary>
	/// Counts the slots holding a nonzero value, so {5, 2, 0} gives 2; a null array gives 0.
	/// </summary>
	public int GetSelectCount()
	{
		if (Cards_Selected == null)
		{
			return 0;
		}
		int count = 0;
		for (int i = 0; i < Cards_Selected.Length; i++)
		{
			Debug.LogError(Cards_Selected[i]);
			if (Cards_Selected[i] > 0)
			{
				count++;
			}
		}
		return count;
	}

	public DalmCardInformation[] Cards_All
	{
		get { return cards_All; }
		set { cards_All = value; }
	}

	#region 将开牌倒数第二次选择的牌存储起来
	public List<int> Last_CardsSelected
	{
		get { return last_CardsSelected; }
		set { last_CardsSelected = value; }
	}
	#endregion

	public string LastRewardsNumLevel { get; private set; }


	public bool IsTrue
	{
		get { return isTrue; }
		set { isTrue = value; }
	}

	public MsgInforMation Msg
	{
		get { return _msg; }
		set { _msg = value; }
	}

	public DalmCardInformation[] LastCards_All
	{
		get { return lastCards_All; }
		set { lastCards_All = value; }
	}

	public int Play_Time
	{
		get { return play_Time; }
		set { play_Time = value; }
	}

	/// <summary>
	/// 获取上次开牌选择的牌
	/// </summary>
	/// <returns></returns>
	public int[] GetLastCardSelectArr()
	{
		// Copies the current Cards_Selected, not Last_CardsSelected, into a new three-slot array,
		// so callers can change the result without touching state.
		int[] cards = new int[3];
		int i = 0;
		foreach (var item in Cards_Selected)
		{
			cards[i] = item;
			i++;
		}
		return cards;
	}


	/// <summary>
	/// 展板传过来的牌的信息
	/// </summary>
	/// <param name="card"></param>
	/// <returns></returns>
	public int[] GetCardsInformation(DalmCardInformation card)
	{
		if (card == null)
		{
			return null;
		}
		// Packs a card as color, form, count, in that order.
		int[] info = new int[] { (int)card.Color, (int)card.Form, card.Count };
		return info;
	}



	public static DateTime StartTime
	{
		get;
		private set;
	}

	public static DateTime EndTime
	{
		get;
		private set;
	}

	public string StartTimeString { get; private set; }

	public string EndTimeString { get; private set; }

	/// <summary>
	/// Inclusive at both ends, measured against TimeSync.LocalDateTime.
	/// </summary>
	public bool IsInTimeOpen
	{
		get
		{
			if (TimeSync.LocalDateTime >= StartTime && TimeSync.LocalDateTime <= EndTime)
			{
				return true;
			}
			return false;
		}
	}

	#region 数据加载
	/// <summary>
	/// 数据加载
	/// </summary>
	private void Init()
	{
		if (isInit)
		{
			return;
		}
		isInit = true;
		Cards_All = new DalmCardInformation[card_Count];//9张牌
		Cards_Selected = new int[3];
		Last_CardsSelected = new List<int>();
		LastCards_All = new DalmCardInformation[card_Count];
		player = new List<int>();
		IsSelected = false;
		// Only the table's first entry is read; an empty table leaves both times at their
		// defaults.
		var dic = DataTableMgr.Instance.GetTableByName("new_dalmcard_condition");

		var enumerator = dic.GetEnumerator();

		if (enumerator.MoveNext())
		{
			NewDalmcardConditionTable table = enumerator.Current.Value as NewDalmcardConditionTable;
			StartTimeString = table.begin_time;
			EndTimeString = table.end_time;

			// The substrings take characters 0-3, 5-6, 8-9, 11-12, 14-15 and 17-18, dropping one
			// separator between each field. A time like 2000-01-02 03:04:05 becomes 20000102030405
			// before conversion. A string shorter than 19 characters throws.
			StartTime = DateTimeUtil.convertTime(table.begin_time.Substring(0, 4) + table.begin_time.Substring(5, 2) +
				table.begin_time.Substring(8, 2) + table.begin_time.Substring(11, 2) + table.begin_time.Substring(14, 2) + table.begin_time.Substring(17, 2));
			//活动开始时间
			EndTime = DateTimeUtil.convertTime(table.end_time.Substring(0, 4) + table.end_time.Substring(5, 2) +
				table.end_time.Substring(8, 2) + table.end_time.Substring(11, 2) + table.end_time.Substring(14, 2) + table.end_time.Substring(17, 2));
			//活动结束时间


		}
	}
	#endregion

	#region 开牌
	/// <summary>
	/// Copies selections and board into fresh Last* containers holding the same card objects, then
	/// replaces the current ones with empty arrays, all slots 0 or null.
	/// </summary>
	public void Refresh()
	{
		Last_CardsSelected = new List<int>();
		foreach (var item in Cards_Selected)
		{
			Last_CardsSelected.Add(item);
		}
		LastCards_All = new DalmCardInformation[card_Count];
		for (int i = 0; i < card_Count; i++)
		{
			LastCards_All[i] = Cards_All[i];
		}
		Cards_Selected = new int[3];
		Cards_All = new DalmCardInformation[card_Count];
	}

	#endregion

	#region 请求展板数据
	/// <summary>
	/// 请求展板数据
	/// </summary>
	#region RequestGetCards
	public void RequestGetCards()
	{
		if (isRequesting)
		{
			return;
		}
		isRequesting = true;
		// Sends no arguments; the reply goes to OnGetCards.
		ProtocolProxy.RequestCommon("dalmcard_access_to_information", new object[0], _columns => OnGetCards(_columns), true);
	}
	#endregion

	//展板打乱牌，获取存储数据，服务器回发响应
	private void OnGetCards(JSONObject json)
	{
		// Cleared before any check, so an empty or failed reply still allows the next request.
		isRequesting = false;
		if (json == null || json.Count == 0)
		{
			return;
		}
		// A null first element counts as failure; the payload in element 1 is [play count, card
		// triples, selected indices].
		if (json[0] == null)
		{
			return;
		}
		var arrayJson = json[1];
		Play_Time = (int)arrayJson[0].n;
		var cardJson = arrayJson[1];//索引1返回牌的信息
		// Each entry is a color, form, count triple written to position i, so the reply must hold
		// at most nine cards.
		for (int i = 0, cnt = cardJson.Count; i < cnt; i++)
		{
			var ch = cardJson[i];
			int color = (int)(ch)[0].n;
			int form = (int)(ch)[1].n;
			int count = (int)(ch)[2].n;
			DalmCardInformation card = new DalmCardInformation((ColorType)color, (FormType)form, count);//创建牌对象
			Cards_All[i] = card;
		}
		var selectJson = arrayJson[2];
		if (selectJson != null)
		{
			Cards_Selected = new int[3];
			// Selected indices arrive zero-based and are stored plus one; more than three entries
			// would overrun the array.
			for (int j = 0, cout = selectJson.Count; j < cout; j++)
			{
				int selectCardid = (int)(selectJson[j]).n;

				Cards_Selected[j] = selectCardid + 1;
			}

		}
		EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_NEWDALMCARD_PLAYNUMREFESH, null));
	}
	#endregion

	#region 

	/// <summary>
	/// 请求选择的结果
	/// </summary>
	public int RequestCardSelectResult(int index)
	{
		// Returns 1 without sending while another request is pending, or 0 once the check for the
		// card at index has been sent.
		if (isRequesting)
		{
			return 1;
		}
		isRequesting = true;
		ProtocolProxy.RequestCommon("dalmcard_verification_result", new object[] { index }, (_columns) => OnGetSelectResult(_columns), true);
		return 0;
	}

	//选择接收服务器的消息，根据返回的结果（有奖励没奖励）执行不同的操作
	private void OnGetSelectResult(JSONObject json)
	{
		isRequesting = false;
		if (json == null || json.Count == 0)
		{
			return;
		}
		if (json[0] == null)
		{
			return;
		}
		var arrayJson = json[1];
		Play_Time = (int)arrayJson[0].n;
		var rewardinfo = arrayJson[1];
		// An empty reward list means the pick earned nothing; isTrue records this for the UI.
		if (rewardinfo.Count <= 0)
		{
			isTrue = false;//没奖励
		}
		else
		{
			isTrue = true;//有奖励
			// items holds the rewards actually granted; each entry's three numbers go to
			// ProtoItemInfo and then to ProcessReward.
			items = new ProtoItemInfo[arrayJson[1].Count];
			for (int i = 0; i < arrayJson[1].Count; i++)
			{
				var item = arrayJson[1][i];
				ProtoItemInfo ite = new ProtoItemInfo((int)item[0].n, (int)item[1].n, (int)item[2].n,null);
				items[i] = ite;
			}
			RewardProcess.ProcessReward(RewardFrom.Unknown, items, false);
			var dic = DataTableMgr.Instance.GetTableByName("new_dalmcard_reward");
			Debug.LogError((int)arrayJson[2].n);
			// Element 2 is the prize level, starting at 1; level 2 reads the reward table entry
			// keyed 1.
			NewDalmcardRewardTable rewardTable = dic[(int)arrayJson[2].n - 1] as NewDalmcardRewardTable;
			// res is built from the reward table row for display by ShowReward, separately from
			// the granted items.
			res = new ProtoItemInfo[rewardTable.RewardInfo.Length];
			for (int i = 0; i < rewardTable.RewardInfo.Length; i++)
			{
				ProtoItemInfo ite = new ProtoItemInfo(rewardTable.RewardInfo[i].ID, rewardTable.RewardInfo[i].Type, rewardTable.RewardInfo[i].Count,null);
				res[i] = ite;
			}
			// Levels 1 to 4 each get a label; any other level leaves it empty.
			if ((int)arrayJson[2].n == 1)
			{
				LastRewardsNumLevel = "一等奖";

			}
			else if ((int)arrayJson[2].n == 2)
			{
				LastRewardsNumLevel = "二等奖";
			}
			else if ((int)arrayJson[2].n == 3)
			{
				LastRewardsNumLevel = "三等奖";
			}
			else if ((int)arrayJson[2].n == 4)
			{
				LastRewardsNumLevel = "四等奖";
			}
			else
			{
				LastRewardsNumLevel = string.Empty;
			}


		}


		// Sent after a parsed reply whether or not it carried a reward; the early returns send
		// nothing.
		EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_NEWDALMCARD_PLAYNUMREFESH, null));
	}
	ProtoItemInfo[] items;
	ProtoItemInfo[] res;

	public void ShowReward()
	{
		// res is only set by a winning reply, so before one it is null.
		UIManager.Instance.MessageDalmcardPopupItemInfos(res, 0);
	}

	/// <summary>
	/// 生成广播信息
	/// </summary>
	/// <param name="json"></param>
	#region 
	public void AddMsg(JSONObject json)
	{
		if (json == null || json.Count == 0)
		{
			return;
		}
		// Payload layout: [vip, name, num string, card triples].
		int vip = (int)json[0].n;
		string name = json[1].str;
		string num = json[2].str;
		// Fixed at three slots: fewer triples leave nulls, more would overrun.
		DalmCardInformation[] card = new DalmCardInformation[3];
		var arrJson = json[3];
		for (int i = 0; i < arrJson.Count; i++)
		{
			var item = arrJson[i];
			DalmCardInformation ite = new DalmCardInformation((ColorType)(int)item[0].n, (FormType)(int)item[1].n, (int)item[2].n);
			card[i] = ite;
		}
		Msg = new MsgInforMation(vip, name, num, card);
		Debug.Log("我发送了一次");
		EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_NEWDALMCARD_MSG, null));
	}
	#endregion 
	#endregion
}

/// <summary>
/// Plain holder for one card's color, form and count.
/// </summary>
public class DalmCardInformation
{
	private ColorType _color;
	private FormType _form;
	private int _count;

	public DalmCardInformation(ColorType col, FormType form, int count)
	{
		this.Color = col;
		this.Form = form;
		this.Count = count;
	}

	public ColorType Color
	{
		get { return _color; }
		set { _color = value; }
	}

	public FormType Form
	{
		get { return _form; }
		set { _form = value; }
	}

	public int Count
	{
		get { return _count; }
		set { _count = value; }
	}






}
/// <summary>
/// 消息广播
/// </summary>
#region 
public class MsgInforMation
{
	private int _vip;
	private string _name;
	private string _num;
	private DalmCardInformation[] _card;

	/// <summary>
	/// Holds one broadcast built by AddMsg; the card array is kept as passed, not copied.
	/// </summary>
	public MsgInforMation(int vip, string name, string num, DalmCardInformation[] card)
	{
		this.Vip = vip;
		this.Name = name;
		this.Num = num;
		this.Card = card;
	}

	public int Vip
	{
		get { return _vip; }
		set { _vip = value; }
	}

	public string Name
	{
		get { return _name; }
		set { _name = value; }
	}

	public string Num
	{
		get { return _num; }
		set { _num = value; }
	}

	public DalmCardInformation[] Card
	{
		get { return _card; }
		set { _card = value; }
	}
}
#endregion 
