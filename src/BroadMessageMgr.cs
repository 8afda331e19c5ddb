/*
 * Collects broadcast messages that arrive from the server as JSON and hands them to consumers one
 * at a time. A lazily created singleton sets up three stores in Init: an ordinary message list, a
 * GM notice list, and a horn queue that is replaced whenever the all-config-loaded event fires.
 * StartNotice sends type-11 entries to the horn queue and everything else through AddMessage into
 * GetJSONObject. GetJSONObject fills a broadcast-table template with per-type arguments wrapped in
 * color tags, enforces per-type caps, stores the result and dispatches EID_MAIN_BROADMSG.
 * StartGMNotice stores priority, text and duration entries, sorts them by priority and dispatches
 * EID_GM_BROADMSG. Consumers pull through GetHeadMessage, GetHeadGMNotice and GetHeadHorn, each of
 * which removes what it returns.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class BroadMessageMgr 
{    
	/// <summary>
	/// GetJSONObject casts the entry's first number straight to this enum, so a number not listed
	/// here, such as 10, still reaches the switch's default branch.
	/// </summary>
	public enum ENU_MSG_TYPE
	{
		NONE     = 0 ,
		TYPE1    = 1 ,  //爆出装备/碎片散件再加公会名称 参数1 榜单名称 参数2 道具ID 参数3 道具数量
		TYPE2	 = 2 ,  //强化等级/精炼等级 参数1 榜单名称 参数2 装备ID 参数3 强化等级/精炼等级
		TYPE3 	 = 3 , 	//强化等级/精炼等级加召唤师名字 参数1 榜单名称 参数2 装备ID 参数3 强化等级/精炼等级
		TYPE4 	 = 4 , 	//御魂强化等级加召唤师名字 参数1 榜单名称 参数2 御魂ID 参数3 御魂品阶
		TYPE5 	 = 5 , 	//符文强化等级加召唤师名字 参数1 榜单名称 参数2 符文ID 参数3 符文品阶
		TYPE6 	 = 6 , 	//新增符文提示 参数1 WAR_NAME 参数2 查看大厅的UI提示 参数3 道具id 参数4 符文名字
		TYPE7 	 = 7 , 	//世界Boss全服通知     参数1 5分钟
		TYPE8 	 = 8 , 	//公会竞拍    参数1 时间名字 参数2 物品名字
		TYPE9	 = 9,   //玩家擂台赛           参数1:玩家id 参数2:排名
		TYPE11   = 11   //大喇叭信息
	}

	/// <summary>
	/// Ordinary messages get Priority 0 or 1 from GetJSONObject, while GM notices get the server's
	/// value. RemainSec is filled only for GM notices. CreateTime is text in "yyyy-MM-dd HH:mm:ss"
	/// form, and CleanExpiredMsg parses it back.
	/// </summary>
	private struct STU_MSG_CONTENT
	{
		public ENU_MSG_TYPE Type;
		public int 			Priority;
		public string 		MsgContent;
		public string 		CreateTime;
		public int          RemainSec;
	}

    /// <summary>
    /// Counter goes up once per non-horn StartNotice call, and CounterGMNotice once per
    /// StartGMNotice call that passes its size check.
    /// </summary>
    public int Counter;
    public int CounterGMNotice;
	/// <summary>
	/// Age limit in seconds used by CleanExpiredMsg.
	/// </summary>
	private const float TIME_REMAIN = 300.0f; 
	/// <summary>
	/// Changed only by Stop and Resume.
	/// </summary>
	private bool mStopFlag;
	private List<STU_MSG_CONTENT> mList;
	private List<STU_MSG_CONTENT> mGMNoticeList;
	/// <summary>
	/// These three fields are reset together by ClearPlayer, and their getters return them as
	/// stored.
	/// </summary>
	private string m_playerName;
	private string m_playerSpeak;
	private int m_playerVipLevel;
	/// <summary>
	/// Each entry holds three strings: a number converted to text, then two string values from the
	/// server.
	/// </summary>
	private Queue<string[]> mHornQueue;		//大喇叭队列
	protected BroadMessageMgr() {}
	private bool m_bDisposed = false;
	private static BroadMessageMgr m_Instance = null;
	/// <summary>
	/// The first access builds the instance and runs Init, which registers OnClear. After Dispose
	/// sets the static to null, the next access builds a fresh instance and registers again.
	/// </summary>
	public static BroadMessageMgr Instance
	{
		get 
		{
			if (m_Instance == null)
			{
                m_Instance = new BroadMessageMgr();
                m_Instance.Init();
			}
			
			return m_Instance;
		}
	}

	public void Init()
	{
		mList   = new List<STU_MSG_CONTENT> ();
		mGMNoticeList = new List<STU_MSG_CONTENT>();
		mHornQueue = new Queue<string[]> ();

		EventMgr.Instance.AddEventListener(GameEventIDs.EID_Data_AllConfigLoaded, new CoreEvent.EventCallback(OnClear));
	}

    private void OnClear(CoreEvent e)
    {
        // Uses a new queue instead of clearing the old one, so any horn entries not yet pulled are
        // dropped.
        mHornQueue = new Queue<string[]>();
    }
    
	/// <summary>
	/// Setting the lists to null makes the count getters on this object return -1. The horn queue
	/// is left as it is.
	/// </summary>
	public void Dispose()
	{
		if(m_Instance == null)
		{
			return;
		}

		mList.Clear ();
		mList = null;
		mGMNoticeList.Clear();
		mGMNoticeList = null;

		m_Instance = null;
	}

	/// <summary>
	/// Selection sort, highest Priority first. Each pass picks the first highest entry among
	/// positions i..end and swaps it into position i. Example: [1,3,3,2] becomes [3,1,3,2], then
	/// [3,3,1,2], then [3,3,2,1]. Because of the swaps, equal priorities may not keep their arrival
	/// order.
	/// </summary>
	private void SortList(List<STU_MSG_CONTENT> inList)
	{
		for (int i = 0; i < inList.Count - 1; i ++)
		{
			int idx = i;
			for (int j = i + 1; j < inList.Count; j ++)
			{
				STU_MSG_CONTENT stu = inList[j];
				if (stu.Priority > inList[idx].Priority)
				{
					idx = j;
				}
			}
			
			STU_MSG_CONTENT tempStu = inList[i];
			inList[i] = inList[idx];
			inList[idx] = tempStu;
		}
	}

	public int GetMsgCount()
	{
		// Returns -1 after Dispose, so callers that test "> 0" or "> 50" treat the list as empty.
		if( mList == null ) return -1;
		return mList.Count;
	}

	public int GetGMNoticeCount()
	{
		if (mGMNoticeList == null) return -1;
		return mGMNoticeList.Count;
	}

	public int GetMsgCount(ENU_MSG_TYPE myType)
	{
		if( mList == null ) return -1;
		int iCount = 0;
		for(int i=0 ; i<mList.Count ; ++i)
		{
			if(mList[i].Type == myType)
			{
				++iCount;
			}
		}
		return iCount;
	}

	public int GetHornQueueCount ()
	{
		if (mHornQueue == null)
			return -1;
		return mHornQueue.Count;
	}

	/// <summary>
	/// Removes the entry it returns. The log reads indices 0 to 2, which matches the three-element
	/// arrays that StartNotice builds.
	/// </summary>
	public string[] GetHeadHorn()
	{
		if (mHornQueue != null && mHornQueue.Count > 0)
		{
			string[] shout  = mHornQueue.Dequeue ();
			Debug.Log (shout[0] + "     "+ shout[1] + "    " + shout[2]);
			return shout;
		}
		return null;
	}

	public string GetPlayerName()
	{
		if (m_playerName == null)
		{
			return null;
		}
		return m_playerName;
	}

	public string GetPlayerSpeak()
	{
		if (m_playerSpeak == null)
		{
			return null;
		}
		return m_playerSpeak;
	}

	public int GetPlayerVipLevel()
	{
		return m_playerVipLevel;
	}

	/// <summary>
	/// Resets the values read by GetPlayerName, GetPlayerSpeak and GetPlayerVipLevel.
	/// </summary>
	public void ClearPlayer()
	{
		m_playerName = null;
		m_playerSpeak = null;
		m_playerVipLevel = 0;
	}

	/// <summary>
	/// 启动跑马灯
	/// 跑马灯类型11只进入队列；
	/// 其他类型启动跑马灯
	/// </summary>
	public void StartNotice(JSONObject response)
	{
		// Only response[0] decides the route. If its type is 11, just that entry's horn data is
		// queued. Otherwise the whole response goes to AddMessage, so any type-11 entries later in
		// the batch are handled as ordinary messages.
		if (response == null || response.Count == 0)
			return;
		JSONObject notice = response[0];
		if (notice == null)
			return;
		if ((int)notice[0].n == 11)
		{
			JSONObject item = notice[1];
			// Entry layout is [type, [number, string, string]]; the number becomes the first
			// string.
			string[] shout = {((int)item[0].n).ToString(), item[1].str, item[2].str};
			mHornQueue.Enqueue (shout);
			// The event carries no payload, so listeners have to call GetHeadHorn to read the
			// entry.
			EventMgr.Instance.DispatchEvent (new CoreEvent(GameEventIDs.EID_PLAYER_HORN, null));
		}
		else
		{
            ++Counter;
			AddMessage (response);
		}
	}

    //添加GM公告
    public void StartGMNotice(JSONObject response)
    {
        // The limit is checked once for the whole batch, not per entry. With 50 notices stored, a
        // batch of 5 is still accepted, leaving 55.
        if (GetGMNoticeCount() > 50)
        {
            return;
        }

        for (int i = 0; i < response.Count; ++i)
        {
            JSONObject recvMsg = response[i];
            GetJSONObjectGMNotice(recvMsg);
        }

        // Sorts after the batch is added so the highest priority sits at index 0 for
        // GetHeadGMNotice.
        SortList(mGMNoticeList);
        
        ++CounterGMNotice;
    }

    public void CleanExpiredMsg()
    {
        // The current time is written in the same text format as CreateTime and then parsed, so
        // both sides compare at whole-second precision.
        string strTime = TimeSync.LocalDateTime.ToString("yyyy-MM-dd HH:mm:ss");
        for (int i = 0, j = mList.Count; i < j; ++i)
        {
            string date = mList[i].CreateTime;
            DateTime generateTime = Convert.ToDateTime(date);
            DateTime currentTime = Convert.ToDateTime(strTime);
            TimeSpan timeSpan = currentTime - generateTime;
            // When the first entry at least 300 seconds old is found, the whole list is cleared,
            // not just that entry. With ages 10 and 301 seconds, both messages go.
            if (timeSpan.TotalSeconds >= TIME_REMAIN)
            {
                mList.Clear();
                return;
            }
        }
    }

	public void Stop()
	{
		if(false == mStopFlag)
		{
			mStopFlag = true;
		}
	}

	public void Resume()
	{
		if( mStopFlag )
		{
			mStopFlag = false;
		}
	}

	/// <summary>
	/// A batch that contains the local player's id skips the 50-message limit. Every entry is still
	/// passed with mbSelfFlag false, so messages stored from here get Priority 0.
	/// </summary>
	public void AddMessage(JSONObject response)
	{
		JSONObject outResponse ;
		bool bIsPlayerSelf = IsPlayerSelf (response, out outResponse);

		if ( !bIsPlayerSelf && GetMsgCount () > 50)
		{
			return;
		}

		for (int i = 0; i < response.Count; i++) 
		{
			JSONObject recvMsg = response[i];

			GetJSONObject(recvMsg, false);
		}
	}

	/// <summary>
	/// For each entry, reads the id at response[i][1][0], compares it with the local player's Cid,
	/// and collects the matching entries into outResponse.
	/// </summary>
	private bool IsPlayerSelf(JSONObject response, out JSONObject outResponse)
	{
		int playerID = GameMgr.Instance.LocalPlayerInfo.Cid;

		outResponse = new JSONObject();

		bool hasPlayerSelf = false;
		int  tempID;
		for (int i = 0; i < response.Count; i++) 
		{
			tempID      = (int)response[i][1][0].n;			
			if(playerID == tempID)
			{
				outResponse.Add(response[i]);
				hasPlayerSelf = true;
			}
		}

		return hasPlayerSelf;
	}

    private void GetJSONObjectGMNotice(JSONObject jsonData)
    {
        // GM entry layout is [priority, text, seconds].
        int iPriority = (int)jsonData[0].n;
        string iGMNotice = jsonData[1].str;
        int iRemainSec = (int)jsonData[2].n;

        // An int's ToString always has at least one character, so in practice only empty or
        // whitespace-only text is rejected.
        if (iPriority.ToString().Length <= 0 || iGMNotice.Trim().Length <= 0 || iRemainSec.ToString().Length <= 0)
        {
            return;
        }

        //GM公告,则放进数字,并分类
        STU_MSG_CONTENT stuMsg = new STU_MSG_CONTENT();

        stuMsg.Priority = iPriority;
        stuMsg.MsgContent = iGMNotice;
        stuMsg.RemainSec = iRemainSec;
        stuMsg.CreateTime = TimeSync.LocalDateTime.ToString("yyyy-MM-dd HH:mm:ss");

        mGMNoticeList.Add(stuMsg);

        // The same text is dispatched both through the UI manager and through the event manager.
        UIManager.Instance.DispatchCoreEvent(new CoreEvent(GameEventIDs.EID_GM_BROADMSG, iGMNotice));
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_GM_BROADMSG, iGMNotice));
    }

	private void GetJSONObject(JSONObject jsonData,bool mbSelfFlag)
	{		
		// Entry layout is [type, args]. Every branch reads args from index 1, so args[0] is
		// ignored here.
		int mTypeID                 = (int)jsonData[0].n;
		string mStrMsg              = string.Empty;
		ENU_MSG_TYPE enumType 	    = (ENU_MSG_TYPE)mTypeID;

		int mMaxCount               = MaxCountDefine(enumType);	
        // Both branches of this overload count stored messages whose Type matches.
        int mCurrMsgCount 		    = GetMsgCount(enumType, mbSelfFlag);

		// When the type's cap is reached, nothing is stored, but the event at the end still fires
		// with an empty string.
		if( mCurrMsgCount < mMaxCount ) 
		{
			STU_MSG_CONTENT stuMsg = new STU_MSG_CONTENT();
			mStrMsg = GetBroadcastMsg(mTypeID);
			int itemID = 0;

			switch(enumType)
			{
			case ENU_MSG_TYPE.NONE:
				break;
			case ENU_MSG_TYPE.TYPE1:
				{
					int itemCount;
					int itemQuality;
					// The guild name is wrapped with SetFontColor; the item list at args[2] holds
					// entries shaped [?, id, count].
					string guildName = jsonData[1][1].str;
					string guildColor=SetFontColor(guildName,"#fbdb54");
					
					JSONObject itemListObj = jsonData[1][2];
					string itemNameList = string.Empty;
					int i=0;
					// Items missing from the item table are left out. Each item found appends
					// "colored name x count " to the list. The itemID passed to Format is the last
					// id read.
					for(i=0; i<itemListObj.Count; ++i)
					{
						itemID = (int)itemListObj[i][1].n;
						string itemName;
						if(GetItemName(itemID, out itemName, out itemQuality))
						{
							itemCount = (int)itemListObj[i][2].n;												
							string itemColor= GetItemColor(itemQuality);
							itemName = SetFontColor(itemName,itemColor)+ "x" + itemCount.ToString()+ " ";				
							itemNameList += itemName;
						}
					}
					mStrMsg = string.Format(mStrMsg, guildColor, itemID,itemNameList);
				} break;
			case ENU_MSG_TYPE.TYPE2:
				{
					string guildName = jsonData[1][1].str;
					string guildColor=SetFontColor(guildName,"#fbdb54");
					
					itemID          = (int)jsonData[1][2].n;
					int itemQuality = (int)jsonData[1][3].n;
					
					string itemName;
					string nameColor;
					if(GetItemName(itemID, out itemName))
					{
						nameColor = GetItemColor(itemQuality);
					}
					else
					{
						// A failed item lookup returns early, so nothing is stored and no event is
						// dispatched.
						return;
					}
					
					mStrMsg = string.Format (mStrMsg, guildColor, itemID, SetFontColor (itemName, nameColor));
				} break;
			case ENU_MSG_TYPE.TYPE3:
				{
					string guildName 	= jsonData[1][1].str;
					string guildColor 	= SetFontColor(guildName,"#fbdb54");
					
					itemID 				= (int)jsonData[1][2].n;
					int itemQuality 	= (int)jsonData[1][3].n;
					int itemCount  	    = (int)jsonData[1][4].n;
					
					string itemName;
					string nameColor;
					if(GetItemName(itemID, out itemName))
					{
						// TYPE3 and TYPE4 add a quality suffix and use the fellow color ranges.
						// TYPE2, TYPE5 and TYPE6 use GetItemColor instead.
						itemName += GetSuffix(itemQuality);
						nameColor = GetFellowColor(itemQuality);
					}
					else
					{
						return;
					}

					mStrMsg = string.Format(mStrMsg, guildColor, itemCount, itemID, SetFontColor(itemName, nameColor));
				} break;
			case ENU_MSG_TYPE.TYPE4:
				{
					string guildName 	= jsonData[1][1].str;
					string guildColor 	= SetFontColor(guildName,"#fbdb54");
					
					itemID          	= (int)jsonData[1][2].n;
					int itemQuality 	= (int)jsonData[1][3].n;
					
					string itemName;
					string nameColor;
					if(GetItemName(itemID, out itemName))
					{
						itemName += GetSuffix(itemQuality);
						nameColor = GetFellowColor(itemQuality);
					}
					else
					{
						return;
					}

					// 获取品阶名称.
					string strQName = PlayerActorUtil.GetQualityName(itemQuality);
					
					mStrMsg = string.Format(mStrMsg, guildColor, SetFontColor(strQName, nameColor), itemID, SetFontColor(itemName, nameColor));
				} break;
			case ENU_MSG_TYPE.TYPE5:
				{
					string guildName 	= jsonData[1][1].str;
					string guildColor 	= SetFontColor(guildName,"#fbdb54");
					
					itemID          	= (int)jsonData[1][2].n;
					int itemQuality 	= (int)jsonData[1][3].n;
					int itemStar        = (int)jsonData[1][4].n;
					
					string itemName;
					string nameColor;
					if(GetItemName(itemID, out itemName))
					{
						nameColor = GetItemColor(itemQuality);
					}
					else
					{
						return;
					}
					
					mStrMsg = string.Format(mStrMsg, guildColor, itemStar, itemID, SetFontColor(itemName, nameColor));
				} break;
			case ENU_MSG_TYPE.TYPE6:
				{
					string guildName 	= jsonData[1][1].str;
					string guildColor 	= SetFontColor(guildName,"#fbdb54");
					
					itemID          	= (int)jsonData[1][2].n;
					int hallindex		= (int)jsonData[1][3].n;

					string itemName;
					string nameColor;
					int itemQuality;

					if(GetItemName(itemID, out itemName, out itemQuality))
					{
						nameColor = GetItemColor(itemQuality);
					}
					else
					{
						return;
					}
					mStrMsg = string.Format(mStrMsg, guildColor, hallindex, itemID, SetFontColor(itemName, nameColor));
				} break;
            case ENU_MSG_TYPE.TYPE7:
				// ReplaceParams returns null unless the template has exactly one "[%s]" marker. A
				// null result ends the method at the null check below.
				int second_count = (int)jsonData[1][1].n;	
				mStrMsg = ReplaceParams(mStrMsg,second_count.ToString());
				break;
			case ENU_MSG_TYPE.TYPE8:
				{
					JSONObject objOne = jsonData[1][1];
					string mytime = string.Empty;
					int i;
					// Each time string, and in the next loop each item string, gets a leading
					// space and color tags. The two joined strings then fill two "[%s]" markers.
					for(i=0;i<objOne.Count;i++)
					{
						mytime = mytime + " " + SetFontColor(objOne[i].str,"#fbdb54");
					}
					JSONObject objTwo = jsonData[1][2];
					string myitem = string.Empty;
					for(i=0;i<objTwo.Count;i++)
					{
						myitem = myitem +" " + SetFontColor(objTwo[i].str,"#fbdb54");
					}
					mStrMsg = ReplaceParams(mStrMsg,mytime,myitem);
 				}break;
            case ENU_MSG_TYPE.TYPE9:
                {
                    string playerName = jsonData[1][1].str;
                    string playerColor = SetFontColor(playerName, "#fbdb54");

                    int rank = (int)jsonData[1][2].n;

                    mStrMsg = string.Format(mStrMsg, playerColor, rank);
                } break;
            default:
                ////解析默认数据
                List<object> args = new List<object>();
                for (int i = 1; i < jsonData[1].Count; i++)
                {
                    JSONObject value = jsonData[1][i];

                    if (value.type == JSONObject.Type.STRING)
                    {
                        args.Add(value.str);
                    }
                    else if (value.type == JSONObject.Type.NUMBER || value.type == JSONObject.Type.LONG )
                    {
                        args.Add(value.n);
                    }
                }
                // With no usable args, the template is stored unformatted.
                if (args.Count > 0)
                {
                    mStrMsg = string.Format(mStrMsg, args.ToArray());
                }
                break;
			}

			// Null comes from ReplaceParams rejecting the template. This return skips both storing
			// and the event.
			if (mStrMsg == null) 
			{
				return;
			}

			stuMsg.Type        = enumType;
			stuMsg.MsgContent  = mStrMsg;
			stuMsg.CreateTime  = TimeSync.LocalDateTime.ToString ("yyyy-MM-dd HH:mm:ss");

            // AddMessage always passes false, so messages stored through it get priority 0.
            if(mbSelfFlag == false){
                stuMsg.Priority = 0;    //没自己
            }else {
                stuMsg.Priority = 1;    //有自己
            }

            mList.Add(stuMsg);
		}

        // Fires for every entry that reaches here, including those skipped by the cap, with
        // mStrMsg still empty in that case.
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_MAIN_BROADMSG, mStrMsg));
    }

    public int GetMsgCount(ENU_MSG_TYPE myType, bool mbSelfFlag)
    {
        if (mList == null) return -1;
        int iCount = 0;

        if (mbSelfFlag == false)
        {
            for (int i = 0; i < mList.Count; ++i)
            {
                STU_MSG_CONTENT story = mList[i];
                if (story.Type == myType)
                {
                    ++iCount;
                }
            }
        }
        else
        {
            for (int i = 0; i < mList.Count; ++i)
            {
                STU_MSG_CONTENT story = mList[i];
                bool sameType = false;
                sameType = story.Type == myType;
                if (sameType == false)
                {
                    continue;
                }
                else
                {
                    if (sameType == true)
                    ++iCount;
                    
                }
            }
        }
        return iCount;
    }

	private int MaxCountDefine(ENU_MSG_TYPE inType)
	{
		int iMsgMaxCount = 0;

		// NONE gets 0, so "count < 0" is never true and NONE is never stored. TYPE2 allows 15, and
		// every other value, undefined ones included, allows 10.
		switch(inType)
		{
		case ENU_MSG_TYPE.NONE:  break;
		case ENU_MSG_TYPE.TYPE1: iMsgMaxCount = 10; break;
		case ENU_MSG_TYPE.TYPE2: iMsgMaxCount = 15; break;
		case ENU_MSG_TYPE.TYPE3: iMsgMaxCount = 10; break;
		case ENU_MSG_TYPE.TYPE4: iMsgMaxCount = 10; break;
		case ENU_MSG_TYPE.TYPE5: iMsgMaxCount = 10; break;
		case ENU_MSG_TYPE.TYPE6: iMsgMaxCount = 10; break;
		case ENU_MSG_TYPE.TYPE7: iMsgMaxCount = 10; break;
		case ENU_MSG_TYPE.TYPE8: iMsgMaxCount = 10; break;
		default:iMsgMaxCount =10; break;
		}

		return iMsgMaxCount;
	}

	/// <summary>
	/// mList is never sorted in this class, so messages come out in arrival order.
	/// </summary>
	public string GetHeadMessage()
	{
		string strHead = null;

		if (GetMsgCount() > 0) 
		{
			strHead = mList[0].MsgContent;
			mList.RemoveAt(0);
		}

		return strHead;
	}

    /// <summary>
    /// Returns null with remai_sec set to 0 when no notice is stored. Otherwise it removes the
    /// sorted head and reports its RemainSec.
    /// </summary>
    public string GetHeadGMNotice( out float remai_sec )
    {
        remai_sec = 0;
        string strHead = null;

        if (GetGMNoticeCount() > 0)
        {
            strHead = mGMNoticeList[0].MsgContent;
            remai_sec = mGMNoticeList[0].RemainSec;
            mGMNoticeList.RemoveAt(0);
        }

        return strHead;
    }

	public void DeleteHeadMessage()
	{
		if (GetMsgCount() > 0) 
		{
			mList.RemoveAt(0);
		}
	}

	public void ClearList()
	{
		mList.Clear ();
	}

	private string GetBroadcastMsg(int id)
	{
		// Keyword text used when the table has no row for this id.
		string strMsg = KeywordsMgr.T("MSG_BROAD_MESSAGE_NULL");
		BroadcastTable broad = DataTableMgr.Instance.GetBroadcastTable (id);

		if (broad != null) 
		{
			strMsg = broad.Content;
		}
		return strMsg;
	}
		
	private string ReplaceParams(string strIn , params string[] strList)
	{
		if (strIn == null) 
		{
			return null;
		}

		string target = "[%s]";

		// Splitting on the marker gives marker count plus one pieces. "A[%s]B[%s]" splits into 3
		// pieces, which is 2 markers, so exactly 2 values are required.
		string[] items = strIn.Split(new string[] { target }, StringSplitOptions.None);
		int count = items.Length - 1;
		if (count != strList.Length) 
		{
			return null;
		}

		int len = target.Length;
		for (int i = 0; i < strList.Length; i ++) 
		{
			// Each loop replaces the leftmost remaining marker with the next value, in order.
			int idx = strIn.IndexOf(target);
			if ( idx < 0) 
			{
				break;
			}
			string strHead = strIn.Substring(0, idx);
			string strTail = strIn.Substring(idx + len, strIn.Length - (idx + len));
			strIn = strHead + strList[i] + strTail;
		}
	
		return strIn;
	}

	private string SetFontColor(string strIn,string strColor)
	{
		// With "x" and a color string c, returns "<color=c>[x]</color>", which is Unity rich-text
		// color markup around bracketed text.
		return "<color=" + strColor + ">[" + strIn + "]</color>";
	}

	private bool GetItemName(int id, out string item_name, out int item_quality)
	{
		item_name 		= string.Empty;
		// If the id is not found, the method returns false with an empty name and quality 1.
		item_quality 	= 1;
		ItemTable nItem = DataTableMgr.Instance.GetItemTable(id);
		
		if (nItem != null)
		{
			item_name    = nItem.Name;
			item_quality = nItem.Quality;
			return true; 
		}
		return false;
	}

	private bool GetItemName(int id, out string item_name)
	{
		item_name = string.Empty;
		ItemTable nItem = DataTableMgr.Instance.GetItemTable(id);

		if (nItem != null)
		{
			item_name = nItem.Name;
			return true; 
		}
		return false;
	}

	/// <summary>
	/// 更新伙伴品阶颜色
	/// </summary>
	/// <returns>The item color.</returns>
	/// <param name="fellow_qulity">Item qulity.</param>
	private string GetFellowColor(int fellow_qulity)
	{
		// Maps quality ranges 1, 2–3, 4–6, 7–11 and 12 or more. Zero and negative qualities get
		// the same color as 1.
		string color;
		if (fellow_qulity == 1) 
		{
			color = "#ffffff";
		} 
		else if (fellow_qulity >= 2 && fellow_qulity <= 3) 
		{
			color = "#a8ee39";
		}
		else if (fellow_qulity >= 4 && fellow_qulity <= 6) 
		{
			color = "#47c7f6";
		}
		else if (fellow_qulity >= 7 && fellow_qulity <= 11) 
		{
			color = "#a863c8";
		}
		else if (fellow_qulity >= 12) 
		{
			color = "#fba309";
		}
		else 
		{
			color = "#ffffff";
		}
		return color;
	}

	private string GetItemColor(int item_quality)
	{
		string color;

		// Qualities 1 to 5 each have a color string, and any other value gets the same string as
		// quality 1.
		switch (item_quality)
		{
		case 1: color = "#ffffff"; break;
		case 2:	color = "#a8ee39"; break;
		case 3: color = "#47c7f6"; break;
		case 4: color = "#a863c8"; break;
		case 5: color = "#fba309"; break;

		default:color = "#ffffff"; break;
		}
		return color;
	}

	private string GetSuffix(int item_quality)
	{
		string suffix = string.Empty;
		// Examples: quality 6 gives "+2", 11 gives "+4", and 7 or 12 give an empty suffix.
		switch (item_quality)
		{
		case 3: suffix = "+1"; break;
		case 5: suffix = "+1"; break;
		case 6: suffix = "+2"; break;
		case 8: suffix = "+1"; break;
		case 9: suffix = "+2"; break;
		case 10:suffix = "+3"; break;
		case 11:suffix = "+4"; break;
		case 12:	break;
		default:suffix = string.Empty; break;
		}
		return suffix;
	}
}
